/*
 * Exposes a Szamlak list and a parameterless void action, FeltoltInternetesPartnerkoddal.
 */
namespace Konverter.Caldarel.Models
{
    public interface IAutomatikusPartnerkodFeltoltesValasztoModel
    {
        SzamlaSortableBindingList Szamlak { get; }
        void FeltoltInternetesPartnerkoddal();
    }
}
