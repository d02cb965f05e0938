/*
 * One method, FrissitSzamlakep, which takes the Szamla to show.
 */
using Konverter.Data;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface ISzamlakepView : IView
    {
        void FrissitSzamlakep(Szamla szamla);
    }
}
