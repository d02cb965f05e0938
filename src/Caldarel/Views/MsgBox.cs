using System.Windows.Forms;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// Message box with two captioned buttons: the first returns OK, the second Cancel.
    /// </summary>
    public partial class MsgBox : Form
    {
        public MsgBox(string text, string caption, string button1Text, string button2Text)
        {
            InitializeComponent();
            lblSzoveg.Text = text;
            Text = caption;
            btnElso.Text = button1Text;
            btnMasodik.Text = button2Text;
        }
    }
}
