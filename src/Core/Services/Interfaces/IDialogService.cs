/*
 * Collects modal dialogs behind one interface: message boxes, file and folder pickers, a period
 * picker, mapping dialogs for payment methods and currencies, and cursor switching. Callers can
 * show UI without touching forms.
 */
using Konverter.Data;
using System;
using System.Collections.Generic;

namespace Konverter.Core.Services.Interfaces
{
    public interface IDialogService
    {
        void ErrorMsgBoxMegjelenitese(string uzenet);
        void InformationMsgBoxMegjelenitese(string uzenet);
        void WarningMsgBoxMegjelenitese(string uzenet);
        /// <summary>
        /// igenGombKijelolt defaults to true and warning to false, so a one-argument call uses both
        /// defaults.
        /// </summary>
        bool QuestionMsgBoxMegjelenitese(string uzenet, bool igenGombKijelolt = true, bool warning = false);
        string SaveFileDialogMegjelenitese(string fajlnev, string kiterjesztes, string filter);
        string OpenFileDialogMegjelenitese(string filter);
        string FolderBrowserDialogMegjelenitese();
        (DateTime TolDtpValue, DateTime IgDtpValue) IdoszakValasztoDialogMegjelenitese(string title);
        void FizetesiModokOsszerendeleseDialogMegjelenitese(string title, Dictionary<string, FizetesModTipus> fizetesiModok);
        void DevizanemBeallitasDialogMegjelenitese(string title, Dictionary<string, string> devizanemek);
        string OnlineAktivaloKodIgenylesDialogMegjelenitese();
        /// <summary>
        /// The default and wait cursors are set by separate calls, so a caller that sets the wait
        /// cursor has to restore the default one itself, including when an error occurs.
        /// </summary>
        void DefaultCursorBeallitasa();
        void WaitCursorBeallitasa();
        void NavOnlineSzamlaRendszerNemElerhetoDialogMegjelenitese();
        bool PenzugyiTeljesitesMegrendeleseDialogMegjelenitese(string szoveg);
        void JetOledbHibaDialogMegjelenitese();
    }
}
