/*
 * Model holding the invoice list it receives at construction; the list is read-only.
 */
namespace Konverter.Caldarel.Models;

public class FeltoltesEgyediVevokoddalModel : IFeltoltesEgyediVevokoddalModel
{
    public FeltoltesEgyediVevokoddalModel(SzamlaSortableBindingList szamlak)
    {
        Szamlak = szamlak;
    }

    public SzamlaSortableBindingList Szamlak { get; }
}
