/*
 * Fetches cash register data across tabs. It raises events for listing, for downloading and saving
 * log files (selected or all), for saving the files of selected receipts, for import and for
 * moving on. It does not extend IView, and it reaches the main KonverterForm and its parent
 * IPenztargepAdatokOpfRendszerbolView directly.
 */
using System;
using System.Collections.Generic;
using Konverter.Opf.Model;
namespace Konverter.Opf.View
{
    public interface IPenztargepAdatokLekereseView
    {
        event EventHandler BezarView;
        event EventHandler PenztargepekLekerese;
        event EventHandler NaploallomanyokLetoltese;
        event EventHandler KijeloltNaploallomanyokMentese;
        event EventHandler OsszesNaploallomanyMentese;
        event EventHandler Tovabb;
        event EventHandler Import;
        event EventHandler KijeloltBizonylatokhozTartozoNaploallomanyokMentese;
        object Penztargepek { get; set; }
        object Naploallomanyok { get; set; }
        object Bizonylatok { get; set; }
        /// <summary>
        /// The selections use the exact types of the model's XmlFajlokMentese overloads,
        /// IList&lt;Naploallomany&gt; and List&lt;Bizonylat&gt;, so they can be passed straight
        /// through.
        /// </summary>
        IList<Naploallomany> KijeloltNaploallomanyok { get; }
        KonverterForm FoForm { get; }
        List<Bizonylat> KijeloltBizonylatok { get; }
        IPenztargepAdatokOpfRendszerbolView SzuloView { get; }
        bool Enabled { get; set; }
        void KivalasztPenztargepekTab();
        void KivalasztBizonylatokTab();
        /// <summary>
        /// Returns string[], while P7bFajlokBeolvasasa takes List&lt;string&gt;, so the result has
        /// to be converted first.
        /// </summary>
        string[] MegjelenitFajlValasztoDialogusAblak(string filter);
        void Show();
        void Close();
        void CursorBeallitasa(bool v);
        void UzenetMegjelenitese(string v, bool v1 = false);
        void HibauzenetMegjelenitese(string message);
        string FolderBrowserDialogMegjelenitese();
    }
}
