/*
 * Lets the user edit one company's BankiFeltetel rows in a grid view backed by a shared EF
 * context, and opens lookup windows that fill the ledger account and partner code cells.
 * ViewInicializalasa must run first: it loads only the rows whose CompanyId matches the company
 * and binds the context's Local collection to the view, so later additions and removals show in
 * the grid. Adding and deleting a row are saved at once with SaveChanges on that same context. A
 * lookup disables this view until the child window reports a choice or closes. Closing is refused
 * while any row has a blank Value, and a successful close raises BezarEvent.
 */
using System;
using System.Data;
using Konverter.Bank.Models;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core.Presenters;
using Konverter.Core.Views;
using Konverter.Data;
using Konverter.Data.Entities;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Konverter.Core.Dtos;
using Konverter.Core.Models.Dbf;
using log4net;

namespace Konverter.Bank.Presenters
{
    public class BankFeltetelTablazatBeallitasaPresenter
    {
        private readonly IFeltetelTablazatView view;
        private readonly DataTable fokszamDbf;
        private readonly DataTable vevoDbf;
        private readonly DataTable szallDbf;
        private readonly Ceg ceg;
        private readonly KonverterDbContext dbContext;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void BezarEventHandler();

        public event BezarEventHandler BezarEvent;

        /// <summary>
        /// The three DataTables are kept only to feed the lookup windows opened later. Assigning
        /// view.Presenter lets the view call back into this instance.
        /// </summary>
        public BankFeltetelTablazatBeallitasaPresenter(IFeltetelTablazatView view, DataTable fokszamDbf, DataTable vevoDbf, DataTable szallDbf, Ceg ceg, KonverterDbContext dbContext)
        {
            this.view = view;
            this.fokszamDbf = fokszamDbf;
            this.vevoDbf = vevoDbf;
            this.szallDbf = szallDbf;
            this.ceg = ceg;
            this.dbContext = dbContext;

            view.Presenter = this;
        }

        public void ViewInicializalasa()
        {
            // Load pulls only this company's rows into the context, so Local holds just those rows
            // plus any added later in this session.
            dbContext.BankiFeltetelek.Where(i => i.CompanyId == ceg.Id).Load();
            // ToBindingList stays in sync with Local, so entities the context starts or stops
            // tracking appear in the grid or drop out of it without rebinding.
            view.BsFeltetelek = dbContext.BankiFeltetelek.Local.ToBindingList();
            view.OszlopSzelessegekBeallitasa();
        }

        public void ViewMegjelenitese()
        {
            view.Show();
        }

        /// <summary>
        /// Every row is checked before anything else happens. The first row whose Value is null,
        /// empty or whitespace shows one message and cancels the close, and BezarEvent is not
        /// raised.
        /// </summary>
        public void ViewBezarasa()
        {
            foreach (BankiFeltetel bankiFeltetel in view.BsFeltetelek)
            {
                if (string.IsNullOrWhiteSpace(bankiFeltetel.Value))
                {
                    view.HibauzenetMegjelenitese("Egy vagy több sor esetén nincs kitöltve a Feltétel oszlop!");
                    return;
                }
            }

            // Subscribers are notified before the view closes, while it still exists.
            BezarEvent?.Invoke();
            view.Close();
        }

        /// <summary>
        /// Does nothing when no row is selected. The ledger column is checked first, so if both
        /// column flags were true, only the ledger lookup would open.
        /// </summary>
        public void TorzsadatKeresese()
        {
            if (view.KivalasztottFeltetel == null)
                return;

            if (view.ColFokonyviSzamKivalasztva)
            {
                FokonyviSzamlaszamKeresesePresenter presenter = new FokonyviSzamlaszamKeresesePresenter(new FokonyviSzamlaKereseseView() { MdiParent = Program.FoForm }, fokszamDbf);
                presenter.ViewMegjelenitese();
                // This view stays disabled until one of the two handlers below sets Enabled back
                // to true.
                view.Enabled = false;
                presenter.FokonyviSzamlaszamKivalasztvaEvent += FokonyviSzamlaszamKeresesePresenter_FokonyviSzamlaszamKivalasztvaEvent;
                presenter.ViewBezarvaEvent += FokonyviSzamlaszamKeresesePresenter_ViewBezarvaEvent;
                return;
            }

            if (view.ColPartnerkodKivalasztva)
            {
                DataTable partnerDbf;
                string hivatkozas;
                // Jovarias rows search vevoDbf; every other transaction type searches szallDbf,
                // with a matching caption for the search window.
                if (view.KivalasztottFeltetel.TransactionType == TranzakcioTipus.Jovarias)
                {
                    partnerDbf = vevoDbf;
                    hivatkozas = "Vevők";
                }
                else
                {
                    partnerDbf = szallDbf;
                    hivatkozas = "Szállítók";
                }

                PartnerKeresesePresenter presenter = new PartnerKeresesePresenter(new PartnerKereseseView(hivatkozas) { MdiParent = Program.FoForm }, partnerDbf);
                presenter.ViewMegjelenitese();
                view.Enabled = false;
                // The target row is read when the event fires, so the code goes to whichever row
                // is selected at that moment, not the one selected when the search opened.
                presenter.KivalasztEvent += (PartnerDbfRekord partnerDbfSor) =>
                {
                    view.KivalasztottFeltetel.Partnerkod = partnerDbfSor.Vsz;
                };
                presenter.BezarEvent += () =>
                {
                    view.Enabled = true;
                };
            }
        }

