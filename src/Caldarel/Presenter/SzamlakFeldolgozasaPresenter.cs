/*
 * Runs the invoice-processing screen for incoming or outgoing invoices, depending on
 * model.KimenoSzamlaFeldolgozas. The constructor subscribes to the view's events, and public
 * methods serve the view's buttons and menus. The usual order is: BetoltView and MegjelenitView,
 * then AdatokAtveteleKonyvelesbol to take over accounting data through the DBF reader. Invoices
 * are then loaded from an import file or the management screen, GeneralKonyveles builds analytics
 * and account assignments, and Feladas checks the batch and opens the posting screen. The shared
 * flag model.KonyvelesGeneralva decides whether detail panels and the partner, ledger-account and
 * collector searches are active. A single invoice-image window is kept in szamlakepView and
 * follows the selected invoice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Konverter.Core.Services.Interfaces;
using Konverter.Core.Views;
using Konverter.Core.Dtos;
using Konverter.Core.Presenters;
using Konverter.Data;
using Konverter.Caldarel.Exceptions;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services.Interfaces;
using Konverter.Caldarel.Views;
using Konverter.Caldarel.Views.Interfaces;
using log4net;

namespace Konverter.Caldarel.Presenter
{
    public class SzamlakFeldolgozasaPresenter
    {
        /// <summary>
        /// Logger for the declaring type; catch blocks log the exception here before showing its
        /// message to the user.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		private readonly ISzamlakFeldolgozasaView view;
        private readonly ISzamlakFeldolgozasaModel model;
        private readonly IMainView foForm;
        private readonly IDialogService _dialogService;
        private readonly ISegedprogramokService _segedprogramokService;
        private readonly IDbfReaderService _dbfReaderService;

        /// <summary>
        /// Becomes true after a successful take-over from accounting, so that the next take-over
        /// first empties model.Szamlak and resets the view before loading again.
        /// </summary>
        private bool visszaallithato;

        /// <summary>
        /// Invoice-image window, created on first use in MegtekintSzamla and set back to null when
        /// its form closes; while it is open, FrissitView and BezarView act on it.
        /// </summary>
        private ISzamlakepView szamlakepView;

        /// <summary>
        /// Wires the presenter to the view and sets the help text and the direction-code choices,
        /// which differ between outgoing and incoming processing.
        /// </summary>
        public SzamlakFeldolgozasaPresenter(ISzamlakFeldolgozasaView view, ISzamlakFeldolgozasaModel model, 
            IMainView foForm, IDialogService dialogService, ISegedprogramokService segedprogramokService, IDbfReaderService dbfReaderService)
        {
            this.view = view;
            this.model = model;
            this.foForm = foForm;
            _dialogService = dialogService;
            _segedprogramokService = segedprogramokService;
            _dbfReaderService = dbfReaderService;

            // Gives the view a back reference so it can call the public methods below directly,
            // besides raising the subscribed events.
            view.Presenter = this;
			
			view.BezarView += BezarView;
            view.MegjelenitSzamlakKezeleseView += MegjelenitSzamlakKezeleseView;
            view.GeneralKonyveles += GeneralKonyveles;
            view.FrissitView += FrissitView;
            view.MegtekintSzamla += MegtekintSzamla;
            // Grid sorting and marking an invoice as skipped reuse the FrissitView handler, so the
            // detail panels and the counter label follow the row that is selected after the
            // change.
            view.GridRendezes += FrissitView;
            view.KitoltPartnerkodok += KitoltParnterkodok;
            view.KihagyasraJelolSzamlat += FrissitView;

            // Outgoing processing offers all six direction codes and the partner-code auto-fill
            // button; incoming processing offers only B and X and hides that button.
            if (model.KimenoSzamlaFeldolgozas)
            {
                view.Info = "*Csak azokat a számlákat jelölje be, amelyeket nem szeretne feladni a könyvelésbe!" + "\n" +
                            "**Számla jellege: B - belföldi Ft - os számla, E - EU termék, S - EU szolgáltatás, I - nem EU termék," +
                            "\n" + "J -nem EU szolgáltatás, X -belföldi partnernek devizában kiállított számla.";
                // The dictionary only gives an ordered set of code/label pairs; ToList turns it
                // into a list of KeyValuePair items that the view can bind.
                view.UgyelIranyDataSource = new Dictionary<UgyletIrany, string>
                {
                    {UgyletIrany.B, "B"},
                    {UgyletIrany.E, "E"},
                    {UgyletIrany.S, "S"},
                    {UgyletIrany.I, "I"},
                    {UgyletIrany.J, "J"},
                    {UgyletIrany.X, "X"}
                }.ToList();

                view.LathatoPartnerKodokAutomatikusKitolteseGomb = true;
            }
            else
            {
                view.Info = "* Csak azokat a számlákat jelölje be, amelyeket nem szeretne feladni a könyvelésbe!" + "\n" +
                            "**Számla jellege: B - belföldi Ft - os számla, X - belföldi partnernek kiállított számla";
                view.UgyelIranyDataSource = new Dictionary<UgyletIrany, string>
                {
                    {UgyletIrany.B, "B"},
                    {UgyletIrany.X, "X"}
                }.ToList();

                view.LathatoPartnerKodokAutomatikusKitolteseGomb = false;
            }

            // The third-country tax number column is only relevant to outgoing invoices, so its
            // visibility follows the same flag.
            view.HarmadikOrszagbeliAdoazonositoOszlopVisible = model.KimenoSzamlaFeldolgozas;
        }

        /// <summary>
        /// Data source of the invoices; it must be set before BetoltView and
        /// SzamlakBeolvasasaFajlbol, because both branch on it for button visibility, file mask and
        /// reader service.
        /// </summary>
        public AdatszolgaltatasForrasa AdatszolgaltatasForrasa { get; set; }
		
		/// <summary>
		/// Creates the file reader for the current AdatszolgaltatasForrasa; it has to be assigned
		/// before SzamlakBeolvasasaFajlbol is called, since that method dereferences it.
		/// </summary>
		public ISzamlaImportFajlBeolvasoServiceFactory SzamlaImportFajlBeolvasoServiceFactory { get; set; }

        /// <summary>
        /// Disables the parent view while this screen is open and turns off the main menu;
        /// BezarView undoes both.
        /// </summary>
        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Megjelenit();
            // For this kind of company user the direction column is made read-only, so the codes
            // set by the constructor stay fixed per invoice.
            if (model.Ceg.UjegyszFelhasznalo)
            {
                view.BeallitUgyletIranyOszlopCsakOlvashatora();
            }
            foForm.BeallitMenuAllapot(false);
        }
		
		/// <summary>
		/// True unless the invoice can only be booked to the cash journal with an empty analytics;
		/// for example, a cash-journal-only invoice with zero analytic items gives false, and the
		/// same invoice with two items gives true.
		/// </summary>
		public bool KellVizsgalniAnalitikaEsKonyvelesElterest(Szamla szamla)
		{
			return !model.KonyvelhetoCsakPenztarNaplora(szamla) || szamla.Analitika.TetelekSzama > 0;
		}

        /// <summary>
        /// Prepares the initial button state: both load buttons start disabled and only become
        /// usable after AdatokAtveteleKonyvelesbol succeeds. The source picks which one is visible:
        /// management for the NAV online system, browse for the others.
        /// </summary>
        public void BetoltView()
        {
            view.BtnTallozEnabled = false;
            view.BtnSzamlakKezeleseEnabled = false;

            if (AdatszolgaltatasForrasa == AdatszolgaltatasForrasa.NavOnlineSzamlaRendszer)
            {
                view.BtnTallozVisible = false;
                view.BtnSzamlakKezeleseVisible = true;
            }
            else
            {
                view.BtnTallozVisible = true;
                view.BtnSzamlakKezeleseVisible = false;
            }

            // Collector codes may be 8 characters long for this kind of company user and 6
            // otherwise.
            view.KontirozasUserControlColGyujtoMaxInputLength = model.Ceg.WujegykeFelhasznalo ? 8 : 6;

            // Account assignment and analytics editing stay disabled until bookings are generated;
            // FrissitView and GeneralKonyveles enable them.
            view.BeallitKontirozasControlEnabled(false);
            view.BeallitAnalitikaTorzsControlEnabeld(false);

            view.SzamlakDataGridViewDataSource = model.Szamlak;
        }

        /// <summary>
        /// Closes the screen only after confirmation, because unsaved work is lost. It closes the
        /// image window and re-enables the parent first, then puts the saved control back on the
        /// main form and turns the menu back on.
        /// </summary>
        private void BezarView(object sender, EventArgs e)
        {
            if (!view.KerdesMegjelenitese("Biztosan bezárja a képernyőt? A megkezdett munkája elveszik!", false))
                return;

            szamlakepView?.Bezar();

            view.SzuloView?.Engedelyez();
            view.Bezar();

            // The main form's earlier content is kept in ElmentettControl; adding it again and
            // bringing it to front restores what was shown before this screen.
            foForm.Controls.Add(foForm.ElmentettControl);
            foForm.ElmentettControl.BringToFront();
            foForm.BeallitMenuAllapot(true);
        }

        /// <summary>
        /// Takes over reference data from the accounting program after the user confirms that the
        /// company is closed there. On success it enables the load button that matches the source;
        /// on any failure it disables both load buttons and the test-data button.
        /// </summary>
        public void AdatokAtveteleKonyvelesbol()
        {
            string info = "Átvétel előtt ki kell lépni a könyvelő programban abból a cégből, amelyből az adatátvétel történik! Folytatja az átvételt?";
            if (!_dialogService.QuestionMsgBoxMegjelenitese(info))
                return;

            // A repeated take-over drops the invoices loaded so far and resets the view, so data
            // from the old take-over is not mixed with the new one.
            if (visszaallithato)
            {
                model.Szamlak.Clear();
                view.Visszaallit();
            }

            try
            {
                foForm.FolyamatJelzo = "Adatok átvétele könyvelésből...";
                view.CursorBeallitasa(true);

                // The invoice state refresh needs the freshly taken-over accounting data, so it
                // must run after AtveszAdatokatKonyvelesbol.
                model.AtveszAdatokatKonyvelesbol(_dbfReaderService);

	            foForm.FolyamatJelzo = "Számlák állapotának frissítése...";
				model.FrissitCaldarelAdatokAllapotat();

				foForm.FolyamatJelzo = string.Empty;
				_dialogService.InformationMsgBoxMegjelenitese("Adatok átvétele megtörtént!");

                // True for every source except the NAV online system; it enables the browse
                // button, and the management button gets the opposite value.
                bool utoljaraAtvettAdatNullaro = !(AdatszolgaltatasForrasa == AdatszolgaltatasForrasa.NavOnlineSzamlaRendszer);
                view.BtnTallozEnabled = utoljaraAtvettAdatNullaro;
                view.BeallitBtnSzamlakKezeleseEnabled(!utoljaraAtvettAdatNullaro);
                view.BeallitBtnTesztAdatok(true);
                visszaallithato = true;
            }
            catch (System.Data.OleDb.OleDbException exc)
            {
                log.Error(exc);
                // Messages containing the code "(8961)" get a dedicated dialog; any other OLE DB
                // error shows its raw message.
                if (exc.Message != null && exc.Message.Contains("(8961)"))
                {
                    _dialogService.JetOledbHibaDialogMegjelenitese();
                }
                else
                {
                    _dialogService.ErrorMsgBoxMegjelenitese(exc.Message);
                }

                // On failure visszaallithato keeps its earlier value, so a later successful
                // take-over still clears any invoices from before.
                view.BtnTallozEnabled = false;
                view.BeallitBtnSzamlakKezeleseEnabled(false);
                view.BeallitBtnTesztAdatok(false);
            }
            catch (Exception exc)
            {
                log.Error(exc);
                _dialogService.ErrorMsgBoxMegjelenitese(exc.Message);

                view.BtnTallozEnabled = false;
                view.BeallitBtnSzamlakKezeleseEnabled(false);
                view.BeallitBtnTesztAdatok(false);
            }
            finally
            {
                // Runs on success and on both kinds of failure, so the wait cursor and the
                // progress text are reset in every case that reaches the try block.
                view.CursorBeallitasa(false);
                foForm.FolyamatJelzo = string.Empty;
            }
        }

        /// <summary>
        /// Loads invoices from an import file. It picks the file, reads it, asks for an issue-date
        /// period, has the user map payment modes and currencies, then adds the invoices in that
        /// period to the model. Any exception is logged and shown, and the invoices already in the
        /// model stay as they were.
        /// </summary>
        public void SzamlakBeolvasasaFajlbol()
        {
	        try
	        {
		        string fajlMask;
		        // The three NAV-related sources are read from XML, every other source from CSV.
		        switch (AdatszolgaltatasForrasa)
		        {
					case AdatszolgaltatasForrasa.NavOnlineSzamlaRendszer:
					case AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl:
					case AdatszolgaltatasForrasa.AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl:
						fajlMask = "XML fájlok (*.xml)|*.xml";
			            break;
					default:
						fajlMask = "CSV fájlok (*.csv)|*.csv";
			            break;
		        }

				var fajlNev = _dialogService.OpenFileDialogMegjelenitese(fajlMask);
		        // A null name means the file dialog was cancelled.
		        if (fajlNev == null)
					return;
		        
				var szamlaImportFajlBeolvasoService = SzamlaImportFajlBeolvasoServiceFactory.Letrehoz(AdatszolgaltatasForrasa);
		        // FajlBeolvasasa returns the number of records read; zero stops here before any
		        // dialog about periods or mappings.
		        if (szamlaImportFajlBeolvasoService.FajlBeolvasasa(fajlNev) == 0)
		        {
			        _dialogService.WarningMsgBoxMegjelenitese("Az import fájl nem tartalmaz adatot!");
			        return;
		        }

		        var fizetesiModok = szamlaImportFajlBeolvasoService.FizetesiModokLekerese();
		        // The period is asked before the mapping dialogs and later passed with the two
		        // mapping lists to SzamlakLekerese, which filters the invoices by it.
		        var (datumTol, datumIg) = _dialogService.IdoszakValasztoDialogMegjelenitese("Számla kibocsátás időszak");
				// The mapping dialogs only appear when the file actually has payment modes or
				// currencies to map.
				if (fizetesiModok.Count > 0)
					_dialogService.FizetesiModokOsszerendeleseDialogMegjelenitese("Fizetési módok beállítása", fizetesiModok);

				var  devizanemek = szamlaImportFajlBeolvasoService.DevizanemekLekerese();
				if (devizanemek.Count > 0)
					_dialogService.DevizanemBeallitasDialogMegjelenitese("Devizanamek beállítása", devizanemek);

		        var szla = szamlaImportFajlBeolvasoService.SzamlakLekerese(datumTol, datumIg, fizetesiModok, devizanemek);
		        if (szla.Count == 0)
		        {
			        _dialogService.WarningMsgBoxMegjelenitese("Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!");
			        return;
		        }

				// Invoices are appended to model.Szamlak, so loading several files adds them up
				// instead of replacing earlier ones.
				szla.ForEach(sz => model.Szamlak.Add(sz));

                view.BeallitBtnKonyvelesEnabled(true);
	        }
			catch (Exception exc)
			{
				log.Error(exc);
				_dialogService.ErrorMsgBoxMegjelenitese(exc.Message);
			}
        }

        /// <summary>
        /// Opens the management screen for invoices that came from the accounting take-over. Its
        /// presenter reports back through two events: one resets the generated-booking flag, the
        /// other fills the invoice list.
        /// </summary>
        private void MegjelenitSzamlakKezeleseView(object sender, EventArgs e)
        {
            var caldarelAdatokKezeleseView = new CaldarelAdatokKezeleseView { SzuloView = view };
            var szamlakKezeleseModel = new CaldarelAdatokKezeleseModel(model.Ceg, model.KonyvelesbolAtvettAdatok, model.KimenoSzamlaFeldolgozas);
            var presenter = OsaPresenterFactory.Instance.OsaAdatokKezelesePresenterLetrehozasa(caldarelAdatokKezeleseView, szamlakKezeleseModel);
            presenter.NincsKonyvelesGeneralvaEvent += VisszaallitKonyvelesGeneralvaAllapot;
            presenter.FeltoltSzamlakEvent += FeltoltSzamlak;
            presenter.MegjelenitView();
        }

        /// <summary>
        /// Clearing the flag makes FrissitView hide analytics and account assignment, and it makes
        /// the search dialogs do nothing until bookings are generated again.
        /// </summary>
        private void VisszaallitKonyvelesGeneralvaAllapot()
        {
            model.KonyvelesGeneralva = false;
        }

        /// <summary>
        /// After the model fills its list, the counter label gets the total and the skipped count,
        /// for example 12 invoices with 4 skipped gives (12, 4).
        /// </summary>
        private void FeltoltSzamlak(CaldarelAdatSortableBindingList caldarelAdatok)
        {
            model.FeltoltSzamlak(caldarelAdatok);
            view.SzamlakSzamaLblTextFrissitese(model.Szamlak.Count, model.Szamlak.Count(sz => sz.Kihagyva));
        }

        private void FrissitView(object sender, EventArgs e)
        {
            FrissitView();
        }

        /// <summary>
        /// Rebuilds the detail panels for the selected invoice and refreshes the grids, the image
        /// window and the counter label. Nothing happens when no row is selected.
        /// </summary>
        private void FrissitView()
        {
            var szamla = view.KivalasztottSzamla;

            if (szamla == null)
                return;

            // For an invoice that cannot be processed, all three panels are emptied and the method
            // returns before the grids and the counter are refreshed.
            if (!szamla.Feldolgozhato)
            {
                view.AnalitikaFejlecUserControlModel = null;
                view.AnalitikaUserControlModel = null;
                view.KontirozasUserControlModel = null;

                return;
            }

            view.AnalitikaFejlecUserControlModel = view.KivalasztottSzamla;

            // Analytics and account assignment are shown only after generation; they stay editable
            // unless the invoice is marked as skipped.
            if (model.KonyvelesGeneralva)
            {
                view.AnalitikaUserControlModel = view.KivalasztottSzamla.Analitika;
                view.BeallitAnalitikaTorzsControlEnabeld(!view.KivalasztottSzamla.Kihagyva);
                view.BeallitAnalitikaFejlecControlEnabled(!view.KivalasztottSzamla.Kihagyva);

                // When the model does not allow account assignment, the assignment panel is not
                // changed in this branch.
                if (model.KontirozhatoSzamla())
                {
                    view.KontirozasUserControlModel = view.KivalasztottSzamla.Kontirozas;
                    view.BeallitKontirozasControlEnabled(!view.KivalasztottSzamla.Kihagyva);
                }
            }
            else
            {
                view.AnalitikaUserControlModel = null;
                view.KontirozasUserControlModel = null;
            }

            view.FrissitGrid();
            view.AnalitikaGridRefresh();
            view.KontirozasGridRefresh();
            // Keeps an open image window in step with the current row; when no window is open,
            // nothing is done.
            szamlakepView?.FrissitSzamlakep(view.KivalasztottSzamla);

            view.SzamlakSzamaLblTextFrissitese(model.Szamlak.Count, model.Szamlak.Count(sz => sz.Kihagyva));
        }

        /// <summary>
        /// Asks for confirmation, then starts booking generation. For outgoing invoices of a
        /// company that can generate account assignments, a ledger-account setup dialog comes first
        /// and raises GeneralKonyvelesEvent with the three options; otherwise generation runs with
        /// all three options false.
        /// </summary>
        private void GeneralKonyveles(object sender, EventArgs e)
        {
            var erdekloDesc = "Az automatikus könyvelés előtt ellenőrizze a számla adatait (pénzforgalmi áfa, fizetési mód)!" +
							  " Ha szükséges, akkor módosítsa a beállításokat, hogy a program pontosabb könyvelést tudjon generálni!" +
							  "\nA készpénz fizetési móddal rendelkező számlák kerekítésre kerülnek az automatikus könyvelés során!" +
							  "\n\nFolytatja?";

			if (!_dialogService.QuestionMsgBoxMegjelenitese(erdekloDesc, true))
                return;

	        if (model.KimenoSzamlaFeldolgozas && model.Ceg.KontirGeneralhatoKimenoSzamlakhoz)
	        {
				MegjelenitFokonyviSzamokBeallitasaView();
			}
	        else
	        {
		        GeneralKonyveles(false, false, false);
	        }
        }

	    private void MegjelenitFokonyviSzamokBeallitasaView()
	    {
		    // The constructor flag is the negation of the company setting that also widens the
		    // collector field to 8 characters in BetoltView.
		    var fokonyviSzamokBeallitasaView = new FokonyviSzamokBeallitasaView(!model.Ceg.WujegykeFelhasznalo) { SzuloView = view };
			var presenter = new FokonyviSzamokBeallitasaPresenter(fokonyviSzamokBeallitasaView, model.Ceg);
			presenter.GeneralKonyvelesEvent += GeneralKonyveles;
			presenter.MegjelenitView();
	    }

	    /// <summary>
	    /// Fills partner data, generates the bookings, then rounds cash invoices, in this order,
	    /// because rounding works on the generated bookings. There is no catch, so an exception
	    /// reaches the caller after the finally block has reset the cursor and progress text; the
	    /// button states change only on success.
	    /// </summary>
	    private void GeneralKonyveles(bool arbevetelBontasaFizetesiModSzerint, bool hasznalKonyvelesbolAtvettFokszam, bool afaMentesTetelekFeladasaAfaParameterekNelkul)
	    {
			try
			{
				view.CursorBeallitasa(true);
				Program.FoForm.FolyamatJelzo = "Könyvelés generálása...";

                model.FeltoltPartnerAdatok();
                model.GeneralKonyveles(arbevetelBontasaFizetesiModSzerint, hasznalKonyvelesbolAtvettFokszam, afaMentesTetelekFeladasaAfaParameterekNelkul);
				model.KerekitKeszpenzesSzamlak();

				Program.FoForm.FolyamatJelzo = string.Empty;
				view.InfoMegjelenitese("A számlák könyvelése elkészült!", false);
				// The panels are refreshed before the buttons are switched, so they show the
				// generated analytics when the screen moves to its post-generation state.
				FrissitView();

				view.BeallitBtnTorzsadatokKereseseEnabled(true);
				view.BeallitBtnKonyvelesEnabled(false);
				view.BeallitBtnFeladasEnabled(true);
				view.BeallitBtnMuveletekEnabled(true);
				view.BeallitTsmiKeszpenzesSzamlakKerekiteseEnabled(true);
				view.BeallitTsmiFizetisModModositasaEnabled(true);
				view.BeallitBtnPartnerKodokAutomatikusKitolteseEnabled(true);
			}
			finally
			{
				Program.FoForm.FolyamatJelzo = string.Empty;
				view.CursorBeallitasa(false);
			}
		}

		/// <summary>
		/// Gives partners without a code the company's fixed internet customer code. If that code
		/// is not set, the user is pointed to the settings and nothing changes; the finally block
		/// still resets cursor and progress text on that early return and when the question is
		/// declined.
		/// </summary>
		private void KitoltParnterkodok(object sender, EventArgs e)
        {
            try
            {
	            if (string.IsNullOrWhiteSpace(model.Ceg.InternetesVevokKodja))
	            {
		            view.InfoMegjelenitese("A Beállítások menüpontban adja meg a fix (internetes) vevőkódot!", false);
		            return;
	            }

                var erdekloDesc = "A program a Beállítások menüpontban a Fix (internetes vevőkód) opciónál megadott kóddal tölti fel a kódokat azoknál a partnereknél, ahol az nincs megadva.\nFolytatja?";
                if (view.KerdesMegjelenitese(erdekloDesc))
				{
					view.CursorBeallitasa(true);
					Program.FoForm.FolyamatJelzo = "Feltöltés fix partnerkóddal...";
                    model.FeltoltFixPartnerkoddal();
                    view.FrissitGrid();
                }
            }
            finally
            {
				Program.FoForm.FolyamatJelzo = string.Empty;
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Shows the selected invoice in the single image window. The sender must be the concrete
        /// SzamlakFeldolgozasaView, because the cast throws for any other object.
        /// </summary>
        private void MegtekintSzamla(object sender, EventArgs e)
        {
            var foView = (SzamlakFeldolgozasaView)sender;

            if (szamlakepView == null)
            {
                // The window is created and hooked to FormClosed only once; later calls just
                // refresh it. The cast to Form needs the concrete window to be a Form.
                szamlakepView = new SzamlakepView();
                szamlakepView.Megjelenit();
                ((Form)szamlakepView).FormClosed += SzamlakepViewBezarva;
            }

            szamlakepView.FrissitSzamlakep(foView.KivalasztottSzamla);
        }

        /// <summary>
        /// Clearing the reference lets the next MegtekintSzamla create a new window instead of
        /// using a closed one.
        /// </summary>
        private void SzamlakepViewBezarva(object sender, FormClosedEventArgs e)
        {
            szamlakepView = null;
        }

        /// <summary>
        /// Saves the invoice list to CSV, then offers to open the file with the program Windows
        /// associates with it. An empty list or a cancelled save dialog returns without doing
        /// anything; errors are logged and shown.
        /// </summary>
        public void Export()
        {
            try
            {
                if (model.Szamlak.Count == 0)
                    return;

                string filename = view.SaveFileDialogMegjelenitese(model.ExportFajlNev, "csv", "CSV fájl | *.csv");
                if (filename == null)
                    return;

                view.CursorBeallitasa(true);
                model.MentCsvbe(filename);

                if (view.KerdesMegjelenitese("Szeretné megnyitni az elkészült CSV fájlt?"))
                    Process.Start(filename);
            }
            catch (Exception exc)
            {
                log.Error(exc);
                view.HibauzenetMegjelenitese(exc.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Loads test invoices after confirmation and puts the screen into its state before
        /// generation: the generated flag is cleared, booking and export are enabled, and posting,
        /// searching and rounding are disabled.
        /// </summary>
        public void TesztSzamlakBetoltese()
        {
            try
            {
                if (!view.KerdesMegjelenitese("Biztos betölti a teszt adatokat?"))
                    return;

                view.CursorBeallitasa(true);
                model.BetoltTesztSzamlak();
                model.KonyvelesGeneralva = false;

                view.BeallitBtnKonyvelesEnabled(true);
                view.BeallitBtnExportEnabled(true);
                view.BeallitAnalitikaFejlecControlEnabled(true);
                view.BeallitAnalitikaTorzsControlEnabeld(false);
                view.BeallitKontirozasControlEnabled(false);
                view.BeallitBtnTorzsadatokKereseseEnabled(false);
                view.BeallitBtnMuveletekEnabled(true);
                view.BeallitTsmiKeszpenzesSzamlakKerekiteseEnabled(false);
                view.BeallitTsmiFizetisModModositasaEnabled(true);
                view.BeallitBtnFeladasEnabled(false);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Loads test invoices from selected XML files and shows the collected errors, separated by
        /// blank lines. The model returns one error per failing file, and the counts are compared
        /// on that basis.
        /// </summary>
        public void TesztSzamlakBetolteseFajlokbol()
        {
            try
            {
                var files = view.MegjelenitFajlValasztoDialogusAblak("xml fájlok (*.xml)|*.xml");
                if (files == null)
                    return;

                view.CursorBeallitasa(true);
                var hibak = model.BetoltTesztSzamlak(files);
                if (hibak.Count > 0)
                    view.HibauzenetMegjelenitese(string.Join("\n\n", hibak.ToArray()));

                model.KonyvelesGeneralva = false;

                // False only when every file failed, for example 3 files and 3 errors; then
                // booking, export and the analytics header stay disabled. With 3 files and 1 error
                // they are enabled.
                var hibakatOkozottVerzioEllenorzes = files.Length != hibak.Count;

                view.BeallitBtnKonyvelesEnabled(hibakatOkozottVerzioEllenorzes);
                view.BeallitBtnExportEnabled(hibakatOkozottVerzioEllenorzes);
                view.BeallitAnalitikaFejlecControlEnabled(hibakatOkozottVerzioEllenorzes);
                view.BeallitAnalitikaTorzsControlEnabeld(false);
                view.BeallitKontirozasControlEnabled(false);
                view.BeallitBtnTorzsadatokKereseseEnabled(false);
                view.BeallitBtnMuveletekEnabled(true);
                view.BeallitTsmiKeszpenzesSzamlakKerekiteseEnabled(false);
                view.BeallitTsmiFizetisModModositasaEnabled(true);
                view.BeallitBtnFeladasEnabled(false);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Rounds cash and deferred-cash invoices after confirmation and refreshes the panels so
        /// the new amounts show.
        /// </summary>
        public void KeszpenzesSzamlakKerekitese()
        {
            if (!view.KerdesMegjelenitese("Biztonsan elvégzi a készpénzes és halasztott készpénzes számlák kerekítését?"))
                return;

            try
            {
                view.CursorBeallitasa(true);
                model.KerekitKeszpenzesSzamlak();
                FrissitView();
                view.InfoMegjelenitese("A készpénzes számlák kerekítése megtörtént!", false);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Sets or clears the skip mark on the selected invoices. Invoices that cannot be processed
        /// are left unchanged, then the view and the counter are refreshed.
        /// </summary>
        public void KijeloltSzamlakKihagyasraJelolese(bool kihagyva)
        {
			try
			{
				view.CursorBeallitasa(true);

				foreach (var szamla in view.KivalasztottSzamlak)
				{
					if (szamla.Feldolgozhato)
					{
						szamla.Kihagyva = kihagyva;
					}
				}

				FrissitView();
			}
			finally
			{
				view.CursorBeallitasa(false);
			}
		}

        /// <summary>
        /// Builds a confirmation question naming the new payment mode, then sets it on the
        /// analytics of every selected invoice. Unlike skip marking, this does not check
        /// Feldolgozhato.
        /// </summary>
        public void SzamlakFizetesiModjanakModositasa(FizetesModok fizetesiMod)
        {
            try
            {
                string info = "Módosítja a kijelölt számlák fizetési módját {0}?";
                switch (fizetesiMod)
                {
                    case FizetesModok.Inkasszo:
                        info = string.Format(info, "inkasszóra");
                        break;
                    case FizetesModok.Atutalas:
                        info = string.Format(info, "átutalásra");
                        break;
                    case FizetesModok.Csekk:
                        info = string.Format(info, "csekkre");
                        break;
                    case FizetesModok.Keszpenz:
                        info = string.Format(info, "készpénzre");
                        break;
                    case FizetesModok.Utanvet:
                        info = string.Format(info, "utánvétre");
                        break;
                    case FizetesModok.Hitelkartya:
                        info = string.Format(info, "hitelkártyára");
                        break;
                    case FizetesModok.Kompenzacio:
                        info = string.Format(info, "kompenzációra");
                        break;
                    case FizetesModok.Egyeb:
                        info = string.Format(info, "egyébre");
                        break;
                    case FizetesModok.Bankkartya:
                        info = string.Format(info, "bankkártyára");
                        break;
                    case FizetesModok.HalasztottKeszpenz:
                        info = string.Format(info, "halasztott készpénzre");
                        break;
					case FizetesModok.PayPal:
	                    info = string.Format(info, "PayPal-ra");
						break;
					case FizetesModok.Barion:
	                    info = string.Format(info, "Barionra");
						break;
					case FizetesModok.SzepKartya:
	                    info = string.Format(info, "SZÉP-kártyára");
						break;
					case FizetesModok.Utalvany:
	                    info = string.Format(info, "utalványra");
						break;
					case FizetesModok.Barter:
	                    info = string.Format(info, "barterre");
						break;
				}

                // A declined question returns inside the try block, so the finally block still
                // resets the cursor.
                if (!view.KerdesMegjelenitese(info))
                    return;

                view.CursorBeallitasa(true);

                foreach (var szamla in view.KivalasztottSzamlak)
                {
                    szamla.Analitika.FizetesMod = fizetesiMod;
                }

				FrissitView();
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Regenerates analytics and account assignment for one incoming invoice without VAT
        /// parameters. Null or unprocessable invoices are ignored. The new account assignment
        /// replaces the old one only when the company may generate assignments for incoming
        /// invoices, while the analytics is always replaced.
        /// </summary>
        public void UjrakonyvelesAfaParameterekNelkul(Szamla szamla)
        {
            try
            {
                if (szamla == null || !szamla.Feldolgozhato)
                    return;

                Analitika analitika = null;
                Kontirozas kontirozas = null;

                (analitika, kontirozas) = new BejovoSzamlaKonyveles(model.Ceg, szamla) { AfaParametNelkulGeneralas = true }.Generalas();

                szamla.Analitika = analitika;

                if (model.Ceg.KontirGeneralhatoBejovoSzamlakhoz)
                {
                    szamla.Kontirozas = kontirozas;
                }

                FrissitView();
            }
            catch (Exception exc)
            {
                log.Error(exc);
                view.HibauzenetMegjelenitese("Hiba lépett fel a kontírozás generálása során! Hiba további részletei: " + exc.Message);
            }
        }

        /// <summary>
        /// Runs the checks before posting in a fixed order: everything skipped, duplicates, missing
        /// partner codes, analytics differing from booking, then debit and credit not balancing.
        /// Each failing check shows a message and stops. If they all pass, it warns about closed
        /// VAT periods and opens the posting screen with a model that matches the direction.
        /// </summary>
        public void Feladas()
        {
            if (model.KihagyasraJeloltMindenSzamla())
            {
                view.InfoMegjelenitese("Minden számla kihagyásra jelölt!");
                return;
            }

            // The duplicate check can still return true when the user chooses to continue despite
            // duplicates.
            if (!SzamlaDuplazodasEllenorzese())
                return;

            if (model.VanNemKitoltottPartnerkod())
            {
				view.InfoMegjelenitese("Nincs minden partnerkód kitöltve! A feladás folytatásához adja meg az összes partner kódját!");
                return;
            }

			if (model.ElterAnalitikaEsKonyveles())
			{
				view.InfoMegjelenitese("A magenta színnel jelölt számlák esetén eltér az analitika és a könyvelés! Javítsa a problémás számlákat!", false);
                return;
			}

            if (model.ElterTartozikEsKovetelOldal())
            {
				view.InfoMegjelenitese("A sárgával jelölt számlák esetén a T és K egyenleg eltér. Javítsa a kontírozást!", false);
                return;
            }

            // The posting view is an MDI child of the main form, so foForm has to be the concrete
            // KonverterForm for this cast.
            var feladasView = new FeladasView(model.KimenoSzamlaFeldolgozas)
            {
                MdiParent = (KonverterForm)foForm,
                SzuloView = view
            };

            ISzamlaFeladasModel feladasModel;

            // The closed-period list is queried twice: once to decide on the warning and again to
            // build the list. Cancel shows one "Sorszam - Partnernev" line per invoice and stops
            // posting; any other result continues.
            if (model.LezartAfaIdoszakatoErintoSzamlakLekerese().Count > 0)
            {
                var msgBox = new MsgBox("A feladás tartalmazhat olyan számlá(ka)t, amely lezárt áfa-időszakhoz kapcsolódik!", "Figyelem!", "Feladás folytatása", "Lezárt áfa-időszakot érintő számlák listázása");
                if (msgBox.ShowDialog() == DialogResult.Cancel)
                {
                    string ki = string.Empty;
                    foreach (var lezartSzamla in model.LezartAfaIdoszakatoErintoSzamlakLekerese())
                    {
                        ki = ki + lezartSzamla.Sorszam + " - " + lezartSzamla.Partnernev + "\n";
                    }
                    view.InfoMegjelenitese(ki, false);
                    return;
                }
            }


            // Outgoing and incoming posting use different models but get the same company,
            // invoices and taken-over accounting data.
            if (model.KimenoSzamlaFeldolgozas)
	        {
				feladasModel = new KimenoSzamlaFeladasModel(model.Ceg, model.Szamlak, model.KonyvelesbolAtvettAdatok);
			}
			else
	        {
                feladasModel = new BejovoSzamlakFeladasaModel(model.Ceg, model.Szamlak, model.KonyvelesbolAtvettAdatok);
			}

            var presenter = OsaPresenterFactory.Instance.FeladasPresenterLetrehozasa(feladasView, feladasModel);
	        presenter.MegjelenitView();
        }

        /// <summary>
        /// Checks that no invoice enters posting twice, looking only at processable invoices that
        /// are not skipped. It returns true when there are no duplicates, or otherwise the user's
        /// answer to the continue question.
        /// </summary>
        private bool SzamlaDuplazodasEllenorzese()
        {
	        if (model.KimenoSzamlaFeldolgozas)
	        {
                // Outgoing invoices are compared by serial number alone.
                var sorszamok = new List<string>();
                foreach (var szamla in model.Szamlak)
                {
                    if (szamla.Feldolgozhato && !szamla.Kihagyva)
                    {
                        sorszamok.Add(szamla.Sorszam);
                    }
                }

                var (duplikaltSzamlaLetezik, duplikaltSzamlaSzamok) = _segedprogramokService.KimenoSzamlaDuplazodasEllenorzese(sorszamok);
				if (duplikaltSzamlaLetezik)
				{
					var uzenet = "A következő számlák duplikálva kerültek be a feladásba:";
					foreach (var duplikaltSorszam in duplikaltSzamlaSzamok)
					{
						uzenet = uzenet + "\n" + "- számla sorszám: " + duplikaltSorszam;
					}
					uzenet = uzenet + "\n" + "\n" + "Folytatja a feldolgozást?";
					return _dialogService.QuestionMsgBoxMegjelenitese(uzenet, true);
				}
			}
			else
	        {
                // Incoming invoices come from different suppliers, so the serial number is paired
                // with the supplier's tax number.
                var sorszAdoszamok = new List<(string Sorszam, string Adoszam)>();
		        foreach (var szamla in model.Szamlak)
		        {
			        if (szamla.Feldolgozhato && !szamla.Kihagyva)
			        {
                        // Only the first 8 characters of the tax number are compared, so
                        // "12345678-1-42" and "12345678-2-42" both become "12345678". Null or
                        // shorter values are kept as they are.
                        var adozszam = szamla.Adoszam != null && szamla.Adoszam.Length > 8 ? szamla.Adoszam.Substring(0, 8) : szamla.Adoszam;
                        sorszAdoszamok.Add((szamla.Sorszam, adozszam));

                    }
                }

                var (duplikaltSzamlaLetezik, duplikaltSzamlaSzamadoszamok) = _segedprogramokService.BejovoSzamlaDuplazodasEllenorzese(sorszAdoszamok);
				if (duplikaltSzamlaLetezik)
				{
					var uzenet = "A következő számlák duplikálva kerültek be a feladásba:";
					foreach (var duplikaltSzamlaSzamadoszam in duplikaltSzamlaSzamadoszamok)
					{
						uzenet = uzenet + "\n" + "- számla sorszám: " + duplikaltSzamlaSzamadoszam.Item1 + ", adószám: " + duplikaltSzamlaSzamadoszam.Item2;
					}
					uzenet = uzenet + "\n" + "\n" + "Folytatja a feldolgozást?";
					return _dialogService.QuestionMsgBoxMegjelenitese(uzenet, true);
                }
	        }

	        return true;
        }

        /// <summary>
        /// Sets a new direction code on every selected invoice after confirmation. Only the grid is
        /// refreshed, not the detail panels.
        /// </summary>
        public void UgyletIranyModositasa(UgyletIrany ugyletIrany)
        {
            string info = "Módosítja a kijelölt számlák ügylet irányát?" + "\n" + "Beállított új ügylet irány: ";
            switch (ugyletIrany)
            {
                case UgyletIrany.B:
                    info += "B - belföldi Ft-os szálma";
                    break;
                case UgyletIrany.E:
                    info += "E - EU termék";
                    break;
                case UgyletIrany.S:
                    info += "S - EU szolgáltatás";
                    break;
                case UgyletIrany.I:
                    info += "I - nem EU termék";
                    break;
                case UgyletIrany.J:
                    info += "J - nem EU szolgáltatás";
                    break;
                case UgyletIrany.X:
                    info += "X - belföldi partnernek devizában kiállított számla";
                    break;
            }

            if (!_dialogService.QuestionMsgBoxMegjelenitese(info))
                return;

            foreach (var szamla in view.KivalasztottSzamlak)
            {
                szamla.UgyletIrany = ugyletIrany;
            }

            view.FrissitGrid();
        }

		/// <summary>
		/// Opens the search that fits the focused control: partner search for the invoice grid,
		/// ledger-account search for the account-assignment grid, collector search for the
		/// collector column. The first matching check wins, and nothing opens for a missing or
		/// unprocessable invoice.
		/// </summary>
		public void TorzsadatokKeresese()
		{
		    if (view.KivalasztottSzamla == null || !view.KivalasztottSzamla.Feldolgozhato)
		        return;

			if (view.AktivSzamlakGrid())
			{
				ParntnerKeresesViewMegjelenitese();
			}
			else if (view.AktivKontirozasGrid())
			{
				FokonyviSzamlaszamKereseseViewMegjelenitese();
			}
			else if (view.GyujtoOszlopAktiv)
			{
				GyujtoKereseseViewMegjelenitese();
			}
		}

		/// <summary>
		/// Opens partner search only after bookings are generated. The customer is searched for
		/// outgoing invoices and the supplier for incoming ones, and the chosen partner comes back
		/// through FrissitPartnerKodok.
		/// </summary>
		public void ParntnerKeresesViewMegjelenitese()
		{
			if (!model.KonyvelesGeneralva)
				return;

			var partnerKereseseView = new PartnerKereseseView { SzuloView = view };
			var partnerKereseseModel = new PartnerKereseseModel(
				model.KimenoSzamlaFeldolgozas ? view.KivalasztottSzamla.Vevo : view.KivalasztottSzamla.Szallito
				, model.KonyvelesbolAtvettAdatok
				, model.KimenoSzamlaFeldolgozas);
			var presenter = new PartnerKeresesePresenter(partnerKereseseView, partnerKereseseModel);
			presenter.FrissitPartnerAdatEvent += FrissitPartnerKodok;
			presenter.MegjelenitView();
		}

		/// <summary>
		/// Opens ledger-account search from the DBF records taken over from accounting, and
		/// disables this view until a choice or the close event re-enables it.
		/// </summary>
		public void FokonyviSzamlaszamKereseseViewMegjelenitese()
		{
            if (!model.KonyvelesGeneralva)
                return;

			var fokonyviSzamlaKereseseView = new FokonyviSzamlaKereseseView();
			fokonyviSzamlaKereseseView.MdiParent = Program.FoForm;

            // The reader service turns the stored DBF records into a DataTable for the search
            // grid.
            var fokonyviSzamlaDataTable = _dbfReaderService.FokszamDbfRekordokKonvertalasa(model.FokszamDbfRekordok);
            var presenter = new FokonyviSzamlaszamKeresesePresenter(fokonyviSzamlaKereseseView, fokonyviSzamlaDataTable);
			view.Letilt();
			presenter.ViewMegjelenitese();
			presenter.FokonyviSzamlaszamKivalasztvaEvent += FokonyviSzamlaszamKivalasztva;
			presenter.ViewBezarvaEvent += FokonyviSzamlaszamKereseseViewBezarva;
		}

		/// <summary>
		/// Same flow as the ledger-account search, but for collector codes, which come back through
		/// GyujtoKivalasztva.
		/// </summary>
		public void GyujtoKereseseViewMegjelenitese()
		{
			if (!model.KonyvelesGeneralva)
				return;

			var gyujtoKereseseView = new GyujtoKeresesView();
			gyujtoKereseseView.MdiParent = Program.FoForm;

            var gyujtoDataTable = _dbfReaderService.GyujtoDbfRekordokKonvertalasa(model.GyujtoDbfRekordok);
            var presenter = new GyujtoKeresesePresenter(gyujtoKereseseView, gyujtoDataTable);
			view.Letilt();
			presenter.ViewMegjelenitese();
			presenter.GyujtoKivalasztvaEvent += GyujtoKivalasztva;
			presenter.ViewBezarvaEvent += GyujtoKereseseViewBezarva;
		}

		/// <summary>
		/// Applies the partner chosen in the search either to the selected invoice only or, through
		/// the model's other overload, more widely. Errors are logged and shown instead of being
		/// thrown further.
		/// </summary>
		private void FrissitPartnerKodok(DataRow partner, bool hozzarendelesCsakKivalasztottSzamlahoz)
		{
			try
			{
				view.CursorBeallitasa(true);

                if (hozzarendelesCsakKivalasztottSzamlahoz)
                {
                    model.FrissitPartnerAdat(view.KivalasztottSzamla, partner);
                }
                else
                {
                    model.FrissitPartnerAdat(partner);
                }
            }
			catch (Exception exc)
			{
				log.Error(exc);
				view.HibauzenetMegjelenitese(exc.Message);
			}
			finally
			{
				view.CursorBeallitasa(false);
			}
		}

		/// <summary>
		/// Writes the chosen ledger account into the selected account-assignment line. The
		/// account's default collector is used only when the line has no collector yet. The
		/// handlers are then removed so this presenter does not stay subscribed to the closed
		/// search.
		/// </summary>
		private void FokonyviSzamlaszamKivalasztva(FokonyviSzamlaszamKeresesePresenter presenter, FokszamDto fokszamDto)
		{
			view.KivalasztottKontirTetel.FokonyviSzam = fokszamDto.Fokszam;
			if (string.IsNullOrWhiteSpace(view.KivalasztottKontirTetel.Gyujto))
			{
				view.KivalasztottKontirTetel.Gyujto = fokszamDto.Defgyujt;
			}
			view.Engedelyez();
			view.AktivalKontirozasGrid();
			presenter.FokonyviSzamlaszamKivalasztvaEvent -= FokonyviSzamlaszamKivalasztva;
			presenter.ViewBezarvaEvent -= FokonyviSzamlaszamKereseseViewBezarva;
		}

		/// <summary>
		/// Closed without a choice: re-enables this view and returns focus to the
		/// account-assignment grid.
		/// </summary>
		private void FokonyviSzamlaszamKereseseViewBezarva(FokonyviSzamlaszamKeresesePresenter presenter)
		{
			view.Engedelyez();
			view.AktivalKontirozasGrid();
		}

		/// <summary>
		/// Writes the chosen collector code into the selected account-assignment line, re-enables
		/// this view and unsubscribes from the search presenter.
		/// </summary>
		private void GyujtoKivalasztva(GyujtoKeresesePresenter presenter, string ertek)
		{
			view.KivalasztottKontirTetel.Gyujto = ertek;
			view.Engedelyez();
			view.AktivalKontirozasGrid();
			presenter.GyujtoKivalasztvaEvent -= GyujtoKivalasztva;
			presenter.ViewBezarvaEvent -= GyujtoKereseseViewBezarva;
		}

		/// <summary>
		/// Closed without a choice: re-enables this view and removes both handlers from the search
		/// presenter.
		/// </summary>
		private void GyujtoKereseseViewBezarva(GyujtoKeresesePresenter presenter)
		{
			view.Engedelyez();
			view.AktivalKontirozasGrid();
			presenter.GyujtoKivalasztvaEvent -= GyujtoKivalasztva;
			presenter.ViewBezarvaEvent -= GyujtoKereseseViewBezarva;
		}
	}
}
