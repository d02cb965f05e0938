/*
 * A dialog view that raises close and start events, reports two bool choices, InternetesPartnerkod
 * and EgyediPartnerkod, and switches a waiting cursor.
 */
using System;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface IAutomatikusPartnerkodFeltoltesValasztoView : IView
    {
        event EventHandler BezarView;
        event EventHandler FeltoltesInditasa;
        bool InternetesPartnerkod { get; }
        bool EgyediPartnerkod { get; }
        void BeallitCursor(bool varakozik);
    }
}
