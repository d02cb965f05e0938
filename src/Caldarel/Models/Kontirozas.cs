/*
 * Keeps an invoice's posting lines in insertion order. TetelHozzaadasa appends lines, the short
 * overload leaving the VAT fields empty, while the indexer, Egyenleg and VanAfaParameter read
 * them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Konverter.Caldarel.Models;

/// <summary>
/// Ledger posting lines of one invoice.
/// </summary>
public class Kontirozas
{
    public List<KontirTetel> Tetelek { get; } = new List<KontirTetel>();

    public KontirTetel this[int index] => Tetelek[index];

    public string KerekitesFokszam { get; set; }

    /// <summary>
    /// Debit total minus credit total.
    /// </summary>
    public decimal Egyenleg => Tetelek.Sum(t => t.TK == TK.Tartozik ? t.Osszeg : -t.Osszeg);

    public void TetelHozzaadasa(TK tk, string fokszam, decimal osszeg)
    {
        TetelHozzaadasa(tk, fokszam, osszeg, string.Empty, string.Empty, string.Empty);
    }

    public void TetelHozzaadasa(TK tk, string fokszam, decimal osszeg, string afaIrany, string afaKulcs, string afaGyujto)
    {
        Tetelek.Add(new KontirTetel { TK = tk, FokonyviSzam = fokszam, Osszeg = osszeg, AfaIrany = afaIrany, AfaKulcs = afaKulcs, AfaGyujto = afaGyujto });
    }

    /// <summary>
    /// True when at least one line has a non-empty VAT direction. An empty list gives false.
    /// </summary>
    public bool VanAfaParameter() => Tetelek.Any(t => !string.IsNullOrEmpty(t.AfaIrany));
}
