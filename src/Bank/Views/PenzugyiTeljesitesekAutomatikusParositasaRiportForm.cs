using System.Collections.Generic;
using System.Windows.Forms;
using Konverter.Bank.Models;
using Konverter.Core;

namespace Konverter.Bank.Views
{
    /// <summary>
    /// Lists the bank items that got payments in the automatic pairing, with the payments of the
    /// selected item below.
    /// </summary>
    public partial class PenzugyiTeljesitesekAutomatikusParositasaRiportForm : Form
    {
        public PenzugyiTeljesitesekAutomatikusParositasaRiportForm(List<BankiTetel> bankiTetelek)
        {
            InitializeComponent();
            Font = GlobalSettings.Instance.Font;
            bsTetelek.DataSource = bankiTetelek;
            bsTeljesitesek.DataSource = bsTetelek;
            bsTeljesitesek.DataMember = nameof(BankiTetel.PenzugyiTeljesitesek);
        }

        private void BtnBezar_Click(object sender, System.EventArgs e) => Close();
    }
}
