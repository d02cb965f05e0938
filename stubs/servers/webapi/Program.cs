// Stand-in for the program maker's web API on 127.0.0.1 (settings BelnoLinCim, FSManagerCim):
//  POST /api/v1/onlinekodigenyles                  online activation code request: always refused (403).
//  POST /api/v1/bankiadatfeldolgozaselofizetes      bank module subscription check; the body is the owner's tax
//       number as a JSON string. Always answers "not entitled".
//  POST /api/v1/bankfeldolgozasadatszolgaltatas     usage report after a bank posting: accepted; the reported
//       companies are counted per owner and returned as feldolgozottCegekSzama by the subscription check.
// Usage: mono WebApiServer.exe [port=8384]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

static class Program
{
    static readonly Dictionary<string, HashSet<string>> FeldolgozottCegek = new();

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8384;
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"Web API stand-in on http://127.0.0.1:{port}/");
        while (true)
        {
            var ctx = listener.GetContext();
            try
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                var (status, valasz) = Kezel(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant(), body);
                Console.WriteLine($"{ctx.Request.HttpMethod} {ctx.Request.Url.PathAndQuery} -> {status}");
                Valaszol(ctx, status, valasz);
            }
            catch (Exception ex)
            {
                // A request the listener already answered itself (e.g. 411) cannot be answered again.
                Console.Error.WriteLine(ex.Message);
                try { Valaszol(ctx, 500, "{\"uzenet\":\"" + Json(ex.Message) + "\"}"); } catch (ObjectDisposedException) { }
            }
        }
    }

    static (int, string) Kezel(string metodus, string ut, string body)
    {
        if (metodus != "POST") return (405, "{}");
        lock (FeldolgozottCegek)
        {
            switch (ut)
            {
                case "/api/v1/onlinekodigenyles":
                    return (403, "{\"uzenet\":\"Az aktiváló kód igénylését a licenc szolgáltatás elutasította.\"}");
                case "/api/v1/bankiadatfeldolgozaselofizetes":
                    string adotorzsszam = body.Trim().Trim('"');
                    int cegek = FeldolgozottCegek.TryGetValue(adotorzsszam, out var h) ? h.Count : 0;
                    return (200, $"{{\"jogosult\":false,\"feldolgozottCegekSzama\":{cegek},\"uzenet\":\"A pénzügyi teljesítések feldolgozására nincs érvényes előfizetése. Megrendeli a szolgáltatást?\"}}");
                case "/api/v1/bankfeldolgozasadatszolgaltatas":
                    string ugyfel = Mezo(body, "UgyfelAdotorzsszama"), ceg = Mezo(body, "FeldolgozottCegKodja");
                    if (ugyfel == null) return (400, "{\"uzenet\":\"Hiányzó ügyfél adótörzsszám.\"}");
                    if (!FeldolgozottCegek.ContainsKey(ugyfel)) FeldolgozottCegek[ugyfel] = new HashSet<string>();
                    if (ceg != null) FeldolgozottCegek[ugyfel].Add(ceg);
                    return (200, "{}");
                default:
                    return (404, "{}");
            }
        }
    }

    static string Mezo(string json, string nev)
    {
        var m = Regex.Match(json, "\"" + nev + "\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");
        return m.Success ? Regex.Unescape(m.Groups[1].Value) : null;
    }

    static string Json(string s) => s.Replace("\\", "\\\\").Replace("\"", "\\\"");

    static void Valaszol(HttpListenerContext ctx, int status, string valasz)
    {
        byte[] b = Encoding.UTF8.GetBytes(valasz);
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.ContentLength64 = b.Length;
        ctx.Response.OutputStream.Write(b, 0, b.Length);
        ctx.Response.Close();
    }
}
