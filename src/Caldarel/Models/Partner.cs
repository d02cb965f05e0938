namespace Konverter.Caldarel.Models;

public class Partner
{
    public PartnerTipus Tipus { get; set; }
    public bool Maganszemely => Tipus == PartnerTipus.Maganszemely;
    public string Nev { get; set; }
    public string Adoszam { get; set; }
    public string KozossegiAdoszam { get; set; }
    public string HarmadikOrszagbeliAdoazonosito { get; set; }
    public Cim Cim { get; set; }
    /// <summary>
    /// Partner and counter ledger accounts, taken from the books or from the first posting lines.
    /// </summary>
    public string FokonyviSzamla { get; set; }
    public string Ellenszamla { get; set; }
}
