using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CsvHelper.Configuration.Attributes;
using Konverter.Data.Entities;

namespace Konverter.Opf
{
    /// <summary>
    /// One stored daily closing of a cash register as the OPF screen shows and posts it. Amounts
    /// are gross forints; revenue, corrections and returns/deposits/voids are held per VAT group
    /// (05, 18, 27, Ajt, Tam). Kerekites has the opposite sign of the PTGADAT screen's: cash is
    /// the daily turnover minus Kerekites.
    /// </summary>
    public class PenztargepAdat : INotifyPropertyChanged
    {
        private decimal _keszpenz;
        private decimal _kerekites;
        private decimal _bevetelNapilap;
        private bool _kihagyva;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ApSzam { get; set; }
        public string ZarasSorszam { get; set; }
        public DateTime Datum { get; set; }
        public decimal NapiForgalom { get; set; }
        public decimal Bevetel05 { get; set; }
        public decimal Bevetel18 { get; set; }
        public decimal Bevetel27 { get; set; }
        public decimal BevetelAjt { get; set; }
        public decimal BevetelTam { get; set; }
        /// <summary>
        /// The part of the TAM revenue posted to the journal revenue account instead.
        /// </summary>
        public decimal BevetelNapilap { get => _bevetelNapilap; set => Beallit(ref _bevetelNapilap, value); }
        public decimal Keszpenz { get => _keszpenz; set => Beallit(ref _keszpenz, value); }
        public decimal Kerekites { get => _kerekites; set => Beallit(ref _kerekites, value); }
        public decimal Bankkartya { get; set; }
        public decimal Ajandekutalvany { get; set; }
        public decimal SzepKaryta { get; set; }
        public decimal Husegkartya { get; set; }
        public decimal Smartcard { get; set; }
        public decimal Gongyolegjegy { get; set; }
        public decimal Kupon { get; set; }
        public decimal Egyeb { get; set; }
        public decimal Valuta { get; set; }
        public decimal VisszaruGongyolegSztorno05 { get; set; }
        public decimal VisszaruGongyolegSztorno18 { get; set; }
        public decimal VisszaruGongyolegSztorno27 { get; set; }
        public decimal VisszaruGongyolegSztornoAjt { get; set; }
        public decimal VisszaruGongyolegSztornoTam { get; set; }
        public decimal Korrekcio05 { get; set; }
        public decimal Korrekcio18 { get; set; }
        public decimal Korrekcio27 { get; set; }
        public decimal KorrekcioAjt { get; set; }
        public decimal KorrekcioTam { get; set; }
        public bool Kihagyva { get => _kihagyva; set => Beallit(ref _kihagyva, value); }

        /// <summary>
        /// The stored row this closing was read from; its Feladva flag is set after posting.
        /// </summary>
        [Browsable(false), Ignore]
        public OpgAdat OpgAdat { get; set; }

        private void Beallit<T>(ref T mezo, T ertek, [CallerMemberName] string nev = null)
        {
            if (Equals(mezo, ertek)) return;
            mezo = ertek;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nev));
        }
    }
}
