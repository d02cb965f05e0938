/*
 * Holds the invoices of one processing screen and the data read from the books, and prepares them
 * for posting. AtveszAdatokatKonyvelesbol loads the books' tables. The partner methods need its
 * partner table to copy partner codes and ledger accounts onto invoices. GeneralKonyveles builds
 * each invoice's analytics and postings, which KerekitKeszpenzesSzamlak and the checks then read.
 * The KimenoSzamlaFeldolgozas flag, fixed at construction, picks buyer or supplier, the customer
 * or supplier table, and the outgoing or incoming posting generator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Konverter.Caldarel.Presenter;
using Konverter.Core;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel.Models;

/// <summary>
/// The invoices of one processing screen: data taken over from the books, partner codes,
/// generated analytics and postings, and the checks before posting.
/// </summary>
public class SzamlakFeldolgozasaModel : ISzamlakFeldolgozasaModel
{
    private const string Huf = "HUF";

    public SzamlakFeldolgozasaModel(Ceg ceg, bool kimenoSzamlaFeldolgozas)
    {
        Ceg = ceg;
        KimenoSzamlaFeldolgozas = kimenoSzamlaFeldolgozas;
    }

    public Ceg Ceg { get; }
    public bool KimenoSzamlaFeldolgozas { get; }
    public KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; private set; } = new KonyvelesbolAtvettAdatok();
    public SzamlaSortableBindingList Szamlak { get; } = new SzamlaSortableBindingList();
    public bool KonyvelesGeneralva { get; set; }
    /// <summary>
    /// The timestamp to the second keeps export names of one company and direction apart.
    /// </summary>
    public string ExportFajlNev => $"{Ceg.Id}_{(KimenoSzamlaFeldolgozas ? "kimeno" : "bejovo")}_szamlak_{DateTime.Now:yyyyMMddHHmmss}";
    public bool ArbevetelBontvaFizetesiModSzerint { get; set; }
    public bool HasznalKonyvelesbolAtvettFokszam { get; set; }
    public List<GyujtoDbfRekord> GyujtoDbfRekordok { get; private set; } = new List<GyujtoDbfRekord>();
    public List<FokszamDbfRekord> FokszamDbfRekordok { get; private set; } = new List<FokszamDbfRekord>();

    /// <summary>
    /// Invoices to be posted must be processable and not skipped; the checks below look only at
    /// these.
    /// </summary>
    private IEnumerable<Szamla> FeladandoSzamlak => Szamlak.Where(sz => sz.Feldolgozhato && !sz.Kihagyva);

    /// <summary>
    /// The buyer for outgoing processing, the supplier for incoming.
    /// </summary>
    private Partner PartnerA(Szamla szamla) => KimenoSzamlaFeldolgozas ? szamla.Vevo : szamla.Szallito;

    private DataTable PartnerTabla => KimenoSzamlaFeldolgozas ? KonyvelesbolAtvettAdatok.VevoDbf : KonyvelesbolAtvettAdatok.SzallDbf;

    public void AtveszAdatokatKonyvelesbol(IDbfReaderService dbfReaderService)
    {
        string utvonal = Ceg.KonyvelesiAllomanyEleresiUtvonala;
        var program = Ceg.Konyveloprogram;
        // The DOS single-entry program keeps no foreign-currency analytics.
        bool devizas = program != CalsaVelAzonosito.Ujegysz;
        var adatok = new KonyvelesbolAtvettAdatok
        {
            VevoDbf = Segedprogramok.BeolvasVevoDbf(utvonal, program),
            SzallDbf = Segedprogramok.BeolvasSzallDbf(utvonal, program),
            SorszamDbf = Segedprogramok.BeolvasSorszamDbf(utvonal, program),
            NfDbf = Segedprogramok.BeolvasNfDbf(utvonal, program),
            KiszDbf = Segedprogramok.BeolvasKiszDbf(utvonal, program),
            BeszDbf = Segedprogramok.BeolvasBeszDbf(utvonal, program),
            KulkiszDbf = devizas ? Segedprogramok.BeolvasKulkiszDbf(utvonal, program) : new DataTable(),
            KulbeszDbf = devizas ? Segedprogramok.BeolvasKulbeszDbf(utvonal, program) : new DataTable(),
        };
        var partnerTabla = KimenoSzamlaFeldolgozas ? adatok.VevoDbf : adatok.SzallDbf;
        // The highest numeric partner code in the table. Non-numeric codes count as 0, and an
        // empty table gives 0.
        adatok.UtoljaraKiosztottPartnerKod = partnerTabla.AsEnumerable()
            .Select(r => int.TryParse(Ertek(r, "vsz"), out var kod) ? kod : 0).DefaultIfEmpty(0).Max();
        FokszamDbfRekordok = dbfReaderService.FokszamDbfBeolvasasa(utvonal);
        GyujtoDbfRekordok = dbfReaderService.GyujtoDbfBeolvasasa(utvonal);
        // The new data replaces the old only after every table has been read, so a failed read
        // keeps the previous data.
        KonyvelesbolAtvettAdatok = adatok;
    }

    private static string Ertek(DataRow sor, string oszlop)
    {
        // A missing column or a DBNull gives an empty string; other values are trimmed.
        return sor.Table.Columns.Contains(oszlop) && !sor.IsNull(oszlop) ? sor[oszlop].ToString().Trim() : string.Empty;
    }

    private bool AzonosPartner(Partner partner, DataRow sor)
    {
        // A row matches when any of the three tax identifiers matches, checked in this order.
        return Segedprogramok.AzonosAdoszam(partner.Adoszam, Ertek(sor, "adoszam"), true)
            || Segedprogramok.AzonosAdoszam(partner.KozossegiAdoszam, Ertek(sor, "euadosz"))
            || Segedprogramok.AzonosAdoszam(partner.HarmadikOrszagbeliAdoazonosito, Ertek(sor, "adosz3o"));
    }

    /// <summary>
    /// Fills the partner code of each invoice without one from the partner of the books with the
    /// same tax number; a private person is matched by name.
    /// </summary>
    public void FeltoltPartnerAdatok()
    {
        // Without loaded books data there is nothing to match against.
        if (PartnerTabla == null)
            return;
        // Only processable invoices that have no partner code yet are filled; codes already
        // present are kept.
        foreach (var szamla in Szamlak.Where(sz => sz.Feldolgozhato && string.IsNullOrWhiteSpace(sz.Partnerkod)))
        {
            var partner = PartnerA(szamla);
            // The first row with a matching tax identifier wins. Only a private person with no
            // such row is matched by name, trimmed and compared case-insensitively.
            var sor = PartnerTabla.AsEnumerable().FirstOrDefault(r => AzonosPartner(partner, r))
                ?? (partner.Maganszemely ? PartnerTabla.AsEnumerable().FirstOrDefault(r => string.Equals(Ertek(r, "vsznev"), partner.Nev?.Trim(), StringComparison.CurrentCultureIgnoreCase)) : null);
            if (sor != null)
                FrissitPartnerAdat(szamla, sor);
        }
    }

    public void FrissitPartnerAdat(DataRow partner)
    {
        // Applies one partner row to every invoice whose partner matches it by tax identifier. It
        // also reaches invoices that already have a code or are not processable.
        foreach (var szamla in Szamlak.Where(sz => AzonosPartner(PartnerA(sz), partner)))
            FrissitPartnerAdat(szamla, partner);
    }

    public void FrissitPartnerAdat(Szamla kivalasztottSzamla, DataRow partner)
    {
        // Overwrites the code, the name taken from the books, and both ledger accounts. Empty
        // columns give empty strings, and HozzaadFelvevo then falls back to the posting lines for
        // those accounts.
        kivalasztottSzamla.Partnerkod = Ertek(partner, "vsz");
        kivalasztottSzamla.KonyvelesbolAtvettPartnernev = Ertek(partner, "vsznev");
        var szamlaPartner = PartnerA(kivalasztottSzamla);
        szamlaPartner.FokonyviSzamla = Ertek(partner, "fokszam");
        szamlaPartner.Ellenszamla = Ertek(partner, "fokszam2");
    }

    public void FrissitFokonyviSzam(KontirTetel kontirTetel, DataRowView fokonyiSzam)
    {
        kontirTetel.FokonyviSzam = fokonyiSzam["fokszam"].ToString().Trim();
    }

    public void GeneralKonyveles(bool arbevetelBontvaFizetesiModSzerint, bool hasznalKonyvelesbolAtvettFokszam, bool afaMentesTetelekFeladasaAfaParameterekNelkul)
    {
        ArbevetelBontvaFizetesiModSzerint = arbevetelBontvaFizetesiModSzerint;
        HasznalKonyvelesbolAtvettFokszam = hasznalKonyvelesbolAtvettFokszam;
        // Every processable invoice is regenerated, skipped ones included, which replaces earlier
        // analytics and postings.
        foreach (var szamla in Szamlak.Where(sz => sz.Feldolgozhato))
        {
            // Exempt-only invoices may be posted without VAT parameters when the option is set.
            bool afaParameterNelkul = afaMentesTetelekFeladasaAfaParameterekNelkul && szamla.AfaHufOsszesen == 0;
            var (analitika, kontirozas) = KimenoSzamlaFeldolgozas
                ? new KimenoSzamlaKonyveles(Ceg, szamla, arbevetelBontvaFizetesiModSzerint, hasznalKonyvelesbolAtvettFokszam) { AfaParametNelkulGeneralas = afaParameterNelkul }.Generalas()
                : new BejovoSzamlaKonyveles(Ceg, szamla) { AfaParametNelkulGeneralas = afaParameterNelkul }.Generalas();
            szamla.Analitika = analitika;
            // When the company does not allow postings for this direction, the invoice gets an
            // empty posting list and only its analytics is used.
            szamla.Kontirozas = KontirozhatoSzamla() ? kontirozas : new Kontirozas();
        }
        KonyvelesGeneralva = true;
    }

    /// <summary>
    /// Rounds the gross total of HUF cash invoices to 5 forints: the analytics gets the rounding,
    /// the first posting line the rounded amount and the rounding account the difference.
    /// </summary>
    public void KerekitKeszpenzesSzamlak()
    {
        foreach (var szamla in Szamlak.Where(sz => sz.Feldolgozhato && sz.Devizanem == Huf && sz.Analitika != null && sz.Analitika.KeszpenzJellegu()))
        {
            // The rounding difference is added to the analytics rounding even when the invoice has
            // no posting lines.
            decimal kerekites = Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(szamla.Analitika.BruttoHuf);
            if (kerekites == 0)
                continue;
            szamla.Analitika.Kerekites += kerekites;
            if (szamla.Kontirozas == null || szamla.Kontirozas.Tetelek.Count == 0)
                continue;
            var elso = szamla.Kontirozas.Tetelek[0];
            // The first line and a new line on the opposite side both change by the same amount.
            // Debit and credit therefore move together and Egyenleg keeps its value: a debit first
            // line of 1272 with a difference of -2 becomes 1270 against a credit of -2.
            elso.Osszeg += kerekites;
            szamla.Kontirozas.TetelHozzaadasa(elso.TK == TK.Tartozik ? TK.Kovetel : TK.Tartozik, Ceg.KerekitesiKulonbozetFokszam, kerekites);
        }
    }

    public void MentCsvbe(string utonal)
    {
        // Fields are joined with semicolons as they are. Dates are written as yyyy.MM.dd, and
        // missing dates give empty fields.
        var sb = new StringBuilder("Sorszám;Partnerkód;Partnernév;Adószám;Kibocsátás;Teljesítés;Fizetési határidő;Devizanem;Nettó;Áfa;Bruttó;Bruttó HUF;Kihagyva\r\n");
        foreach (var sz in Szamlak)
        {
            sb.AppendLine(string.Join(";", sz.Sorszam, sz.Partnerkod, sz.Partnernev, sz.Adoszam, sz.KibocsatasDatuma.ToString("yyyy.MM.dd"),
                sz.TeljesitesDatuma?.ToString("yyyy.MM.dd"), sz.FizetesiHatarido?.ToString("yyyy.MM.dd"), sz.Devizanem,
                sz.NettoOsszesen, sz.AfaOsszesen, sz.BruttoOsszesen, sz.BruttoHufOsszesen, sz.Kihagyva ? "I" : "N"));
        }
        // The file is written in the system's default ANSI code page.
        File.WriteAllText(utonal, sb.ToString(), Encoding.Default);
    }

    /// <summary>
    /// Also true when there are no processable invoices at all.
    /// </summary>
    public bool KihagyasraJeloltMindenSzamla() => !FeladandoSzamlak.Any();

    public bool VanNemKitoltottPartnerkod() => FeladandoSzamlak.Any(sz => string.IsNullOrWhiteSpace(sz.Partnerkod));

    /// <summary>
    /// Only checked when postings are allowed; invoices without postings are ignored.
    /// </summary>
    public bool ElterTartozikEsKovetelOldal() => KontirozhatoSzamla() && FeladandoSzamlak.Any(sz => sz.Kontirozas != null && sz.Kontirozas.Egyenleg != 0);

    /// <summary>
    /// The analytics total differs from the partner (first) posting line.
    /// </summary>
    public bool ElterAnalitikaEsKonyveles()
    {
        // Compares the first posting line with the analytics HUF gross. Invoices with an empty
        // analytics or no posting lines are ignored.
        return KontirozhatoSzamla() && FeladandoSzamlak.Any(sz => sz.Analitika != null && sz.Analitika.TetelekSzama > 0
            && sz.Kontirozas != null && sz.Kontirozas.Tetelek.Count > 0 && sz.Kontirozas[0].Osszeg != sz.Analitika.BruttoHuf);
    }

    public void BetoltTesztSzamlak()
    {
        Szamlak.Clear();
        // Replaces the list with two HUF invoices: 10000 net plus 2700 VAT by transfer, and 1000
        // net plus 50 VAT in cash.
        Szamlak.Add(TesztSzamla("TESZT-1", 10000m, 2700m, Configurations.AFA_KULCS_27, FizetesModTipus.UTALAS));
        Szamlak.Add(TesztSzamla("TESZT-2", 1000m, 50m, Configurations.AFA_KULCS_05, FizetesModTipus.KESZPENZ));
    }

    private Szamla TesztSzamla(string sorszam, decimal netto, decimal afa, string afaKulcs, FizetesModTipus fizetesMod)
    {
        var partner = new Cim { Iranyitoszam = "1111", Helyseg = "Budapest", TovabbiCimAdatok = "Teszt utca 1." };
        var szamla = new Szamla(KimenoSzamlaFeldolgozas)
        {
            Sorszam = sorszam, KibocsatasDatuma = DateTime.Today, TeljesitesDatuma = DateTime.Today, FizetesiHatarido = DateTime.Today.AddDays(8),
            Devizanem = Huf, Arfolyam = 1, FizetesiMod = fizetesMod, SzamlaTipus = SzamlaTipus.Normal, Kontirozhato = true, Feldolgozhato = true,
            Vevo = new Vevo { Nev = "Teszt Vevő Kft.", Adoszam = "11111111-2-41", Tipus = PartnerTipus.BelfoldiAdoalany, Cim = partner },
            Szallito = new Szallito { Nev = "Teszt Szállító Kft.", Adoszam = "22222222-2-42", Tipus = PartnerTipus.BelfoldiAdoalany, Cim = partner },
            NettoOsszesen = netto, NettoHufOsszesen = netto, AfaOsszesen = afa, AfaHufOsszesen = afa, BruttoOsszesen = netto + afa, BruttoHufOsszesen = netto + afa
        };
        szamla.Osszesito.Add(afaKulcs, new Szamla.OsszesitoSor { Netto = netto, NettoHuf = netto, Afa = afa, AfaHuf = afa, Brutto = netto + afa, BruttoHuf = netto + afa });
        szamla.Tetelek.Add(new SzamlaTetel { Megnevezes = "Teszt tétel", Mennyiseg = 1, Mertekegyseg = "db", Egysegar = netto, Osszeg = netto, Adomertek = afaKulcs });
        // The analytics is built from the invoice, while the postings stay empty until
        // GeneralKonyveles runs.
        szamla.Analitika = new Analitika(szamla);
        szamla.Kontirozas = new Kontirozas();
        return szamla;
    }

    /// <summary>
    /// Loads NAV v3 invoice data files; each file that cannot be read gives one message.
    /// </summary>
    public List<string> BetoltTesztSzamlak(string[] fajlNevek)
    {
        var hibak = new List<string>();
        var serializer = new XmlSerializer(typeof(InvoiceData));
        foreach (var fajlNev in fajlNevek)
        {
            try
            {
                using (var stream = File.OpenRead(fajlNev))
                {
                    // Invoices that load are added to the list already shown; it is not cleared
                    // first.
                    Szamlak.Add(CaldarelSegedprogramok.GetSzamla((InvoiceData)serializer.Deserialize(stream), KimenoSzamlaFeldolgozas));
                }
            }
            catch (Exception exc)
            {
                // XmlSerializer wraps parse errors in an exception, so the inner message is
                // preferred as the more telling one.
                hibak.Add($"{Path.GetFileName(fajlNev)}: {exc.InnerException?.Message ?? exc.Message}");
            }
        }
        return hibak;
    }

    public void FeltoltSzamlak(CaldarelAdatSortableBindingList caldarelAdatok)
    {
        Szamlak.Clear();
        foreach (var adat in caldarelAdatok)
            Szamlak.Add(CaldarelSegedprogramok.GetSzamla(adat, KimenoSzamlaFeldolgozas, false));
        // New invoices have no postings yet, so the generated flag is reset.
        KonyvelesGeneralva = false;
    }

    public void HozzadSzamlakhoz(Szamla szamla)
    {
        Szamlak.Add(szamla);
    }

    public bool KonyvelhetoCsakPenztarNaplora(Szamla szamla)
    {
        // Only HUF cash invoices with analytics qualify, and only when the company posts cash
        // invoices to the cash journal alone.
        return Ceg.KpSzamlaKonyvelesMod == KpSzamlaKonyvelesMod.RogzitesCsakPenztarNaplora && szamla.Devizanem == Huf
            && szamla.Analitika != null && szamla.Analitika.KeszpenzJellegu();
    }

    public void FeltoltFixPartnerkoddal()
    {
        // Every invoice with a blank code gets the company's fixed code, whatever its processable
        // or skipped state.
        foreach (var szamla in Szamlak.Where(sz => string.IsNullOrWhiteSpace(sz.Partnerkod)))
            szamla.Partnerkod = Ceg.InternetesVevokKodja;
    }

    public bool KontirozhatoSzamla() => KimenoSzamlaFeldolgozas ? Ceg.KontirGeneralhatoKimenoSzamlakhoz : Ceg.KontirGeneralhatoBejovoSzamlakhoz;

    /// <summary>
    /// Marks the downloaded NAV rows that are already in the books as Konyvelt.
    /// </summary>
    public void FrissitCaldarelAdatokAllapotat()
    {
        bool valtozott = false;
        if (KimenoSzamlaFeldolgozas)
        {
            // Only rows still in the downloaded state are checked against the books; rows already
            // marked stay untouched.
            foreach (var adat in Ceg.CaldarelAdatok.Where(a => a.Allapot == CaldarelAdatAllapot.Letoltott && CaldarelSegedprogramok.KonyveltKimenoSzamla(Ceg.Konyveloprogram, KonyvelesbolAtvettAdatok, a)))
            {
                adat.Allapot = CaldarelAdatAllapot.Konyvelt;
                valtozott = true;
            }
        }
        else
        {
            foreach (var adat in Ceg.BejovoSzamlak.Where(a => a.Allapot == CaldarelAdatAllapot.Letoltott && CaldarelSegedprogramok.KonyveltBejovoSzamla(Ceg.Konyveloprogram, KonyvelesbolAtvettAdatok, a)))
            {
                adat.Allapot = CaldarelAdatAllapot.Konyvelt;
                valtozott = true;
            }
        }
        // The database is saved once, and only if at least one row changed.
        if (valtozott)
            KonverterDbContext.GetDb().SaveChanges();
    }

    /// <summary>
    /// A VAT period (month) is closed once its return is due, on the 20th of the next month.
    /// </summary>
    public List<Szamla> LezartAfaIdoszakatoErintoSzamlakLekerese()
    {
        return FeladandoSzamlak.Where(sz =>
        {
            // The VAT obligation date is used first, then the completion date, then the issue
            // date.
            var datum = sz.Analitika?.AfaKotelezettsegDatuma ?? sz.TeljesitesDatuma ?? sz.KibocsatasDatuma;
            // An invoice of month M counts once today is past the 20th of month M+1. AddMonths
            // carries December into January of the next year.
            return DateTime.Today > new DateTime(datum.Year, datum.Month, 20).AddMonths(1);
        }).ToList();
    }
}
