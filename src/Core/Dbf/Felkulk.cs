/*
 * Mirrors Felkulb for the outgoing side as a plain property bag, without Szallszam, Hulladek, the
 * Devossz group and the Eafagyl codes, but keeping the currency fields and four VAT slots.
 */
using System;

namespace Konverter.Core.Dbf;

/// <summary>
/// A foreign-currency outgoing analytics record of felkulk.dbf (the counterpart of Felkulb).
/// </summary>
public class Felkulk
{
    public string Szamla { get; set; }
    public string Vsz { get; set; }
    public string Vsznev { get; set; }
    public string Azon { get; set; }
    public string Folytelj { get; set; }
    public DateTime? Szteljd { get; set; }
    public DateTime? Teljdat { get; set; }
    /// <summary>
    /// Kibdat is a non-nullable DateTime here, so an unset record carries DateTime.MinValue instead
    /// of null, unlike the nullable Szteljd, Teljdat and Esedat.
    /// </summary>
    public DateTime Kibdat { get; set; }
    public DateTime? Esedat { get; set; }
    public string Fizmod { get; set; }
    public string Bankkod { get; set; }
    public string Penznem { get; set; }
    public decimal Arfolyam { get; set; }
    public decimal Arfegys { get; set; }
    public string Ezbelf { get; set; }
    /// <summary>
    /// Suffix n ties Afakod n, Devalap n, Devafa n, Ftossz n and Eafagyf n into one of four slots.
    /// </summary>
    public string Afakod1 { get; set; }
    public string Afakod2 { get; set; }
    public string Afakod3 { get; set; }
    public string Afakod4 { get; set; }
    public decimal Devalap1 { get; set; }
    public decimal Devalap2 { get; set; }
    public decimal Devalap3 { get; set; }
    public decimal Devalap4 { get; set; }
    public decimal Devafa1 { get; set; }
    public decimal Devafa2 { get; set; }
    public decimal Devafa3 { get; set; }
    public decimal Devafa4 { get; set; }
    public decimal Ftossz1 { get; set; }
    public decimal Ftossz2 { get; set; }
    public decimal Ftossz3 { get; set; }
    public decimal Ftossz4 { get; set; }
    /// <summary>
    /// The Vegoft and Vegossz totals are stored independently of the slot values; nothing here
    /// derives or checks them.
    /// </summary>
    public decimal Vegoft { get; set; }
    public decimal Vegossz { get; set; }
    public decimal Szafaft { get; set; }
    public string Eafagyf1 { get; set; }
    public string Eafagyf2 { get; set; }
    public string Eafagyf3 { get; set; }
    public string Eafagyf4 { get; set; }
    public bool Pfszla { get; set; }
    public bool M65kjel { get; set; }
    public bool Atlepett { get; set; }
    public bool Pu65onell { get; set; }
}
