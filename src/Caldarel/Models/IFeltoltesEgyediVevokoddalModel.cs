/*
 * Exposes the invoice binding list a model holds.
 */
namespace Konverter.Caldarel.Models;

public interface IFeltoltesEgyediVevokoddalModel
{
    SzamlaSortableBindingList Szamlak { get; }
}
