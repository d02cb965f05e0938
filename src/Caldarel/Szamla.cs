/*
 * Holds one invoice: its header data, its totals in the invoice currency and in HUF, its line
 * items, its per-rate summary, and the Analitika and Kontirozas built from it. KimenoSzamla is
 * fixed at construction and decides whether the partner-derived properties read Vevo or Szallito.
 */
using System;
using System.Collections.Generic;
using Konverter.Caldarel.Models;
using Konverter.Data;

namespace Konverter.Caldarel;

/// <summary>
/// One invoice as read from a file or from NAV. The partner fields come from the customer for
/// outgoing invoices and from the supplier for incoming ones.
/// </summary>
public class Szamla
{
    public Szamla(bool kimenoSzamla)
    {
        KimenoSzamla = kimenoSzamla;
    }

    /// <summary>
    /// Get-only, so an invoice cannot change direction after construction.
    /// </summary>
    public bool KimenoSzamla { get; }
    public string Sorszam { get; set; }
    public string Devizanem { get; set; }
    public string ElozmenySzamlaSorszama { get; set; }
    public string Partnerkod { get; set; }
    public string KonyvelesbolAtvettPartnernev { get; set; }
    public DateTime KibocsatasDatuma { get; set; }
    public DateTime? TeljesitesDatuma { get; set; }
    public DateTime? FizetesiHatarido { get; set; }
    public bool Kontirozhato { get; set; }
    public bool Feldolgozhato { get; set; }
    public bool Kihagyva { get; set; }
    public bool ModositoVagyErvenytelenitoSzamla { get; set; }
    public bool Onellenorzes { get; set; }
    public decimal Arfolyam { get; set; }
    public decimal NettoOsszesen { get; set; }
    public decimal NettoHufOsszesen { get; set; }
    public decimal AfaOsszesen { get; set; }
    public decimal AfaHufOsszesen { get; set; }
    public decimal BruttoOsszesen { get; set; }
    public decimal BruttoHufOsszesen { get; set; }
    public SzamlaTipus SzamlaTipus { get; set; }
    public FizetesModTipus? FizetesiMod { get; set; }
    /// <summary>
    /// The outgoing posting reads the cash-basis flag from Analitika, not from this property.
    /// </summary>
    public bool? PenzforgalmiElszamolas { get; set; }
    public UgyletIrany UgyletIrany { get; set; }
    public Szallito Szallito { get; set; }
    public Vevo Vevo { get; set; }
    /// <summary>
    /// Tetelek and Osszesito start empty and cannot be replaced, only filled.
    /// </summary>
    public List<SzamlaTetel> Tetelek { get; } = new List<SzamlaTetel>();
    /// <summary>
    /// Keyed by VAT rate key. KimenoSzamlaKonyveles makes one analytics line and one or two posting
    /// lines for each entry.
    /// </summary>
    public Dictionary<string, OsszesitoSor> Osszesito { get; } = new Dictionary<string, OsszesitoSor>();
    /// <summary>
    /// Left null by the constructor, but KimenoSzamlaKonyveles.Generalas reads it, so it has to be
    /// set before posting.
    /// </summary>
    public Analitika Analitika { get; set; }
    public Kontirozas Kontirozas { get; set; }
    public ICaldarelAdat CaldarelAdat { get; set; }

    /// <summary>
    /// If the selected partner is null, the four derived properties return null instead of
    /// throwing.
    /// </summary>
    private Partner Partner => KimenoSzamla ? Vevo : Szallito;
    public string Adoszam => Partner?.Adoszam;
    public string KozossegiAdoszam => Partner?.KozossegiAdoszam;
    public string HarmadikOrszagbeliAdoazonosito => Partner?.HarmadikOrszagbeliAdoazonosito;
    public string Partnernev => Partner?.Nev;

    /// <summary>
    /// Totals of one VAT rate, in the invoice currency and in HUF.
    /// </summary>
    public class OsszesitoSor
    {
        /// <summary>
        /// Nothing here is derived: Brutto and BruttoHuf are stored on their own, so they equal net
        /// plus VAT only if whoever fills the row makes them so.
        /// </summary>
        public decimal Netto { get; set; }
        public decimal NettoHuf { get; set; }
        public decimal Afa { get; set; }
        public decimal AfaHuf { get; set; }
        public decimal Brutto { get; set; }
        public decimal BruttoHuf { get; set; }
    }
}
