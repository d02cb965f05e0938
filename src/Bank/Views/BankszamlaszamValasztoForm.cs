/*
 * Lists the account numbers it is given and preselects the first one. OK, Enter or a double click
 * on the list closes the dialog with OK, and Mégse or Escape closes it with Cancel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Konverter.Core;

namespace Konverter.Bank.Views
{
    /// <summary>
    /// Lets the user pick one of the account numbers found in a statement file.
    /// </summary>
    public partial class BankszamlaszamValasztoForm : Form
    {
        public BankszamlaszamValasztoForm(List<string> bankszamlaszamok)
        {
            InitializeComponent();
            Font = GlobalSettings.Instance.Font;
            lbxBankszamlaszamok.Items.AddRange(bankszamlaszamok.ToArray());
            if (lbxBankszamlaszamok.Items.Count > 0)
            {
                lbxBankszamlaszamok.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// This gives an empty string, not null, when the list was empty and nothing is selected.
        /// </summary>
        public string KivalasztottBankszamlaszam => lbxBankszamlaszamok.SelectedItem as string ?? "";

        private void LbxBankszamlaszamok_DoubleClick(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
