/*
 * Lets the user choose a database file. The text box starts with the saved path, the browse button
 * can replace it, the OK and Cancel buttons close the dialog, and KivalasztottAdatbazis returns
 * whatever the box holds.
 */
using System;
using System.Windows.Forms;
using Konverter.Properties;

namespace Konverter.Core.Views
{
    /// <summary>
    /// Test-mode database chooser, offered with the saved database path.
    /// </summary>
    public partial class AdatbazisValasztoForm : Form
    {
        public AdatbazisValasztoForm()
        {
            InitializeComponent();
            txtAdatbazis.Text = Settings.Default.AdatbazisAllomanyHelye;
        }

        public string KivalasztottAdatbazis => txtAdatbazis.Text;

        private void BtnTallozas_Click(object sender, EventArgs e)
        {
            // The picker opens on the current text, and cancelling leaves the box unchanged.
            using (var dialog = new OpenFileDialog { Filter = "sdf fájl (*.sdf)|*.sdf|Minden fájl (*.*)|*.*", FileName = txtAdatbazis.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtAdatbazis.Text = dialog.FileName;
            }
        }
    }
}
