/*
 * Raises four events, KijelolesMegforditasa, Megszakit, Kihagy and Tovabb, and reports two bool
 * choices about which partner code to use.
 */
using System;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface IFeltoltesEgyediVevokoddalView : IView
    {
        event EventHandler KijelolesMegforditasa;
        event EventHandler Megszakit;
        event EventHandler Kihagy;
        event EventHandler Tovabb;
        bool RogzitettPartnerkodHasznalata { get; }
        bool UjPartnerkodHasznalata { get; }
    }
}
