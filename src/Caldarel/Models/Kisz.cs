namespace Konverter.Caldarel.Models;

/// <summary>
/// A row of the books' kisz.dbf analytics; Szamla is the analytics serial without padding.
/// </summary>
public class Kisz
{
    public string Szamla { get; set; }
}
