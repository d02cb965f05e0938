/*
 * Wraps WinForms message boxes, common file and folder dialogs and the application's own dialog
 * forms behind IDialogService, so callers get plain values back. Yes/no prompts return a bool, and
 * pickers return the chosen path or null when cancelled. Each dialog is created in a using block
 * and disposed once ShowDialog returns. The two cursor methods set Cursor.Current directly.
 */
using Konverter.Core.Services.Interfaces;
using Konverter.Core.Views.Dialogs;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Konverter.Core.Services
{
    public class DialogService : IDialogService
    {
        public void ErrorMsgBoxMegjelenitese(string uzenet)
        {
            MessageBox.Show(uzenet, "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void InformationMsgBoxMegjelenitese(string uzenet)
        {
            MessageBox.Show(uzenet, "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void WarningMsgBoxMegjelenitese(string uzenet)
        {
            MessageBox.Show(uzenet, "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public bool QuestionMsgBoxMegjelenitese(string uzenet, bool igenGombKijelolt = true, bool warning = false)
        {
            // In a YesNo box Button1 is Yes. Passing false makes No the default, so pressing Enter
            // answers no.
            MessageBoxDefaultButton alapGomb = igenGombKijelolt ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2;
            DialogResult valasz = MessageBox.Show(uzenet, "Figyelem!", MessageBoxButtons.YesNo, warning ? MessageBoxIcon.Warning : MessageBoxIcon.Question, alapGomb);

            return valasz == DialogResult.Yes;
        }

        public string SaveFileDialogMegjelenitese(string fajlnev, string kiterjesztes, string filter)
        {
            using SaveFileDialog saveFileDialog = new();
            saveFileDialog.FileName = fajlnev;
            saveFileDialog.DefaultExt = kiterjesztes;
            saveFileDialog.Filter = filter;

            // Cancelling returns null, so callers must check for it before using the path.
            return saveFileDialog.ShowDialog() == DialogResult.OK ? saveFileDialog.FileName : null;
        }

        public string OpenFileDialogMegjelenitese(string filter)
        {
            using OpenFileDialog openFileDialog = new();
            openFileDialog.Filter = filter;

            return openFileDialog.ShowDialog() == DialogResult.OK ? openFileDialog.FileName : null;
        }

        public string FolderBrowserDialogMegjelenitese()
        {
            using FolderBrowserDialog folderBrowserDialog = new();

            return folderBrowserDialog.ShowDialog() == DialogResult.OK ? folderBrowserDialog.SelectedPath : null;
        }

        public (DateTime TolDtpValue, DateTime IgDtpValue) IdoszakValasztoDialogMegjelenitese(string title)
        {
            using IdoszakValasztoDialog frm = new();
            frm.Title = title;

            // On cancel both dates are default(DateTime), so DateTime.MinValue for Tol signals
            // that nothing was chosen.
            return frm.ShowDialog() != DialogResult.OK ? default : (frm.Tol, frm.Ig);
        }

        public void FizetesiModokOsszerendeleseDialogMegjelenitese(string title, Dictionary<string, FizetesModTipus> fizetesiModok)
        {
            using FizetesiModokBeallitasaDialog frm = new();
            frm.Title = title;
            frm.FizetesiModok = fizetesiModok;
            // The dialog result is ignored and the method returns nothing.
            frm.ShowDialog();
        }

        public void DevizanemBeallitasDialogMegjelenitese(string title, Dictionary<string, string> devizanemek)
        {
            using DevizanemBeallitasDialog frm = new();
            frm.Title = title;
            frm.Devizanemek = devizanemek;
            frm.ShowDialog();
        }

        public string OnlineAktivaloKodIgenylesDialogMegjelenitese()
        {
            using OnlineAkitvaloKodIgenylesDialog password = new();

            // Returns the entered Jelszo only on OK and null otherwise.
            return password.ShowDialog() == DialogResult.OK ? password.Jelszo : null;
        }

        public void DefaultCursorBeallitasa()
        {
            Cursor.Current = Cursors.Default;
        }

        public void WaitCursorBeallitasa()
        {
            // WinForms resets Cursor.Current once the UI thread processes messages again, so the
            // wait cursor shows only while work blocks that thread.
            Cursor.Current = Cursors.WaitCursor;
        }

        public void NavOnlineSzamlaRendszerNemElerhetoDialogMegjelenitese()
        {
            using NavOnlineSzamlaHibaDialog nav = new();
            nav.ShowDialog();

        }

        public bool PenzugyiTeljesitesMegrendeleseDialogMegjelenitese(string szoveg)
        {
            using PenzugyiTeljesitesMegrendeleseDialog penzugy = new(szoveg);
            // Only DialogResult.Yes counts as agreement; OK or closing the dialog returns false.
            return penzugy.ShowDialog() == DialogResult.Yes;
        }

        public void JetOledbHibaDialogMegjelenitese()
        {
            using JetOledbHibaDialog jetOledbHibaDialog = new();
            jetOledbHibaDialog.ShowDialog();
        }
    }
}
