/*
 * Exposes a Partner, a string from GetPartnerKod, and a bool test, HasznaltPartnerKod, that takes
 * any code string.
 */
namespace Konverter.Caldarel.Models
{
    public interface IRogzitesUjPartnerkentModel
    {
        Partner Partner { get; }
        KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }
        string GetPartnerKod();
        bool HasznaltPartnerKod(string partnerKod);
    }
}
