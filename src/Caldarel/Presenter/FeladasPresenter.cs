/*
 * Runs the export (feladás) of invoices into files for the accounting program. The dialog opens
 * with start numbers and journal numbers read from the model, and company settings disable some of
 * these fields. The Feladas event then runs in a fixed order: checks, generation of the export
 * data, invoice-number range checks, a backup, and only then the writing of the files.
 * UjegykeFelhasznalo or WujegykeFelhasznalo companies take the double-entry path with forint and
 * foreign-currency numbering, and all others take the single-entry path with forint numbering
 * only. Each check inherited from the base presenter stops the export when it returns true.
 */
using Konverter.Core;
using Konverter.Core.Exceptions;
using Konverter.Core.Presenters;
using Konverter.Core.Services.Interfaces;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views.Interfaces;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Konverter.Caldarel.Presenter
{
    public class FeladasPresenter : SzamlaFeladasBasePresenter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IFeladasView view;
        private readonly ISzamlaFeladasModel model;

        public FeladasPresenter(IFeladasView view, ISzamlaFeladasModel model,
            IDbfReaderService dbfReaderService, IFeladasService feladasService, IDialogService dialogService,
            IFajlService fajlService, IBackupService backupService, IProgramInfoService programInfoService,
            IRendszerInfoService rendszerInfoService)
            : base(view, model, model.Ceg, dialogService, dbfReaderService, feladasService, fajlService, backupService, programInfoService, rendszerInfoService)
        {
            this.view = view;
            this.model = model;

            view.BezarView += BezarView;
            view.Feladas += Feladas;
        }

        /// <summary>
        /// The view is shown before its fields are filled. UjegyszFelhasznalo disables everything
        /// except the forint start number. Analytics-only export keeps both start numbers but
        /// disables the journals. Cash invoices booked only on customer or supplier journals also
        /// disable the cash journal.
        /// </summary>
        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Show();
            view.HasznalKonyveloProgrambolAtvettNevek = true;
            view.ForintosKezdoSzamlasorszam = model.GetForintosKezdoSzamlasorszam();
            view.ForintosPartnerNaplo = model.GetPartnerNaplo();
            view.ForintosPenztarNaplo = model.GetPenztarNaplo();
            view.DevizasKezdoSzamlasorszam = model.GetDevizasKezdoSzamlaSorszam();
            view.DevizasPartnerNaplo = model.GetDevizasPartnerNaplo();

            if (model.Ceg.UjegyszFelhasznalo)
            {
                view.BeallitForintosPartnerNaploEnabled(false);
                view.BeallitForintosPenztarNaploEnabled(false);
                view.BeallitDevizasKezdoSzamlasorszamEnabled(false);
                view.BeallitDevizasPartnerNaploEnabled(false);
            }
            else if (model.FeladasCsakAnalitikaba)
            {
                view.BeallitForintosPartnerNaploEnabled(false);
                view.BeallitForintosPenztarNaploEnabled(false);
                view.BeallitDevizasPartnerNaploEnabled(false);
            }

            if (model.Ceg.KeszpenzesSzamlaKonyvelveCsakVevoVagySzallitoNaplora)
            {
                view.BeallitForintosPenztarNaploEnabled(false);
            }
        }

        private void BezarView(object sender, EventArgs e)
        {
            view.SzuloView?.Engedelyez();
            view.Close();
        }

        private void Feladas(object sender, EventArgs e)
        {
            try
            {
                // Any early return from here on still runs the finally block, which re-enables the
                // view, resets the cursor and clears the status text.
                if (FeladasCelKonyvtarEllenorzese()) return;

                // Only journals whose fields are enabled are collected, so the list can be empty.
                var naploSzamok = new List<string>();
                if (view.ForintosPartnerNaploEnabled)
                {
                    naploSzamok.Add(view.ForintosPartnerNaplo);
                }

                if (view.ForintosPenztarNaploEnabled)
                {
                    naploSzamok.Add(view.ForintosPenztarNaplo);
                }

                if (view.DevizasPartnerNaploEnabled)
                {
                    naploSzamok.Add(view.DevizasPartnerNaplo);
                }

                if (NaplokEllenorzese(naploSzamok)) return;
                if (FeladasiFajlokTorleseCegKonyvtarabol()) return;

                view.CursorBeallitasa(true);
                Program.FoForm.FolyamatJelzo = "Feladási fájlok létrehozása...";
                view.Enabled = false;

                var ankErrorMessage = "A könyvelő program analitikájában a megadott számla sorszám tartományban már van rögzítve számla, ezért a feladás nem készíthető el. Lépjen be a könyvelő programba és ellenőrizze az számla nyilvántartás, majd ismételje meg a feladást a megfelelő beállításokkal!";

                FeladasBeallitas feladasBeallitas;
                if (model.Ceg.UjegykeFelhasznalo || model.Ceg.WujegykeFelhasznalo)
                {
                    // int.Parse throws on an empty or non-numeric start number. The general catch
                    // below then shows the message and calls the file-deletion routine.
                    var forintosKezdoSzamlasorszam = int.Parse(view.ForintosKezdoSzamlasorszam);
                    var devizasKezdoSzamlasorszam = int.Parse(view.DevizasKezdoSzamlasorszam);

                    if (AnalitikaSorszamEsBelepesiEvOsszevetese(forintosKezdoSzamlasorszam, true))
                    {
                        return;
                    }

                    if (AnalitikaSorszamEsBelepesiEvOsszevetese(devizasKezdoSzamlasorszam, false))
                    {
                        return;
                    }

                    feladasBeallitas = new FeladasBeallitas
                    {
                        HasznalvaKonyvelesbolAtvettNev = view.HasznalKonyveloProgrambolAtvettNevek,
                        ForintosKezdoSzamlasorszam = forintosKezdoSzamlasorszam,
                        DevizasKezdoSzamlasorszam = devizasKezdoSzamlasorszam,
                        PartnerNaplo = view.ForintosPartnerNaplo,
                        PenztarNaplo = view.ForintosPenztarNaplo,
                        DevizasPartnerNaplo = view.DevizasPartnerNaplo
                    };

                    // The range checks below read FeladandoForintosSzamlakSzama and
                    // FeladandoDevizasSzamlakSzama from the model after this call.
                    model.KettosKonyvelesFeladasGeneralasa(feladasBeallitas);

                    // Only outgoing-invoice exports compare the start numbers and invoice counts
                    // with the analytics and machine numbering.
                    if (model.KimenoSzamlaFeladas)
                    {
                        if (ForintosAnalitikaEsGepiSzamlaSorszamTartomanyUtkozesEllenorzese(forintosKezdoSzamlasorszam, model.FeladandoForintosSzamlakSzama))
                        {
                            return;
                        }

                        if (DevizasAnalitikaEsGepiSzamlaSorszamTartomanyUtkozesEllenorzese(devizasKezdoSzamlasorszam, model.FeladandoDevizasSzamlakSzama))
                        {
                            return;
                        }
                    }

                    // Either collision shows the fixed message and stops the export before the
                    // backup and before any file is created.
                    if (model.ForintosSzamlaSorszamTartomanyUtkozesEllenorzese(forintosKezdoSzamlasorszam) ||
                        model.DevizasSzamlaSorszamTartomanyUtkozesEllenorzese(devizasKezdoSzamlasorszam))
                    {
                        view.HibauzenetMegjelenitese(ankErrorMessage);
                        return;
                    }

                    var dir = Properties.Settings.Default.BiztonsagiMentesHelye;
                    // The backup runs before any export file is written; a true result stops the
                    // export.
                    if (Backup(dir)) return;
                    model.KettosKonyvelesFeladasiFajlokLetrehozasa(feladasBeallitas);
                }
                else
                {
                    var forintosKezdoSzamlasorszam = int.Parse(view.ForintosKezdoSzamlasorszam);
                    if (AnalitikaSorszamEsBelepesiEvOsszevetese(forintosKezdoSzamlasorszam, true))
                    {
                        return;
                    }

                    feladasBeallitas = new FeladasBeallitas
                    {
                        HasznalvaKonyvelesbolAtvettNev = view.HasznalKonyveloProgrambolAtvettNevek,
                        ForintosKezdoSzamlasorszam = int.Parse(view.ForintosKezdoSzamlasorszam),
                    };

                    model.EgyszeresKonyvelesFeladasGeneralasa(feladasBeallitas);
                    if (model.KimenoSzamlaFeladas)
                    {
                        if (ForintosAnalitikaEsGepiSzamlaSorszamTartomanyUtkozesEllenorzese(forintosKezdoSzamlasorszam, model.FeladandoForintosSzamlakSzama))
                        {
                            return;
                        }
                    }

                    if (model.ForintosSzamlaSorszamTartomanyUtkozesEllenorzese(forintosKezdoSzamlasorszam))
                    {
                        view.HibauzenetMegjelenitese(ankErrorMessage);
                        return;
                    }

                    var dir = Properties.Settings.Default.BiztonsagiMentesHelye;
                    if (Backup(dir)) return;
                    model.EgyszeresKonyvelesFeladasiFajlokLetrehozasa(feladasBeallitas);
                }

                // Invoices are marked processed and settings are saved only after the files exist.
                // An exception in either step still reaches the general catch, which calls
                // HibauezenetMegjeleniteseEsFeladasiFajlokTorlese.
                Program.FoForm.FolyamatJelzo = "Feladás elkészült!";
                FeladottTetelszamokMegjelenitese(model.FeladasEredmenye);
                model.BeallitSzamlakAllapotatFeldolgozottra();
                model.MentBeallitasok(feladasBeallitas);
            }
            catch (BackupErrorException backupex)
            {
                // A backup failure is only logged and shown. Unlike other errors, it does not go
                // through the file-deletion routine.
                log.Error(backupex);
                view.HibauzenetMegjelenitese(backupex.Message);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                HibauezenetMegjeleniteseEsFeladasiFajlokTorlese(ex.Message);
                return;
            }
            finally
            {
                view.Enabled = true;
                view.CursorBeallitasa(false);
                Program.FoForm.FolyamatJelzo = string.Empty;
            }
        }
    }
}
