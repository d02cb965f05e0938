/*
 * Tests of the main window's menu logic without ever showing the window. Each test builds a fresh
 * form over a new test database, registers it as Program.FoForm, enters a company by calling the
 * form's private entry method through reflection, and clicks menu items in code. A timer closes
 * any modal window a click opens and collects its text, so the assertions can cover menu enabled
 * states, the title, the recorded texts and which MDI children appeared. Program.PROGRAM_VERZIO
 * and Program.FoForm are static, so Dispose puts back the values captured at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.Data;
using Xunit;

namespace Konverter.Tests.Main;

/// <summary>
/// The main window's own rules: menu states on company entry and reselection, the version gates
/// and the NAV-communication refusal. The window is not shown, so Load (database, update check)
/// does not run.
/// </summary>
[Collection("Adatbazis")]
public class FoAblakTests : IDisposable
{
    /// <summary>
    /// Captured before any test changes them; Dispose writes them back so later tests in the same
    /// collection see the earlier static state.
    /// </summary>
    private readonly ProgramVerzio eredetiVerzio = Program.PROGRAM_VERZIO;
    private readonly KonverterForm eredetiFoForm = Program.FoForm;
    private readonly KonverterForm foForm;
    private readonly List<string> ablakok = new List<string>();

    public FoAblakTests()
    {
        TesztAdatbazis.Letrehoz();
        foForm = new KonverterForm();
        Program.FoForm = foForm;
    }

    public void Dispose()
    {
        Program.PROGRAM_VERZIO = eredetiVerzio;
        Program.FoForm = eredetiFoForm;
        foForm.Dispose();
    }

    private ToolStripMenuItem Menu(string nev)
    {
        // Searches the top-level items and one level of their drop-downs. Single throws when the
        // name matches no item or several, so a renamed or more deeply nested item makes the test
        // fail at once.
        var fomenu = foForm.MainMenuStrip.Items.OfType<ToolStripMenuItem>();
        return fomenu.Concat(fomenu.SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())).Single(m => m.Name == nev);
    }

    /// <summary>
    /// Clicks the item; every modal window it opens (message box, company picker) is closed and
    /// its message (or type name) recorded.
    /// </summary>
    private void Kattint(string nev)
    {
        // PerformClick blocks while a modal dialog runs its own message loop, but that loop still
        // dispatches this timer's ticks. Every 200 ms, each open modal form is recorded and closed
        // with Cancel, which lets the click return.
        using (var timer = new Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (var ablak in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Takes the text from a non-public msgbox_text field when the dialog's type
                    // has one, otherwise the type name, e.g. CegKivalasztasaForm for the company
                    // picker.
                    ablakok.Add(ablak.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(ablak) as string ?? ablak.GetType().Name);
                    ablak.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            Menu(nev).PerformClick();
        }
    }

    /// <summary>
    /// Calls the private BelepesKivalasztottCegbe directly, entering the company without going
    /// through the picker dialog.
    /// </summary>
    private void Belepes(Ceg ceg) =>
        typeof(KonverterForm).GetMethod("BelepesKivalasztottCegbe", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(foForm, new object[] { ceg });

    private static Ceg Ceg(CalsaVelAzonosito program, bool navKommunikacio = true) =>
        new Ceg { Id = "K1", Nev = "Próba Kft.", Konyveloprogram = program, KommunikacioNavRendszerrel = navKommunikacio };

    [Fact]
    public void CegbeBelepesEsUjravalasztasMenuAllapotai()
    {
        Assert.False(Menu("tsmiFeladas").Enabled);
        Belepes(Ceg(CalsaVelAzonosito.Wujegyke));
        Assert.True(Menu("tsmiFeladas").Enabled);
        Assert.False(Menu("tsmiBeallitasok").Enabled || Menu("tsmiRegisztracio").Enabled || Menu("tsmiAutomata").Enabled);
        Assert.EndsWith("  | K1 - Próba Kft.", foForm.Text);

        // Cancelling the picker leaves the window with no company: posting is disabled, the
        // settings menus are enabled again and the title loses the company suffix.
        Kattint("tsmiCegKivalasztasa");
        Assert.Equal(new[] { "CegKivalasztasaForm" }, ablakok);
        Assert.False(Menu("tsmiFeladas").Enabled);
        Assert.True(Menu("tsmiBeallitasok").Enabled && Menu("tsmiRegisztracio").Enabled && Menu("tsmiAutomata").Enabled);
        Assert.Equal("Konverter 2026 - FREE verzió", foForm.Text);

        // Companies kept in UJVSZ cannot post.
        Belepes(Ceg(CalsaVelAzonosito.Ujvsz));
        Assert.False(Menu("tsmiFeladas").Enabled);
    }

    [Fact]
    public void FreeVerzioMegtagadjaAPlusEsMaxFunkciokat()
    {
        Program.PROGRAM_VERZIO = ProgramVerzio.FREE;
        Belepes(Ceg(CalsaVelAzonosito.Wujegyke));
        Kattint("tsmiKimenoSzamlakSzamlazzHuCsvFajlbol");
        Kattint("tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol");
        Kattint("tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol");
        Kattint("tsmiPenztargepPtgadatEafa");
        // Four clicks produce four refusals: two name both higher editions and two name only MAX.
        // The main panel stays in place because no screen opened.
        Assert.Equal(2, ablakok.Count(u => u.Contains("PLUS és MAX verziójában")));
        Assert.Equal(2, ablakok.Count(u => u.Contains("MAX verziójában érhető el") && !u.Contains("PLUS")));
        Assert.Empty(foForm.MdiChildren);
        Assert.Contains(foForm.TableLayoutPanel, foForm.Controls.Cast<Control>());
    }

    [Fact]
    public void DevizasSzamlaUjegyszCegnekNemAdhatoFel()
    {
        Program.PROGRAM_VERZIO = ProgramVerzio.PLUS;
        Belepes(Ceg(CalsaVelAzonosito.Ujegysz));
        Kattint("tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol");
        // Assert.Single also proves that the refusal was the only window the click opened.
        Assert.Contains("UJEGYSZ", Assert.Single(ablakok));
        Assert.Empty(foForm.MdiChildren);
    }

    [Fact]
    public void NavKommunikacioNelkulANavOnlineFunkciokNemIndulnak()
    {
        Program.PROGRAM_VERZIO = ProgramVerzio.MAX;
        Belepes(Ceg(CalsaVelAzonosito.Wujegyke, navKommunikacio: false));
        Kattint("tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol");
        Assert.Contains("Kommunikáció a NAV Online rendszerrel", Assert.Single(ablakok));
        Assert.Empty(foForm.MdiChildren);
        Assert.Contains(foForm.TableLayoutPanel, foForm.Controls.Cast<Control>());
    }

    [Fact]
    public void RegiSzamlaMenupontokASzamlafeldolgozoKepernyotNyitjak()
    {
        Program.PROGRAM_VERZIO = ProgramVerzio.MAX;
        Belepes(Ceg(CalsaVelAzonosito.Wujegyke));
        var menupontok = new (string, AdatszolgaltatasForrasa)[]
        {
            ("tsmiKimenoSzamlakAdohatosagiXmlFajlbol", AdatszolgaltatasForrasa.AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl),
            ("tsmiKimenoSzamlakSzamlazzHuCsvFajlbol", AdatszolgaltatasForrasa.SzamlazzHuCsvFajl),
            ("tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0", AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl),
            ("tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0", AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl),
            ("tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol", AdatszolgaltatasForrasa.AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl),
        };
        // Checks each item in turn: the opened screen carries the item's text and the expected
        // data source, the main panel is removed, and posting stays disabled while the screen is
        // open. Last picks the newest child; disposing it and calling FokepernyoEngedelyezese
        // restore the main screen before the next click.
        foreach (var (nev, forras) in menupontok)
        {
            Kattint(nev);
            var kepernyo = foForm.MdiChildren.OfType<SzamlakFeldolgozasaView>().Last();
            Assert.Equal(Menu(nev).Text, kepernyo.Text);
            Assert.Equal(forras, kepernyo.Presenter.AdatszolgaltatasForrasa);
            Assert.DoesNotContain(foForm.TableLayoutPanel, foForm.Controls.Cast<Control>());
            Assert.False(Menu("tsmiFeladas").Enabled);
            kepernyo.Dispose();
            foForm.FokepernyoEngedelyezese();
        }
        // None of these items opened a modal window, so none of them asked a question or refused.
        Assert.Empty(ablakok);
    }
}
