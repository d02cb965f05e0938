/*
 * Holds one row of the simplest item export, with every value already turned into text for the CSV
 * writer.
 */
namespace Konverter.Bank.Models
{
    /// <summary>
    /// One CSV row of the simple item export.
    /// </summary>
    public class BankiTetelExport1
    {
        /// <summary>
        /// Text form of the posting flag, unlike the boolean NemKerulFeladasba it is filled from.
        /// </summary>
        public string FeladasbolKihagyva { get; set; }
        public string Datum { get; set; }
        public string PartnerNev { get; set; }
        public string Kozlemeny { get; set; }
        public string Osszeg { get; set; }
        public string Szoveg { get; set; }
        public string PartnerTipus { get; set; }
        public string Partnerkod { get; set; }
        public string Ellenszamla1 { get; set; }
        public string Gyujto1 { get; set; }
        public string Bankszamlaszam { get; set; }
    }
}
