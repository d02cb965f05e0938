/*
 * Has the same shape as Felbesz without Szallszam, Hulladek, Hull65 and Hull65fel, and like it
 * only carries values through settable properties.
 */
using System;

namespace Konverter.Core.Dbf;

/// <summary>
/// A forint outgoing analytics record of felkisz.dbf (the counterpart of Felbesz).
/// </summary>
public class Felkisz
{
    public string Szamla { get; set; }
    public string Vsz { get; set; }
    public string Vsznev { get; set; }
    public string Azon { get; set; }
    public string Folytelj { get; set; }
    public DateTime? Szteljd { get; set; }
    public DateTime? Teljdat { get; set; }
    /// <summary>
    /// Unlike the other dates here, Kibdat is a non-nullable DateTime, so a record that never sets
    /// it carries DateTime.MinValue rather than null.
    /// </summary>
    public DateTime Kibdat { get; set; }
    public DateTime? Esedat { get; set; }
    public string Fizmod { get; set; }
    /// <summary>
    /// The 1 to 4 suffixes tie Afakod, Alap, Afa and Afagykod into four parallel slots, as in
    /// Felbesz; unset amounts read 0.
    /// </summary>
    public string Afakod1 { get; set; }
    public string Afakod2 { get; set; }
    public string Afakod3 { get; set; }
    public string Afakod4 { get; set; }
    public decimal Alap1 { get; set; }
    public decimal Alap2 { get; set; }
    public decimal Alap3 { get; set; }
    public decimal Alap4 { get; set; }
    public decimal Afa1 { get; set; }
    public decimal Afa2 { get; set; }
    public decimal Afa3 { get; set; }
    public decimal Afa4 { get; set; }
    public string Afagykod1 { get; set; }
    public string Afagykod2 { get; set; }
    public string Afagykod3 { get; set; }
    public string Afagykod4 { get; set; }
    public decimal Vegossz { get; set; }
    public decimal Kerekit { get; set; }
    public bool Pfszla { get; set; }
    public bool Afa132 { get; set; }
    public bool M65kjel { get; set; }
    public bool Atlepett { get; set; }
    public bool Onrev { get; set; }
}
