/*
 * Shared helpers for the UI and data tests. CegMentese stores a ready company in whichever
 * database the shared KonverterDbContext currently points at. TesztDialogService stands in for
 * every dialog, logging each message in order and returning the answers preset in its public
 * fields.
 */
using System;
using System.Collections.Generic;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.Data;

namespace Konverter.Tests.CoreUi
{
    internal static class CoreUiSegitok
    {
        /// <summary>
        /// Stores a company with every string column filled (TesztAdatbazis.Kitolt).
        /// </summary>
        public static Ceg CegMentese(string id, bool navKommunikacio, bool automataLetoltesek = false)
        {
            // Kitolt first sets every string to "1", and then the key fields are overwritten. Nev
            // follows the id, so "B01" gives "B01 Kft.", the name the presenter tests look for in
            // messages.
            var ceg = TesztAdatbazis.Kitolt(new Ceg());
            ceg.Id = id;
            ceg.Nev = id + " Kft.";
            ceg.Konyveloprogram = CalsaVelAzonosito.Wujegyke;
            ceg.KommunikacioNavRendszerrel = navKommunikacio;
            // The chained assignment gives all three download flags the same value.
            ceg.AutomataBejovoSzamlaLetoltes = ceg.AutomataKimenoSzamlaLetoltes = ceg.AutomataPenztargepAdatLetoltes = automataLetoltesek;
            // The company is added and saved at once through the shared context, so the returned
            // entity stays tracked by that context until it is reset or closed.
            KonverterDbContext.GetDb().Cegek.Add(ceg);
            KonverterDbContext.GetDb().SaveChanges();
            return ceg;
        }
    }

    /// <summary>
    /// Answers every question with Valasz, every file or period choice with Fajl / Idoszak, and records the messages shown.
    /// </summary>
    internal class TesztDialogService : IDialogService
    {
        /// <summary>
        /// Defaults to yes, so confirmations go ahead unless a test sets it to false.
        /// </summary>
        public bool Valasz = true;
        /// <summary>
        /// Mappa, Jelszo and Fajl stay null unless a test sets them, so by default these dialogs
        /// return null.
        /// </summary>
        public string Mappa;
        public string Jelszo;
        public string Fajl;
        public (DateTime, DateTime) Idoszak;
        /// <summary>
        /// Collects error, information, warning and question texts in the order they were shown.
        /// </summary>
        public List<string> Uzenetek = new List<string>();

        public void ErrorMsgBoxMegjelenitese(string uzenet) => Uzenetek.Add(uzenet);
        public void InformationMsgBoxMegjelenitese(string uzenet) => Uzenetek.Add(uzenet);
        public void WarningMsgBoxMegjelenitese(string uzenet) => Uzenetek.Add(uzenet);
        public bool QuestionMsgBoxMegjelenitese(string uzenet, bool igenGombKijelolt = true, bool warning = false) { Uzenetek.Add(uzenet); return Valasz; }
        /// <summary>
        /// Always returns null whatever the arguments, just as the financial completion dialog
        /// below always returns false.
        /// </summary>
        public string SaveFileDialogMegjelenitese(string fajlnev, string kiterjesztes, string filter) => null;
        public string OpenFileDialogMegjelenitese(string filter) => Fajl;
        public string FolderBrowserDialogMegjelenitese() => Mappa;
        public (DateTime TolDtpValue, DateTime IgDtpValue) IdoszakValasztoDialogMegjelenitese(string title) => Idoszak;
        public void FizetesiModokOsszerendeleseDialogMegjelenitese(string title, Dictionary<string, FizetesModTipus> fizetesiModok) { }
        public void DevizanemBeallitasDialogMegjelenitese(string title, Dictionary<string, string> devizanemek) { }
        public string OnlineAktivaloKodIgenylesDialogMegjelenitese() => Jelszo;
        public void DefaultCursorBeallitasa() { }
        public void WaitCursorBeallitasa() { }
        public void NavOnlineSzamlaRendszerNemElerhetoDialogMegjelenitese() { }
        public bool PenzugyiTeljesitesMegrendeleseDialogMegjelenitese(string szoveg) => false;
        public void JetOledbHibaDialogMegjelenitese() { }
    }
}
