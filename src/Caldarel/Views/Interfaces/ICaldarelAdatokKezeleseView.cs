/*
 * Shows two ICaldarelAdat grids, the downloaded items and those to process. It raises one event
 * per user action, including one per target state. It exposes both grids as untyped data sources,
 * along with a search string and six state-filter flags. It offers dialogs for questions,
 * messages, save paths and folders, and keeps a reference to its concrete
 * CaldarelAdatokKezelesePresenter.
 */
using System;
using System.Collections.Generic;
using Konverter.Data;
using Konverter.Caldarel.Presenter;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface ICaldarelAdatokKezeleseView : IView
    {
        event EventHandler BezarView;
        event EventHandler BetoltView;
        event EventHandler MegjelenitSzamlakLetolteseView;
        event EventHandler FeldolgozSzamlak;
        event EventHandler EltavolitFeldolgozandoCaldarelAdatbol;
        event EventHandler TorolOsszesCaldarelAdat;
        event EventHandler ModositCaldarelAdatokAllapotatLetoltottre;
        event EventHandler ModositCaldarelAdatokAllapotatElutasitotra;
        event EventHandler ModositCaldarelAdatokAllapotatFeldolgozottra;
        event EventHandler ModositCaldarelAdatokAllapotatKonyveltre;
        event EventHandler ModositCaldarelAdatokAllapotatFeldolgozatlanra;
        event EventHandler ModositCaldarelAdatokAllapotatToroltre;
        event EventHandler MentCsvFormatumban;
        event EventHandler MentXmlFormatumban;
        event EventHandler Szures;
        event EventHandler ModositCaldarelAdatAllapot;
        event EventHandler MegtekintSzamla;
        /// <summary>
        /// These data sources are typed object so that any bindable list can be assigned, such as
        /// the CaldarelAdatSortableBindingList that the model exposes.
        /// </summary>
        object LetoltottCaldarelAdatDataGridViewDataSource { get; set; }
        object FeldolgozandoCaldarelAdatDataGridViewDataSource { get; set; }
        string Kereses { get; }
        bool LetoltottAllapotJelolt { get; }
        bool ElutasitottAllapotJelolt { get; }
        bool FeldolgozottAllapotJelolt { get; }
        bool KonyveltAllapotJelolt { get; }
        bool FeldolgozatlanAllapotJelolt { get; }
        bool ToroltAllapotJelolt { get; }
        ICaldarelAdat KivalasztottCaldarelAdat { get; }
        CaldarelAdatokKezelesePresenter Presenter { get; set; }
        /// <summary>
        /// Default parameter values declared here apply whenever a call goes through the interface,
        /// whatever defaults an implementation declares.
        /// </summary>
        bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true);
        void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false);
        void HibauzenetMegjelenitese(string uzenet);
        void CursorBeallitasa(bool varakozik);
        string SaveFileDialogMegjelenitese(string fajlnev, string kiterjesztes, string filter);
        string FolderBrowserDialogMegjelenitese();
        /// <summary>
        /// Both selection getters return List&lt;ICaldarelAdat&gt;, the type that the model's add,
        /// remove, state-change and save methods take.
        /// </summary>
        List<ICaldarelAdat> GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol();
        List<ICaldarelAdat> GetKijeloltCaldarelAdatokFeldolgozandoSzamlakGridbol();
    }
}
