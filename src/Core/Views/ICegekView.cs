/*
 * Describes the company list view: the selected companies, grid refresh, messages, questions and
 * the wait cursor.
 */
using Konverter.Core.Presenters;
using System.Collections.Generic;
using Konverter.Data.Entities;

namespace Konverter.Core.Views
{
    public interface ICegekView
    {
        CegekPresenter Presenter { get; set; }
        /// <summary>
        /// KijeloltCegek returns the whole selection as a List&lt;Ceg&gt;, which matches the list
        /// parameter of the ICegekModel download setters.
        /// </summary>
        List<Ceg> KijeloltCegek { get; }
        Ceg KijeloltCeg { get; }
        void GridFrissitese();
        void UzenetMegjelenitese(string szoveg, bool figyelmeztetes = false);
        void HibauzenetMegjelenitese(string szoveg);
        bool KerdesMegjelenitese(string szoveg, bool kivalasztvaIgenGomb = true);
        void AutomataLetoltesFolyamatbanUzenetMegjelenitese();
        void CursorBeallitasa(bool varakozik);
    }
}
