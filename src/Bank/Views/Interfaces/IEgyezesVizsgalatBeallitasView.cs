/*
 * Describes the settings view of EgyezesVizsgalatBeallitasPresenter. Every option is exposed as a
 * get/set value, so the presenter can load stored values into it and read edited ones back.
 */
using Konverter.Bank.Presenters;

namespace Konverter.Bank.Views.Interfaces
{
    public interface IEgyezesVizsgalatBeallitasView
    {
        EgyezesVizsgalatBeallitasPresenter Presenter { get; set; }
        bool KozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVeteleRdoChecked { get; set; }
        /// <summary>
        /// This flag and the previous one are both plain bools, so nothing in this contract keeps
        /// exactly one of them true.
        /// </summary>
        bool KozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVeteleChecked { get; set; }
        int KozlemenybolFigyelembeVettKarakterekSzamaNudValue { get; set; }
        bool FizetesiHataridoFigyelembeVeteleChkChecked { get; set; }
        int FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzamaNudValue { get; set; }
        bool NevekOsszehasonlitasaVallalkozasTipusNelkulChkChecked { get; set; }
        bool NevekOsszehasonlitasaSzokozokNelkulChkChecked { get; set; }
        bool NevekOsszehasonlitasaSpecialisKarakterekNelkulChkChecked { get; set; }
        void Close();
        void Show();
    }
}
