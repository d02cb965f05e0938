/*
 * Checks CegekPresenter's automatic-download switches against companies stored in a fresh temp
 * database through CoreUiSegitok.CegMentese. A fake view records every message and answers every
 * question with yes. Switching a function on changes only companies that communicate with the NAV
 * system and reports a refused company in a message. Switching off also works for a company
 * without NAV communication and shows no message. A grid cell is editable only for a selected NAV
 * company, and each call flips one function. KonverterDbContext.Reset between steps makes the
 * checks read what was really saved.
 */
using System.Collections.Generic;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Core.Views;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.Data;
using Xunit;
using static Konverter.Core.Presenters.CegekPresenter;

namespace Konverter.Tests.CoreUi
{
    /// <summary>
    /// Uses and resets the shared KonverterDbContext, so it runs serialized with the other database
    /// tests.
    /// </summary>
    [Collection("Adatbazis")]
    public class CegekPresenterTests
    {
        /// <summary>
        /// Messages of every kind go into one list, and the in-progress notice is stored as
        /// "folyamatban". KerdesMegjelenitese always returns true, so any confirmation the
        /// presenter asks for goes ahead.
        /// </summary>
        private class TesztCegekView : ICegekView
        {
            public List<string> Uzenetek = new List<string>();
            public CegekPresenter Presenter { get; set; }
            public List<Ceg> KijeloltCegek { get; set; } = new List<Ceg>();
            public Ceg KijeloltCeg { get; set; }
            public void GridFrissitese() { }
            public void UzenetMegjelenitese(string szoveg, bool figyelmeztetes = false) => Uzenetek.Add(szoveg);
            public void HibauzenetMegjelenitese(string szoveg) => Uzenetek.Add(szoveg);
            public bool KerdesMegjelenitese(string szoveg, bool kivalasztvaIgenGomb = true) => true;
            public void AutomataLetoltesFolyamatbanUzenetMegjelenitese() => Uzenetek.Add("folyamatban");
            public void CursorBeallitasa(bool varakozik) { }
        }

        [Fact]
        public void BekapcsolasCsakNavKommunikacioval_KikapcsolasMindenCegnel()
        {
            TesztAdatbazis.Letrehoz();
            var navos = CoreUiSegitok.CegMentese("A01", true);
            // Saved with all three automatic downloads on but without NAV communication. The next
            // line turns only the cash register download off, so the switch-on attempt has
            // something to refuse.
            var navNelkuli = CoreUiSegitok.CegMentese("B01", false, true);
            navNelkuli.AutomataPenztargepAdatLetoltes = false;
            KonverterDbContext.GetDb().SaveChanges();
            // The collection initializer adds both companies to the list the property already
            // holds.
            var view = new TesztCegekView { KijeloltCegek = { navos, navNelkuli } };
            var presenter = new CegekPresenter(view, new CegekModel(KonverterDbContext.GetDb()));

            presenter.AutomataLetoltesBekapcsolasa(AutomataLetoltesFunkcio.Opg);

            Assert.True(navos.AutomataPenztargepAdatLetoltes);
            Assert.False(navNelkuli.AutomataPenztargepAdatLetoltes);
            // The single message must name the refused company as its id, a dash and its name,
            // here "B01 - B01 Kft.".
            Assert.Contains("B01 - B01 Kft.", Assert.Single(view.Uzenetek));
            // Reset drops the context, so the following Find reads the saved row rather than the
            // tracked object.
            KonverterDbContext.Reset();
            Assert.True(KonverterDbContext.GetDb().Cegek.Find("A01").AutomataPenztargepAdatLetoltes);

            view.Uzenetek.Clear();
            // Fresh instances are taken from the new context, because the earlier ones belong to
            // the context that Reset dropped.
            view.KijeloltCegek = new List<Ceg> { KonverterDbContext.GetDb().Cegek.Find("A01"), KonverterDbContext.GetDb().Cegek.Find("B01") };
            new CegekPresenter(view, new CegekModel(KonverterDbContext.GetDb())).AutomataLetoltesKikapcsolasa(AutomataLetoltesFunkcio.BejovoSzamla);

            // Switching off needs no NAV communication, so no company is refused and no message
            // appears.
            Assert.Empty(view.Uzenetek);
            KonverterDbContext.Reset();
            // Only the chosen function is switched off: B01's incoming invoice download goes off,
            // while its outgoing one, saved as on, stays on.
            Assert.False(KonverterDbContext.GetDb().Cegek.Find("B01").AutomataBejovoSzamlaLetoltes);
            Assert.True(KonverterDbContext.GetDb().Cegek.Find("B01").AutomataKimenoSzamlaLetoltes);
        }

        [Fact]
        public void CellaCsakNavKommunikaciosCegnelSzerkesztheto_EgyKattintasAtbillenti()
        {
            TesztAdatbazis.Letrehoz();
            var navos = CoreUiSegitok.CegMentese("A01", true);
            var view = new TesztCegekView { KijeloltCeg = CoreUiSegitok.CegMentese("B01", false) };
            var presenter = new CegekPresenter(view, new CegekModel(KonverterDbContext.GetDb()));
            // Not editable for a company without NAV communication, nor when nothing is selected.
            Assert.False(presenter.CellaSzerkesztheto());
            view.KijeloltCeg = null;
            Assert.False(presenter.CellaSzerkesztheto());
            view.KijeloltCeg = navos;
            Assert.True(presenter.CellaSzerkesztheto());

            // A01 was saved with its downloads off, so the first call turns the outgoing invoice
            // download on and the second turns it back off.
            presenter.AutomataLetoltesModositasa(navos, AutomataLetoltesFunkcio.KimenoSzamla);
            Assert.True(navos.AutomataKimenoSzamlaLetoltes);
            presenter.AutomataLetoltesModositasa(navos, AutomataLetoltesFunkcio.KimenoSzamla);

            // After a Reset the stored value must be off, so each toggle is written to the
            // database.
            KonverterDbContext.Reset();
            Assert.False(KonverterDbContext.GetDb().Cegek.Find("A01").AutomataKimenoSzamlaLetoltes);
            Assert.Empty(view.Uzenetek);
        }
    }
}
