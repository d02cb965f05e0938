/*
 * A posting view for PenztargepAdat rows. It has events to query, load, post, skip or mark
 * selected items, edit and export, plus a flag for the NAV test environment. It links to its
 * concrete presenter, to the main form and to a parent IView.
 */
using System;
using System.Collections.Generic;
using Konverter.Core.Views;
using Konverter.Opf.Presenter;
namespace Konverter.Opf.View
{
    public interface IPenztargepAdatokOpfRendszerbolView : IFeladasBaseView
    {
        event EventHandler BezarView;
        event EventHandler PenztargepAdatokLekerese;
        event EventHandler PenztargepAdatokBetoltese;
        event EventHandler Feladas;
        event EventHandler KijeloltTetelekKihagyasaFeladasbol;
        event EventHandler KijeloltTetelekFeladasraJelolese;
        event EventHandler PenztargepAdatModositasa;
        event EventHandler Export;
        PenztargepAdatokOpfRendszerbolPresenter Presenter { get; set; }
        object PenztargepAdatok { get; set; }
        bool CsatlakozasNavTesztKornyezethez { get; }
        /// <summary>
        /// Tol and Ig are read-only here and match the two DateTime parameters of the model's
        /// GetPenztargepAdatok.
        /// </summary>
        DateTime Tol { get; }
        DateTime Ig { get; }
        List<PenztargepAdat> KijeloltPenztargepAdatok { get; }
        KonverterForm FoForm { get; }
        bool Enabled { get; set; }
        IView SzuloView { get; }
        void GridFrissitese();
        void GridOszlopokAtmeretezese();
        /// <summary>
        /// Returns a path string, the argument that the model's MentCsvbe takes.
        /// </summary>
        string MegjelenitFajlMentesDialogusAblak(string fajlnev, string fajlKiterjesztes, string filter);
        void CursorBeallitasa(bool isWaiting);
        void HibauzenetMegjelenitese(string message);
        void Show();
        void Close();
    }
}
