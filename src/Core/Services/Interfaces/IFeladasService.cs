/*
 * Checks whether a serial range, from kezdoAnalitikaSorszam to utolsoAnalitikaSorszam, collides
 * with the range held in a SorszamDbfRekord. The forint and devizas cases have separate methods.
 */
using Konverter.Core.Models.Dbf;

namespace Konverter.Core.Services.Interfaces
{
    public interface IFeladasService
    {
        bool ForintosAnalitikaSorszamUtkozikGepiSzamlaSorszamTartomannyal(int kezdoAnalitikaSorszam, int utolsoAnalitikaSorszam, SorszamDbfRekord sorszamDbfRekord);
        bool DevizasAnalitikaSorszamUtkozikGepiSzamlaSorszamTartomannyal(int kezdoAnalitikaSorszam, int utolsoAnalitikaSorszam, SorszamDbfRekord sorszamDbfRekord);
    }
}
