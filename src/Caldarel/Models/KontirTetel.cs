/*
 * One ledger posting line: debit or credit side, account, amount and optional VAT and collector
 * codes.
 */
namespace Konverter.Caldarel.Models;

public class KontirTetel
{
    public TK TK { get; set; }
    public string FokonyviSzam { get; set; }
    public decimal Osszeg { get; set; }
    public string AfaIrany { get; set; }
    public string AfaKulcs { get; set; }
    public string AfaGyujto { get; set; }
    public string Gyujto { get; set; }
}
