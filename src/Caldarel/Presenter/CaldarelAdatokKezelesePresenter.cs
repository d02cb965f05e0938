/*
 * Drives the window that manages Caldarel records. The constructor wires every view event to a
 * handler and gives the model a search predicate. Each handler reads selections or inputs from the
 * view, calls the model or a service, then restores the cursor and enabled state in a finally
 * block. Records move from the downloaded grid into a to-be-processed list, are checked for
 * duplicate invoice numbers, and are then handed to subscribers through FeltoltSzamlakEvent before
 * the window closes. The invoice image window and the download window are opened from here, and
 * closing the download window refreshes the downloaded list.
 */
using Konverter.Core;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views;
using Konverter.Caldarel.Views.Interfaces;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Konverter.Caldarel.Presenter
{
    public class CaldarelAdatokKezelesePresenter
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Export file name without extension: company id, an underscore, then the current time as
        /// 14 digits (year, month, day, hour, minute, second), so company 7 yields "7_" followed by
        /// those digits.
        /// </summary>
        private const string CsvFajlFormatum = "{0}_{1:yyyyMMddHHmmss}";
        private const string CsvKiterjesztés = "csv";
        /// <summary>
        /// Save dialog filter in the WinForms "description | pattern" form, so the dialog lists
        /// only .csv files.
        /// </summary>
        private const string CsvSzuro = "CSV fájl | *.csv";

        private readonly ICaldarelAdatokKezeleseView view;
        private readonly ICaldarelAdatokKezeleseModel model;
        /// <summary>
        /// Invoice image window, created on the first preview and reused; SzamlakepViewBezarva
        /// resets it to null when the user closes it, so the next preview opens a new one.
        /// </summary>
        private ISzamlakepView szamlakepView;

        private readonly ISegedprogramokService _segedprogramokService;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Raised by FeldolgozSzamlak with the model's to-be-processed list, only after the
        /// empty-list and duplicate checks have passed.
        /// </summary>
        public delegate void FeltoltSzamlakEventHandler(CaldarelAdatSortableBindingList caldarelAdatok);
        public event FeltoltSzamlakEventHandler FeltoltSzamlakEvent;

        /// <summary>
        /// Raised with no arguments just before FeltoltSzamlakEvent, so its subscribers run before
        /// any record is delivered.
        /// </summary>
        public delegate void NincsKonyvelesGeneralvaEventHandler();
        public event NincsKonyvelesGeneralvaEventHandler NincsKonyvelesGeneralvaEvent;

        /// <summary>
        /// Binds the view to this presenter and subscribes all handlers, so no view event reaches
        /// the presenter before construction ends; the model gets the search predicate last.
        /// </summary>
        public CaldarelAdatokKezelesePresenter(ICaldarelAdatokKezeleseView view, ICaldarelAdatokKezeleseModel model, ISegedprogramokService segedprogramokService, IDialogService dialogService)
        {
            this.view = view;
            this.model = model;

            _segedprogramokService = segedprogramokService;
            _dialogService = dialogService;

            this.view.Presenter = this;

            this.view.BezarView += BezarView;

            this.view.BetoltView += BetoltView;

            this.view.MegjelenitSzamlakLetolteseView += MegjelenitSzamlakLetolteseView;

            this.view.FeldolgozSzamlak += FeldolgozSzamlak;
            this.view.EltavolitFeldolgozandoCaldarelAdatbol += EltavolitFeldolgozandoSzamlakGridbol;

            this.view.TorolOsszesCaldarelAdat += TorolOsszesCaldarelAdat;
            this.view.ModositCaldarelAdatokAllapotatLetoltottre += ModositCaldarelAdatAllapotLetoltottre;
            this.view.ModositCaldarelAdatokAllapotatElutasitotra += ModositCaldarelAdatAllapotElutasitottra;
            this.view.ModositCaldarelAdatokAllapotatFeldolgozottra += ModositCaldarelAdatAllapotFeldolgozottra;
            this.view.ModositCaldarelAdatokAllapotatKonyveltre += ModositCaldarelAdatAllapotKonyveltre;
            this.view.ModositCaldarelAdatokAllapotatFeldolgozatlanra += ModositCaldarelAdatAllapotFeldolgozatlanra;
            this.view.ModositCaldarelAdatokAllapotatToroltre += ModositCaldarelAdatAllapotToroltre;
            this.view.MentCsvFormatumban += MentCsvFormatumban;
            this.view.MentXmlFormatumban += MentXmlFormatumban;

            this.view.Szures += Szures;
            this.view.ModositCaldarelAdatAllapot += ModositCaldarelAdatAllapot;

            this.view.MegtekintSzamla += MegtekintSzamla;

            // A record passes only if the search text occurs in at least one of SzamlaSorszam,
            // PartnerAdoszam, Partnernev, TeljesitesDatuma, KibocsatasDatuma, BruttoVegosszeg or
            // Devizanem, and the checkbox for its state is ticked. Matching is case-insensitive
            // and dates are compared as yyyy.MM.dd text, so searching "abc" finds invoice number
            // "XABC1". An empty search text matches every field because IndexOf with an empty
            // string returns 0, which leaves only the state filter. view.Kereses is read on every
            // call.
            model.SzuresiFeltetel = x =>
            {
                // The ?. operator turns a null field into a null comparison, which counts as no
                // match instead of throwing.
                if (x.SzamlaSorszam.IndexOf(view.Kereses, StringComparison.OrdinalIgnoreCase) < 0 &&
                    !(x.PartnerAdoszam?.IndexOf(view.Kereses, StringComparison.OrdinalIgnoreCase) >= 0) &&
                    !(x.Partnernev?.IndexOf(view.Kereses, StringComparison.OrdinalIgnoreCase) >= 0) &&
                    !(x.TeljesitesDatuma?.ToString("yyyy.MM.dd").IndexOf(view.Kereses, StringComparison.OrdinalIgnoreCase) >= 0) &&
                    x.KibocsatasDatuma.ToString("yyyy.MM.dd").IndexOf(view.Kereses, StringComparison.OrdinalIgnoreCase) < 0 &&
                    x.BruttoVegosszeg.ToString().IndexOf(view.Kereses, StringComparison.OrdinalIgnoreCase) < 0 &&
                    x.Devizanem.ToString().IndexOf(view.Kereses, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    return false;
                }

                // Allapot
                if (view.LetoltottAllapotJelolt && x.Allapot == CaldarelAdatAllapot.Letoltott ||
                    view.ElutasitottAllapotJelolt && x.Allapot == CaldarelAdatAllapot.Elutasitott ||
                    view.FeldolgozottAllapotJelolt && x.Allapot == CaldarelAdatAllapot.Feldolgozott ||
                    view.KonyveltAllapotJelolt && x.Allapot == CaldarelAdatAllapot.Konyvelt ||
                    view.FeldolgozatlanAllapotJelolt && x.Allapot == CaldarelAdatAllapot.Feldolgozatlan ||
                    view.ToroltAllapotJelolt && x.Allapot == CaldarelAdatAllapot.Torolt)
                {
                    return true;
                }

                return false;
            };
        }

        /// <summary>
        /// Passes the records to the model, which returns a flag and the records it rejected. When
        /// the flag is set, every rejected record is listed by invoice number and partner name in
        /// one error message. The window is disabled while this runs and is re-enabled in finally
        /// even when the model throws.
        /// </summary>
        public void FeldolgozandoSzamlakhozHozzaadas(List<ICaldarelAdat> osaAdat)
        {
            try
            {
                view.CursorBeallitasa(true);

                view.Letilt();                

                (bool, List<ICaldarelAdat>) hozzaaadasEredmeny = model.HozzaadFeldolgozandoCaldarelAdatokhoz(osaAdat);

                if (hozzaaadasEredmeny.Item1)
                {
                    string figyelmeztetesSzoveg = "A következő számlák nem dolgozhatók fel:\n";

                    foreach (var invalidSzamla in hozzaaadasEredmeny.Item2)
                    {
                        figyelmeztetesSzoveg += $"{invalidSzamla.SzamlaSorszam} - {invalidSzamla.Partnernev}\n";
                    }

                    view.HibauzenetMegjelenitese(figyelmeztetesSzoveg);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese("Hiba lépett fel a program működése során! A hiba további részletei: " + ex.Message);
            }
            finally
            {
                view.Engedelyez();

                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Shows the record selected in the view that raised the event; the sender must implement
        /// ICaldarelAdatokKezeleseView because it is cast directly. Any failure is logged and
        /// shown, and the image window is left as it was.
        /// </summary>
        private void MegtekintSzamla(object sender, EventArgs e)
        {
            try
            {
                Szamla szamla = CaldarelSegedprogramok.GetSzamla(((ICaldarelAdatokKezeleseView)sender).KivalasztottCaldarelAdat, model.KimenoSzamlaFeldolgozas, true);

                // The window is created and shown once and only then subscribed to FormClosed;
                // later calls only refresh its content.
                if (szamlakepView == null)
                {
                    szamlakepView = new SzamlakepView();

                    szamlakepView.Megjelenit();

                    ((Form)szamlakepView).FormClosed += SzamlakepViewBezarva;
                }

                szamlakepView.FrissitSzamlakep(szamla);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                view.HibauzenetMegjelenitese(ex.Message);
            }
        }

        private void SzamlakepViewBezarva(object sender, FormClosedEventArgs e)
        {
            szamlakepView = null;
        }

        /// <summary>
        /// Disables the parent window while this one is open; BezarView re-enables it.
        /// </summary>
        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Megjelenit();
        }

        /// <summary>
        /// Reloads the model's unprocessed records, closes the invoice image window if one is open
        /// and re-enables the parent before closing itself.
        /// </summary>
        private void BezarView(object sender, EventArgs e)
        {
            model.UjratoltFeldolgozatlanAllaputCaldarelAdatok();

            szamlakepView?.Bezar();

            view.SzuloView?.Engedelyez();
            view.Bezar();
        }

        /// <summary>
        /// Reload and refresh run before the grids are bound, so the grids receive the updated
        /// lists. There is no catch, so a model exception skips the binding but still resets the
        /// cursor.
        /// </summary>
        private void BetoltView(object sender, EventArgs e)
        {
            try
            {
                view.CursorBeallitasa(true);

                model.UjratoltFeldolgozatlanAllaputCaldarelAdatok();
                model.FrissitLetoltottCaldarelAdatok();

                view.LetoltottCaldarelAdatDataGridViewDataSource = model.LetoltottCaldarelAdatok;

                view.FeldolgozandoCaldarelAdatDataGridViewDataSource = model.FeldolgozandoCaldarelAdatok;
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Opens the download window with this view as its parent; closing that window refreshes
        /// the downloaded list here through FrissitLetoltottSzamlakGrid.
        /// </summary>
        private void MegjelenitSzamlakLetolteseView(object sender, EventArgs e)
        {
            SzamlakLetolteseView szamlakLetolteseView = new SzamlakLetolteseView
            {
                SzuloView = view,
            };

            szamlakLetolteseView.FormClosed += FrissitLetoltottSzamlakGrid;

            // The credentials come from the company record; the stored password goes through a
            // character replacement and Segedprogramok.EncryptOrDecrypt before use.
            TechnikaiFelhasznalo technikaiFelhasznalo = new TechnikaiFelhasznalo
            {
                Nev = model.Ceg.TechnikaiFelhNev,
                Jelszo = Segedprogramok.EncryptOrDecrypt(model.Ceg.TechnikaiFelhJelszo.Replace('Á', '\0')),
                Alairokulcs = model.Ceg.Alairokulcs
            };
            KeresFactory keresFactory = new KeresFactory(model.Ceg.TaxpayerId, technikaiFelhasznalo, model.KimenoSzamlaFeldolgozas);
            CaldarelHttpClient caldarelHttpClient = new CaldarelHttpClient(Program.HttpClient, keresFactory);

            SzamlaLetoltesModel szamlaLetoltesModel;
            // KimenoSzamlaFeldolgozas selects the outgoing or incoming download model; both get
            // the same client, company and bookkeeping data.
            if (model.KimenoSzamlaFeldolgozas)
            {
                szamlaLetoltesModel = new KimenoSzamlakLetolteseModel(caldarelHttpClient, model.Ceg, model.KonyvelesbolAtvettAdatok);
            }
            else
            {
                szamlaLetoltesModel = new BejovoSzamlakLetolteseModel(caldarelHttpClient, model.Ceg, model.KonyvelesbolAtvettAdatok);
            }
            // The factory builds the download presenter. Its MegjelenitView disables this view,
            // which is the new window's parent, while the download window is open.
            CaldarelPresenterFactory.Instance.SzamlakLetoltesePresenterLetrehozasa(szamlakLetolteseView, szamlaLetoltesModel).MegjelenitView();
        }

        private void FrissitLetoltottSzamlakGrid(object sender, FormClosedEventArgs e)
        {
            model.FrissitLetoltottCaldarelAdatok();
        }

        /// <summary>
        /// Removes the rows selected in the to-be-processed grid from the model's list; exceptions
        /// pass through after the window is re-enabled.
        /// </summary>
        private void EltavolitFeldolgozandoSzamlakGridbol(object sender, EventArgs e)
        {
            try
            {
                view.CursorBeallitasa(true);

                view.Letilt();

                List<ICaldarelAdat> eltavolithatoCaldarelAdatok = view.GetKijeloltCaldarelAdatokFeldolgozandoSzamlakGridbol();

                model.EltavolitFeldolgozandoCaldarelAdatokbol(eltavolithatoCaldarelAdatok);
            }
            finally
            {
                view.Engedelyez();

                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Stops on an empty list or when SzamlaDuplazodasEllenorzese declines. Otherwise it raises
        /// both events, re-enables the parent, closes this window and sets the parent's controls
        /// for the next step. Exceptions are not caught here; the finally block only restores the
        /// cursor and enabled state.
        /// </summary>
        private void FeldolgozSzamlak(object sender, EventArgs e)
        {
            try
            {
                if (model.FeldolgozandoCaldarelAdatok.Count == 0)
                {
                    view.InfoMegjelenitese("Nincs feldolgozandó számla kiválasztva!", false);
                    return;
                }

                if (!SzamlaDuplazodasEllenorzese())
                {
                    return;
                }

                view.CursorBeallitasa(true);

                view.Letilt();

                NincsKonyvelesGeneralvaEvent?.Invoke();

                FeltoltSzamlakEvent?.Invoke(model.FeldolgozandoCaldarelAdatok);

                view.SzuloView?.Engedelyez();

                view.Bezar();

                // The parent must be a SzamlakFeldolgozasaView here. The direct cast throws for
                // any other type, and a null parent fails at the first call below.
                SzamlakFeldolgozasaView szamlakFeldolgozasaView = (SzamlakFeldolgozasaView)view.SzuloView;

                // Enables the Konyveles, Export, Muveletek and FizetisModModositasa controls of
                // the parent and disables the others listed here.
                szamlakFeldolgozasaView.BeallitAnalitikaTorzsControlEnabeld(false);
                szamlakFeldolgozasaView.BeallitKontirozasControlEnabled(false);

                szamlakFeldolgozasaView.BeallitBtnKonyvelesEnabled(true);
                szamlakFeldolgozasaView.BeallitBtnExportEnabled(true);
                szamlakFeldolgozasaView.BeallitBtnTorzsadatokKereseseEnabled(false);
                szamlakFeldolgozasaView.BeallitBtnMuveletekEnabled(true);
                szamlakFeldolgozasaView.BeallitTsmiFizetisModModositasaEnabled(true);
                szamlakFeldolgozasaView.BeallitTsmiKeszpenzesSzamlakKerekiteseEnabled(false);
                szamlakFeldolgozasaView.BeallitBtnFeladasEnabled(false);
                szamlakFeldolgozasaView.BeallitBtnPartnerKodokAutomatikusKitolteseEnabled(false);
            }
            finally
            {
                view.Engedelyez();

                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Returns true when processing may continue, meaning no duplicates were found or the user
        /// confirmed the question. Outgoing records are checked by invoice number alone, and
        /// incoming ones by invoice number together with the partner tax number.
        /// </summary>
        private bool SzamlaDuplazodasEllenorzese()
        {
            if (model.KimenoSzamlaFeldolgozas)
            {
                var szamlaSorszamok = new List<string>();

                foreach (var kivalasztottCaldarelAdat in model.FeldolgozandoCaldarelAdatok)
                {
                    szamlaSorszamok.Add(kivalasztottCaldarelAdat.SzamlaSorszam);
                }

                var duplaSzamlak = _segedprogramokService.KimenoSzamlaDuplazodasEllenorzese(szamlaSorszamok);

                if (duplaSzamlak.Item1)
                {
                    string figyelmeztetesSzoveg = "A következő számlák duplikálva kerültek be a feladásba:";

                    foreach (var szamla in duplaSzamlak.Item2)
                    {
                        figyelmeztetesSzoveg += $"\n- számla sorszám: {szamla}";
                    }

                    figyelmeztetesSzoveg += "\n\nFolytatja a feldolgozást?";
                    // The dialog's answer becomes the result, so declining stops FeldolgozSzamlak
                    // before any event is raised.
                    return _dialogService.QuestionMsgBoxMegjelenitese(figyelmeztetesSzoveg, true, false);
                }
                return true;
            }
            else
            {
                var szamlaSorszamokPartnerAdoszamok = new List<(string, string)>();

                foreach (var kivalasztottCaldarelAdat in model.FeldolgozandoCaldarelAdatok)
                {
                    // Only the first 8 characters of the tax number are compared, so an
                    // 11-character value and its 8-character prefix count as the same partner;
                    // null values and values of 8 or fewer characters pass unchanged.
                    var partnerAdoSzam = kivalasztottCaldarelAdat.PartnerAdoszam != null && kivalasztottCaldarelAdat.PartnerAdoszam.Length > 8 
                        ? kivalasztottCaldarelAdat.PartnerAdoszam.Substring(0, 8) 
                        : kivalasztottCaldarelAdat.PartnerAdoszam;

                    szamlaSorszamokPartnerAdoszamok.Add((kivalasztottCaldarelAdat.SzamlaSorszam, partnerAdoSzam));
                }

                var duplaSzamlak = _segedprogramokService.BejovoSzamlaDuplazodasEllenorzese(szamlaSorszamokPartnerAdoszamok);

                if (duplaSzamlak.Item1)
                {
                    string figyelmeztetesSzoveg = "A következő számlák duplikálva kerültek be a feladásba:";

                    foreach (var szamla in duplaSzamlak.Item2)
                    {
                        figyelmeztetesSzoveg += $"\n- számla sorszám: {szamla.Item1}, adószám: {szamla.Item2}";
                    }

                    figyelmeztetesSzoveg += "\n\nFolytatja a feldolgozást?";
                    return _dialogService.QuestionMsgBoxMegjelenitese(figyelmeztetesSzoveg, true, false);
                }
                return true;
            }
        }

        /// <summary>
        /// Asks for confirmation naming the company id and name, then deletes the company's records
        /// through the model; errors are logged and shown.
        /// </summary>
        private void TorolOsszesCaldarelAdat(object sender, EventArgs e)
        {
            try
            {
                if (!view.KerdesMegjelenitese($"Törli a {model.Ceg.Id} - {model.Ceg.Nev} számláit?", false))
                {
                    return;
                }

                view.CursorBeallitasa(true);

                model.TorolCaldarelAdatok();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese(ex.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        private void ModositCaldarelAdatAllapotLetoltottre(object sender, EventArgs e)
        {
            ModositCaldarelAdatAllapot(CaldarelAdatAllapot.Letoltott);
        }

        private void ModositCaldarelAdatAllapotElutasitottra(object sender, EventArgs e)
        {
            ModositCaldarelAdatAllapot(CaldarelAdatAllapot.Elutasitott);
        }

        private void ModositCaldarelAdatAllapotFeldolgozottra(object sender, EventArgs e)
        {
            ModositCaldarelAdatAllapot(CaldarelAdatAllapot.Feldolgozott);
        }

        private void ModositCaldarelAdatAllapotKonyveltre(object sender, EventArgs e)
        {
            ModositCaldarelAdatAllapot(CaldarelAdatAllapot.Konyvelt);
        }

        private void ModositCaldarelAdatAllapotFeldolgozatlanra(object sender, EventArgs e)
        {
            ModositCaldarelAdatAllapot(CaldarelAdatAllapot.Feldolgozatlan);
        }

        private void ModositCaldarelAdatAllapotToroltre(object sender, EventArgs e)
        {
            ModositCaldarelAdatAllapot(CaldarelAdatAllapot.Torolt);
        }

        /// <summary>
        /// Used by the six state handlers above. It picks the confirmation text for the target
        /// state and, if the user approves, applies the state to the rows selected in the
        /// downloaded grid. A state outside the six cases leaves the question empty. Errors are
        /// shown but not logged.
        /// </summary>
        private void ModositCaldarelAdatAllapot(CaldarelAdatAllapot allapot)
        {
            try
            {
                string kerdes = string.Empty;
                
                switch (allapot)
                {
                    case CaldarelAdatAllapot.Letoltott:
                        kerdes = "Biztosan módosítja a kijelölt számlák állapotát letöltöttre?";
                        break;
                    case CaldarelAdatAllapot.Elutasitott:
                        kerdes = "Biztosan módosítja a kijelölt számlák állapotát elutasítottra?";
                        break;
                    case CaldarelAdatAllapot.Feldolgozott:
                        kerdes = "Biztosan módosítja a kijelölt számlák állapotát feldolgozottra?";
                        break;
                    case CaldarelAdatAllapot.Konyvelt:
                        kerdes = "Biztosan módosítja a kijelölt számlák állapotát könyveltre?";
                        break;
                    case CaldarelAdatAllapot.Feldolgozatlan:
                        kerdes = "Biztosan módosítja a kijelölt számlák állapotát feldolgozatlanra?";
                        break;
                    case CaldarelAdatAllapot.Torolt:
                        kerdes = "Biztosan módosítja a kijelölt számlák állapotát töröltre?";
                        break;
                }

                if (!view.KerdesMegjelenitese(kerdes, false))
                {
                    return;
                }

                view.CursorBeallitasa(true);

                model.ModositAllapot(view.GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol(), allapot);
            }
            catch (Exception ex)
            {
                view.HibauzenetMegjelenitese(ex.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        private void MentCsvFormatumban(object sender, EventArgs e)
        {
            try
            {
                // The selection is read here and again after the save dialog, and the model gets
                // the second read. Cancelling the dialog returns null and ends without writing.
                if (view.GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol().Count == 0)
                {
                    view.InfoMegjelenitese("Nincs kiválasztva egy számla sem!", false);
                    return;
                }

                string csvFajlNev = string.Format(CsvFajlFormatum, model.Ceg.Id, DateTime.Now);

                string csvFajlElerutvonal = view.SaveFileDialogMegjelenitese(csvFajlNev, CsvKiterjesztés, CsvSzuro);

                if (csvFajlElerutvonal == null)
                {
                    return;
                }

                view.CursorBeallitasa(true);

                model.MentCsvFormatumban(view.GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol(), csvFajlElerutvonal);

                // Opening is offered only after the model has written the file; Process.Start is
                // given the file path itself.
                if (view.KerdesMegjelenitese("Szeretné megnyitni az elkészült CSV fájlt?", true))
                {
                    Process.Start(csvFajlElerutvonal);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese(ex.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Same flow as the CSV export, but it writes into a folder picked in a folder dialog; a
        /// null folder means the dialog was cancelled.
        /// </summary>
        private void MentXmlFormatumban(object sender, EventArgs e)
        {
            try
            {
                if (view.GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol().Count > 0)
                {
                    string folderEleresiUtvonal = view.FolderBrowserDialogMegjelenitese();

                    if (folderEleresiUtvonal == null)
                    {
                        return;
                    }

                    view.CursorBeallitasa(true);

                    model.MentXmlFormatumban(view.GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol(), folderEleresiUtvonal);
                }
                else
                {
                    view.InfoMegjelenitese("Nincs kiválasztva egy számla sem!", false);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese(ex.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Filtering only refreshes the model's downloaded list; the search text and state
        /// checkboxes are read by the predicate given to the model in the constructor.
        /// </summary>
        private void Szures(object sender, EventArgs e)
        {
            model.FrissitLetoltottCaldarelAdatok();
        }

        /// <summary>
        /// Saves the shared database context to keep an edit of the selected record, except when
        /// that record is in the Feldolgozatlan state.
        /// </summary>
        private void ModositCaldarelAdatAllapot(object sender, EventArgs e)
        {
            if (view.KivalasztottCaldarelAdat.Allapot != CaldarelAdatAllapot.Feldolgozatlan)
            {
                KonverterDbContext.GetDb().SaveChanges();
            }
        }
    }
}
