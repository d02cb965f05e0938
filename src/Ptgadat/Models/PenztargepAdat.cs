/*
 * Holds one record's amounts as decimals, along with a nullable string ApSzam, a nullable double
 * ZarasSorszam and a DateTime; unset decimals stay at zero.
 */
using System;

namespace Konverter.Ptgadat.Models;

public class PenztargepAdat
{
    public string? ApSzam { get; set; }
    public double? ZarasSorszam { get; set; }
    public DateTime Datum { get; set; }
    public decimal NapiForgalom { get; set; }
    public decimal Keszpenz { get; set; }
    public decimal Bankkartya { get; set; }
    public decimal Utalvany { get; set; }
    public decimal Egyeb { get; set; }
    public decimal Kerekites { get; set; }
    /// <summary>
    /// Bevetel and Korrekcio use the same five suffixes, 5, 18, 27, Ajt and Tam, so each Bevetel
    /// property has a Korrekcio property with the same suffix.
    /// </summary>
    public decimal Bevetel5 { get; set; }
    public decimal Bevetel18 { get; set; }
    public decimal Bevetel27 { get; set; }
    public decimal BevetelAjt { get; set; }
    public decimal BevetelTam { get; set; }
    public decimal Korrekcio5 { get; set; }
    public decimal Korrekcio18 { get; set; }
    public decimal Korrekcio27 { get; set; }
    public decimal KorrekcioAjt { get; set; }
    public decimal KorrekcioTam { get; set; }
}
