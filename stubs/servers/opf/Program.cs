// Stand-in for NAV's online cash register (OPF) query service, queryCashRegisterFile/v1:
// queryCashRegisterStatus and queryCashRegisterFile over SOAP 1.2, the files as MTOM/XOP parts.
// It serves the journal files found in a folder: each subfolder is a register (its name is the
// AP number), its files sorted by name are the register's files numbered from 1. Each file is
// sent zipped, and it fails validation (ERROR) when it holds no journal (no </ROWS>).
// Usage: mono OpfServer.exe <folder> [port=8093] [signing key to check the request signature]
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Org.BouncyCastle.Crypto.Digests;

static class Program
{
    static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
    static readonly XNamespace Api = "http://schemas.nav.gov.hu/OPF/1.0/api";
    static readonly XNamespace Com = "http://schemas.nav.gov.hu/NTCA/1.0/common";
    static readonly XNamespace Xop = "http://www.w3.org/2004/08/xop/include";

    static int Main(string[] args)
    {
        if (args.Length < 1 || !Directory.Exists(args[0]))
        {
            Console.Error.WriteLine("usage: mono OpfServer.exe <folder> [port] [signing key]");
            return 2;
        }
        string mappa = args[0];
        int port = args.Length > 1 ? int.Parse(args[1]) : 8093;
        string alairokulcs = args.Length > 2 ? args[2] : null;
        var listener = new HttpListener();
        // Plain HTTP on the loopback address only, while the real service is reached over HTTPS on
        // NAV's host, so the client must be pointed at this prefix.
        listener.Prefixes.Add($"http://127.0.0.1:{port}/queryCashRegisterFile/v1/");
        listener.Start();
        Console.WriteLine($"OPF stand-in on http://127.0.0.1:{port}/queryCashRegisterFile/v1/ serving {mappa}");
        while (true)
        {
            var ctx = listener.GetContext();
            try { Kiszolgal(ctx, mappa, alairokulcs); }
            catch (Exception ex) { Console.Error.WriteLine(ex); try { ctx.Response.Abort(); } catch { } }
        }
    }

