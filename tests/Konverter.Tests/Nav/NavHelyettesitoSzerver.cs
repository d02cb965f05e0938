/*
 * Starts the repository's Python NAV server script as a child process on a free local port. The
 * script serves invoice files from a given folder under a fixed technical user, and an HttpClient
 * is exposed that points at it. The constructor blocks until the port accepts connections; Dispose
 * kills the process if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Konverter.Caldarel.Models;

namespace Konverter.Tests.Nav;

/// <summary>
/// The NAV Online Számla stand-in (stubs/servers/nav) on a free port over a folder of invoice files;
/// Dispose stops it and waits for it to exit.
/// </summary>
public sealed class NavHelyettesitoSzerver : IDisposable
{
    public static readonly TechnikaiFelhasznalo Felhasznalo = new TechnikaiFelhasznalo { Nev = "tesztuser", Jelszo = "Jelszo1", Alairokulcs = "ab-12-cd" };

    private readonly Process szerver;
    public HttpClient Http { get; }

    public NavHelyettesitoSzerver(string mappa, int lapMeret = 100)
    {
        string gyoker = Path.GetDirectoryName(typeof(NavHelyettesitoSzerver).Assembly.Location);
        // Climbs from the test assembly's folder toward the root until it reaches a directory
        // containing stubs/servers/nav.
        while (!Directory.Exists(Path.Combine(gyoker, "stubs", "servers", "nav")))
            gyoker = Path.GetDirectoryName(gyoker);
        // Binding to port 0 lets the OS pick a free port; the listener is stopped again so the
        // script can bind the same number.
        var figyelo = new TcpListener(IPAddress.Loopback, 0);
        figyelo.Start();
        int port = ((IPEndPoint)figyelo.LocalEndpoint).Port;
        figyelo.Stop();
        szerver = Process.Start(new ProcessStartInfo("python3",
            $"\"{Path.Combine(gyoker, "stubs", "servers", "nav", "nav_server.py")}\" --dir \"{mappa}\" --port {port} --page-size {lapMeret} " +
            $"--login {Felhasznalo.Nev} --password {Felhasznalo.Jelszo} --signkey {Felhasznalo.Alairokulcs}") { UseShellExecute = false });
        // Polls every 100 ms and gives up after 100 failed tries (about ten seconds), or as soon
        // as the process has exited. Either way it disposes before throwing.
        for (int i = 0; !Fut(port); i++)
        {
            if (i == 100 || szerver.HasExited)
            {
                Dispose();
                throw new TimeoutException("A NAV helyettesítő szerver nem indult el.");
            }
            Thread.Sleep(100);
        }
        Http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };
    }

    private static bool Fut(int port)
    {
        try { using (new TcpClient("127.0.0.1", port)) return true; }
        catch (SocketException) { return false; }
    }

    public void Dispose()
    {
        // The null check matters because the constructor's failure path calls Dispose before Http
        // is assigned.
        Http?.Dispose();
        if (!szerver.HasExited)
        {
            szerver.Kill();
            szerver.WaitForExit();
        }
        szerver.Dispose();
    }
}
