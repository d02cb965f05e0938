/*
 * Tests that the program stays in the free version when registration fails. A locally generated
 * MAX code is rejected as an activation code, and an online code request refused by a local web
 * server is reported once while the view stays enabled and unrefreshed. The server is built from
 * its project with dotnet, run under mono on a free loopback port, and its output lines are
 * collected in a queue the test inspects. The Settings address is pointed at that server and
 * restored in finally, where the process is also killed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Konverter.Core.Presenters;
using Konverter.Core.Services;
using Konverter.Core.Views.Interfaces;
using Konverter.Tests.CoreUi;
using Xunit;

namespace Konverter.Tests.Core;

public class RegisztracioTests
{
    [Fact]
    public void AktivaloKodotElutasitEsFreeMarad()
    {
        var generalo = new RegisztraciosKodGeneraloService();
        // A code generated for the company, tax number and current year at MAX must still fail the
        // activation check, and the static version and owner stay at their free-version values.
        string kod = generalo.KodGeneralasa("Teszt Kft.", "12345678-2-42", Program.EV, ProgramVerzio.MAX);

        Assert.False(generalo.AktivaloKodEllenorzese(kod));
        Assert.Equal(ProgramVerzio.FREE, Program.PROGRAM_VERZIO);
        Assert.Equal("Demó", Program.programTulajdonos.Nev);
        Assert.True(new ProgramInfoService().KorlatozottMod);
    }

    [Fact]
    public async Task OnlineKodigenylestElutasitjaASzolgaltatas()
    {
        var naplo = new ConcurrentQueue<string>();
        using Process szerver = WebApiSzerverInditasa(naplo, out int port);
        // The internal Settings class is reached by reflection through the assembly of
        // FeladasService.
        var beallitasok = (ApplicationSettingsBase)typeof(FeladasService).Assembly.GetType("Konverter.Properties.Settings").GetProperty("Default").GetValue(null);
        object cim = beallitasok["FSManagerCim"];
        try
        {
            beallitasok["FSManagerCim"] = $"http://127.0.0.1:{port}";
            var view = new RegisztracioView();
            var dialog = new TesztDialogService { Jelszo = "jelszo" };
            var presenter = new RegisztracioPresenter(view, dialog, new FajlService(), new ProgramInfoService(),
                new OnlineKodigenylesService(new HttpClient(), false), new RendszerInfoService(), new RegisztraciosKodGeneraloService());

            await presenter.OnlineKodigenylesAsync();

            // The server's log line shows that the POST reached it and was answered with 403.
            Assert.Contains("POST /api/v1/onlinekodigenyles -> 403", naplo);
            Assert.Equal(new[] { "Sikertelen on-line aktiválás!" }, dialog.Uzenetek);
            Assert.False(view.Frissitve);
            Assert.True(view.Enabled);
            Assert.Equal(ProgramVerzio.FREE, Program.PROGRAM_VERZIO);
        }
        finally
        {
            beallitasok["FSManagerCim"] = cim;
            szerver.Kill();
        }
    }

    // Builds the stand-in from stubs/servers/webapi into a temp folder and starts it on a free port.
    private static Process WebApiSzerverInditasa(ConcurrentQueue<string> naplo, out int port)
    {
        var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "stubs/servers/webapi/WebApiServer.csproj"))) d = d.Parent;
        string forras = Path.Combine(d.FullName, "stubs/servers/webapi"), cel = Path.Combine(Path.GetTempPath(), "konverter-webapi-" + Path.GetRandomFileName());
        Directory.CreateDirectory(cel);
        foreach (string f in new[] { "Program.cs", "WebApiServer.csproj" }) File.Copy(Path.Combine(forras, f), Path.Combine(cel, f));
        var build = new ProcessStartInfo("dotnet", $"build \"{cel}/WebApiServer.csproj\" -o \"{cel}/out\" -nologo -v:q") { UseShellExecute = false };
        // Drops the MSBUILD variables inherited from the test run, so the nested build does not
        // pick up that run's build settings.
        foreach (string k in new List<string>(build.EnvironmentVariables.Keys.Cast<string>())) if (k.StartsWith("MSBUILD", StringComparison.OrdinalIgnoreCase)) build.EnvironmentVariables.Remove(k);
        using (Process p = Process.Start(build)) { p.WaitForExit(); Assert.Equal(0, p.ExitCode); }

        // Binding to port 0 lets the system pick a free port, and the listener is stopped so the
        // server can take that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        var szerver = Process.Start(new ProcessStartInfo("mono", $"\"{cel}/out/WebApiServer.exe\" {port}") { UseShellExecute = false, RedirectStandardOutput = true });
        szerver.OutputDataReceived += (s, e) => { if (e.Data != null) naplo.Enqueue(e.Data); };
        szerver.BeginOutputReadLine();
        // Waits up to 100 × 100 ms, which is 10 seconds, for the server's first output line as the
        // sign that it has started.
        for (int i = 0; i < 100 && naplo.IsEmpty; i++) System.Threading.Thread.Sleep(100);
        return szerver;
    }

    private class RegisztracioView : IRegisztracioView
    {
        public RegisztracioPresenter Presenter { get; set; }
        public string Cegnev => "Teszt Kft.";
        public string Adoszam => "12345678-2-42";
        public ProgramVerzio ProgramVerzio => ProgramVerzio.MAX;
        public bool Enabled { get; set; }
        /// <summary>
        /// Set only when the presenter asks the view to refresh the registered user's data.
        /// </summary>
        public bool Frissitve { get; private set; }
        public void Close() { }
        public void MenuEngedelyezese() { }
        public void RegisztraltFelhasznaloAdatainakFrissitese() => Frissitve = true;
        public void Show() { }
    }
}
