/*
 * Holds the privacy-notice acceptance flag and persists it with Mentes.
 */
namespace Konverter.Core.Services.Interfaces
{
    public interface ISettingsService
    {
        bool AdatvedelmiTajekoztatoElfogadva { get; set; }
        void Mentes();
    }
}
