/*
 * Fixed notice dialog; InitializeComponent builds its message and its single OK button.
 */
using System.Windows.Forms;

namespace Konverter.Core.Views.Dialogs
{
    public partial class NavOnlineSzamlaHibaDialog : Form
    {
        public NavOnlineSzamlaHibaDialog()
        {
            InitializeComponent();
        }
    }
}
