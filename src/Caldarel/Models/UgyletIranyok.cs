namespace Konverter.Caldarel.Models;

/// <summary>
/// Older name of the direction values; Beerkezo is the domestic forint direction B.
/// </summary>
public static class UgyletIranyok
{
    public const UgyletIrany Beerkezo = UgyletIrany.B;
}
