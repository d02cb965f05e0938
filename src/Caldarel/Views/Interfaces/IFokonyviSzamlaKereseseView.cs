/*
 * Has load, select and close events and an untyped grid source, and returns the chosen row as a
 * DataRowView, the type FrissitFokonyviSzam takes.
 */
using System;
using System.Data;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface IFokonyviSzamlaKereseseView : IView
    {
        event EventHandler BetoltView;
        event EventHandler Kivalaszt;
        event EventHandler BezarView;
        object DataGridViewDataSource { get; set; }
        DataRowView KivalasztottSor { get; }
    }
}
