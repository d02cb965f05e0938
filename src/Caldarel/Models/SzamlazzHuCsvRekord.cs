/*
 * Carries one line item of an invoice. The invoice-level columns (number, dates, buyer, totals)
 * sit beside the Tetel-prefixed item columns, so records of the same invoice share them. Columns
 * typed as DateTime or decimal hold converted values, while the rest keep their text as read and
 * leave any conversion to the code that uses the record.
 */
using System;

namespace Konverter.Caldarel.Models;

/// <summary>
/// One row (one line item) of the invoicing-service CSV export.
/// </summary>
public class SzamlazzHuCsvRekord
{
    public string Szamlaszam { get; set; }
    public string SzamlaTipus { get; set; }
    public string HivatkozasiSzamlaszam { get; set; }
    /// <summary>
    /// SzamlaKelte is not nullable, unlike TeljIdopontja and FizHatarido, so a record cannot mark
    /// its issue date as missing.
    /// </summary>
    public DateTime SzamlaKelte { get; set; }
    public DateTime? TeljIdopontja { get; set; }
    public DateTime? FizHatarido { get; set; }
    public string FizetesModja { get; set; }
    public string Rendelesszam { get; set; }
    public string Nyelv { get; set; }
    public string Devizanem { get; set; }
    public string ArfolyamBank { get; set; }
    public decimal Arfolyam { get; set; }
    public string VevoNeve { get; set; }
    public string VevoAzonosito { get; set; }
    public string VevoOrszaga { get; set; }
    public string VevoIrsz { get; set; }
    public string VevoVaros { get; set; }
    public string VevoUtca { get; set; }
    public string VevoAdoszam { get; set; }
    public string VevoAdoszamEU { get; set; }
    public decimal NettoOsszesen { get; set; }
    public decimal AfaOsszesen { get; set; }
    public decimal BruttoOsszesen { get; set; }
    /// <summary>
    /// KifizetettOsszeg is text, unlike the decimal totals, so a blank or non-numeric cell still
    /// fits in the record.
    /// </summary>
    public string KifizetettOsszeg { get; set; }
    public string KifizetesDatuma { get; set; }
    public string FokonyvVevo { get; set; }
    public string FokonyvVevoAzonosito { get; set; }
    public string FokonyviDatum { get; set; }
    public string Futarceg { get; set; }
    public string TermekSzolgaltatas { get; set; }
    public string TermekSzolgaltatasAzonosito { get; set; }
    /// <summary>
    /// Mennyiseg is decimal, so fractional quantities are held exactly.
    /// </summary>
    public decimal Mennyiseg { get; set; }
    public string MennyisegiEgyseg { get; set; }
    public decimal NettoEgysegar { get; set; }
    public string Afakulcs { get; set; }
    public decimal TetelNettoErtek { get; set; }
    public decimal TetelAfaErtek { get; set; }
    public decimal TetelBruttoErtek { get; set; }
    public string TetelArbevetelFokonyv { get; set; }
    public string TetelArbevetelAfa { get; set; }
    public string TetelGazdasagiEsemeny { get; set; }
    public string TetelAfaGazdasagiEsemeny { get; set; }
    public string TetelMegjegyzes { get; set; }
    public string TetelArresAfaalap { get; set; }
    public string FolyamatosTeljesites { get; set; }
    public string ElszamolasiIdoszakKezdete { get; set; }
    public string ElszamolasiIdoszakVege { get; set; }
    public string AfaTipus { get; set; }
    public string VevoCsopAdoszam { get; set; }
}
