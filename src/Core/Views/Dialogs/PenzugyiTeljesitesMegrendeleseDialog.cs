using System.Windows.Forms;

namespace Konverter.Core.Views.Dialogs
{
    /// <summary>
    /// Offers the order of the financial settlement function; Megrendelem answers Yes.
    /// </summary>
    public partial class PenzugyiTeljesitesMegrendeleseDialog : Form
    {
        public PenzugyiTeljesitesMegrendeleseDialog(string szoveg)
        {
            InitializeComponent();
            txtSzoveg.Text = szoveg;
        }
    }
}
