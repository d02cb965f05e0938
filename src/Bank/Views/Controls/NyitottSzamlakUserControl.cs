/*
 * Shows a list of invoices in a grid, ranked by match percentage and filtered, and reports when
 * the user asks to add one. The host fills the list with DataGridViewFeltoltese, then calls
 * Feltolt or Frissit to set the checkbox state and the partner code. Both end in Szures, which
 * replaces the list's filter predicate. The checkboxes and the search box re-run Szures whenever
 * they change, while Visszaallit hides every row and disables the inputs. Grid events colour each
 * row by its match percentage and outline the selected row in red.
 */
using Konverter.Bank.Models;
using Konverter.Caldarel.UserControls;
using Konverter.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Konverter.Bank.Views.Controls
{
    public partial class NyitottSzamlakUserControl : UserControl
    {
        /// <summary>
        /// Partner code read by Szures and compared with each invoice's Partnerkod; Feltolt and
        /// Frissit set it.
        /// </summary>
        private string _partnerkod;
        /// <summary>
        /// Backing list bound to bindingSource at the end of the constructor; the grid shows only
        /// the items that pass its current Filter.
        /// </summary>
        public ExtendedBindingList<Szamla> _szamlak;
        private const string DatumFormatum = "yyyy.MM.dd";

        /// <summary>
        /// Raised with the invoice of the current row when the plus button column is clicked, or
        /// when DataGridViewPluszOszlopClick simulates that click.
        /// </summary>
        public event EventHandler<Szamla> HozzaadasCellContentClick;

        public NyitottSzamlakUserControl()
        {
            InitializeComponent();
            _szamlak = new ExtendedBindingList<Szamla>();

            // Columns are bound by property name here because the designer turns
            // AutoGenerateColumns off; the two header texts containing \n break onto two lines.
            colSzamlaszam.DataPropertyName = nameof(Szamla.Szamlaszam);
            colSzamlaszam.HeaderText = "Számla-\nszám";
            colCegnev.DataPropertyName = nameof(Szamla.Cegnev);
            colOsszeg.DataPropertyName = nameof(Szamla.Osszeg);
            colKibocsatas.DataPropertyName = nameof(Szamla.KibocsatasDatuma);
            colKibocsatas.DefaultCellStyle.Format = DatumFormatum;
            colFizetesiHatarido.DataPropertyName = nameof(Szamla.FizetesiHatarido);
            colFizetesiHatarido.DefaultCellStyle.Format = DatumFormatum;
            colSorszam.DataPropertyName = nameof(Szamla.Sorszam);
            colPartnerkod.DataPropertyName = nameof(Szamla.Partnerkod);
            colPartnerkod.HeaderText = "Partner-\nkód";
            colPenzugyiTeljesitesOsszege.DataPropertyName = nameof(Szamla.PenzugyiTeljesitesekOsszege);
            colEgyenleg.DataPropertyName = nameof(Szamla.Egyenleg);
            colEgyezes.DataPropertyName = nameof(Szamla.Egyezes);

            colHozzaadas.ToolTipText = $"Ctrl +";

            dataGridView.DoubleBuffered(true);
            bindingSource.DataSource = _szamlak;
        }

        /// <summary>
        /// Lets the host replace the filter predicate directly; the next Szures call overwrites it.
        /// </summary>
        public Func<Szamla, bool> SzamlakFilter
        {
            set { _szamlak.Filter = value; }
        }

        public string KeresoTxtText => txtKereso.Text;
        public bool OsszesNyitottSzamlaChkChecked { get => chkOsszesNyitottSzamla.Checked; set => chkOsszesNyitottSzamla.Checked = value; }
        public bool OsszesNyitottSzamlaChkEnabled { get => chkOsszesNyitottSzamla.Enabled; set => chkOsszesNyitottSzamla.Enabled = value; }
        public DataGridViewColumn SzamlaszamCol => colSzamlaszam;
        public DataGridViewColumn CegnevCol => colCegnev;
        public DataGridViewColumn OsszegCol => colOsszeg;
        public DataGridViewColumn KibocsatasCol => colKibocsatas;
        public DataGridViewColumn FizetesiHataridoCol => colFizetesiHatarido;
        public DataGridViewColumn EgyezesCol => colEgyezes;
        public DataGridViewColumn EgyenlegCol => colEgyenleg;
        public DataGridViewColumn SorszamCol => colSorszam;
        public DataGridViewColumn PartnerkodCol => colPartnerkod;
        public DataGridViewColumn PenzugyiTeljesitesOsszegCol => colPenzugyiTeljesitesOsszege;
        public DataGridView DataGridview => dataGridView;

        public void Visszaallit()
        {
            OsszesNyitottSzamlaChkCheckedBeallitasaEsemenyNelkul(true);
            txtKereso.Clear();
            txtKereso.Enabled = false;
            chkOsszesNyitottSzamla.Enabled = false;
            chkTeljesitettSzamlak.Enabled = false;
            chkTeljesitettSzamlak.Checked = false;
            // The filter is assigned last, so it overrides any Szures run by unchecking
            // chkTeljesitettSzamlak above and leaves no row visible.
            _szamlak.Filter = szamla => false;
        }

        /// <summary>
        /// Enables the inputs for a loaded list, sorts by match percentage so the likeliest
        /// invoices come first, stores the partner code and filters. The Osszes checkbox is set
        /// without its handler, so Szures runs only once here.
        /// </summary>
        public void Feltolt(bool osszesNyitottSzamlaChkEnabled, bool osszesNyitottSzamlaChkChecked, string partnerkod)
        {
            chkOsszesNyitottSzamla.Enabled = osszesNyitottSzamlaChkEnabled;
            chkTeljesitettSzamlak.Enabled = true;
            OsszesNyitottSzamlaChkCheckedBeallitasaEsemenyNelkul(osszesNyitottSzamlaChkChecked);
            txtKereso.Enabled = true;
            dataGridView.Sort(colEgyezes, ListSortDirection.Descending);
            _partnerkod = partnerkod;

            Szures();
        }

        public void Frissit(bool osszesNyitottSzamlaChkEnabled, bool osszesNyitottSzamlaChecked, string partnerkod)
        {
            // CellFormatting is detached while the filter is rebuilt and reattached in finally, so
            // row colouring comes back even if Szures throws.
            dataGridView.CellFormatting -= DataGridView_CellFormatting;

            try
            {
                chkOsszesNyitottSzamla.Enabled = osszesNyitottSzamlaChkEnabled;
                OsszesNyitottSzamlaChkCheckedBeallitasaEsemenyNelkul(osszesNyitottSzamlaChecked);
                _partnerkod = partnerkod;

                Szures();
            }
            finally
            {
                dataGridView.CellFormatting += DataGridView_CellFormatting;
            }
        }

        /// <summary>
        /// The predicate reads txtKereso.Text and the checkbox states each time it is evaluated,
        /// not when it is built. A row must contain the search text in its number, company name,
        /// serial or amount; an empty search text matches every row, because IndexOf of an empty
        /// string returns 0. Take partner code P1. With Teljesitett checked, only rows of P1 with
        /// Egyenleg 0 pass. With it unchecked and Osszes checked, any row with a nonzero balance
        /// passes. With both unchecked, only rows of P1 with a nonzero balance pass.
        /// </summary>
        public void Szures()
        {
            _szamlak.Filter = sz =>
                (sz.Szamlaszam.IndexOf(txtKereso.Text, StringComparison.OrdinalIgnoreCase) >= 0
                    || sz.Cegnev.IndexOf(txtKereso.Text, StringComparison.OrdinalIgnoreCase) >= 0
                    || sz.Sorszam.IndexOf(txtKereso.Text, StringComparison.OrdinalIgnoreCase) >= 0
                    || sz.Osszeg.ToString().IndexOf(txtKereso.Text, StringComparison.OrdinalIgnoreCase) >= 0) &&
                (
                    chkTeljesitettSzamlak.Checked
                        ? (!string.IsNullOrWhiteSpace(_partnerkod)
                            ? (sz.Egyenleg == 0 && sz.Partnerkod == _partnerkod)
                            : sz.Egyenleg == 0)
                        : (chkOsszesNyitottSzamla.Checked
                            ? sz.Egyenleg != 0
                            : (sz.Egyenleg != 0 && sz.Partnerkod == _partnerkod))
                );
        }

        /// <summary>
        /// Clears the bound list and adds each given invoice in order; a null list throws at
        /// ForEach.
        /// </summary>
        public void DataGridViewFeltoltese(List<Szamla> szamlak)
        {
            _szamlak.Clear();
            szamlak.ForEach(sz =>
            {
                _szamlak.Add(sz);
            });
        }

        public void ToltesAnimacioMegjelenitese()
        {
            // The animation covers the grid because both are docked Fill in the same panel; a
            // second call while it is shown does nothing.
            if (transparentPictureBox.Visible)
            {
                return;
            }

            transparentPictureBox.Show();
        }

        public void ToltesAnimacioElrejtese()
        {
            transparentPictureBox.Hide();
        }

        /// <summary>
        /// Detaches the handler around the assignment, so the new value neither unchecks
        /// chkTeljesitettSzamlak nor runs Szures; callers must filter afterwards themselves.
        /// </summary>
        public void OsszesNyitottSzamlaChkCheckedBeallitasaEsemenyNelkul(bool ertek)
        {
            chkOsszesNyitottSzamla.CheckedChanged -= ChkOsszesNyitottSzamla_CheckedChanged;
            chkOsszesNyitottSzamla.Checked = ertek;
            chkOsszesNyitottSzamla.CheckedChanged += ChkOsszesNyitottSzamla_CheckedChanged;
        }

        public void DataGridViewRefresh()
        {
            dataGridView.Refresh();
        }

        public void DataGridViewFocus()
        {
            dataGridView.Focus();
        }

        public void KeresoTxtFocus()
        {
            txtKereso.Focus();
        }

        /// <summary>
        /// Keyboard route to the plus button: fakes a click on the plus column of the current row.
        /// With no current cell there is no row to report, so nothing happens.
        /// </summary>
        public void DataGridViewPluszOszlopClick()
        {
            if (dataGridView.CurrentCell == null)
            {
                return;
            }

            DataGridView_CellContentClick(
                dataGridView,
                new DataGridViewCellEventArgs(
                    colHozzaadas.Index,
                    dataGridView.CurrentCell.RowIndex));
        }

        /// <summary>
        /// Sizes every column to its content once, then fixes those widths by switching each column
        /// to manual sizing. Only the plus and match columns keep auto sizing after that.
        /// </summary>
        public void OszlopSzelessegekVisszaallitasa()
        {
            // AutoResizeColumn indítása
            dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                int width = col.Width;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                col.Width = width;
            }

            colHozzaadas.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colEgyezes.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }

        /// <summary>
        /// Checking Osszes unchecks Teljesitett if it was checked, and that box's handler filters
        /// as well, so Szures runs twice in that case.
        /// </summary>
        private void ChkOsszesNyitottSzamla_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOsszesNyitottSzamla.Checked)
            {
                chkTeljesitettSzamlak.Checked = false;
            }
            Szures();
        }

        /// <summary>
        /// Checking Teljesitett unchecks Osszes only while Osszes is enabled. A disabled Osszes
        /// keeps its value, which Szures ignores anyway while Teljesitett is checked.
        /// </summary>
        private void ChkTeljesitettSzamlak_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTeljesitettSzamlak.Checked && chkOsszesNyitottSzamla.Enabled) 
            {
                chkOsszesNyitottSzamla.Checked = false;
            }
            Szures();
        }

        private void TxtKereses_TextChanged(object sender, EventArgs e)
        {
            Szures();
        }

        /// <summary>
        /// Draws a 2-pixel red frame around the selected row, inset by half the pen width so it
        /// stays inside the row. For a row at (0, 40) sized 300 by 22, the frame is drawn at (1,
        /// 41) with a size of 298 by 20.
        /// </summary>
        private void DataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (dataGridView.Rows[e.RowIndex].Selected)
            {
                using (Pen pen = new Pen(Color.Red))
                {
                    int penWidth = 2;

                    pen.Width = penWidth;

                    int x = e.RowBounds.Left + penWidth / 2;
                    int y = e.RowBounds.Top + penWidth / 2;
                    int width = e.RowBounds.Width - penWidth;
                    int height = e.RowBounds.Height - penWidth;

                    e.Graphics.DrawRectangle(pen, x, y, width, height);
                }
            }
        }

        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != colHozzaadas.Index)
            {
                return;
            }

            // The invoice is taken from CurrentRow rather than from e.RowIndex.
            var szamla = (Szamla)dataGridView.CurrentRow.DataBoundItem;            
            HozzaadasCellContentClick?.Invoke(this, szamla);
        }

        /// <summary>
        /// Colours the whole row from its match percentage each time one of its cells is formatted.
        /// For example, 92 gives YellowGreen, 50 gives DarkOrange and anything below 50 gives
        /// White. The range check skips the header row, whose index is -1.
        /// </summary>
        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < dataGridView.Rows.Count)
            {
                var row = dataGridView.Rows[e.RowIndex];

                var szamla = (Szamla)row.DataBoundItem;

                if (szamla.Egyezes >= 95)
                {
                    row.DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else if (szamla.Egyezes >= 90)
                {
                    row.DefaultCellStyle.BackColor = Color.YellowGreen;
                }
                else if (szamla.Egyezes >= 80)
                {
                    row.DefaultCellStyle.BackColor = Color.Yellow;
                }
                else if (szamla.Egyezes >= 70)
                {
                    row.DefaultCellStyle.BackColor = Color.Gold;
                }
                else if (szamla.Egyezes >= 60)
                {
                    row.DefaultCellStyle.BackColor = Color.Orange;
                }
                else if (szamla.Egyezes >= 50)
                {
                    row.DefaultCellStyle.BackColor = Color.DarkOrange;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = Color.White;
                }
            }

            if (e.ColumnIndex == colHozzaadas.Index)
            {
                dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = $"Ctrl +";
            }
        }

        /// <summary>
        /// A selected row keeps its match colour, with black text, instead of taking the default
        /// selection colours; the red frame from RowPostPaint marks the selection instead.
        /// </summary>
        private void DataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (dataGridView.Rows[e.RowIndex].Selected)
            {
                var row = dataGridView.Rows[e.RowIndex];
                row.DefaultCellStyle.SelectionBackColor = row.DefaultCellStyle.BackColor;
                row.DefaultCellStyle.SelectionForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The panel's 3-pixel padding around the grid shows as a coloured border while the grid
        /// has focus.
        /// </summary>
        private void DataGridView_Enter(object sender, EventArgs e)
        {
            panel1.BackColor = Color.LightSeaGreen;
        }

        private void DataGridView_Leave(object sender, EventArgs e)
        {
            panel1.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Horizontal scrolling repaints the whole grid, so the red frame drawn over the full row
        /// bounds is redrawn at the new scroll position.
        /// </summary>
        private void DataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                dataGridView.Invalidate();
            }
        }
    }
}
