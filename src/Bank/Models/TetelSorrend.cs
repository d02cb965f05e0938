namespace Konverter.Bank.Models
{
    /// <summary>
    /// Order of the imported items; the values follow the items of the order combo box.
    /// </summary>
    public enum TetelSorrend
    {
        FajlbanSzereploSorrend,
        FajlbanSzereploSorrendMegforditva,
        TranzakcioDatumaSzerintiSorrend,
        TranzakcioDatumaSzerintiSorrendNapiSorrendMegforditva
    }
}
