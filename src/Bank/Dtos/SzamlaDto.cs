using System;

namespace Konverter.Bank.Dtos
{
    /// <summary>
    /// An invoice row as read from the accounting files (kisz/besz), with its paid amount.
    /// </summary>
    public class SzamlaDto
    {
        public string Szamla { get; set; }
        public string Azon { get; set; }
        public string Vsz { get; set; }
        public string Szallszam { get; set; }
        public string Vsznev { get; set; }
        public DateTime Kibdat { get; set; }
        public DateTime Esedat { get; set; }
        public decimal Vegossz { get; set; }
        public decimal Fizossz { get; set; }
    }
}
