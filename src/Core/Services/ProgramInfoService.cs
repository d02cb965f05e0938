using Konverter.Core.Services.Interfaces;

namespace Konverter.Core.Services
{
    /// <summary>
    /// Reads the Program statics on every call, because the factories holding this service live
    /// for the whole run while activation and company choice change them.
    /// </summary>
    public class ProgramInfoService : IProgramInfoService
    {
        public int ProgramKiadasEv => int.Parse(Program.EV);
        public string ProgramVerzioszam => Program.verzioszam;

        /// <summary>
        /// The first eight characters of the registered owner's tax number (empty when FREE).
        /// </summary>
        public string ProgramTulajdonosAdotorzsszama => Segedprogramok.RemovesCharactersFromLeft(Program.programTulajdonos.Adoszam ?? string.Empty, 8);

        /// <summary>
        /// FREE and STANDARD are the restricted editions.
        /// </summary>
        public bool KorlatozottMod => Program.PROGRAM_VERZIO == ProgramVerzio.FREE || Program.PROGRAM_VERZIO == ProgramVerzio.STANDARD;

        // In test mode the web services are reached at their local addresses (see Settings).
        public bool LokalisBelnoLinHuHasznalata => Program.TesztMod;
        public bool LokalisFSManagerHuHasznalata => Program.TesztMod;
        public string KivasztottKonyvelesiEv => Program.KivalasztottKonyvelesiEv;
    }
}
