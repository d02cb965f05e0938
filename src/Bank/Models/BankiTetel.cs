using System;
using System.ComponentModel;
using System.Linq;

namespace Konverter.Bank.Models
{
    /// <summary>
    /// One bank statement item with its counter-account lines and linked invoice payments. The
    /// first counter-account line is also reachable as ElsoEllenszamlaFokonyviSzamlaszama.
    /// </summary>
    public class BankiTetel : INotifyPropertyChanged
    {
        private string _bankKonyvelesiTetelsorGyujto;

        public event PropertyChangedEventHandler PropertyChanged;

        public BankiTetel(decimal osszeg)
        {
            Osszeg = osszeg;
            KonyvelesiTetelsorok.ListChanged += (s, e) => OnPropertyChanged(nameof(KonyvelesiTetelsorokOsszege));
            PenzugyiTeljesitesek.ListChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(PenzugyiTeljesitesek));
                OnPropertyChanged(nameof(Egyenleg));
            };
        }

        public int Index { get; set; }
        public int BeolvasasUtaniIndex { get; set; }
        public bool NemKerulFeladasba { get; set; }
        public DateTime? Datum { get; set; }
        public string Nev { get; set; }
        public string Bankszamlaszam { get; set; }
        public string Kozlemeny { get; set; }
        public string Szoveg { get; set; }
        public decimal Osszeg { get; set; }
        public string Devizanem { get; set; }
        public string Partnerkod { get; set; }
        public PartnerTipus PartnerTipus { get; set; }

        public BindingList<KonyvelesiTetelsor> KonyvelesiTetelsorok { get; } = new BindingList<KonyvelesiTetelsor>();
        public BindingList<PenzugyiTeljesites> PenzugyiTeljesitesek { get; } = new BindingList<PenzugyiTeljesites>();

        /// <summary>
        /// The first counter-account line. Setting a non-empty account on an item without lines
        /// creates the line for the full absolute amount.
        /// </summary>
        public string ElsoEllenszamlaFokonyviSzamlaszama
        {
            get => KonyvelesiTetelsorok.Count > 0 ? KonyvelesiTetelsorok[0].FokonyviSzamlaszam : null;
            set
            {
                if (KonyvelesiTetelsorok.Count > 0)
                    KonyvelesiTetelsorok[0].FokonyviSzamlaszam = value;
                else if (!string.IsNullOrWhiteSpace(value))
                    KonyvelesiTetelsorok.Add(new KonyvelesiTetelsor { FokonyviSzamlaszam = value, Gyujto = BankKonyvelesiTetelsorGyujto, Osszeg = Math.Abs(Osszeg) });
                OnPropertyChanged(nameof(ElsoEllenszamlaFokonyviSzamlaszama));
            }
        }

        /// <summary>
        /// Collector of the first counter-account line; it follows onto that line when it exists.
        /// </summary>
        public string BankKonyvelesiTetelsorGyujto
        {
            get => _bankKonyvelesiTetelsorGyujto;
            set
            {
                _bankKonyvelesiTetelsorGyujto = value;
                if (KonyvelesiTetelsorok.Count > 0) KonyvelesiTetelsorok[0].Gyujto = value;
            }
        }

        public decimal KonyvelesiTetelsorokOsszege => KonyvelesiTetelsorok.Sum(kt => kt.Osszeg);

        public decimal PenzugyiTeljesitesekOsszege => PenzugyiTeljesitesek.Sum(pt => pt.Osszeg);

        /// <summary>
        /// Amount not yet covered by payments: outgoing invoices settle credits, incoming invoices
        /// settle debits, so both move the balance towards zero.
        /// </summary>
        public decimal Egyenleg => Osszeg - PenzugyiTeljesitesek.Sum(pt => pt.KimenoSzamla ? pt.Osszeg : -pt.Osszeg);

        private void OnPropertyChanged(string nev) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nev));
    }
}
