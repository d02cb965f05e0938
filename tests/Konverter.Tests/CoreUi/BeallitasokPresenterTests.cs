/*
 * Checks BeallitasokPresenter against a fresh temp database. It uses a view that only stores what
 * the test sets, a settings service that records its save, and TesztDialogService to collect
 * messages. Saving with a backup folder that does not exist only shows an error. Saving with an
 * existing folder copies the checkbox, font-size and folder values into BeallitasokModel, applies
 * the font size to GlobalSettings at once, saves the settings and closes the view. Connecting to a
 * database file needs an existing file, and then both the model and the shared context move to it.
 */
using System.IO;
using System.Windows.Forms;
using Konverter.Core;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Core.Services.Interfaces;
using Konverter.Core.Views.Interfaces;
using Konverter.Data;
using Konverter.Tests.Data;
using Xunit;

namespace Konverter.Tests.CoreUi
{
    /// <summary>
    /// Both tests repoint the static KonverterDbContext at a new file through
    /// TesztAdatbazis.Letrehoz, so they join the serialized collection.
    /// </summary>
    [Collection("Adatbazis")]
    public class BeallitasokPresenterTests
    {
        /// <summary>
        /// The presenter reaches the view only through these members. Auto-properties hand back
        /// whatever the test set, the two write-only Enabled setters drop their value, ShowDialog
        /// reports OK, and Close only sets Bezarva so the test can see that the presenter closed
        /// the view.
        /// </summary>
        private class TesztBeallitasokView : IBeallitasokView
        {
            public bool Bezarva;
            public IMainView SzuloView => null;
            public BeallitasokPresenter Presenter { get; set; }
            public bool FrissitesEllenorzeseChkChecked { get; set; }
            /// <summary>
            /// Taken from a new ComboBox so the presenter gets a real, empty item collection.
            /// </summary>
            public ComboBox.ObjectCollection BetumeretOpciok { get; } = new ComboBox().Items;
            public Betumeret Betumeret { get; set; }
            public string AtveteliRiportTxtText { get; set; }
            public bool Enabled { get; set; }
            public bool LicenszTorlesBntEnabled { set { } }
            public bool AdatokAtveteleBtnEnabled { set { } }
            public string BiztonsagiMentesHelyeTxtText { get; set; }
            public bool AutomataLetoltesKerdesProgramIndulasakorChkChecked { get; set; }
            public bool AtlepettJelolesAnalitikabanChkChecked { get; set; }
            public string ElozoEviDbUtvonalTxtText { get; set; }
            public string AdatbazisAllomanyHelyeTxtText { get; set; }
            public bool AdatvedelmiTajekoztatoChkChecked { get; set; }
            public void BetumeretComboboxFeltoltese(object[] objects) { }
            public void Show() { }
            public DialogResult ShowDialog() => DialogResult.OK;
            public void Close() => Bezarva = true;
        }

        /// <summary>
        /// Mentve turns true on the first Mentes call and is never reset.
        /// AdatvedelmiTajekoztatoElfogadva keeps whatever the presenter assigns, so both can be
        /// checked after the saves.
        /// </summary>
        private class TesztSettingsService : ISettingsService
        {
            public bool Mentve;
            public bool AdatvedelmiTajekoztatoElfogadva { get; set; }
            public void Mentes() => Mentve = true;
        }