        /// <summary>
        /// Writes the chosen account into the currently selected row, if there is one. It then
        /// re-enables this view and detaches both handlers, so the finished lookup presenter keeps
        /// no reference back here.
        /// </summary>
        void FokonyviSzamlaszamKeresesePresenter_FokonyviSzamlaszamKivalasztvaEvent(FokonyviSzamlaszamKeresesePresenter presenter, FokszamDto fokszamDto)
        {
            if (view.KivalasztottFeltetel != null)
                view.KivalasztottFeltetel.LedgerAccount = fokszamDto.Fokszam;

            view.Enabled = true;
            presenter.FokonyviSzamlaszamKivalasztvaEvent -= FokonyviSzamlaszamKeresesePresenter_FokonyviSzamlaszamKivalasztvaEvent;
            presenter.ViewBezarvaEvent -= FokonyviSzamlaszamKeresesePresenter_ViewBezarvaEvent;
        }

        /// <summary>
        /// Runs when the lookup closes without a choice. It does the same cleanup as the selection
        /// handler but changes no row.
        /// </summary>
        void FokonyviSzamlaszamKeresesePresenter_ViewBezarvaEvent(FokonyviSzamlaszamKeresesePresenter presenter)
        {
            view.Enabled = true;
            presenter.FokonyviSzamlaszamKivalasztvaEvent -= FokonyviSzamlaszamKeresesePresenter_FokonyviSzamlaszamKivalasztvaEvent;
            presenter.ViewBezarvaEvent -= FokonyviSzamlaszamKeresesePresenter_ViewBezarvaEvent;
        }

        /// <summary>
        /// Creates a row with fixed defaults and an empty Value. Because Value is empty,
        /// ViewBezarasa blocks closing until the user fills it in. The row is added through the
        /// company's collection rather than the DbSet; SaveChanges then stores it and it appears in
        /// the bound Local list.
        /// </summary>
        public void Hozzaad()
        {
            BankiFeltetel bankiFeltetel = new BankiFeltetel
            {
                ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE,
                Action = MuveletTipus.Tartalmazza,
                TransactionType = TranzakcioTipus.Jovarias,
                Value = "",
                LedgerAccount = "",
                ReplacementText = "",
                Company = ceg
            };
            try
            {
                ceg.BankiFeltetelek.Add(bankiFeltetel);
                dbContext.SaveChanges();
            }
            catch (Exception e)
            {
                log.Error(e);
                view.HibauzenetMegjelenitese("Hiba lépett fel a program működése során! A hiba további részletei: " + e.Message);
            }
        }

        /// <summary>
        /// DbSet.Remove also takes the entity out of Local and so out of the bound list.
        /// DgvFeltetelekRefresh then redraws the grid after the save.
        /// </summary>
        public void FeltetelTorlese()
        {
            if (view.KivalasztottFeltetel == null)
                return;
            try
            {
                dbContext.BankiFeltetelek.Remove(view.KivalasztottFeltetel);
                dbContext.SaveChanges();
                view.DgvFeltetelekRefresh();
            }
            catch (Exception e)
            {
                log.Error(e);
                view.HibauzenetMegjelenitese("Hiba lépett fel a program működése során! A hiba további részletei: " + e.Message);
            }
        }

        /// <summary>
        /// Saves cell edits made directly on the tracked entities. Unlike Hozzaad and
        /// FeltetelTorlese, this method catches no exceptions, so a failed save reaches the caller.
        /// </summary>
        public void FeltetelModositasanakMentese()
        {
            dbContext.SaveChanges();
        }
    }
}
