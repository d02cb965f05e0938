/*
 * Shows one row per dictionary entry, holding the payment method name and its current category,
 * and lets the user change the category in a combo cell. On OK the choices are written back into
 * the same dictionary object; Mégse leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Konverter.Data;

namespace Konverter.Core.Views.Dialogs
{
    /// <summary>
    /// Assigns a payment method category to every payment method name of the import file. The
    /// caller's dictionary is updated on OK.
    /// </summary>
    public partial class FizetesiModokBeallitasaDialog : Form
    {
        private Dictionary<string, FizetesModTipus> fizetesiModok;

        public FizetesiModokBeallitasaDialog()
        {
            InitializeComponent();
            // Every enum value is offered, and the typed column keeps FizetesModTipus values in
            // the cells, which BtnOk_Click casts back.
            colTipus.ValueType = typeof(FizetesModTipus);
            foreach (var tipus in Enum.GetValues(typeof(FizetesModTipus)))
                colTipus.Items.Add(tipus);
        }

        public string Title { set => Text = value; }

        public Dictionary<string, FizetesModTipus> FizetesiModok
        {
            set
            {
                fizetesiModok = value;
                dgvFizetesiModok.Rows.Clear();
                foreach (var sor in value)
                    dgvFizetesiModok.Rows.Add(sor.Key, sor.Value);
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Commits a combo edit that is still open in a cell, so the last change is not lost.
            dgvFizetesiModok.EndEdit();
            foreach (DataGridViewRow sor in dgvFizetesiModok.Rows)
                fizetesiModok[(string)sor.Cells[0].Value] = (FizetesModTipus)sor.Cells[1].Value;
        }
    }
}
