namespace Konverter.Caldarel.Models;

/// <summary>
/// The company's technical user in NAV Online Számla.
/// </summary>
public class TechnikaiFelhasznalo
{
    public string Nev { get; set; }
    public string Jelszo { get; set; }
    public string Alairokulcs { get; set; }
}
