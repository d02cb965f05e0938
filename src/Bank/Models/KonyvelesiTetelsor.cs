/*
 * Holds a posting line's ledger account, collector and amount. Each setter first stores the value
 * and then raises PropertyChanged with the property's own name, which a BindingList holding the
 * line turns into an ItemChanged ListChanged event.
 */
using System.ComponentModel;

namespace Konverter.Bank.Models
{
    /// <summary>
    /// One counter-account line of a bank item; changes are announced so the item's total follows.
    /// </summary>
    public class KonyvelesiTetelsor : INotifyPropertyChanged
    {
        private string _fokonyviSzamlaszam;
        private string _gyujto;
        private decimal _osszeg;

        public event PropertyChangedEventHandler PropertyChanged;

        public string FokonyviSzamlaszam { get => _fokonyviSzamlaszam; set { _fokonyviSzamlaszam = value; OnPropertyChanged(nameof(FokonyviSzamlaszam)); } }
        public string Gyujto { get => _gyujto; set { _gyujto = value; OnPropertyChanged(nameof(Gyujto)); } }
        /// <summary>
        /// The event is raised even when the new value equals the old one, so every assignment is
        /// reported.
        /// </summary>
        public decimal Osszeg { get => _osszeg; set { _osszeg = value; OnPropertyChanged(nameof(Osszeg)); } }

        private void OnPropertyChanged(string nev) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nev));
    }
}
