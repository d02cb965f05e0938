/*
 * Plain address holder whose ToString uses only Iranyitoszam, Helyseg and TovabbiCimAdatok; the
 * other nine fields never appear in that text.
 */
namespace Konverter.Caldarel.Models;

public class Cim
{
    public string OrszagKod { get; set; }
    public string Orszag { get; set; }
    public string Iranyitoszam { get; set; }
    public string Helyseg { get; set; }
    public string KozteruletNev { get; set; }
    public string KozteruletJelleg { get; set; }
    public string Hazszam { get; set; }
    public string Epulet { get; set; }
    public string Lepcsohaz { get; set; }
    public string Emelet { get; set; }
    public string Ajto { get; set; }
    public string TovabbiCimAdatok { get; set; }

    public override string ToString()
    {
        // Null parts print as empty, so a Cim with no values set yields " , ".
        return $"{Iranyitoszam} {Helyseg}, {TovabbiCimAdatok}";
    }
}
