using System.Windows.Forms;

namespace Konverter.Bank.Views
{
    /// <summary>
    /// Base of the dialogs opened from the bank screen. The parent screen may be disabled while
    /// the dialog is open (e.g. after a failed import), so it is enabled again when the dialog
    /// closes, whichever way.
    /// </summary>
    public partial class OsForm : Form
    {
        protected Form szuloView;

        public OsForm()
        {
            InitializeComponent();
        }

        public OsForm(Form szuloView) : this()
        {
            this.szuloView = szuloView;
        }

        public void BezarForm()
        {
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (szuloView != null && !szuloView.IsDisposed)
            {
                szuloView.Enabled = true;
            }
            base.OnFormClosed(e);
        }
    }
}
