namespace Konverter.Bank.Models
{
    /// <summary>
    /// Settings of the invoice match scoring; the defaults are the ones the settings screen resets to.
    /// </summary>
    public class EgyezesVizsgalatBeallitas
    {
        public bool KozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele { get; set; } = true;
        public bool KozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele { get; set; }
        public int KozlemenybolFigyelembeVettKarakterekSzama { get; set; } = 4;
        public bool FizetesiHataridoFigyelembeVetele { get; set; }
        public int FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama { get; set; }
        public bool NevekOsszehasonlitasaCegformaNelkul { get; set; }
        public bool NevekOsszehasonlitasaSzokozokNelkul { get; set; }
        public bool NevekOsszehasonlitasaSpecialisKarakterekNelkul { get; set; }
    }
}
