/*
 * Holds one row of the wider item export. Item fields are kept as text, up to five counter-account
 * lines are stored as numbered account, collector and amount triples, and there are two decimal
 * payment totals.
 */
namespace Konverter.Bank.Models
{
    /// <summary>
    /// One CSV row of the export with up to five counter-account lines and payment totals.
    /// </summary>
    public class BankiTetelExport2
    {
        public string FeladasbolKihagyva { get; set; }
        public string Datum { get; set; }
        public string PartnerNev { get; set; }
        public string Kozlemeny { get; set; }
        public string Osszeg { get; set; }
        public string Szoveg { get; set; }
        public string PartnerTipus { get; set; }
        public string Partnerkod { get; set; }
        public string Bankszamlaszam { get; set; }
        /// <summary>
        /// Slots 1 to 5 take counter-account lines in list order; the row has no column for a sixth
        /// line.
        /// </summary>
        public string Ellenszamla1 { get; set; }
        public string Gyujto1 { get; set; }
        public string Osszeg1 { get; set; }
        public string Ellenszamla2 { get; set; }
        public string Gyujto2 { get; set; }
        public string Osszeg2 { get; set; }
        public string Ellenszamla3 { get; set; }
        public string Gyujto3 { get; set; }
        public string Osszeg3 { get; set; }
        public string Ellenszamla4 { get; set; }
        public string Gyujto4 { get; set; }
        public string Osszeg4 { get; set; }
        public string Ellenszamla5 { get; set; }
        public string Gyujto5 { get; set; }
        public string Osszeg5 { get; set; }
        /// <summary>
        /// These are the only decimal fields; payments on customer invoices and on supplier
        /// invoices are summed separately.
        /// </summary>
        public decimal VevoiPenzugyiTeljesitesekOsszege { get; set; }
        public decimal SzallitoiPenzugyiTeljesitesekOsszege { get; set; }
    }
}
