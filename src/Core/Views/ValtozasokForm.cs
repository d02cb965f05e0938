/*
 * Builds the header and body text in the constructor from Program.EV and Program.verzioszam. The
 * Shown handler, wired in InitializeComponent, turns off the
 * Settings.Default.ValtozasokMegjelenitese user setting and persists it.
 */
using System;
using System.Windows.Forms;
using Konverter.Properties;

namespace Konverter.Core.Views
{
    /// <summary>
    /// Change log of the running version. Once shown, it is not shown again at start-up.
    /// </summary>
    public partial class ValtozasokForm : Form
    {
        public ValtozasokForm()
        {
            InitializeComponent();
            lblVerzio.Text = "Konverter " + Program.EV + " - Verzió: " + Program.verzioszam;
            txtValtozasok.Text = "Konverter " + Program.EV + ", " + Program.verzioszam + " verzió" + Environment.NewLine + Environment.NewLine
                + "Kimenő és bejövő számlák, banki tételek és pénztárgép adatok feladása a könyvelőprogramba, "
                + "a NAV Online Számla és a NAV pénztárgép adatszolgáltatás adatainak letöltésével.";
        }

        private void ValtozasokForm_Shown(object sender, EventArgs e)
        {
            // Writes and saves only while the flag is still on, so a repeat showing skips the Save
            // call.
            if (Settings.Default.ValtozasokMegjelenitese)
            {
                Settings.Default.ValtozasokMegjelenitese = false;
                Settings.Default.Save();
            }
        }
    }
}
