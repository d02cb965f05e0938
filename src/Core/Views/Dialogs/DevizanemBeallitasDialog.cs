/*
 * Fills the grid with one row per entry of the dictionary given to Devizanemek and keeps that same
 * dictionary. The OK handler writes each row's second cell back under its first-cell key, so a
 * typed " eur " is stored as "EUR".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Konverter.Core.Views.Dialogs
{
    /// <summary>
    /// Sets the currency code for every currency text of the import file. The caller's dictionary
    /// is updated on OK.
    /// </summary>
    public partial class DevizanemBeallitasDialog : Form
    {
        private Dictionary<string, string> devizanemek;

        public DevizanemBeallitasDialog()
        {
            InitializeComponent();
        }

        public string Title { set => Text = value; }

        public Dictionary<string, string> Devizanemek
        {
            set
            {
                devizanemek = value;
                dgvDevizanemek.Rows.Clear();
                foreach (var sor in value)
                    dgvDevizanemek.Rows.Add(sor.Key, sor.Value);
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Commits a cell still in edit mode; otherwise its typed value would not be read
            // below.
            dgvDevizanemek.EndEdit();
            foreach (DataGridViewRow sor in dgvDevizanemek.Rows)
                devizanemek[(string)sor.Cells[0].Value] = (Convert.ToString(sor.Cells[1].Value) ?? string.Empty).Trim().ToUpperInvariant();
        }
    }
}
