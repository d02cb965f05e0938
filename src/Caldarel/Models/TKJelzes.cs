namespace Konverter.Caldarel.Models;

/// <summary>
/// Older name of the booking sides.
/// </summary>
public static class TKJelzes
{
    public const TK Tartozik = TK.Tartozik;
    public const TK Kovetel = TK.Kovetel;
}
