/*
 * A search view with load, select, close and new-partner events. SorKivalasztasa takes a
 * partnerkod to select, and KivalasztottSor returns the row as a DataRowView.
 */
using System;
using System.Data;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface IPartnerKereseseView : IView
    {
        event EventHandler BetoltView;
        event EventHandler MegjelenitRogzitesUjPartnerkentView;
        event EventHandler Kivalaszt;
        event EventHandler BezarView;
        object DataGridViewDataSource { get; set; }
        DataRowView KivalasztottSor { get; }
        bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true);
        void SorKivalasztasa(string partnerkod);
    }
}
