/*
 * A rule row owned by one Ceg. Its English property names are mapped to Hungarian column names in
 * BankiFeltetelConfiguration, for example Value to Ertek and CompanyId to CegAzon.
 */
namespace Konverter.Data.Entities
{
    public class BankiFeltetel
    {
        public int Id { get; set; }
        public BankiFeltetelOszlopTipus ColumnType { get; set; }
        public MuveletTipus Action { get; set; }
        public TranzakcioTipus TransactionType { get; set; }
        public string Value { get; set; }
        public string LedgerAccount { get; set; }
        public string ReplacementText { get; set; }
        public string Partnerkod { get; set; }
        public virtual string CompanyId { get; set; }
        public virtual Ceg Company { get; set; }
    }
}
