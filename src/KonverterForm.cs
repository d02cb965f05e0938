/*
 * Runs the application's main window and decides which work screen opens in it. On load it picks
 * the database file, runs the update check, can start the automatic download and asks the user to
 * pick a company. Each menu handler checks the program edition and the selected company's
 * settings, then takes the background panel out of the window, turns on MDI and builds a view,
 * model and presenter for that screen. The company held in `ceg` is shared by all company-level
 * handlers. The panel saved in `ElmentettControl` goes back in through `MenuEngedelyezese` or
 * `FokepernyoEngedelyezese` when a child screen ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using Konverter.Bank.Presenters;
using Konverter.Bank.Views;
using Konverter.Common;
using Konverter.Core;
using Konverter.Core.Interfaces;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Core.Views;
using Konverter.Core.Views.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Invoice.Controller;
using Konverter.Invoice.View;
using Konverter.Opf.Model;
using Konverter.Opf.Presenter;
using Konverter.Opf.View;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.Services;
using Konverter.Caldarel.Views;
using Konverter.Properties;
using Konverter.Ptgadat.Models;
using Konverter.Ptgadat.Presenters;
using Konverter.Ptgadat.Views;
using Konverter.Ptgadat.Views.Interfaces;

namespace Konverter
{
    public partial class KonverterForm : Form, IMainView
    {
        /// <summary>
        /// One logger per class, named after the declaring type, used for the load and close
        /// markers, the menu actions and the errors this form catches.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The company currently entered. It stays null until `BelepesKivalasztottCegbe` receives a
        /// non-null company, and the company-selection handler sets it back to null. The invoice,
        /// bank, cash-register and NAV handlers read its fields without a null check.
        /// </summary>
        Ceg ceg;
        /// <summary>
        /// Set to true only after an update download succeeds, just before `Application.Exit`.
        /// `KonverterForm_FormClosing` reads it so the exit confirmation is not shown during that
        /// restart.
        /// </summary>
        public static bool restart = false;

        /// <summary>
        /// The constructor prepares the controls before `KonverterForm_Load` runs, so the update
        /// check and any later web calls already have the TLS settings.
        /// </summary>
        public KonverterForm()
        {
            InitializeComponent();
            // The `|=` adds TLS 1.1 and 1.2 to the protocols already enabled and keeps the others.
            // `ServicePointManager` is process-wide, so this applies to every later HTTP
            // connection in the application, not only to this form's.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Both status labels start empty. They get text later from the `FolyamatJelzo` and
            // `AutomataDownloadToolStripLabel` setters.
            tslFolyamJelzo.Text = String.Empty;
            tslAutomataLetoltes.Text = String.Empty;

            // Fejlesztés alatt lévő új funkciók csak tesztmódban.
            tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj.Visible = Program.TesztMod;
            tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj.Visible = Program.TesztMod;
            tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj.Visible = Program.TesztMod;
        }

        /// <summary>
        /// Width of the area child screens can use. It is simply the client width, because the menu
        /// and tool strips only take height.
        /// </summary>
        public int KliensTeruletSzelesseg => ClientSize.Width;

        /// <summary>
        /// Client height minus the menu strip and the tool strip. For example, 800 - 24 - 25 gives
        /// 751 pixels left for child screens.
        /// </summary>
        public int KliensTeruletMagassag => ClientSize.Height - this.menuStrip1.Height - this.toolStrip1.Height;

        public ToolStripMenuItem TsmiRegisztracio => tsmiRegisztracio;

        public TableLayoutPanel TableLayoutPanel => tableLayoutPanel;

        public ToolStripLabel LblRegisztraltFelhasznalo => tslRegisztraltFelhasznalo;

        public ToolStripMenuItem CegKivalasztasa => tsmiCegKivalasztasa;

        /// <summary>
        /// Holds the control that was taken off the form while a child screen is open. Every
        /// screen-opening handler stores `tableLayoutPanel` here before removing it, and
        /// `MenuEngedelyezese` adds it back from here.
        /// </summary>
        public Control ElmentettControl { get; set; }

        // Folyamat jelző (Nyomtatás, szamításAktualizálás, konvertálás) stb...
        public string FolyamatJelzo
        {
            get => tslFolyamJelzo.Text;
            // `toolStrip1.Update()` repaints the strip right away. This lets the new status text
            // appear even while the UI thread stays busy with the long operation that set it.
            set { tslFolyamJelzo.Text = value; toolStrip1.Update(); }
        }

        public string AutomataDownloadToolStripLabel
        {
            get => tslAutomataLetoltes.Text;
            set => tslAutomataLetoltes.Text = value;
        }

        /// <summary>
        /// The label is cleared only while the automatic download worker is not running, so
        /// progress text it writes is not wiped in the middle of a run.
        /// </summary>
        public void ClearAutomataDonwloadToolStripLabel()
        {
            if(!Konverter.Core.AutomataLetoltesWorker.Instance.Fut)
            {
                AutomataDownloadToolStripLabel = string.Empty;
            }
        }

        /// <summary>
        /// Starting the timer schedules one delayed clear of the automatic-download label. See the
        /// Tick handler.
        /// </summary>
        public void StartAutomataDownloadToolStripLabelUpdateTimer()
        {
            automataDownloadToolStripLabelUpdateTimer.Start();
        }

        public void StopAutomataDownloadToolStripLabelUpdateTimer()
        {
            // The `Enabled` check makes this safe to call whether or not the timer was started.
            if (automataDownloadToolStripLabelUpdateTimer.Enabled)
            {
                automataDownloadToolStripLabelUpdateTimer.Stop();
            }
        }

        /// <summary>
        /// Each tick stops the timer first, so it fires only once per `Start` and then clears the
        /// label. With the 60000 ms interval set in the designer, the label empties about a minute
        /// after `StartAutomataDownloadToolStripLabelUpdateTimer`.
        /// </summary>
        private void AutomataDownloadToolStripLabelUpdateTimer_Tick(object sender, EventArgs e)
        {
            StopAutomataDownloadToolStripLabelUpdateTimer();
            AutomataDownloadToolStripLabel = String.Empty;
        }

        /// <summary>
        /// Toggles the menu items that work without a company: selection, settings, registration,
        /// exit and automatic mode. The registration, settings and automatic-mode screens call it
        /// with false, and `MenuEngedelyezese` calls it with true. It leaves the posting menu
        /// alone.
        /// </summary>
        public void BeallitMenuAllapotCegenKivul(bool allapot)
        {
            tsmiCegKivalasztasa.Enabled = allapot;
            tsmiBeallitasok.Enabled = allapot;
            tsmiRegisztracio.Enabled = allapot;
            tsmiExit.Enabled = allapot;
            tsmiAutomata.Enabled = allapot;
        }

        /// <summary>
        /// Counterpart used for company-level screens. It toggles the posting menu instead of the
        /// settings and automatic items. The bank and cash-register handlers disable with it, and
        /// `FokepernyoEngedelyezese` re-enables with it.
        /// </summary>
        public void BeallitMenuAllapot(bool allapot)
        {
            tsmiCegKivalasztasa.Enabled = allapot;
            tsmiFeladas.Enabled = allapot;
            tsmiRegisztracio.Enabled = allapot;
            tsmiExit.Enabled = allapot;
        }

        /// <summary>
        /// Rebuilds the window title from scratch, which also removes any company info appended by
        /// `BelepesKivalasztottCegbe`. For example, a MAX edition in NAV test mode gives "Konverter
        /// &lt;EV&gt; - MAX verzió - NAV TESZT MÓD". Only the FREE case touches the registration
        /// item, making it visible. An edition not listed in the switch leaves the title unchanged
        /// except for the test suffix.
        /// </summary>
        public void BeallitFormText()
        {
            switch (Program.PROGRAM_VERZIO)
            {
                case ProgramVerzio.FREE:
                    this.Text = "Konverter " + Program.EV + " - FREE verzió";
                    this.tsmiRegisztracio.Visible = true;
                    break;

                case ProgramVerzio.STANDARD:
                    this.Text = "Konverter " + Program.EV + " - STANDARD verzió";
                    break;

                case ProgramVerzio.PLUS:
                    this.Text = "Konverter " + Program.EV + " - PLUS verzió";
                    break;

                case ProgramVerzio.MAX:
                    this.Text = "Konverter " + Program.EV + " - MAX verzió";
                    break;
            }

            if (Program.KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ)
            {
                this.Text += " - NAV TESZT MÓD";
            }
        }

        private void KonverterForm_Load(object sender, EventArgs e)
        {
            log.Info(this.GetType().Name + " betöltése");

            // Double buffering on the background panel limits flicker when its background image is
            // repainted during resizing.
            tableLayoutPanel.DoubleBuffered(true);
            this.tslVerzioszam.Text = "Verzió: " + Program.verzioszam;
            this.tslRegisztraltFelhasznalo.Text = "Regisztrált felhasználó: " + Program.programTulajdonos.Nev;
            // This append is followed at once by `BeallitFormText`, which assigns the title anew.
            this.Text += " " + Program.EV;
            BeallitFormText();
            string adatbazisAllomanyHelye;

            // In test mode the user may pick a database in a dialog. Cancelling falls back to the
            // path saved in the settings, the same one used outside test mode.
            if(Program.TesztMod)
            {
                AdatbazisValasztoForm adatbazisValasztoForm = new AdatbazisValasztoForm();
                adatbazisAllomanyHelye = (adatbazisValasztoForm.ShowDialog(this) == DialogResult.OK
                    ? adatbazisValasztoForm.KivalasztottAdatbazis
                    : Settings.Default.AdatbazisAllomanyHelye);
            }
            else
            {
                adatbazisAllomanyHelye = Settings.Default.AdatbazisAllomanyHelye;
            }

            // Everything below runs only when the chosen database file exists. Otherwise only an
            // error message appears: no update check, no automatic download and no company
            // selection, so `ceg` stays null.
            if (File.Exists(adatbazisAllomanyHelye))
            {
                // The static path must be assigned before `GetDb` is called, so the database
                // context is built for the file chosen above.
                KonverterDbContext.AdatbazisAllomanyHelye = adatbazisAllomanyHelye;
                KonverterDbContext.GetDb();

                // Deletes any file named `konverter<EV>.exe` left in the user's temp folder. A
                // failure here is only logged and does not stop startup.
                try
                {
                    var pathToSoftwareDownload = Path.Combine(Path.GetTempPath(), "konverter" + Program.EV + ".exe");

                    if (File.Exists(pathToSoftwareDownload))
                    {
                        File.Delete(pathToSoftwareDownload);
                    }
                }

                catch (Exception ex)
                {
                    log.Error(ex);
                }

                // The update check runs before the change-log dialog and the company selection, so
                // a mandatory update can end the application before those dialogs appear.
                FrissitesEllenorzese();

                if (Settings.Default.ValtozasokMegjelenitese)
                {
                    using(ValtozasokForm valtozasokForm = new ValtozasokForm())
                    {
                        valtozasokForm.ShowDialog();
                    }
                }


                // The `&&` chain short-circuits. The question is asked only when the start-up
                // setting is on, and the worker starts only after a Yes and only if it is not
                // already running.
                if (Settings.Default.AutomataLetoltesProgramIndulaskor
                    && MessageBox.Show(@"Adatok letöltése a NAV-tól?", "Figyelem!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                    && !AutomataLetoltesWorker.Instance.Fut)
                {
                    AutomataLetoltesWorker.Instance.Elindit();
                }
                // The company selection dialog is the last startup step. Menus that need a company
                // are usable only after it raises its selection event with a company.
                MegjelenitCegKivalalsztasaForm();
            }
            else
            {
                MessageBox.Show("Az adatbázis állomány nem található, a Beállítások menüpontba adja meg az helyét!", "Adatbázis nem elérhető", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void FrissitesEllenorzese()
        {
            // Nothing is contacted when the update-check setting is off.
            if (Settings.Default.FrissitesEllenorzese)
            {
                // With a `CheckForUpdateEvent` handler attached, AutoUpdater.NET passes the check
                // result to `AutoUpdaterOnCheckForUpdateEvent` instead of showing its own dialog.
                // The handler is attached on each call; the shown code calls this method only from
                // `KonverterForm_Load`.
                AutoUpdater.CheckForUpdateEvent += AutoUpdaterOnCheckForUpdateEvent;
                AutoUpdater.RunUpdateAsAdmin = false;

                const string updateLink = "https://elvito.example/letoltes/frissites/konverter2026";

                // Test mode reads the version file from the `/teszt` subfolder of the same base
                // address, so test builds get their own update channel.
                AutoUpdater.Start(Program.TesztMod ? updateLink + "/teszt/verzio.xml" : updateLink +"/verzio.xml");
            }
        }

        /// <summary>
        /// Receives the update check result. With no error and a newer version, it asks the user
        /// and then downloads. On error it explains the failure.
        /// </summary>
        private void AutoUpdaterOnCheckForUpdateEvent(UpdateInfoEventArgs args)
        {
            if (args.Error == null)
            {
                if (args.IsUpdateAvailable)
                {
                    DialogResult dialogResult;
                    Version version = Version.Parse(args.CurrentVersion);

                    // A mandatory update gets an OK-only box, so its result is OK and the download
                    // always follows. Optional updates get Yes/No and stop on No.
                    if (args.Mandatory.Value)
                    {
                        dialogResult =
                        MessageBox.Show(@"Elérhető a program " + version.ToString(2) + @" verzója! "
                                        + "Ön a " + args.InstalledVersion.ToString(2) + " verziót használja. Ez egy kötelező frissítés! Nyomja meg az Ok gombot a frissítés letöltéséhez!",
                            "Elérhető frissítés",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        dialogResult =
                        MessageBox.Show(@"Elérhető a program " + version.ToString(2) + @" verzója! "
                                        + "Ön a  " + args.InstalledVersion.ToString(2) + " verziót használja. Szeretné most frissíteni az alkalmazást?",
                            "Elérhető frissítés",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk);
                    }

                    if (dialogResult.Equals(DialogResult.Yes) || dialogResult.Equals(DialogResult.OK))
                    {
                        try
                        {
                            // The application exits only when `DownloadUpdate` returns true.
                            // Setting `restart` first lets the closing handler skip its
                            // confirmation. A false return leaves the program running without any
                            // message.
                            if (AutoUpdater.DownloadUpdate(args))
                            {
                                restart = true;
                                Application.Exit();
                            }
                        }
                        catch (Exception exception)
                        {
                            // A download exception is shown with its type name as the caption and
                            // does not end the program.
                            MessageBox.Show(exception.Message, exception.GetType().ToString(),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // A `WebException` gets a plain message about the server and the internet
                // connection. Any other error shows its raw message and type.
                if (args.Error is System.Net.WebException)
                {
                    MessageBox.Show(@"A szerver nem elérhető! Kérjük, ellenőrizze az internetkapcsolatot és próbálja meg később a frissítést!", "Sikertelen frissítés ellenőrzés",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(args.Error.Message, args.Error.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Leaves the current company: it restores the base title, enables the company-independent
        /// items and disables posting until a new company is entered. It then clears `ceg`, resets
        /// the database context and shows the selection dialog again.
        /// </summary>
        private void TsmiCegKivalasztasa_Click(object sender, EventArgs e)
        {
            BeallitFormText();
            this.tsmiBeallitasok.Enabled = true;
            this.tsmiRegisztracio.Enabled = true;
            this.tsmiAutomata.Enabled = true;
            this.tsmiFeladas.Enabled = false;
            ceg = null;
            KonverterDbContext.Reset();
            MegjelenitCegKivalalsztasaForm();
        }

        // The older invoice items open the invoice processing screen with the matching file source.
        private void TsmiKimenoSzamlakAdohatosagiXmlFajlbol_Click(object sender, EventArgs e)
        {
            SzamlaFeldologzasViewMejelenitese(tsmiKimenoSzamlakAdohatosagiXmlFajlbol.Text, AdatszolgaltatasForrasa.AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl);
        }

        /// <summary>
        /// Editions below PLUS only get an information box. The same check guards the
        /// foreign-currency item below.
        /// </summary>
        private void TsmiKimenoSzamlakSzamlazzHuCsvFajlbol_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO == ProgramVerzio.FREE || Program.PROGRAM_VERZIO == ProgramVerzio.STANDARD)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Ez a funkció a Konverter program PLUS és MAX verziójában érhető el!");
                return;
            }
            SzamlaFeldologzasViewMejelenitese(tsmiKimenoSzamlakSzamlazzHuCsvFajlbol.Text, AdatszolgaltatasForrasa.SzamlazzHuCsvFajl);
        }

        // There is no 2.0 reader: the item uses the NAV Online Számla XML (3.0) reader.
        private void TsmiKimenoSzamlakNavOnlineXmlFajlbol2_0_Click(object sender, EventArgs e)
        {
            SzamlaFeldologzasViewMejelenitese(tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0.Text, AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl);
        }

        private void TsmiKimenoSzamlakNavOnlineXmlFajlbol3_0_Click(object sender, EventArgs e)
        {
            SzamlaFeldologzasViewMejelenitese(tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Text, AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl);
        }

        private void TsmiDevizaKimenoSzamlakAdohatosagiXmlFajlbol_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO == ProgramVerzio.FREE || Program.PROGRAM_VERZIO == ProgramVerzio.STANDARD)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Ez a funkció a Konverter program PLUS és MAX verziójában érhető el!");
                return;
            }

            // Checked after the edition: a company whose accounting program is `Ujegysz` cannot
            // post foreign-currency outgoing invoices.
            if (this.ceg.Konyveloprogram == CalsaVelAzonosito.Ujegysz)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Egyszeres könyvelés programba (UJEGYSZ) devizás kimenő számlák nem adhatók fel!");
                return;
            }

            // Uses the same authority-XML source as the domestic item. Only the title passed in
            // differs.
            SzamlaFeldologzasViewMejelenitese(tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol.Text, AdatszolgaltatasForrasa.AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl);
        }

        /// <summary>
        /// Opens bank processing without any edition check. It disables the company-level menus,
        /// and `FokepernyoEngedelyezese` turns them back on. The presenter's
        /// `PenzugyiTeljesitesekFeladasa` flag is copied from the selected company.
        /// </summary>
        private void TsmiBankiTetelek_Click(object sender, EventArgs e)
        {
            this.ElmentettControl = tableLayoutPanel;
            this.Controls.Remove(tableLayoutPanel);
            Program.FoForm.IsMdiContainer = true;
            BeallitMenuAllapot(false);
            log.Info(tsmiBankiTetelek.Text);

            BankFeldolgozasForm bankFeldolgozasView = new BankFeldolgozasForm(this, this.ceg);
            BankFeldolgozasPresenter bankFeldolgozasPresenter = BankPresenterFactory.Instace.BankFeldolgozasPresenterLetrehozasa(bankFeldolgozasView, this.ceg);
            bankFeldolgozasPresenter.PenzugyiTeljesitesekFeladasa = this.ceg.PenzugyiTeljesitesekFeladasa;
            bankFeldolgozasView.Show();
        }

        /// <summary>
        /// Incoming invoices from the NAV system need the MAX edition and the company's NAV
        /// communication setting. The `false` passed to both view and model selects the incoming
        /// direction, while the outgoing handler below passes `true`.
        /// </summary>
        private void TsmiBejovoSzamlakNavOnlineSzamlaRendszerbolt_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
            {
                MessageBox.Show(@"Ez a funkció a Konverter program MAX verziójában érhető el!", @"Figyelem!", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            else
            {
                // Returns before the panel is removed, so a refused request leaves the main screen
                // untouched.
                if (!IsEnabledCommunicationWithOsa())
                    return;

                this.ElmentettControl = tableLayoutPanel;
                this.Controls.Remove(tableLayoutPanel);

                Program.FoForm.IsMdiContainer = true;
                log.Info(tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol.Text);
                var bejovoSzamlak = new SzamlakFeldolgozasaView("Bejövő számlák NAV Online számla rendszerből", false);
                var bejovoSzamlakSzamlaModel = new SzamlakFeldolgozasaModel(this.ceg, false);
                var bejovoSzamlakPresenter = OsaPresenterFactory.Instance.SzamlakFeldolgozasaPresenterLetrehozasa(
                    bejovoSzamlak, bejovoSzamlakSzamlaModel, this);
                // The source is set to the NAV system and no file reader factory is assigned,
                // unlike the file-based path in `SzamlaFeldologzasViewMejelenitese`.
                bejovoSzamlakPresenter.AdatszolgaltatasForrasa = AdatszolgaltatasForrasa.NavOnlineSzamlaRendszer;
                bejovoSzamlakPresenter.MegjelenitView();
            }
        }

        /// <summary>
        /// Mirror of the incoming handler with `true` for outgoing invoices. It has the same MAX
        /// and NAV-communication gates and leaves the menus enabled.
        /// </summary>
        private void TsmiKimenoSzamlakNavOnlineSzamlaRendszerbol_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
            {
                MessageBox.Show(@"Ez a funkció a Konverter program MAX verziójában érhető el!", @"Figyelem!", MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);
            }
            else
            {
                if (!IsEnabledCommunicationWithOsa())
                    return;

                this.ElmentettControl = tableLayoutPanel;
                this.Controls.Remove(tableLayoutPanel);

                Program.FoForm.IsMdiContainer = true;
                log.Info(tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol.Text);
                var kimenoSzamlak = new SzamlakFeldolgozasaView("Kimenő számlák NAV Online számla rendszerből", true);
                var kimenoSzamlakSzamlaModel = new SzamlakFeldolgozasaModel(this.ceg, true);
                var kimenoSzamlakPresenter = OsaPresenterFactory.Instance.SzamlakFeldolgozasaPresenterLetrehozasa(
                    kimenoSzamlak, kimenoSzamlakSzamlaModel, this);
                kimenoSzamlakPresenter.AdatszolgaltatasForrasa = AdatszolgaltatasForrasa.NavOnlineSzamlaRendszer;
                kimenoSzamlakPresenter.MegjelenitView();
            }
        }

        /// <summary>
        /// Needs MAX. It disables the company-level menus like the bank screen does. The presenter
        /// returned by the factory is not kept here; the view is shown directly.
        /// </summary>
        private void TsmiPenztargepPtgadatEafa_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Ez a funkció a Konverter program MAX verziójában érhető el!");
                return;
            }

            this.ElmentettControl = tableLayoutPanel;
            this.Controls.Remove(tableLayoutPanel);

            Program.FoForm.IsMdiContainer = true;
            BeallitMenuAllapot(false);

            log.Info(tsmiPenztargepPtgadatEafa.Text);
            IPtgadatView view = new PtgadatForm(this);
            PtgadatPresenterFactory.Instance.PtgadatPresenterLetrehozasa(view, this.ceg);
            view.Show();
        }

        private void TsmiPenztargepAdatokOpfRendszerbol_Click(object sender, EventArgs e)
        {
            // This check comes before the edition check, so while the automatic download runs,
            // every edition only gets the warning.
            if (AutomataLetoltesWorker.Instance.Fut)
            {
                MessageBox.Show(@"Az adatok automatikus letöltése folyamatban van!", @"Figyelem!", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

            if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
            {
                MessageBox.Show(@"Ez a funkció a Konverter program MAX verziójában érhető el!", @"Figyelem!", MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);
            }
            else
            {
                if (!IsEnabledCommunicationWithOsa())
                    return;

                this.ElmentettControl = tableLayoutPanel;
                this.Controls.Remove(tableLayoutPanel);

                Program.FoForm.IsMdiContainer = true;

                log.Info(tsmiPenztargepAdatokOpfRendszerbol.Text);
                IPenztargepAdatokOpfRendszerbolView view = new PenztargepAdatokOpfRendszerbolView();
                IPenztargepAdatokOpfRendszerbolModel model = new PenztargepAdatokOpfRendszerbolModel(this.ceg);
                var presenter = OpfPresenterFacotry.Instance.PenztargepAdatokOpfRendszerbolPresenterLetrehozasa(view, model);
                presenter.MegjelenitView();
            }
        }

        /// <summary>
        /// Registration works outside any company, so it disables only the company-independent menu
        /// items. The view becomes an MDI child of this form.
        /// </summary>
        private void TsmiRegisztracio_Click(object sender, EventArgs e)
        {
            this.ElmentettControl = tableLayoutPanel;
            this.Controls.Remove(tableLayoutPanel);

            Program.FoForm.IsMdiContainer = true;
            BeallitMenuAllapotCegenKivul(false);

            IRegisztracioView view = new RegisztracioForm(this) { MdiParent = this };
            CorePresenterFactory.Instance.RegisztracioPresenterLetrehozasa(view).ViewMegjelenitese();
        }

        private void TsmiKezelesiLeiras_Click(object sender, EventArgs e)
        {
            try
            {
                // Tries the main manual link first, then the backup, and shows a message only when
                // neither can be reached.
                if(Segedprogramok.ElerhetoUri(Allandok.KezelesiLeirasLink))
                {
                    System.Diagnostics.Process.Start(Allandok.KezelesiLeirasLink);
                }
                else if(Segedprogramok.ElerhetoUri(Allandok.KezelesiLeirasTartalekLink))
                {
                    System.Diagnostics.Process.Start(Allandok.KezelesiLeirasTartalekLink);
                }
                else
                {
                    MessageBox.Show("A kezelési leírás nem érhető el!", "Figyelem!", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
            catch(Exception exception)
            {
                log.Error(exception);
                MessageBox.Show("Nem sikerült elindítani az alapértelmezett böngészőt! A kezelési leírást a következő weboldalon tudja megtekinteni: " + Allandok.KezelesiLeirasLink,
                                "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void TsmiKilepes_Click(object sender, EventArgs e)
        {
            // `Application.Exit` raises `FormClosing`, so the confirmation below still applies to
            // this exit.
            Application.Exit();
        }

        /// <summary>
        /// Closing passes two gates. The exit question is skipped during an update restart, and a
        /// running automatic download must be confirmed to stop. Both questions default to No, and
        /// a No cancels the close.
        /// </summary>
        private void KonverterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!restart)
            {
                if(MessageBox.Show("Biztosan be akarja zárni a programot?", "Program bezárása?",
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                 MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            if(AutomataLetoltesWorker.Instance.Fut)
            {
                if(MessageBox.Show(@"Az automatikus letöltés fut! Leállítja a letöltést?", "Figyelem!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                 MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                // The worker is stopped only after the user agrees, before the closing marker is
                // logged.
                AutomataLetoltesWorker.Instance.Leallit();
            }

            log.Info("===== Program bezárása =====");
        }

        /// <summary>
        /// Re-centres every MDI child that is in normal window state within the area below the
        /// strips. For example, a 1200×800 client with 24 + 25 pixels of strips and an 800×600
        /// child gives Left 200 and Top (800 - 49 - 600) / 2 = 75, using integer division.
        /// </summary>
        private void KonverterForm_Resize(object sender, EventArgs e)
        {
            foreach (Form form in MdiChildren)
            {
                if(form.WindowState != FormWindowState.Maximized && form.WindowState != FormWindowState.Minimized)
                {
                    //form is not Maximized and not Minimized, do something
                    form.Left = (ClientSize.Width - form.ClientSize.Width) / 2;
                    form.Top = (ClientSize.Height - this.menuStrip1.Height - this.toolStrip1.Height - form.ClientSize.Height) / 2;
                }
            }
        }

        /// <summary>
        /// The dialog is modal. While it is open, its event may call `BelepesKivalasztottCegbe`.
        /// `using` disposes the dialog once it closes.
        /// </summary>
        private void MegjelenitCegKivalalsztasaForm()
        {
            using(var cegKivalasztasaForm = new CegKivalasztasaForm())
            {
                cegKivalasztasaForm.EnterWithSelectedCompanyEvent += BelepesKivalasztottCegbe;
                cegKivalasztasaForm.ShowDialog();
            }
        }

        /// <summary>
        /// A null company is ignored and the current menu and title state is kept. Otherwise it
        /// locks the company-independent items and enables posting unless the company is flagged
        /// `UjvszFelhasznalo`.
        /// </summary>
        private void BelepesKivalasztottCegbe(Ceg ceg)
        {
            if (ceg == null)
                return;

            this.tsmiBeallitasok.Enabled = false;
            this.tsmiRegisztracio.Enabled = false;
            this.tsmiAutomata.Enabled = false;
            this.tsmiFeladas.Enabled = !ceg.UjvszFelhasznalo;
            this.ceg = ceg;
            // The company info is appended with `+=`. Calling `BeallitFormText` first, as the
            // selection handler does, keeps it from building up across selections.
            this.Text += "  | " + ceg.Info;
        }

        private void TslVerzioszam_Click(object sender, EventArgs e)
        {
            using(ValtozasokForm valtozasokForm = new ValtozasokForm())
            {
                valtozasokForm.ShowDialog();
            }
        }

        /// <summary>
        /// Gate for the NAV Online functions: it shows the reason and returns false when the
        /// company does not have NAV communication enabled.
        /// </summary>
        private bool IsEnabledCommunicationWithOsa()
        {
            if (!this.ceg.KommunikacioNavRendszerrel)
            {
                MessageBox.Show("Nincs jelölve a \"Kommunikáció a NAV Online rendszerrel\" beállítás. Amennyiben használni szeretné ezt a funkciót, jelölje a cég törzsadataiban!",
                    "Figyelem!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Settings work outside any company. When the presenter raises `ViewBezarasaEvent`,
        /// `MenuEngedelyezese` puts the panel back and re-enables the menu items. `false` is passed
        /// to `ViewMegjelenitese` here.
        /// </summary>
        private void TsmiBeallitasok_Click(object sender, EventArgs e)
        {
            this.ElmentettControl = tableLayoutPanel;
            this.Controls.Remove(tableLayoutPanel);
            Program.FoForm.IsMdiContainer = true;
            BeallitMenuAllapotCegenKivul(false);

            IBeallitasokView view = new BeallitasokForm(this) { MdiParent = this };
            IBeallitasokModel model = new BeallitasokModel();
            var beallitasokPresenter = CorePresenterFactory.Instance.BeallitasokPresenterLetrehozasa(view, model);
            beallitasokPresenter.ViewBezarasaEvent += MenuEngedelyezese;
            beallitasokPresenter.ViewMegjelenitese(false);
        }

        /// <summary>
        /// The automatic-mode screen gets a model built on the current database context from
        /// `GetDb`. It locks the same menu items as the settings screen.
        /// </summary>
        private void TsmiAutomata_Click(object sender, EventArgs e)
        {
            this.ElmentettControl = tableLayoutPanel;
            this.Controls.Remove(tableLayoutPanel);
            Program.FoForm.IsMdiContainer = true;
            BeallitMenuAllapotCegenKivul(false);

            IAutomataView view = new AutomataForm(this) { MdiParent = this };
            IAutomataModel model = new AutomataModel(KonverterDbContext.GetDb());
            var presenter = CorePresenterFactory.Instance.AutomataPresenterLetrehozasa(view, model);
            presenter.ViewMegjelenitese();
        }

        /// <summary>
        /// Restores the main screen after a company-independent child closes. `BringToFront` puts
        /// the panel back in front of the controls already on the form.
        /// </summary>
        public void MenuEngedelyezese()
        {
            // `ElmentettControl` must have been set by a screen-opening handler before this runs;
            // the form adds whatever it holds.
            this.Controls.Add(this.ElmentettControl);
            this.ElmentettControl.BringToFront();
            BeallitMenuAllapotCegenKivul(true);
        }

        /// <summary>
        /// Double-clicking the registered-user label makes the 2.0 XML item visible. Nothing in
        /// this class hides it again.
        /// </summary>
        private void TslRegisztraltFelhasznalo_DoubleClick(object sender, EventArgs e)
        {
            tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0.Visible = true;
        }

        /// <summary>
        /// Restores the main screen after a company-level child closes and re-enables selection,
        /// posting, registration and exit.
        /// </summary>
        public void FokepernyoEngedelyezese()
        {
            this.Controls.Add(Program.FoForm.ElmentettControl);
            this.ElmentettControl.BringToFront();
            BeallitMenuAllapot(true);
        }

        private void TsmiKimenoSzamlakAdohatosagiXmlFajlbolUj_Click(object sender, EventArgs e)
        {
            SzamlaFeldologzasViewMejelenitese(tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj.Text, AdatszolgaltatasForrasa.AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl);
        }

        private void TsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj_Click(object sender, EventArgs e)
        {
            SzamlaFeldologzasViewMejelenitese(tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj.Text, AdatszolgaltatasForrasa.SzamlazzHuCsvFajl);
        }

        private void TsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj_Click(object sender, EventArgs e)
        {
            SzamlaFeldologzasViewMejelenitese(tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj.Text, AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl);
        }

        /// <summary>
        /// Every file-based outgoing invoice item ends here. It saves and removes the panel, then
        /// builds an outgoing (`true`) view and model for the current company. The given source
        /// picks the input kind, and the file reader factory is set before `MegjelenitView`. The
        /// menus stay enabled.
        /// </summary>
        private void SzamlaFeldologzasViewMejelenitese(string cim, AdatszolgaltatasForrasa adatszolgaltatasForrasa)
        {
            this.ElmentettControl = tableLayoutPanel;
            this.Controls.Remove(tableLayoutPanel);
            Program.FoForm.IsMdiContainer = true;
            log.Info(cim);
            var kimenoSzamlak = new SzamlakFeldolgozasaView(cim, true);
            var kimenoSzamlakSzamlaModel = new SzamlakFeldolgozasaModel(this.ceg, true);
            var kimenoSzamlakPresenter = OsaPresenterFactory.Instance.SzamlakFeldolgozasaPresenterLetrehozasa(kimenoSzamlak, kimenoSzamlakSzamlaModel, this);
            kimenoSzamlakPresenter.AdatszolgaltatasForrasa = adatszolgaltatasForrasa;
            // A new reader factory is created for each opened screen. The NAV-system handlers
            // above do not set it.
            kimenoSzamlakPresenter.SzamlaImportFajlBeolvasoServiceFactory = new SzamlaImportFajlBeolvasoServiceFactory();
            kimenoSzamlakPresenter.MegjelenitView();
        }
    }
}