    static void Kiszolgal(HttpListenerContext ctx, string mappa, string alairokulcs)
    {
        XDocument keres;
        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) keres = XDocument.Parse(r.ReadToEnd());
        var torzs = keres.Root.Element(Soap + "Body").Elements().First();
        string muvelet = ctx.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} {muvelet}");
        string hiba = Ellenorzes(torzs, alairokulcs);
        if (hiba == null && muvelet == "queryCashRegisterStatus" && torzs.Name == Api + "QueryCashRegisterStatusRequest")
        {
            var kert = torzs.Descendants(Api + "APNumber").Select(x => x.Value).ToList();
            var penztargepek = Directory.GetDirectories(mappa).Select(Path.GetFileName)
                .Where(ap => kert.Count == 0 || kert.Contains(ap)).OrderBy(x => x).ToList();
            var lista = new XElement(Api + "cashRegisterStatusList", penztargepek.Select(ap =>
            {
                var fajlok = Fajlok(mappa, ap);
                var utolso = fajlok.Length == 0 ? Directory.GetLastWriteTimeUtc(Path.Combine(mappa, ap)) : fajlok.Max(File.GetLastWriteTimeUtc);
                return new XElement(Api + "cashRegisterStatus",
                    new XElement(Api + "APNumber", ap),
                    new XElement(Api + "lastCommunicationDate", utolso.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture)),
                    new XElement(Api + "lastFileDate", utolso.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture)),
                    new XElement(Api + "minAvailableFileNumber", fajlok.Length == 0 ? 0 : 1),
                    new XElement(Api + "maxAvailableFileNumber", fajlok.Length));
            }));
            Valasz(ctx, Valaszuzenet("QueryCashRegisterStatusResponse", torzs, null, new XElement(Api + "cashRegisterStatusResult", lista)), null);
            return;
        }
        if (hiba == null && muvelet == "queryCashRegisterFile" && torzs.Name == Api + "QueryCashRegisterFileDataRequest")
        {
            var query = torzs.Element(Api + "cashRegisterFileDataQuery");
            string ap = (string)query?.Element(Api + "APNumber");
            if (ap == null || !Directory.Exists(Path.Combine(mappa, Path.GetFileName(ap))))
            {
                Valasz(ctx, Valaszuzenet("QueryCashRegisterFileDataResponse", torzs, ("INVALID_AP_NUMBER", $"Ismeretlen AP szám: {ap}"), null), null, 400);
                return;
            }
            var fajlok = Fajlok(mappa, ap);
            int tol = (int?)query.Element(Api + "fileNumberStart") ?? 1;
            int ig = (int?)query.Element(Api + "fileNumberEnd") ?? fajlok.Length;
            var kuldendo = fajlok.Select((f, i) => (f, sorszam: i + 1)).Where(x => x.sorszam >= tol && x.sorszam <= ig).ToList();
            var reszek = kuldendo.Select(x => (id: $"file{x.sorszam}@opf", tartalom: Tomorites(x.f))).ToList();
            var lista = new XElement(Api + "cashRegisterFileDataList", kuldendo.Select((x, i) =>
                new XElement(Api + "cashRegisterFileData",
                    new XElement(Api + "cashRegisterFileName", Path.GetFileName(x.f)),
                    new XElement(Api + "cashRegisterFile", new XElement(Xop + "Include", new XAttribute("href", "cid:" + reszek[i].id))),
                    new XElement(Api + "fileValidationResultCode", File.ReadAllText(x.f).Contains("</ROWS>") ? "OK" : "ERROR"))));
            Valasz(ctx, Valaszuzenet("QueryCashRegisterFileDataResponse", torzs, null, new XElement(Api + "cashRegisterFileDataResult",
                new XElement(Api + "allFilesSent", true), lista)), reszek.ToArray());
            return;
        }
        Valasz(ctx, Valaszuzenet("GeneralErrorResponse", torzs, hiba == null ? ("INVALID_REQUEST", $"Ismeretlen művelet: {muvelet}") : ("INVALID_REQUEST_SIGNATURE", hiba), null), null, 400);
    }

    /// <summary>Checks the user block; with a signing key given, the request signature too.</summary>
    static string Ellenorzes(XElement torzs, string alairokulcs)
    {
        var user = torzs.Element(Com + "user");
        var header = torzs.Element(Com + "header");
        string alairas = (string)user?.Element(Com + "requestSignature");
        if (string.IsNullOrEmpty((string)user?.Element(Com + "login")) || ((string)user?.Element(Com + "passwordHash"))?.Length != 128
            || alairas?.Length != 128 || header == null)
            return "Hiányos felhasználói adatok vagy aláírás.";
        if (alairokulcs == null) return null;
        var idopont = DateTime.Parse((string)header.Element(Com + "timestamp"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        var digest = new Sha3Digest(512);
        byte[] be = Encoding.UTF8.GetBytes((string)header.Element(Com + "requestId") + idopont.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + alairokulcs);
        digest.BlockUpdate(be, 0, be.Length);
        byte[] ki = new byte[64];
        digest.DoFinal(ki, 0);
        return string.Concat(ki.Select(b => b.ToString("X2"))) == alairas.ToUpperInvariant() ? null : "Érvénytelen kérés aláírás.";
    }

    static string[] Fajlok(string mappa, string ap) =>
        Directory.GetFiles(Path.Combine(mappa, Path.GetFileName(ap))).OrderBy(f => f, StringComparer.Ordinal).ToArray();

    static byte[] Tomorites(string fajl)
    {
        using var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
        using (var s = zip.CreateEntry(Path.GetFileName(fajl)).Open())
        {
            byte[] b = File.ReadAllBytes(fajl);
            s.Write(b, 0, b.Length);
        }
        return ms.ToArray();
    }

    static XDocument Valaszuzenet(string nev, XElement keres, (string kod, string uzenet)? hiba, XElement eredmeny) =>
        new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
            new XElement(Api + nev, new XAttribute(XNamespace.Xmlns + "api", Api), new XAttribute(XNamespace.Xmlns + "com", Com),
                new XElement(Com + "header",
                    new XElement(Com + "requestId", (string)keres.Element(Com + "header")?.Element(Com + "requestId") ?? ""),
                    new XElement(Com + "timestamp", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture)),
                    new XElement(Com + "requestVersion", "1.0"),
                    new XElement(Com + "headerVersion", "1.0")),
                new XElement(Com + "result",
                    new XElement(Com + "funcCode", hiba == null ? "OK" : "ERROR"),
                    hiba == null ? null : new XElement(Com + "errorCode", hiba.Value.kod),
                    hiba == null ? null : new XElement(Com + "message", hiba.Value.uzenet)),
                eredmeny))));

    /// <summary>Plain SOAP without attachments, multipart/related (XOP) with them.</summary>
    static void Valasz(HttpListenerContext ctx, XDocument uzenet, (string id, byte[] tartalom)[] reszek, int statusz = 200)
    {
        byte[] xml = Encoding.UTF8.GetBytes(uzenet.ToString(SaveOptions.DisableFormatting));
        var ki = new MemoryStream();
        if (reszek == null)
        {
            ctx.Response.ContentType = "application/soap+xml; charset=utf-8";
            ki.Write(xml, 0, xml.Length);
        }
        else
        {
            string hatarolo = "uuid:" + Guid.NewGuid();
            ctx.Response.ContentType = $"multipart/related; type=\"application/xop+xml\"; boundary=\"{hatarolo}\"; start=\"<root@opf>\"; start-info=\"application/soap+xml\"";
            void Ir(string s) { byte[] b = Encoding.ASCII.GetBytes(s); ki.Write(b, 0, b.Length); }
            Ir($"--{hatarolo}\r\nContent-Type: application/xop+xml; charset=UTF-8; type=\"application/soap+xml\"\r\nContent-Transfer-Encoding: binary\r\nContent-ID: <root@opf>\r\n\r\n");
            ki.Write(xml, 0, xml.Length);
            foreach (var (id, tartalom) in reszek)
            {
                Ir($"\r\n--{hatarolo}\r\nContent-Type: application/octet-stream\r\nContent-Transfer-Encoding: binary\r\nContent-ID: <{id}>\r\n\r\n");
                ki.Write(tartalom, 0, tartalom.Length);
            }
            Ir($"\r\n--{hatarolo}--\r\n");
        }
        ctx.Response.StatusCode = statusz;
        ctx.Response.ContentLength64 = ki.Length;
        ki.Position = 0;
        ki.CopyTo(ctx.Response.OutputStream);
        ctx.Response.OutputStream.Close();
    }
}
