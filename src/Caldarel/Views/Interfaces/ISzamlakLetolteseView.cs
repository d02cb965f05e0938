/*
 * A download view with a Tol–Ig date range and a flag for loading every digest. Its GridSorok rows
 * together with LetoltendoOszlopIndex let a caller read each row's cell in that column. It raises
 * events for close, load, digest query, data download and Leallit.
 */
using System;
using System.Windows.Forms;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface ISzamlakLetolteseView : IView
    {
        event EventHandler BezarView;
        event EventHandler LetoltSzamlaKivonatok;
        event EventHandler LetoltSzamlak;
        event EventHandler Leallit;
        event EventHandler BetoltView;
        /// <summary>
        /// Tol and Ig are read-write DateTime values, while the model's digest download takes an
        /// Idoszak instead.
        /// </summary>
        DateTime Tol { get; set; }
        DateTime Ig { get; set; }
        bool MindenSzamlaKivonatBetoltese { get; }
        object DataGridViewDataSource { get; set; }
        DataGridViewRowCollection GridSorok { get; }
        int LetoltendoOszlopIndex { get; }
        void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false);
        void HibauzenetMegjelenitese(string uzenet);
        void CursorBeallitasa(bool varakozik);
        void BeallitDtpTolEnabled(bool engedelyezve);
        void BeallitDtpIgEnabled(bool engedelyezve);
        void BeallitBtnSzamlakKivonatosLekereseEnabled(bool engedelyezve);
        void BeallitBtnSzamlakLetolteseEnabled(bool engedelyezve);
        void BeallitBtnTovabbEnabled(bool engedelyezve);
        void BeallitGridRendezhetoseg(bool rendezheto);
    }
}
