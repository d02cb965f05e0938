/*
 * Has the same properties as Felszall minus Csopszam, Banksz95, Szvkulf and Swift, kept as plain
 * settable values.
 */
namespace Konverter.Core.Dbf;

/// <summary>
/// A customer profile record of felvevo.dbf (the customer counterpart of Felszall).
/// </summary>
public class Felvevo
{
    public string Vsz { get; set; }
    public string Vsznev { get; set; }
    public string Fokszam { get; set; }
    public string Fokszam2 { get; set; }
    public string Irszam { get; set; }
    public string Helyseg { get; set; }
    public string Utca { get; set; }
    public string Kozter { get; set; }
    public string Hazszam { get; set; }
    public string Epulet { get; set; }
    public string Lepcso { get; set; }
    public string Emelet { get; set; }
    public string Ajto { get; set; }
    public string Adoszam { get; set; }
    public string Euadosz { get; set; }
    /// <summary>
    /// Esehany reads 0 and Pzforg false when unset, while the string fields stay null.
    /// </summary>
    public decimal Esehany { get; set; }
    public string Esemnap { get; set; }
    public string Jfizmod { get; set; }
    public bool Pzforg { get; set; }
    public string ISO3166 { get; set; }
    public string Maganszem { get; set; }
}
