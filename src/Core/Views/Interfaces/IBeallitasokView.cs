/*
 * Describes the settings view. Get/set members carry each option between the form and
 * BeallitasokPresenter, and set-only flags enable buttons.
 */
using Konverter.Core.Presenters;
using System.Windows.Forms;

using Konverter.Data;

namespace Konverter.Core.Views.Interfaces
{
    public interface IBeallitasokView
    {
        IMainView SzuloView { get; }
        BeallitasokPresenter Presenter { get; set; }
        bool FrissitesEllenorzeseChkChecked { set; get; }
        /// <summary>
        /// Exposes the combo box's own item collection, so this interface depends on
        /// System.Windows.Forms.
        /// </summary>
        ComboBox.ObjectCollection BetumeretOpciok { get; }
        Betumeret Betumeret { set; get; }
        string AtveteliRiportTxtText { set; get; }
        bool Enabled { get; set; }
        bool LicenszTorlesBntEnabled { set; }
        bool AdatokAtveteleBtnEnabled { set; }
        string BiztonsagiMentesHelyeTxtText { set; get; }
        bool AutomataLetoltesKerdesProgramIndulasakorChkChecked { set; get; }
        bool AtlepettJelolesAnalitikabanChkChecked { set; get; }
        string ElozoEviDbUtvonalTxtText { set; get; }
        string AdatbazisAllomanyHelyeTxtText { set; get; }
        bool AdatvedelmiTajekoztatoChkChecked { get; set; }

        void BetumeretComboboxFeltoltese(object[] objects);
        void Show();
        /// <summary>
        /// ShowDialog returns a DialogResult, while Show returns nothing, so only the modal path
        /// reports how the window was closed.
        /// </summary>
        DialogResult ShowDialog();
        void Close();
    }
}
