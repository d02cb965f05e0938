namespace Konverter.Caldarel.Models;

/// <summary>
/// A row of the books' besz.dbf analytics; Szamla is the analytics serial without padding.
/// </summary>
public class Besz
{
    public string Szamla { get; set; }
}
