/*
 * Password prompt: OK returns OK, Mégse or Esc returns Cancel, and Jelszo reads the masked box as
 * typed.
 */
using System.Windows.Forms;

namespace Konverter.Core.Views.Dialogs
{
    public partial class OnlineAkitvaloKodIgenylesDialog : Form
    {
        public OnlineAkitvaloKodIgenylesDialog()
        {
            InitializeComponent();
        }

        public string Jelszo => txtJelszo.Text;
    }
}
