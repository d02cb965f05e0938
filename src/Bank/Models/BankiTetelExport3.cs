namespace Konverter.Bank.Models
{
    /// <summary>
    /// One CSV row of the export with one row per linked payment.
    /// </summary>
    public class BankiTetelExport3 : BankiTetelExport2
    {
        public string PtSorszam1 { get; set; }
        public string PtSorszam2 { get; set; }
        public string PtBizonylatszam { get; set; }
        public string PtParnterNeve { get; set; }
        public string PtOsszeg { get; set; }
        public string PtTipus { get; set; }
        public string PtPartnerkod { get; set; }
    }
}
