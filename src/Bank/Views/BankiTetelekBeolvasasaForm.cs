/*
 * A WinForms dialog for importing bank statement files: the user picks one bank export format, a
 * text-building mode, a date range, a row order and one or more files, and the presenter reads
 * these choices back through the view interface. Each format radio button carries its import
 * descriptor in Tag, filled in by the presenter through the write-only tag setters. Those setters
 * must run before any code reads a Tag, since the selection, the file filter and the row-order
 * default all cast Tag back to that descriptor. Import, info and initialisation are passed on to
 * the presenter.
 */
using Konverter.Bank.Models;
using Konverter.Bank.Presenters;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;
using Konverter.Data;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Konverter.Bank.Views
{
    public partial class BankiTetelekBeolvasasaForm : OsForm, IBankiTetelekBeolvasasaView
    {
        /// <summary>
        /// Opens with the parent form disabled and a default period covering the whole previous
        /// month, capped at the last day of the year in Program.EV.
        /// </summary>
        public BankiTetelekBeolvasasaForm(BankFeldolgozasForm szuloView) : base(szuloView)
        {
            InitializeComponent();
            this.szuloView = szuloView;
            this.Font = GlobalSettings.Instance.Font;
            // Both defaults are derived from the first day of the current month: for a mid-March
            // today, Tol becomes 1 February and Ig becomes the day before 1 March, the last day of
            // February.
            DateTime elsoNapAktualisHonap = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpTol.Value = elsoNapAktualisHonap.AddMonths(-1);
            dtpIg.Value = elsoNapAktualisHonap.AddDays(-1);
            dtpTol.MaxDate = new DateTime(int.Parse(Program.EV), 12, 31);
            dtpIg.MaxDate = new DateTime(int.Parse(Program.EV), 12, 31);
            // Index 0 is the first entry in each encoding list; the selection getter maps it to
            // Encoding.Default.
            cbxErste2KarakterKodolas.SelectedIndex = 0;
            cbxMkbStmKarakterKodolas.SelectedIndex = 0;
            szuloView.Enabled = false;
            // Every bank format option must be in this list, because selection lookup, the file
            // filter, restoring the last format and the CheckedChanged wiring all go through it;
            // an option left out is never found as selected.
            rdoBankiImportOpciok = new List<RadioButton>
            {
                rbtnCibXls, rbtnCibBusinessTerminalXls, rbtnBudapestBankCsv, rbtnErste1, rbtnErste2, rbtnGranitBankXml, rbtnKinizsiBank,
                rbtnKhXls, rbtnKhElectra, rbtnMagnetXls, rbtnMkbCsv, rbtnMkbStm, rbtnOberbankSta, rbtnOszfCsv, rbtnOtpCsv, rbtnOtpXls,
                rbtnPolgariBankXml, rbtnRaiffeisenCsv, rbtnTakarekbankStm, rbtnUniCreditCam, rbtnUniCreditSpectraNetCsv,
                rbtnBudapestBankTerminalCsv, rbtnTransferwise, rbtnBarion, rbtnCibBusinessOnlineCsv, rbtnErsteGeorge,
                rbtnCibInternetbankXls, rbtnMagyarAllamkincstarCsv, rdoRaiffeisenElectraXml, rbtnRaiffeisenMyRaiffeisenCsv,
                rbtnOtpInternetBankXlsx, rbtnBinXCsv, rbtnKhWebElectraCsv, rbtnRevolutCsv, rbtnIBanFirstCsv, rbtnPayPalCsv
            };
            foreach (RadioButton rb in rdoBankiImportOpciok)
            {
                // Checking one option unchecks the previous one, so the handler runs for both
                // buttons; each run reads whichever option is checked at that moment.
                rb.CheckedChanged += RadioButton_CheckedChanged;
            }
        }

        /// <summary>
        /// The logger is named after the declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly List<RadioButton> rdoBankiImportOpciok;

        public BankiTetelekBeolvasasaPresenter Presenter { get; set; }

        /// <summary>
        /// Returns the Tag of the single checked format option, after setting its Karakterkodolas
        /// from the matching encoding combo for the two formats that have one.
        /// </summary>
        public BankImportTipus KivalasztottBankImportTipus
        {
            get
            {
                // SingleOrDefault relies on the options forming one radio group, so at most one of
                // them is checked.
                RadioButton kivalasztottRadioButton = rdoBankiImportOpciok
                    .SingleOrDefault((RadioButton r) => r.Checked);
                var importTipus = (BankImportTipus)kivalasztottRadioButton?.Tag;
                switch (importTipus.ImportFormatum)
                {
                    case BankImportFormatum.Erste2Csv:
                        // Index 0 gives Encoding.Default; any other index gives code page 852.
                        importTipus.Karakterkodolas = cbxErste2KarakterKodolas.SelectedIndex == 0 ? Encoding.Default : Encoding.GetEncoding(852);
                        break;

                    case BankImportFormatum.MKBStm:
                        importTipus.Karakterkodolas = cbxMkbStmKarakterKodolas.SelectedIndex == 0
                            ? Encoding.Default
                            : Encoding.GetEncoding(852);
                        break;
                }
                return importTipus;
            }
        }

        /// <summary>
        /// The checks run in order and the last mode is the fallback, returned whenever none of the
        /// first four buttons is checked.
        /// </summary>
        public BankiSzovegKepzesMod KivalasztottSzovegKepzesMod
        {
            get
            {
                if (rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Checked) return BankiSzovegKepzesMod.KozlemenyPluszPontosvesszoPluszPartnernev;
                if (rbtnKozlemeny.Checked) return BankiSzovegKepzesMod.Kozlemeny;
                if (rbtnPartnernev.Checked) return BankiSzovegKepzesMod.Partnernev;
                if (rbtnKozlemenyPluszSzokozPluszPartnernev.Checked) return BankiSzovegKepzesMod.KozlemenyPluszSzokozPluszPartnernev;
                return BankiSzovegKepzesMod.PartnernevPluszSzokozPluszKozlemeny;
            }
        }

        /// <summary>
        /// Each setter stores a descriptor in one option's Tag; the getters and the restore method
        /// read it back by casting.
        /// </summary>
        public BankImportTipus BarionRbtnTag { set => rbtnBarion.Tag = value; }

        public BankImportTipus BinxCsvRbtnTag { set => rbtnBinXCsv.Tag = value; }

        public BankImportTipus CibXlsRbtnTag { set => rbtnCibXls.Tag = value; }

        public BankImportTipus CibBusinessOnlineCsvRbtnTag { set => rbtnCibBusinessOnlineCsv.Tag = value; }
        public BankImportTipus RbtnCibBusinessTerminalXlsTag { set => rbtnCibBusinessTerminalXls.Tag = value; }

        public BankImportTipus CibInternetbankXlsRbtnTag { set => rbtnCibInternetbankXls.Tag = value; }

        public BankImportTipus Erste1RbtnTag { set => rbtnErste1.Tag = value; }

        public BankImportTipus Erste2RbtnTag { set => rbtnErste2.Tag = value; }

        public BankImportTipus ErsteGeorgeRbtnTag { set => rbtnErsteGeorge.Tag = value; }

        public BankImportTipus GranitBankXmlRbtnTag { set => rbtnGranitBankXml.Tag = value; }

        public BankImportTipus KhXlsRbtnTag { set => rbtnKhXls.Tag = value; }

        public BankImportTipus KhElectraRbtnTag { set => rbtnKhElectra.Tag = value; }

        public BankImportTipus KhWebElectraCsvRbtnCsvTag { set => rbtnKhWebElectraCsv.Tag = value; }

        public BankImportTipus KinizsiBankRbtnTag { set => rbtnKinizsiBank.Tag = value; }

        public BankImportTipus MagnetXlsRbtnTag { set => rbtnMagnetXls.Tag = value; }

        public BankImportTipus MagyarAllamkincstarCsvRbtnTag { set => rbtnMagyarAllamkincstarCsv.Tag = value; }

        public BankImportTipus BudapestBankTerminalCsvRbtnTag { set => rbtnBudapestBankTerminalCsv.Tag = value; }

        public BankImportTipus MkbCsvRbtnTag { set => rbtnMkbCsv.Tag = value; }

        public BankImportTipus MkbStmRbtnTag { set => rbtnMkbStm.Tag = value; }

        public BankImportTipus BudapestBankCsvRbtnTag { set => rbtnBudapestBankCsv.Tag = value; }

        public BankImportTipus TakarekbankStmRbtnTag { set => rbtnTakarekbankStm.Tag = value; }

        public BankImportTipus OberbankStaRbtnTag { set => rbtnOberbankSta.Tag = value; }

        public BankImportTipus OszfCsvRbtnTag { set => rbtnOszfCsv.Tag = value; }

        public BankImportTipus OtpXlsRbtnTag { set => rbtnOtpXls.Tag = value; }

        public BankImportTipus OtpInternetBankXlsxRbtnTag { set => rbtnOtpInternetBankXlsx.Tag = value; }

        public BankImportTipus OtpCsvRbtmTag { set => rbtnOtpCsv.Tag = value; }

        public BankImportTipus PolgariBankXmlRbtnTag { set => rbtnPolgariBankXml.Tag = value; }

        public BankImportTipus RaiffeisenCsvRbtnTag { set => rbtnRaiffeisenCsv.Tag = value; }

        public BankImportTipus TransferwiseRbtnTag { set => rbtnTransferwise.Tag = value; }

        public BankImportTipus UniCreditCamRbtnTag { set => rbtnUniCreditCam.Tag = value; }

        public BankImportTipus UniCreditSpectraNetCsvRbtnTag { set => rbtnUniCreditSpectraNetCsv.Tag = value; }

        public BankImportTipus RaiffeisenElectraXmlRbtnTag { set => rdoRaiffeisenElectraXml.Tag = value; }

        public BankImportTipus RaiffeisenMyRaiffeisenRbtmCsv { set => rbtnRaiffeisenMyRaiffeisenCsv.Tag = value; }

        public BankImportTipus RevolutCsvRdoRbtnTag { set => rbtnRevolutCsv.Tag = value; }

        public BankImportTipus IBanFirstCsvRbtnTag { set => rbtnIBanFirstCsv.Tag = value; }

        public BankImportTipus PayPalCsvRbtnTag { set => rbtnPayPalCsv.Tag = value; }

        /// <summary>
        /// Checks the option whose descriptor has the given format and sets the row-order combo to
        /// that descriptor's default, stopping at the first match; if nothing matches, the current
        /// choice stays.
        /// </summary>
        public void UtoljaraHasznaltBankImportTipusBeallitasa(BankImportFormatum utoljaraHasznaltBankImport)
        {
            foreach (RadioButton rb in rdoBankiImportOpciok)
            {
                // Every option in the list needs its Tag set through the setters above before this
                // cast runs.
                var bankiTipus = (BankImportTipus)rb.Tag;
                if (bankiTipus.ImportFormatum == utoljaraHasznaltBankImport)
                {
                    rb.Checked = true;
                    // The TetelSorrend value is used directly as a position in the row-order list,
                    // so a value of 2 selects the third entry.
                    cmbTetelSorrend.SelectedIndex = (int)bankiTipus.TetelSorrend;
                    break;
                }
            }
        }

        public void UtoljaraHasznaltSzovegKepzesModBeallitasa(BankiSzovegKepzesMod utoljaraHasznaltSzovegKepzesMod)
        {
            // Values without a case hit the default branch and leave the current choice unchanged.
            switch (utoljaraHasznaltSzovegKepzesMod)
            {
                default:
                    return;
                case BankiSzovegKepzesMod.KozlemenyPluszPontosvesszoPluszPartnernev:
                    rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Checked = true;
                    return;
                case BankiSzovegKepzesMod.Kozlemeny:
                    rbtnKozlemeny.Checked = true;
                    return;
                case BankiSzovegKepzesMod.Partnernev:
                    rbtnPartnernev.Checked = true;
                    return;
                case BankiSzovegKepzesMod.KozlemenyPluszSzokozPluszPartnernev:
                    rbtnKozlemenyPluszSzokozPluszPartnernev.Checked = true;
                    return;
                case BankiSzovegKepzesMod.PartnernevPluszSzokozPluszKozlemeny:
                    rbtnPartnernevSzokozKozlemeny.Checked = true;
                    return;
            }
        }

        /// <summary>
        /// With no accounts it throws; with exactly one it returns it without asking; with two or
        /// more it shows a modal picker, and returns an empty string if that picker is closed
        /// without OK.
        /// </summary>
        public string BankszamlaszamKivalasztasa(List<string> bankszamlaszamok)
        {
            string kivalasztottBankszamlaszam = "";
            if (bankszamlaszamok.Count == 0)
            {
                throw new ApplicationException("Nincs beolvasott bankszámlaszám!");
            }
            if (bankszamlaszamok.Count == 1)
            {
                return bankszamlaszamok[0];
            }
            using (BankszamlaszamValasztoForm bankszamlaszamValasztoForm = new BankszamlaszamValasztoForm(bankszamlaszamok))
            {
                if (bankszamlaszamValasztoForm.ShowDialog() == DialogResult.OK)
                {
                    kivalasztottBankszamlaszam = bankszamlaszamValasztoForm.KivalasztottBankszamlaszam;
                }
            }
            return kivalasztottBankszamlaszam;
        }

        public DateTime TolDtpValue => dtpTol.Value;

        public DateTime IgDtpValue => dtpIg.Value;

        /// <summary>
        /// Copies the list box entries into a new list each time, so callers can change the result
        /// without touching the list box.
        /// </summary>
        public List<string> KivalasztottFajlok
        {
            get
            {
                List<string> fajlok = new List<string>();
                foreach (string fajl in lbxFajlok.Items)
                {
                    fajlok.Add(fajl);
                }
                return fajlok;
            }
        }

        /// <summary>
        /// The selected position is cast straight to the enum, so the row-order list entries must
        /// stay in the same order as the TetelSorrend values.
        /// </summary>
        public TetelSorrend TetelSorrend => (TetelSorrend)cmbTetelSorrend.SelectedIndex;

        private void BankImportForm_Load(object sender, EventArgs e)
        {
            // The presenter fills in the option tags here, so Tag values are read only after the
            // form has loaded.
            Presenter.ViewInicializalasa();
        }

        /// <summary>
        /// A new format clears the chosen files, since they belonged to the old format, enables
        /// only the encoding combo that belongs to the checked option, and resets the row order to
        /// the new format's default.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            lbxFajlok.Items.Clear();
            cbxErste2KarakterKodolas.Enabled = rbtnErste2.Checked;
            cbxMkbStmKarakterKodolas.Enabled = rbtnMkbStm.Checked;
            cmbTetelSorrend.SelectedIndex = (int)KivalasztottBankImportTipus.TetelSorrend;
        }

        /// <summary>
        /// Keeps Tol on or before Ig by moving Ig forward; setting Ig fires its own handler, which
        /// then finds the range valid and does nothing further.
        /// </summary>
        private void DtpTol_ValueChanged(object sender, EventArgs e)
        {
            if (dtpTol.Value > dtpIg.Value) dtpIg.Value = dtpTol.Value;
        }

        /// <summary>
        /// The mirror rule: moving Ig before Tol pulls Tol back to match.
        /// </summary>
        private void DtpIg_ValueChanged(object sender, EventArgs e)
        {
            if (dtpTol.Value > dtpIg.Value) dtpTol.Value = dtpIg.Value;
        }

        private void BtnTalloz_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = FajlSzuro();
                // Picking several files at once is allowed only for these four formats; for all
                // others the dialog accepts a single file.
                ofd.Multiselect = rbtnTakarekbankStm.Checked
                    || rbtnBudapestBankTerminalCsv.Checked
                    || rbtnMkbStm.Checked
                    || rbtnOberbankSta.Checked;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // A confirmed selection replaces the whole list rather than adding to it;
                    // cancelling leaves the list as it was.
                    lbxFajlok.Items.Clear();
                    foreach (string fajl in ofd.FileNames)
                    {
                        lbxFajlok.Items.Add(fajl);
                    }
                }
            }
        }

        private void BtnEltavolit_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, in which case no entry is removed.
            if (lbxFajlok.SelectedIndex > -1) lbxFajlok.Items.RemoveAt(lbxFajlok.SelectedIndex);
        }

        private void BtnImportalas_Click(object sender, EventArgs e)
        {
            Presenter.ImportEsAdatatvetel();
        }

        private void BtnKilepes_Click(object sender, EventArgs e)
        {
            log.Info($"{GetType().Name} bezárása");
            BezarForm();
        }

        private void BtnInfo_Click(object sender, EventArgs e)
        {
            Presenter.InfoMegnyitasa();
        }

        /// <summary>
        /// Builds the open-dialog filter from the checked format's extension, so "csv" gives
        /// "(*.csv)|*.csv"; with no option checked every file is shown.
        /// </summary>
        private string FajlSzuro()
        {
            RadioButton kivalasztottRadioButton = rdoBankiImportOpciok
                    .SingleOrDefault((RadioButton x) => x.Checked);
            var exkiter = ((BankImportTipus)kivalasztottRadioButton?.Tag)?.FajlKiterjesztese;
            return kivalasztottRadioButton == null ? "(*.*)|*.*" : $"(*.{exkiter})|*.{exkiter}";
        }

        /// <summary>
        /// Each shortcut runs the matching button's Click handler through PerformClick, and
        /// returning true stops the key from reaching the focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.T))
            {
                btnTalloz.PerformClick();
                return true;
            }
            else if (keyData == (Keys.Control | Keys.E))
            {
                btnEltavolit.PerformClick();
                return true;
            }
            else if (keyData == (Keys.Control | Keys.I))
            {
                btnImportalas.PerformClick();
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                btnKilepes.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Explicit implementations send the view interface's Show and Close to the Form's own
        /// methods.
        /// </summary>
        void IBankiTetelekBeolvasasaView.Show() => base.Show();

        void IBankiTetelekBeolvasasaView.Close() => Close();
    }
}
