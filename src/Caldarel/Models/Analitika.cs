using System;
using System.Collections.Generic;
using System.Linq;
using Konverter.Core;
using Konverter.Data;

namespace Konverter.Caldarel.Models;

/// <summary>
/// VAT analytics of one invoice: a header and one line per VAT rate (the books hold four).
/// </summary>
public class Analitika
{
    private readonly Szamla szamla;
    private readonly List<AnalitikaTetel> tetelek = new List<AnalitikaTetel>();

    /// <summary>
    /// A header already edited on the invoice is kept; otherwise it is taken from the invoice.
    /// </summary>
    public Analitika(Szamla szamla)
    {
        this.szamla = szamla;
        var elozo = szamla.Analitika;
        if (elozo != null)
        {
            FizetesMod = elozo.FizetesMod;
            Azonosito = elozo.Azonosito;
            PenzforgalmiElszamolas = elozo.PenzforgalmiElszamolas;
            Kisadozo = elozo.Kisadozo;
            AfaKotelezettsegDatuma = elozo.AfaKotelezettsegDatuma;
            SzamviteliTeljesitesDatuma = elozo.SzamviteliTeljesitesDatuma;
            FizetesiHatarido = elozo.FizetesiHatarido;
            return;
        }
        FizetesMod = FizetesModKonvertalasa(szamla.FizetesiMod);
        PenzforgalmiElszamolas = szamla.PenzforgalmiElszamolas ?? false;
        AfaKotelezettsegDatuma = szamla.TeljesitesDatuma;
        FizetesiHatarido = szamla.FizetesiHatarido;
    }

    public FizetesModok FizetesMod { get; set; }
    public string Azonosito { get; set; }
    public decimal Kerekites { get; set; }
    public bool PenzforgalmiElszamolas { get; set; }
    public bool Kisadozo { get; set; }
    public DateTime? AfaKotelezettsegDatuma { get; set; }
    public DateTime? SzamviteliTeljesitesDatuma { get; set; }
    public DateTime? FizetesiHatarido { get; set; }

    /// <summary>
    /// Gross HUF total of the lines plus the rounding.
    /// </summary>
    public decimal BruttoHuf => tetelek.Sum(t => t.BruttoHuf) + Kerekites;
    public decimal AfaHuf => tetelek.Sum(t => t.AfaHuf);
    public int TetelekSzama => tetelek.Count;
    public AnalitikaTetel this[int index] => tetelek[index];
    public IEnumerable<AnalitikaTetel> Tetelek => tetelek;

    /// <summary>
    /// Amounts are in the invoice currency, with the invoice's own HUF amounts beside them. afaGyujto is the
    /// invoice's own side (payable for outgoing, deductible for incoming), masodikAfaGyujto the
    /// other side of a reverse-charge line.
    /// </summary>
    public void HozzaadTetel(string afaKulcs, decimal netto, decimal afa, decimal nettoHuf, decimal afaHuf, string masodikAfaGyujto, string afaGyujto)
    {
        var tetel = new AnalitikaTetel
        {
            AfaKulcs = afaKulcs,
            LevonhatoAfaGyujto = szamla.KimenoSzamla ? masodikAfaGyujto : afaGyujto,
            FizetendoAfaGyujto = szamla.KimenoSzamla ? afaGyujto : masodikAfaGyujto,
            Netto = netto,
            Afa = afa,
            Brutto = netto + afa,
            NettoHuf = nettoHuf,
            AfaHuf = afaHuf
        };
        tetel.BruttoHuf = tetel.NettoHuf + tetel.AfaHuf;
        tetelek.Add(tetel);
    }

    public bool VanForditottAfasTetel() => tetelek.Any(t => t.AfaKulcs == Configurations.AFA_KULCS_FA);

    public bool VanAfaParameter() => tetelek.Any(t => !string.IsNullOrEmpty(t.LevonhatoAfaGyujto) || !string.IsNullOrEmpty(t.FizetendoAfaGyujto));

    public bool KeszpenzJellegu() => FizetesMod == FizetesModok.Keszpenz || FizetesMod == FizetesModok.HalasztottKeszpenz;

    private static FizetesModok FizetesModKonvertalasa(FizetesModTipus? fizetesModTipus)
    {
        switch (fizetesModTipus)
        {
            case FizetesModTipus.KESZPENZ: return FizetesModok.Keszpenz;
            case FizetesModTipus.KARTYA: return FizetesModok.Bankkartya;
            case FizetesModTipus.UTALVANY: return FizetesModok.Utalvany;
            case FizetesModTipus.EGYEB: return FizetesModok.Egyeb;
            default: return FizetesModok.Atutalas;
        }
    }
}
