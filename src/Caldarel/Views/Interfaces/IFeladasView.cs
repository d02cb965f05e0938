/*
 * Holds the forint and foreign-currency start serials and journal names as strings. Each field has
 * its own enable switch, and the three journals have read-only Enabled flags. The view also
 * exposes its parent IView and a whole-form Enabled.
 */
using System;
using Konverter.Core.Views;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface IFeladasView : IFeladasBaseView
    {
        event EventHandler BezarView;
        event EventHandler Feladas;
        bool HasznalKonyveloProgrambolAtvettNevek { get; set; }
        /// <summary>
        /// These values are strings while the model's collision checks take int, so input must be
        /// parsed before it is checked.
        /// </summary>
        string ForintosKezdoSzamlasorszam { get; set; }
        string ForintosPartnerNaplo { get; set; }
        string ForintosPenztarNaplo { get; set; }
        string DevizasKezdoSzamlasorszam { get; set; }
        string DevizasPartnerNaplo { get; set; }
        bool ForintosPartnerNaploEnabled { get; }
        bool ForintosPenztarNaploEnabled { get; }
        bool DevizasPartnerNaploEnabled { get; }
        IView SzuloView { get; }
        bool Enabled { get; set; }
        void BeallitForintosKezdoSzamlasorszamEnabeld(bool allapot);
        void BeallitForintosPartnerNaploEnabled(bool allapot);
        void BeallitForintosPenztarNaploEnabled(bool allapot);
        void BeallitDevizasKezdoSzamlasorszamEnabled(bool allapot);
        void BeallitDevizasPartnerNaploEnabled(bool allapot);
        void CursorBeallitasa(bool isWaiting);
        void HibauzenetMegjelenitese(string message);
        void Show();
        void Close();
    }
}
