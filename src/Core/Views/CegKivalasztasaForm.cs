/*
 * Company picker that loads all companies into a read-only grid when the form loads. It raises
 * EnterWithSelectedCompanyEvent with the current row's company, then closes. The three automatic
 * download columns double as switches: a content click in one asks CegekPresenter to flip that
 * setting for the current company. The Automatikus letöltés menu asks the presenter to turn a
 * setting on or off. The presenter answers through the message, question, cursor and
 * GridFrissitese methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Data;
using Konverter.Data.Entities;
using static Konverter.Core.Presenters.CegekPresenter;

namespace Konverter.Core.Views
{
    /// <summary>
    /// Company picker. It also switches the automatic downloads per company: one click on a switch
    /// cell flips it, the menu switches them for every selected row.
    /// </summary>
    public partial class CegKivalasztasaForm : Form, ICegekView
    {
        public CegKivalasztasaForm()
        {
            InitializeComponent();
            // Set after InitializeComponent and before Load binds the data, so only the designer's
            // columns appear, each filled through its DataPropertyName.
            dgvCegek.AutoGenerateColumns = false;
        }

        public event Action<Ceg> EnterWithSelectedCompanyEvent;

        public CegekPresenter Presenter { get; set; }

        /// <summary>
        /// Rows whose bound item is not a Ceg are dropped; with nothing selected the list is empty,
        /// not null.
        /// </summary>
        public List<Ceg> KijeloltCegek => dgvCegek.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as Ceg).Where(c => c != null).ToList();

        /// <summary>
        /// Follows the current row, which can differ from the selected rows that KijeloltCegek
        /// reads; null when the grid has no current row.
        /// </summary>
        public Ceg KijeloltCeg => dgvCegek.CurrentRow?.DataBoundItem as Ceg;

        public void GridFrissitese()
        {
            dgvCegek.Refresh();
        }

        public void UzenetMegjelenitese(string szoveg, bool figyelmeztetes = false)
        {
            MessageBox.Show(this, szoveg, "Figyelem!", MessageBoxButtons.OK, figyelmeztetes ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }

        public void HibauzenetMegjelenitese(string szoveg)
        {
            MessageBox.Show(this, szoveg, "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool KerdesMegjelenitese(string szoveg, bool kivalasztvaIgenGomb = true)
        {
            return MessageBox.Show(this, szoveg, "Figyelem!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                kivalasztvaIgenGomb ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        public void AutomataLetoltesFolyamatbanUzenetMegjelenitese()
        {
            UzenetMegjelenitese("Az adatok automatikus letöltése folyamatban van!", true);
        }

        public void CursorBeallitasa(bool varakozik)
        {
            Cursor = varakozik ? Cursors.WaitCursor : Cursors.Default;
        }

        private void CegKivalasztasaForm_Load(object sender, EventArgs e)
        {
            try
            {
                var db = KonverterDbContext.GetDb();
                new CegekPresenter(this, new CegekModel(db));
                // The grid gets a list already sorted by Id and loaded into memory by ToList, not
                // a query.
                dgvCegek.DataSource = db.Cegek.OrderBy(c => c.Id).ToList();
            }
            catch (Exception ex)
            {
                // Without a database only Kilépés is left.
                dgvCegek.Enabled = btnBelepes.Enabled = btnAutomataLetoltes.Enabled = false;
                HibauzenetMegjelenitese("A cégek betöltése nem sikerült! A hiba részletei: " + ex.Message);
            }
        }

        private void Belepes()
        {
            var ceg = KijeloltCeg;
            // Without a current row nothing happens, so Enter on an empty grid leaves the form
            // open.
            if (ceg == null)
                return;

            // The event is raised before Close, so subscribers get the company while this form is
            // still open.
            EnterWithSelectedCompanyEvent?.Invoke(ceg);
            Close();
        }

        private void BtnBelepes_Click(object sender, EventArgs e) => Belepes();

        private void BtnKilepes_Click(object sender, EventArgs e) => Close();

        private void DgvCegek_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row index -1) are ignored, and double-clicking a switch column does
            // not enter, because clicks there flip the setting; double-clicking the Név or NAV
            // column does enter.
            if (e.RowIndex >= 0 && Funkcio(e.ColumnIndex) == null)
                Belepes();
        }

        private void DgvCegek_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking the key handled stops the grid from also moving to the next row.
                e.Handled = true;
                Belepes();
            }
        }

        private void DgvCegek_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var funkcio = Funkcio(e.ColumnIndex);
            // The presenter can refuse the change; otherwise KijeloltCeg is used, since the
            // clicked row has become the current row.
            if (e.RowIndex < 0 || funkcio == null || !Presenter.CellaSzerkesztheto())
                return;

            Presenter.AutomataLetoltesModositasa(KijeloltCeg, funkcio.Value);
            // Redraws only this row, so its check box shows the value the presenter wrote.
            dgvCegek.InvalidateRow(e.RowIndex);
        }

        private AutomataLetoltesFunkcio? Funkcio(int oszlopIndex)
        {
            if (oszlopIndex == colOpg.Index) return AutomataLetoltesFunkcio.Opg;
            if (oszlopIndex == colBejovo.Index) return AutomataLetoltesFunkcio.BejovoSzamla;
            if (oszlopIndex == colKimeno.Index) return AutomataLetoltesFunkcio.KimenoSzamla;
            // The NAV column maps to null, so clicking it switches nothing.
            return null;
        }

        private void BtnAutomataLetoltes_Click(object sender, EventArgs e)
        {
            // Opens the menu just below the button's lower-left corner.
            cmsAutomataLetoltes.Show(btnAutomataLetoltes, 0, btnAutomataLetoltes.Height);
        }

        private void TsmiOpgBe_Click(object sender, EventArgs e) => Presenter.AutomataLetoltesBekapcsolasa(AutomataLetoltesFunkcio.Opg);
        private void TsmiOpgKi_Click(object sender, EventArgs e) => Presenter.AutomataLetoltesKikapcsolasa(AutomataLetoltesFunkcio.Opg);
        private void TsmiBejovoBe_Click(object sender, EventArgs e) => Presenter.AutomataLetoltesBekapcsolasa(AutomataLetoltesFunkcio.BejovoSzamla);
        private void TsmiBejovoKi_Click(object sender, EventArgs e) => Presenter.AutomataLetoltesKikapcsolasa(AutomataLetoltesFunkcio.BejovoSzamla);
        private void TsmiKimenoBe_Click(object sender, EventArgs e) => Presenter.AutomataLetoltesBekapcsolasa(AutomataLetoltesFunkcio.KimenoSzamla);
        private void TsmiKimenoKi_Click(object sender, EventArgs e) => Presenter.AutomataLetoltesKikapcsolasa(AutomataLetoltesFunkcio.KimenoSzamla);
    }
}
