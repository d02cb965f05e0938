/*
 * Date-range dialog whose Tol and Ig return the two pickers' dates with the time part dropped,
 * while Title only sets the caption.
 */
using System.Windows.Forms;

namespace Konverter.Core.Views.Dialogs
{
    public partial class IdoszakValasztoDialog : Form
    {
        public IdoszakValasztoDialog()
        {
            InitializeComponent();
        }

        public string Title { set => Text = value; }

        public System.DateTime Tol => dtpTol.Value.Date;

        public System.DateTime Ig => dtpIg.Value.Date;
    }
}
