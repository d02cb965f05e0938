/*
 * Builds a code from company name, tax number, year and ProgramVerzio, and separately checks an
 * activation code.
 */
namespace Konverter.Core.Services.Interfaces
{
    public interface IRegisztraciosKodGeneraloService
    {
        bool AktivaloKodEllenorzese(string aktivaloKod);
        string KodGeneralasa(string cegnev, string adoszam, string ev, ProgramVerzio programVerzio);
    }
}
