using Konverter.Core.Models.Dbf;
using Konverter.Core.Services.Interfaces;

namespace Konverter.Core.Services
{
    public class FeladasService : IFeladasService
    {
        public bool ForintosAnalitikaSorszamUtkozikGepiSzamlaSorszamTartomannyal(int kezdoAnalitikaSorszam, int utolsoAnalitikaSorszam, SorszamDbfRekord sorszamDbfRekord)
        {
            return Utkozik(kezdoAnalitikaSorszam, utolsoAnalitikaSorszam, sorszamDbfRekord.SzamlaTartkezd, sorszamDbfRekord.SzamlaTartvege);
        }

        public bool DevizasAnalitikaSorszamUtkozikGepiSzamlaSorszamTartomannyal(int kezdoAnalitikaSorszam, int utolsoAnalitikaSorszam, SorszamDbfRekord sorszamDbfRekord)
        {
            return Utkozik(kezdoAnalitikaSorszam, utolsoAnalitikaSorszam, sorszamDbfRekord.KSzamlaTartkezd, sorszamDbfRekord.KSzamlaTartvege);
        }

        /// <summary>
        /// The callers pass start + count as the end, so the analytics serials are
        /// kezdo .. utolso - 1; the machine range is inclusive at both ends. A range that is not a
        /// number throws, which the callers report as a failed check.
        /// </summary>
        private static bool Utkozik(int kezdo, int utolso, string tartkezd, string tartvege)
        {
            int gepiKezdo = int.Parse(tartkezd.Trim());
            int gepiVege = int.Parse(tartvege.Trim());
            return kezdo <= gepiVege && utolso - 1 >= gepiKezdo;
        }
    }
}
