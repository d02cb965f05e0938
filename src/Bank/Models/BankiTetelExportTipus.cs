/*
 * Names the three export row layouts, one for each export row class.
 */
namespace Konverter.Bank.Models
{
    public enum BankiTetelExportTipus
    {
        BankiTetelExport1,
        BankiTetelExport2,
        BankiTetelExport3
    }
}
