/*
 * One invoice line: description, advance flag, quantity, unit, amount, unit price and tax rate.
 */
namespace Konverter.Caldarel.Models;

public class SzamlaTetel
{
    public string Megnevezes { get; set; }
    public bool Eloleg { get; set; }
    public decimal Mennyiseg { get; set; }
    public string Mertekegyseg { get; set; }
    public decimal Osszeg { get; set; }
    public decimal Egysegar { get; set; }
    public string Adomertek { get; set; }
}
