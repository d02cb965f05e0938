/*
 * Runs the invoice download window in two steps. LekerSzamlaKivonatokAsync fetches digests for the
 * Tol–Ig period into the model's list, which the grid shows, and LetoltSzamlakAsync fetches full
 * data for each row marked Letoltendo. Both steps disable the date pickers and buttons and create
 * the cancellationTokenSource that Leallit cancels. In finally they restore the controls, dispose
 * the source and clear the main form's progress text. After each step, every row's colour and
 * whether its Letoltendo cell is read-only follow the state of its digest.
 */
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views.Interfaces;
using log4net;
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Konverter.Caldarel.Presenter
{
    public class SzamlakLetoltesePresenter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly ISzamlakLetolteseView view;
        private readonly ISzamlaLetoltesModel model;

        /// <summary>
        /// Exists only while a step runs and is null otherwise, which is why Leallit uses ?. on it.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Set from outside after construction; the general catch of LekerSzamlaKivonatokAsync
        /// calls it without a null check.
        /// </summary>
        public IDialogService DialogService { get; set; }

        public SzamlakLetoltesePresenter(ISzamlakLetolteseView view, ISzamlaLetoltesModel model)
        {
            this.view = view;
            this.model = model;

            // Default period for the current year: from the 1st of the previous month to now, so a
            // January run starts in December of the prior year through AddMonths. For any other
            // year it covers the whole calendar year, and KivalasztottKonyvelesiEv must parse as
            // an integer or int.Parse throws.
            if (Program.KivalasztottKonyvelesiEv == Program.EV)
            {
                var tolDatum = DateTime.Now.AddMonths(-1);

                view.Tol = new DateTime(tolDatum.Year, tolDatum.Month, 1);
                view.Ig = DateTime.Now;
            }
            else
            {
                var tol = int.Parse(Program.KivalasztottKonyvelesiEv);

                view.Tol = new DateTime(tol, 1, 1);
                view.Ig = new DateTime(tol, 12, 31);
            }

            this.view.BezarView += BezarView;

            this.view.BetoltView += BetoltView;
            this.view.LetoltSzamlaKivonatok += LekerSzamlaKivonatokAsync;
            this.view.LetoltSzamlak += LetoltSzamlakAsync;

            this.view.Leallit += Leallit;
        }

        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Megjelenit();
        }

        /// <summary>
        /// Binds the grid to the model's digest list; the handlers below treat each grid row's
        /// DataBoundItem as a SzamlaKivonat.
        /// </summary>
        public void BetoltView(object sender, EventArgs e)
        {
            view.DataGridViewDataSource = model.SzamlaKivonatok;
        }

        /// <summary>
        /// Declared async void so it can serve as a view event handler; the view cannot await it,
        /// so every failure is handled inside. The finally block runs after success, cancellation
        /// and error alike.
        /// </summary>
        public async void LekerSzamlaKivonatokAsync(object sender, EventArgs e)
        {
            try
            {
                model.SzamlaKivonatok.Clear();

                view.CursorBeallitasa(true);

                view.BeallitDtpTolEnabled(false);
                view.BeallitDtpIgEnabled(false);
                view.BeallitBtnSzamlakKivonatosLekereseEnabled(false);
                view.BeallitBtnSzamlakLetolteseEnabled(false);
                view.BeallitBtnTovabbEnabled(false);
                view.BeallitGridRendezhetoseg(false);

                Program.FoForm.FolyamatJelzo = "Számla kivonatok letöltése...";
                cancellationTokenSource = new CancellationTokenSource();

                Idoszak dataInterval = new Idoszak(view.Tol, view.Ig);
                await model.LetoltInvoiceDigestsAsync(dataInterval, cancellationTokenSource.Token);
            }
            catch (OperationCanceledException ex)
            {
                log.Error(ex);
                view.InfoMegjelenitese(ex.Message, true);
            }
            catch (CaldarelResponseException ex)
            {
                // The error text is the response message followed by each technical validation
                // message, one per line. Because the text always ends in a newline, a null result
                // message with no validation messages leaves only whitespace, and ex.Message is
                // shown instead.
                var techValidationMsgs = ex.GeneralErrorResponse.technicalValidationMessages;
                string errDesc = ex.GeneralErrorResponse.result.message + "\n";

                if (techValidationMsgs != null && techValidationMsgs.Length > 0)
                {
                    foreach (var item in techValidationMsgs)
                    {
                        errDesc += item.message + "\n";
                    }
                }

                view.HibauzenetMegjelenitese(string.IsNullOrWhiteSpace(errDesc) ? ex.Message : errDesc);
            }
            catch (Exception)
            {
                DialogService.NavOnlineSzamlaRendszerNemElerhetoDialogMegjelenitese();
                view.BeallitBtnSzamlakLetolteseEnabled(false);
            }
            finally
            {
                // FeltoltSzamlaKivonatok gets view.MindenSzamlaKivonatBetoltese. Then each row is
                // greyed with its Letoltendo cell locked when its digest is already Letoltott, and
                // made white and editable otherwise.
                model.FeltoltSzamlaKivonatok(view.MindenSzamlaKivonatBetoltese);

                foreach (DataGridViewRow item in view.GridSorok)
                {
                    var szamlaKivonat = (SzamlaKivonat)item.DataBoundItem;

                    model.FrissitSzamlaKivonatAllapot(szamlaKivonat);

                    if (szamlaKivonat.Allapot == SzamlaKivonat.SzamlaKivonatAllapot.Letoltott)
                    {
                        item.Cells[view.LetoltendoOszlopIndex].ReadOnly = true;
                        item.DefaultCellStyle.BackColor = Color.Gray;
                    }
                    else
                    {
                        item.Cells[view.LetoltendoOszlopIndex].ReadOnly = false;
                        item.DefaultCellStyle.BackColor = Color.White;
                    }
                }

                // The download button is enabled only when the list holds at least one digest.
                view.BeallitBtnSzamlakLetolteseEnabled(model.SzamlaKivonatok.Count != 0);
                view.BeallitDtpTolEnabled(true);
                view.BeallitDtpIgEnabled(true);
                view.BeallitBtnSzamlakKivonatosLekereseEnabled(true);
                view.BeallitBtnTovabbEnabled(true);
                view.CursorBeallitasa(false);
                view.BeallitGridRendezhetoseg(true);

                // Disposed and set to null so Leallit has nothing to cancel once the step is over.
                cancellationTokenSource?.Dispose();
                cancellationTokenSource = null;
                Program.FoForm.FolyamatJelzo = string.Empty;
            }
        }

        /// <summary>
        /// Downloads full data for every row with Letoltendo set, one row after another, and
        /// colours each row by its result; hibakSzama counts failures for one summary message at
        /// the end.
        /// </summary>
        public async void LetoltSzamlakAsync(object sender, EventArgs e)
        {
            int hibakSzama = 0;

            try
            {
                view.CursorBeallitasa(true);

                view.BeallitDtpTolEnabled(false);
                view.BeallitDtpIgEnabled(false);
                view.BeallitBtnSzamlakKivonatosLekereseEnabled(false);
                view.BeallitBtnSzamlakLetolteseEnabled(false);
                view.BeallitBtnTovabbEnabled(false);
                view.BeallitGridRendezhetoseg(false);

                Program.FoForm.FolyamatJelzo = "Számlák letöltése...";
                cancellationTokenSource = new CancellationTokenSource();

                foreach (DataGridViewRow gridSor in view.GridSorok)
                {
                    SzamlaKivonat szamlaKivonat = (SzamlaKivonat)gridSor.DataBoundItem;

                    if (szamlaKivonat.Letoltendo)
                    {
                        try
                        {
                            await model.LetoltInvoiceDataAsync(szamlaKivonat, cancellationTokenSource.Token);
                        }
                        catch (OperationCanceledException ex)
                        {
                            // Separates cancellation through Leallit, which only stops the loop,
                            // from a cancellation not requested through the token source, which is
                            // shown as an error and also stops the loop.
                            if (cancellationTokenSource.IsCancellationRequested)
                            {
                                log.Debug("Felhasználó megszakította a folyamatot!");
                                break;
                            }
                            else
                            {
                                log.Error(ex);
                                view.HibauzenetMegjelenitese("A számla letöltése során hiba lépett fel! Ismételje meg a számlák lekérdezését! A hiba további részletei: " + ex.Message);
                                break;
                            }
                        }
                        catch (CaldarelResponseException ex)
                        {
                            // A failed row keeps Letoltendo set and is marked Hibas in red, so
                            // pressing the download button again retries it along with the other
                            // marked rows; the loop then moves to the next row.
                            log.Error(ex);
                            szamlaKivonat.Uzenet = ex.GeneralErrorResponse.result.message;
                            szamlaKivonat.Letoltendo = true;
                            szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Hibas;
                            gridSor.DefaultCellStyle.BackColor = Color.Red;
                            hibakSzama++;
                            continue;
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                            szamlaKivonat.Uzenet = ex.Message;
                            szamlaKivonat.Letoltendo = true;
                            szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Hibas;
                            gridSor.DefaultCellStyle.BackColor = Color.Red;
                            hibakSzama++;
                            continue;
                        }

                        // After a download without exception, the state set by the model decides
                        // the row. Letolve locks the cell in green, Hibas counts as a failure and
                        // stays editable in red, NemTamogatottVerzio locks the cell in red, and
                        // any other state stays white and editable.
                        switch (szamlaKivonat.Allapot)
                        {
                            case SzamlaKivonat.SzamlaKivonatAllapot.Letolve:
                                gridSor.Cells[view.LetoltendoOszlopIndex].ReadOnly = true;
                                gridSor.DefaultCellStyle.BackColor = Color.LightGreen;
                                break;
                            case SzamlaKivonat.SzamlaKivonatAllapot.Hibas:
                                hibakSzama++;
                                gridSor.Cells[view.LetoltendoOszlopIndex].ReadOnly = false;
                                gridSor.DefaultCellStyle.BackColor = Color.Red;
                                break;
                            case SzamlaKivonat.SzamlaKivonatAllapot.NemTamogatottVerzio:
                                gridSor.Cells[view.LetoltendoOszlopIndex].ReadOnly = true;
                                gridSor.DefaultCellStyle.BackColor = Color.Red;
                                break;
                            default:
                                gridSor.Cells[view.LetoltendoOszlopIndex].ReadOnly = false;
                                gridSor.DefaultCellStyle.BackColor = Color.White;
                                break;
                        }
                    }
                }

                // For example, 3 failed rows out of 10 produce one message reporting 3. A break on
                // cancellation still reports the failures counted up to that point.
                if (hibakSzama != 0)
                {
                    view.HibauzenetMegjelenitese($"{hibakSzama} db számla letöltése sikertelen! A Számlák letöltése gomb " +
                                                $"megnyomásával próbálja meg újra letölteni a hibás számlákat!");
                }
            }
            catch (Exception ex)
            {
                view.HibauzenetMegjelenitese(ex.Message);
            }
            finally
            {
                // Unlike the digest step, this step enables the download button whatever the
                // outcome.
                view.BeallitDtpTolEnabled(true);
                view.BeallitDtpIgEnabled(true);
                view.BeallitBtnSzamlakKivonatosLekereseEnabled(true);
                view.BeallitBtnSzamlakLetolteseEnabled(true);
                view.BeallitBtnTovabbEnabled(true);
                view.BeallitGridRendezhetoseg(true);

                cancellationTokenSource?.Dispose();
                cancellationTokenSource = null;
                Program.FoForm.FolyamatJelzo = string.Empty;
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Cancels the running step's token and does nothing when no step is running.
        /// </summary>
        public void Leallit(object sender, EventArgs e)
        {
            cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Re-enables the parent that MegjelenitView disabled, then closes this window.
        /// </summary>
        private void BezarView(object sender, EventArgs e)
        {
            view.SzuloView?.Engedelyez();
            view.Bezar();
        }
    }
}
