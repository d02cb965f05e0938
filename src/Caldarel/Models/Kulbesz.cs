namespace Konverter.Caldarel.Models;

/// <summary>
/// A row of the books' kulbesz.dbf analytics; Szamla is the analytics serial without padding.
/// </summary>
public class Kulbesz
{
    public string Szamla { get; set; }
}
