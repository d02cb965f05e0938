using System.Drawing;
using Konverter.Properties;

namespace Konverter.Core
{
    /// <summary>
    /// Program-wide display and posting options taken from the user settings.
    /// </summary>
    public class GlobalSettings
    {
        public static GlobalSettings Instance { get; } = new GlobalSettings();

        private GlobalSettings()
        {
            Font = BetutipusLetrehozasa();
        }

        public Font Font { get; private set; }

        public bool AtlepettJelolesAnalitikaban => Settings.Default.AtlepettJelolesAnalitikaban;

        /// <summary>
        /// Applies the saved font size to forms opened from now on.
        /// </summary>
        public static void FrissitBetumeret()
        {
            Instance.Font = BetutipusLetrehozasa();
        }

        private static Font BetutipusLetrehozasa()
        {
            float meret = (Betumeret)Settings.Default.Betumeret switch
            {
                Betumeret.Kozepes => 9.75f,
                Betumeret.Nagy => 11.25f,
                _ => 8.25f
            };
            return new Font(SystemFonts.DefaultFont.FontFamily, meret);
        }
    }
}