        [Fact]
        public void MentesCsakLetezoMappavalIrBeallitasokbaEsBezar()
        {
            TesztAdatbazis.Letrehoz();
            // Gets the shared context for the database Letrehoz just pointed it at, before the
            // presenter is built.
            KonverterDbContext.GetDb();
            var (view, dialog, settings, model) = (new TesztBeallitasokView(), new TesztDialogService(), new TesztSettingsService(), new BeallitasokModel());
            // The object initializer puts the fake services in place before any presenter method
            // runs.
            var presenter = new BeallitasokPresenter(view, model) { DialogService = dialog, SettingsService = settings };
            var bezarasJelezve = false;
            presenter.ViewBezarasaEvent += () => bezarasJelezve = true;
            // A folder name under the temp path that the test expects not to exist, which makes
            // Mentes reject the save.
            view.BiztonsagiMentesHelyeTxtText = Path.Combine(Path.GetTempPath(), "nincs_ilyen_mappa_konverter");

            presenter.Mentes();
            // Assert.Single also proves that the rejection shows exactly one message, and that
            // this message is the missing-folder error.
            Assert.Equal("A kiválasztott mappa nem létezik vagy nem elérhető!", Assert.Single(dialog.Uzenetek));
            // A rejected save must leave the view open and the settings unsaved.
            Assert.False(view.Bezarva || settings.Mentve);
            // A cancelled folder dialog keeps the text.
            presenter.BiztonsagiMentesHelyenekBeallitasa();
            // TesztDialogService.Mappa is never set, so the folder browser returns null, and the
            // earlier text must survive.
            Assert.EndsWith("nincs_ilyen_mappa_konverter", view.BiztonsagiMentesHelyeTxtText);

            // Clearing here lets the final Assert.Empty show that the two successful saves add no
            // message.
            dialog.Uzenetek.Clear();
            var betumeretek = new System.Collections.Generic.List<float>();
            // CreateDirectory does not fail if the folder is left over from an earlier run, and
            // FullName gives the absolute path the model is expected to hold.
            var mappa = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "konverter_mentes_teszt")).FullName;
            // Two rounds with opposite values prove that every save copies each setting from the
            // view rather than keeping a default. In the false round the model must hold
            // FrissitesEllenorzese false, AutomataLetoltesKerdesProgramIndulasakor true and
            // Normal; in the true round it must hold the reverse and Nagy.
            foreach (var ertek in new[] { false, true })
            {
                view.FrissitesEllenorzeseChkChecked = ertek;
                view.AutomataLetoltesKerdesProgramIndulasakorChkChecked = !ertek;
                view.AtlepettJelolesAnalitikabanChkChecked = ertek;
                // Stays true in both rounds, because the final check on
                // AdatvedelmiTajekoztatoElfogadva depends on it.
                view.AdatvedelmiTajekoztatoChkChecked = true;
                view.Betumeret = ertek ? Betumeret.Nagy : Betumeret.Normal;
                view.BiztonsagiMentesHelyeTxtText = mappa;

                presenter.Mentes();

                Assert.Equal(ertek, model.FrissitesEllenorzese);
                Assert.Equal(!ertek, model.AutomataLetoltesKerdesProgramIndulasakor);
                Assert.Equal(ertek, model.AtlepettJelolesAnalitikaban);
                Assert.Equal(view.Betumeret, model.Betumeret);
                Assert.Equal(mappa, model.BiztonsagiMentesHelye);
                // The font size is read right after each save, Normal first and Nagy second, so
                // the two can be compared afterwards.
                betumeretek.Add(GlobalSettings.Instance.Font.Size);
            }

            // The saved font size takes effect at once.
            Assert.True(betumeretek[1] > betumeretek[0]);
            // Mentve is never reset, so this only shows that at least one save reached the
            // settings service.
            Assert.True(settings.Mentve && settings.AdatvedelmiTajekoztatoElfogadva);
            // Both the view's Close and the ViewBezarasaEvent handler must have run.
            Assert.True(view.Bezarva && bezarasJelezve);
            Assert.Empty(dialog.Uzenetek);
        }

        [Fact]
        public void KapcsolodasCsakLetezoAllomanyhozEsAzUtvonalatMenti()
        {
            // Two separate database files: regi is the one in use and uj is the one to switch to.
            string regi = TesztAdatbazis.Letrehoz(), uj = TesztAdatbazis.Letrehoz();
            KonverterDbContext.AdatbazisAllomanyHelye = regi;
            KonverterDbContext.GetDb();
            var (view, dialog, model) = (new TesztBeallitasokView(), new TesztDialogService(), new BeallitasokModel());
            var presenter = new BeallitasokPresenter(view, model) { DialogService = dialog, SettingsService = new TesztSettingsService() };
            // Appending ".nincs" gives a path to a file that was never created.
            view.AdatbazisAllomanyHelyeTxtText = uj + ".nincs";

            presenter.KapcsolodasAdatbazishoz();
            // The failed connection must show exactly this one message.
            Assert.Equal(new[] { "Az adatbázis állomány nem érhető el!" }, dialog.Uzenetek);

            view.AdatbazisAllomanyHelyeTxtText = uj;
            presenter.KapcsolodasAdatbazishoz();
            // Index 1 is used because the failure message from the first attempt is still at index
            // 0.
            Assert.Equal("A kapcsolódás sikeres!", dialog.Uzenetek[1]);
            // After a successful connection the model's AdatbazisAllomanyHelye method must return
            // the new path.
            Assert.Equal(uj, model.AdatbazisAllomanyHelye());
            // GetDb must now hand out a context whose connection string names uj, so the switch
            // also reaches the shared context.
            Assert.Contains(uj, KonverterDbContext.GetDb().Database.Connection.ConnectionString);
        }
    }
}
