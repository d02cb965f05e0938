namespace Konverter.Bank.Views.Interfaces
{
    /// <summary>
    /// Filters of the bank items grid, in the order of the filter combo's items.
    /// </summary>
    public enum Szurok
    {
        NincsSzures,
        NincsFokonyviSzam,
        NincsGyujto,
        Datum,
        PartnerNeve,
        Kozlemeny,
        Osszeg,
        Szoveg,
        Ellenszamla,
        Partnerkod,
        Bankszamlaszam,
        PartnerkodKitoltottDeNincsHozzarendeltSzamla,
        PartnerkodKitoltott,
        VanPenzugyiTeljesitesDeNemNullaAzEgyenleg
    }
}
