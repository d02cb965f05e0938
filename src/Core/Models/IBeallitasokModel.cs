/*
 * Describes the settings model. Its properties are get-only except AtveteliRiport, so every other
 * change goes through BeallitasokMentese. It also covers taking over data from an earlier
 * database, checking the backup folder and suggesting a font size from the screen width.
 */
namespace Konverter.Core.Models
{
    public interface IBeallitasokModel
    {
        string LicencFajlElersiUtvonala { get; }
        string ElozoEviDbEleresiUtvonala { get; }
        string AtveteliRiport { get; set; }
        bool FrissitesEllenorzese { get; }
        Betumeret Betumeret { get; }
        string BiztonsagiMentesHelye { get; }
        bool AutomataLetoltesKerdesProgramIndulasakor { get; }
        bool AtlepettJelolesAnalitikaban { get; }
        void AdatokAtvetele(string elozoEviDbEleresiUtvonala);
        bool BiztonsagiMentesMappajaLetezik(string utvonal);
        Betumeret AjanlottBetumeretMeghatarozasa(int kepernyoSzelessegPixelben);
        /// <summary>
        /// Takes all five saved values in one call, so changing one setting means passing the
        /// current values of the other four as well.
        /// </summary>
        void BeallitasokMentese(bool frissitesEllenorzese, Betumeret betumeret, string biztonagiMentesHelye, bool automataLetoltesKerdesMegjeleniteseProgramIndulasakor, bool atlepettJelolesAnalitikaban);
        void UpdateFontSize();
        string AdatbazisAllomanyHelye();
    }
}
