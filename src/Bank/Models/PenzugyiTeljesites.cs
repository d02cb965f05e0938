using System.ComponentModel;

namespace Konverter.Bank.Models
{
    /// <summary>
    /// A payment linking a bank item to an open invoice; the invoice data is read through Szamla.
    /// </summary>
    public class PenzugyiTeljesites : INotifyPropertyChanged
    {
        private decimal _osszeg;

        public event PropertyChangedEventHandler PropertyChanged;

        public PenzugyiTeljesites(Szamla szamla, decimal osszeg)
        {
            Szamla = szamla;
            _osszeg = osszeg;
        }

        public Szamla Szamla { get; }
        public decimal Osszeg { get => _osszeg; set { _osszeg = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Osszeg))); } }
        public bool KimenoSzamla => Szamla.KimenoSzamla;
        public string AnalitikaSorszam => Szamla.Sorszam;
        public string Szamlaszam => Szamla.Szamlaszam;
        /// <summary>"K" for an outgoing (customer) invoice, "B" for an incoming one.</summary>
        public string Tipus => Szamla.KimenoSzamla ? "K" : "B";
    }
}
