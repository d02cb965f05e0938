/*
 * Partner search window: it appends hivatkozas to the caption, sends selecting and closing to
 * Presenter, and lets the presenter ask yes/no questions through KerdesMegjelenitese.
 */
using System.Windows.Forms;
using Konverter.Core.Presenters;

namespace Konverter.Core.Views
{
    /// <summary>
    /// Partner look-up of the bank rule table; hivatkozas names the list (customers or suppliers).
    /// </summary>
    public class PartnerKereseseView : KeresoForm, IPartnerKereseseView
    {
        public PartnerKereseseView(string hivatkozas)
        {
            Text = "Partner keresése - " + hivatkozas;
        }

        public PartnerKeresesePresenter Presenter { get; set; }

        public bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true)
        {
            // Returns true only for Yes; when kijeloltIgenGomb is false, No becomes the default
            // button, so pressing Enter answers No.
            return MessageBox.Show(this, uzenet, "Figyelem!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                kijeloltIgenGomb ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        protected override void Kivalasztas() => Presenter.Kivalaszt();

        protected override void Bezaras() => Presenter.ViewBezarasa();
    }
}
