/*
 * Shows the match-checking settings in a dialog view and copies them back on confirmation. The
 * presenter registers itself on the view when constructed. ViewMegjelenitese loads the view from
 * the settings object and shows it. BeallitasokAlkalmazasa writes the view's values into that same
 * object, closes the view and raises ViewBezarasaEvent. Reset only changes the view, so the
 * settings object changes only when apply runs.
 */
using Konverter.Bank.Models;
using Konverter.Bank.Views.Interfaces;

namespace Konverter.Bank.Presenters
{
    public class EgyezesVizsgalatBeallitasPresenter
    {
        /// <summary>
        /// Raised only after apply has written the values and closed the view, so handlers can read
        /// the updated settings object; nothing else here raises it.
        /// </summary>
        public delegate void ViewBezarasaEventHandler();
        public event ViewBezarasaEventHandler ViewBezarasaEvent;


        private readonly IEgyezesVizsgalatBeallitasView _view;
        /// <summary>
        /// Held by reference and changed in place, so applied values land in the caller's own
        /// object.
        /// </summary>
        private readonly EgyezesVizsgalatBeallitas _egyezesVizsgalatBeallitas;

        public EgyezesVizsgalatBeallitasPresenter(IEgyezesVizsgalatBeallitasView view, EgyezesVizsgalatBeallitas egyezesVizsgalatBeallitas)
        {
            _view = view;
            _egyezesVizsgalatBeallitas = egyezesVizsgalatBeallitas;

            // Registration lets the view call back into apply and reset; it happens before the
            // view is filled or shown.
            _view.Presenter = this;
        }
        
        public void ViewMegjelenitese()
        {
            // Values are copied into the view before Show, so the dialog opens with the current
            // settings rather than whatever the controls held.
            _view.KozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVeteleRdoChecked = _egyezesVizsgalatBeallitas.KozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele;
            _view.KozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVeteleChecked = _egyezesVizsgalatBeallitas.KozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele;
            _view.KozlemenybolFigyelembeVettKarakterekSzamaNudValue = _egyezesVizsgalatBeallitas.KozlemenybolFigyelembeVettKarakterekSzama;

            _view.FizetesiHataridoFigyelembeVeteleChkChecked = _egyezesVizsgalatBeallitas.FizetesiHataridoFigyelembeVetele;
            _view.FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzamaNudValue = _egyezesVizsgalatBeallitas.FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama;

            _view.NevekOsszehasonlitasaVallalkozasTipusNelkulChkChecked = _egyezesVizsgalatBeallitas.NevekOsszehasonlitasaCegformaNelkul;
            _view.NevekOsszehasonlitasaSzokozokNelkulChkChecked = _egyezesVizsgalatBeallitas.NevekOsszehasonlitasaSzokozokNelkul;
            _view.NevekOsszehasonlitasaSpecialisKarakterekNelkulChkChecked = _egyezesVizsgalatBeallitas.NevekOsszehasonlitasaSpecialisKarakterekNelkul;

            _view.Show();
        }
        public void BeallitasokAlkalmazasa()
        {
            _egyezesVizsgalatBeallitas.KozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele = _view.KozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVeteleRdoChecked;
            _egyezesVizsgalatBeallitas.KozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele = _view.KozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVeteleChecked;
            // Both choice flags and the character count are copied independently; the count is
            // stored even when the full-length choice is selected.
            _egyezesVizsgalatBeallitas.KozlemenybolFigyelembeVettKarakterekSzama = _view.KozlemenybolFigyelembeVettKarakterekSzamaNudValue;
            
            _egyezesVizsgalatBeallitas.FizetesiHataridoFigyelembeVetele = _view.FizetesiHataridoFigyelembeVeteleChkChecked;
            _egyezesVizsgalatBeallitas.FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama = _view.FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzamaNudValue;

            _egyezesVizsgalatBeallitas.NevekOsszehasonlitasaCegformaNelkul = _view.NevekOsszehasonlitasaVallalkozasTipusNelkulChkChecked;
            _egyezesVizsgalatBeallitas.NevekOsszehasonlitasaSzokozokNelkul = _view.NevekOsszehasonlitasaSzokozokNelkulChkChecked;
            _egyezesVizsgalatBeallitas.NevekOsszehasonlitasaSpecialisKarakterekNelkul = _view.NevekOsszehasonlitasaSpecialisKarakterekNelkulChkChecked;

            // Close comes before the event, so handlers run with the view already closed and the
            // settings already updated.
            _view.Close();
            ViewBezarasaEvent?.Invoke();
        }
        public void BeallitasokVisszallitasa()
        {
            // Only the view controls are reset: full-length identifier matching, 4 characters for
            // the last-X option, deadline check off with 0 days, and every name-comparison option
            // off. The last-X choice is not set directly here, and nothing reaches the settings
            // object until apply runs.
            _view.KozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVeteleRdoChecked = true;
            _view.KozlemenybolFigyelembeVettKarakterekSzamaNudValue = 4;
            _view.FizetesiHataridoFigyelembeVeteleChkChecked = false;
            _view.FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzamaNudValue = 0;

            _view.NevekOsszehasonlitasaVallalkozasTipusNelkulChkChecked = false;
            _view.NevekOsszehasonlitasaSzokozokNelkulChkChecked = false;
            _view.NevekOsszehasonlitasaSpecialisKarakterekNelkulChkChecked = false;
        }
    }
}
