/*
 * A table given to DataGridViewDataSource is shown through a DataView whose RowFilter the filter
 * box rewrites on each change. Headers are renamed from Fejlecek after binding. Kivalasztas and
 * Bezaras do nothing here and are reached from Enter, double-click, the two buttons and Esc.
 * SorKivalasztasa clears the filter and then jumps to a row by value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Konverter.Core.Views
{
    /// <summary>
    /// Common look-up window over a DataTable read from the books: a filter box over every column
    /// and a grid. Enter or double-click selects, Esc closes; the subclasses pass both on to their
    /// presenters.
    /// </summary>
    public partial class KeresoForm : Form
    {
        /// <summary>
        /// Keys are matched against the lower-cased DataPropertyName, so they must stay lower case;
        /// unlisted columns keep their own header.
        /// </summary>
        private static readonly Dictionary<string, string> Fejlecek = new Dictionary<string, string>
        {
            ["fokszam"] = "Főkönyvi szám", ["foknev"] = "Megnevezés", ["konyvel"] = "Könyvelhető", ["defgyujt"] = "Gyűjtő",
            ["gyujto"] = "Gyűjtő", ["gyujtnev"] = "Megnevezés", ["vsz"] = "Kód", ["vsznev"] = "Név", ["adoszam"] = "Adószám",
            ["euadosz"] = "EU adószám", ["adosz3o"] = "Harmadik országbeli adószám", ["banksz95"] = "Bankszámlaszám"
        };

        private object adatforras;

        public KeresoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A table is shown through its own DataView, so the filter never touches the caller's
        /// DefaultView.
        /// </summary>
        public object DataGridViewDataSource
        {
            get => adatforras;
            set
            {
                adatforras = value;
                // Other values are bound unchanged, and unless such a value is itself a DataView,
                // the filter box then has no effect.
                dgvLista.DataSource = value is DataTable tabla ? new DataView(tabla) : value;
            }
        }

        public DataRowView KivalasztottSor => dgvLista.CurrentRow?.DataBoundItem as DataRowView;

        protected Button BtnUj => btnUj;

        protected virtual void Kivalasztas()
        {
        }

        protected virtual void Bezaras()
        {
        }

        protected void SorKivalasztasa(string oszlop, string ertek)
        {
            // Clearing the box resets RowFilter through TextChanged, so the search below covers
            // every row, not only the filtered ones.
            txtKereses.Clear();
            foreach (DataGridViewRow sor in dgvLista.Rows)
            {
                // Both sides are trimmed, so " 311 " matches "311"; the first match wins, and no
                // match leaves the current cell as it was.
                if ((sor.DataBoundItem as DataRowView)?[oszlop]?.ToString().Trim() == ertek?.Trim())
                {
                    // CurrentCell has to be a visible cell, so the first visible one is used;
                    // First throws if the row has none.
                    dgvLista.CurrentCell = sor.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    return;
                }
            }
        }

        private void TxtKereses_TextChanged(object sender, EventArgs e)
        {
            if (!(dgvLista.DataSource is DataView nezet))
                return;

            var szoveg = LikeErtek(txtKereses.Text.Trim());
            // Each column is converted to text and the conditions are OR-ed, for example
            // Convert([a], 'System.String') LIKE '%x%' OR Convert([b], ...); a blank box removes
            // the filter.
            nezet.RowFilter = szoveg.Length == 0 ? string.Empty
                : string.Join(" OR ", nezet.Table.Columns.Cast<DataColumn>().Select(c => $"Convert([{c.ColumnName}], 'System.String') LIKE '%{szoveg}%'"));
        }

        private static string LikeErtek(string szoveg)
        {
            var sb = new StringBuilder();
            foreach (var c in szoveg)
            {
                // Brackets, * and % are wrapped in brackets so that LIKE reads them literally, and
                // a quote is doubled to stay inside the string literal.
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }

            return sb.ToString();
        }

        private void DgvLista_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn oszlop in dgvLista.Columns)
            {
                if (Fejlecek.TryGetValue(oszlop.DataPropertyName.ToLowerInvariant(), out var fejlec))
                    oszlop.HeaderText = fejlec;
            }
        }

        private void Lista_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key stops the grid from also moving to the next row.
                e.Handled = e.SuppressKeyPress = true;
                Kivalasztas();
            }
            else if (e.KeyCode == Keys.Down && sender == txtKereses)
            {
                dgvLista.Focus();
            }
        }

        private void DgvLista_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header, so double-clicking a header does not select.
            if (e.RowIndex >= 0)
                Kivalasztas();
        }

        private void BtnKivalaszt_Click(object sender, EventArgs e) => Kivalasztas();

        private void BtnKilepes_Click(object sender, EventArgs e) => Bezaras();
    }
}
