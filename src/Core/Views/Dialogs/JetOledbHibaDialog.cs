/*
 * Fixed error dialog; InitializeComponent builds its message and its OK button, which also answers
 * Esc.
 */
using System.Windows.Forms;

namespace Konverter.Core.Views.Dialogs
{
    public partial class JetOledbHibaDialog : Form
    {
        public JetOledbHibaDialog()
        {
            InitializeComponent();
        }
    }
}
