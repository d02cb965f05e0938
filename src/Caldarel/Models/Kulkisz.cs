namespace Konverter.Caldarel.Models;

/// <summary>
/// A row of the books' kulkisz.dbf analytics; Szamla is the analytics serial without padding.
/// </summary>
public class Kulkisz
{
    public string Szamla { get; set; }
}
