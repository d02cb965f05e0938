/*
 * Holds an open invoice together with the payments linked to it; the paid total and the remaining
 * balance are recomputed from that list on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Konverter.Bank.Models
{
    /// <summary>
    /// An open invoice from the accounting files that bank items can be linked to.
    /// </summary>
    public class Szamla
    {
        public bool KimenoSzamla { get; set; }
        public string Szamlaszam { get; set; }
        public string Cegnev { get; set; }
        public decimal Osszeg { get; set; }
        public DateTime KibocsatasDatuma { get; set; }
        public DateTime FizetesiHatarido { get; set; }
        public string Sorszam { get; set; }
        public string Partnerkod { get; set; }
        /// <summary>
        /// Get-only, so links are added to this one list and it is never replaced.
        /// </summary>
        public List<PenzugyiTeljesites> PenzugyiTeljesitesek { get; } = new List<PenzugyiTeljesites>();
        public decimal PenzugyiTeljesitesekOsszege => PenzugyiTeljesitesek.Sum(pt => pt.Osszeg);
        /// <summary>
        /// For example, Osszeg 1000 with payments of 300 and 200 gives 500; overpayment makes it
        /// negative.
        /// </summary>
        public decimal Egyenleg => Osszeg - PenzugyiTeljesitesekOsszege;
        public double Egyezes { get; set; }
    }
}
