/*
 * Builds the records for posting outgoing invoices to the books and writes them to DBF files in
 * two steps. A Generalasa method fills the private lists from the invoices that are not skipped.
 * The matching FajlokLetrehozasa method then passes those same lists to DbfFajlGeneralo, so it
 * must run after generation. Each generation method clears the lists it fills and advances the
 * serial counters in the given FeladasBeallitas once per invoice, leaving them one past the last
 * serial used. Counts, results and collision checks read the current list sizes, so they describe
 * the last generation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Konverter.Core;
using Konverter.Core.Dbf;
using Konverter.Core.Models;
using Konverter.Data;
using Konverter.Data.Entities;

namespace Konverter.Caldarel.Models;

/// <summary>
/// Posts outgoing invoices: customer profiles (felvevo), forint and foreign-currency analytics
/// (felkisz, felkulk) and, with postings, journal headers and lines (felnf, felnt). Forint
/// invoices go to the forint analytics, every other currency to the foreign-currency one.
/// </summary>
public class KimenoSzamlaFeladasModel : FeladasModel, ISzamlaFeladasModel, IBaseModel
{
    /// <summary>
    /// In double entry this code sends an invoice to the forint analytics; any other value, null
    /// included, sends it to the foreign-currency analytics. Single entry sends every invoice to
    /// the forint analytics.
    /// </summary>
    private const string Huf = "HUF";
    /// <summary>
    /// These lists are filled by the generation methods and read by the file writers and the
    /// counters. A generation clears the lists it uses before filling them, so records do not pile
    /// up over repeated runs.
    /// </summary>
    private readonly List<Felvevo> felvevoList = new List<Felvevo>();
    private readonly List<Felkisz> felkiszList = new List<Felkisz>();
    private readonly List<Felkulk> felkulkList = new List<Felkulk>();
    private readonly List<Felnf> felnfList = new List<Felnf>();
    private readonly List<Felnt> felntList = new List<Felnt>();

    public KimenoSzamlaFeladasModel(Ceg ceg, SzamlaSortableBindingList szamlak, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok)
        : base(ceg, szamlak, konyvelesbolAtvettAdatok)
    {
        // Read once from the company setting when the object is built. A later change to
        // Ceg.KonyvelesFeladasMod does not affect this instance.
        FeladasCsakAnalitikaba = Ceg.KonyvelesFeladasMod == KonyvelesFeladasMod.KontirNelkul;
    }

    public bool FeladasCsakAnalitikaba { get; }
    public bool KimenoSzamlaFeladas => true;
    /// <summary>
    /// Each analytics list holds one record per invoice, so these counts are the numbers of forint
    /// and foreign-currency invoices in the last generation.
    /// </summary>
    public int FeladandoForintosSzamlakSzama => felkiszList.Count;
    public int FeladandoDevizasSzamlakSzama => felkulkList.Count;

    /// <summary>
    /// A new result is built from the current list sizes each time this is read. The journal line
    /// list is not counted.
    /// </summary>
    public FeladasEredmenye FeladasEredmenye => new FeladasEredmenye
    {
        FelvevoDbfTetelekSzama = felvevoList.Count,
        FelkiszDbfTetelekSzama = felkiszList.Count,
        FelkulkDbfTetelekSzama = felkulkList.Count,
        FelnfDbfTetelekSzama = felnfList.Count
    };

    /// <summary>
    /// The filter picks the row of the books' sorszam table whose mezo column names the forint or
    /// the foreign-currency analytics.
    /// </summary>
    public string GetForintosKezdoSzamlasorszam() => KezdoSzamlaSorszam("mezo= 'szamla'", Program.ForintosAnalitikaKezdoSorszam);

    public string GetDevizasKezdoSzamlaSorszam() => KezdoSzamlaSorszam("mezo= 'kszamla'", Program.DevizasAnalitikaKezdoSorszam);

    /// <summary>
    /// The next free serial after the one in the books' sorszam table, or the default.
    /// </summary>
    private string KezdoSzamlaSorszam(string szuro, decimal alapertelmezett)
    {
        try
        {
            // Takes the sorszam of the first matching row and adds one, so a stored 1041 gives
            // 1042. Any exception falls back to the default, for example no matching row, a
            // missing table or a value that does not parse as decimal.
            return (decimal.Parse(konyvelesbolAtvettAdatok.SorszamDbf.Select(szuro)[0]["sorszam"].ToString()) + 1).ToString();
        }
        catch
        {
            return alapertelmezett.ToString();
        }
    }

    public string GetPartnerNaplo() => Ceg.VevoNaplo;
    public string GetPenztarNaplo() => Ceg.PenztarNaplo;
    public string GetDevizasPartnerNaplo() => Ceg.KulfoldiVevoNaplo;

    public void MentBeallitasok(FeladasBeallitas feladasBeallitas)
    {
        Ceg.VevoNaplo = feladasBeallitas.PartnerNaplo;
        Ceg.PenztarNaplo = feladasBeallitas.PenztarNaplo;
        Ceg.KulfoldiVevoNaplo = feladasBeallitas.DevizasPartnerNaplo;
        // Changes to the company are saved through the shared context right away, so the chosen
        // journals apply to later postings.
        KonverterDbContext.GetDb().SaveChanges();
    }

    /// <summary>
    /// The checked range runs from the start to the start plus the invoice count. With start 100
    /// and three forint invoices, 100 and 103 are passed. An empty list never reports a collision.
    /// </summary>
    public bool ForintosSzamlaSorszamTartomanyUtkozesEllenorzese(int kezdoSorszam) =>
        felkiszList.Count > 0 && ForintosKimenoSzamlaSorszamUtkozik(kezdoSorszam, kezdoSorszam + felkiszList.Count);

    public bool DevizasSzamlaSorszamTartomanyUtkozesEllenorzese(int kezdoSorszam) =>
        felkulkList.Count > 0 && DevizasKimenoSzamlaSorszamUtkozik(kezdoSorszam, kezdoSorszam + felkulkList.Count);

    /// <summary>
    /// Invoices marked as skipped take no serial and produce no record.
    /// </summary>
    private IEnumerable<Szamla> Feladandok => szamlak.Where(sz => !sz.Kihagyva);

    /// <summary>
    /// Single entry: a profile and a forint analytics record for each invoice.
    /// </summary>
    public void EgyszeresKonyvelesFeladasGeneralasa(FeladasBeallitas feladasBeallitas)
    {
        felvevoList.Clear();
        felkiszList.Clear();
        foreach (var szamla in Feladandok)
        {
            // A partner code that already has a profile has it replaced, so a partner is written
            // once.
            HozzaadFelvevo(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);
            // In single entry the correction flag depends on the invoice being a modifying or
            // cancelling one, not on the sign of its total.
            HozzaadFelkisz(feladasBeallitas, szamla, szamla.ModositoVagyErvenytelenitoSzamla && CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(Ceg, szamla));
            // The serial is advanced after the record is built, because HozzaadFelkisz reads the
            // current value as this invoice's serial.
            feladasBeallitas.ForintosKezdoSzamlasorszam++;
        }
    }

    public void EgyszeresKonyvelesFeladasiFajlokLetrehozasa(FeladasBeallitas feladasBeallitas)
    {
        var generalo = new DbfFajlGeneralo(Ceg.Konyveloprogram);
        generalo.GeneralFelvevoDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felvevoList);
        generalo.GeneralFelkiszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felkiszList);
    }

    /// <summary>
    /// Double entry: analytics for every invoice and, unless posting goes to the analytics only,
    /// one journal header per invoice with its posting lines; HUF cash invoices also get a cash
    /// journal item.
    /// </summary>
    public void KettosKonyvelesFeladasGeneralasa(FeladasBeallitas feladasBeallitas)
    {
        felvevoList.Clear();
        felkiszList.Clear();
        felkulkList.Clear();
        felnfList.Clear();
        felntList.Clear();
        // The crossed-over mark goes into the analytics only when journal entries are also
        // written; with analytics-only posting it stays false.
        bool atlepett = GlobalSettings.Instance.AtlepettJelolesAnalitikaban;
        // Journal item numbers restart at 1 on each generation, with separate counters for the
        // forint journal, the foreign-currency journal and the cash journal. Each header and its
        // lines share one number.
        int ikforint = 1, ikdeviza = 1, penztar = 1;
        foreach (var szamla in Feladandok)
        {
            HozzaadFelvevo(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);
            // A correction is flagged only for invoices with a negative gross total, and then only
            // if the helper says the company wants it marked.
            bool korrekcio = szamla.BruttoOsszesen < 0 && CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(Ceg, szamla);
            bool forintos = szamla.Devizanem == Huf;
            // The serial is formatted before the counter moves, so it matches the serial that
            // HozzaadFelkisz or HozzaadFelkulk writes for this invoice.
            string sorszam = ((decimal)(forintos ? feladasBeallitas.ForintosKezdoSzamlasorszam : feladasBeallitas.DevizasKezdoSzamlasorszam)).JobbraIgazitAnalitikaSorszam();
            if (forintos)
                HozzaadFelkisz(feladasBeallitas, szamla, korrekcio, !FeladasCsakAnalitikaba && atlepett);
            else
                HozzaadFelkulk(feladasBeallitas, szamla, korrekcio, !FeladasCsakAnalitikaba && atlepett);

            if (!FeladasCsakAnalitikaba)
            {
                string naplo = forintos ? feladasBeallitas.PartnerNaplo : feladasBeallitas.DevizasPartnerNaplo;
                // The post-increment gives this invoice the current number and readies the next
                // one. Three forint invoices get items 1, 2 and 3 whatever the foreign ones in
                // between receive.
                int ik = forintos ? ikforint++ : ikdeviza++;
                // The journal text is the formatted analytics serial, a space and the partner
                // name.
                string szoveg = sorszam + " " + Partnernev(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);
                bool konyvelesKorrekcio = szamla.BruttoOsszesen < 0 && CaldarelSegedprogramok.KorrekciotKonyvelesbenKellJelolni(Ceg, szamla);
                // The header is built from the invoice's own postings. Its lines below reuse the
                // same journal and item number so they attach to it.
                felnfList.Add(LetrehozFelnfElem(szamla, naplo, ik, szoveg, true, konyvelesKorrekcio));
                // Every posting line becomes one journal line in the order stored in Kontirozas.
                felntList.AddRange(szamla.Kontirozas.Tetelek.Select(t => LetrehozFelntElem(t, naplo, ik)));

                // A cash invoice is also entered in the cash journal only for HUF, when the
                // company setting asks for it, and when there is a first posting line to settle.
                if (Ceg.KeszpenzesSzamlakatRogziteniKellAnalitikabaEsKonyvelesbe && szamla.Analitika.KeszpenzJellegu() && forintos && szamla.Kontirozas.Tetelek.Count > 0)
                {
                    var vevoTetel = szamla.Kontirozas.Tetelek[0];
                    felnfList.Add(LetrehozFelnfElem(szamla, feladasBeallitas.PenztarNaplo, penztar, szoveg, true));
                    // The cash entry debits the company's cash account with the first posting
                    // line's amount.
                    felntList.Add(new Felnt { Naplo = feladasBeallitas.PenztarNaplo, Sorszam = penztar.ToString(), TK = "T", Fokszam = Ceg.PenztarFokszam_KSz, Ossz = vevoTetel.Osszeg, Alapafa = string.Empty, Afagykod = string.Empty, Afakod = string.Empty, Gyujto = string.Empty });
                    // It credits the first posting line's own account with the same amount, so the
                    // cash item balances.
                    felntList.Add(new Felnt { Naplo = feladasBeallitas.PenztarNaplo, Sorszam = penztar.ToString(), TK = "K", Fokszam = vevoTetel.FokonyviSzam, Ossz = vevoTetel.Osszeg, Alapafa = string.Empty, Afagykod = string.Empty, Afakod = string.Empty, Gyujto = string.Empty });
                    penztar++;
                }
            }

            // Only the counter of the analytics this invoice went to advances, so forint and
            // foreign-currency serials run independently.
            if (forintos)
                feladasBeallitas.ForintosKezdoSzamlasorszam++;
            else
                feladasBeallitas.DevizasKezdoSzamlasorszam++;
        }
    }

    public void KettosKonyvelesFeladasiFajlokLetrehozasa(FeladasBeallitas feladasBeallitas)
    {
        var generalo = new DbfFajlGeneralo(Ceg.Konyveloprogram);
        string utvonal = Ceg.KonyvelesiAllomanyEleresiUtvonala;
        generalo.GeneralFelvevoDbf(utvonal, felvevoList);
        generalo.GeneralFelkiszDbf(utvonal, felkiszList);
        generalo.GeneralFelkulkDbf(utvonal, felkulkList);
        // With analytics-only posting no journal files are written. The journal lists are empty
        // anyway, because generation skipped them.
        if (!FeladasCsakAnalitikaba)
        {
            generalo.GeneralFelnfDbf(utvonal, felnfList);
            generalo.GeneralFelntDbf(utvonal, felntList);
        }
    }

    /// <summary>
    /// The name taken over from the books wins only when the option is on and that name is not
    /// blank; otherwise the invoice's own partner name is used.
    /// </summary>
    private string Partnernev(Szamla szamla, bool konyvelesbolAtvettNev) =>
        konyvelesbolAtvettNev && !string.IsNullOrWhiteSpace(szamla.KonyvelesbolAtvettPartnernev) ? szamla.KonyvelesbolAtvettPartnernev : szamla.Partnernev;

    private void HozzaadFelvevo(Szamla szamla, bool konyvelesbolAtvettNev)
    {
        var vevo = szamla.Vevo;
        // A missing address becomes an empty Cim, so every address field of the profile ends up
        // null.
        var cim = vevo.Cim ?? new Cim();
        // If there is no free-text address, the structured parts are used. Otherwise the free text
        // goes into Utca and the structured fields are left null.
        bool tagolt = string.IsNullOrWhiteSpace(cim.TovabbiCimAdatok);
        var profil = new Felvevo
        {
            Vsz = szamla.Partnerkod,
            Vsznev = Partnernev(szamla, konyvelesbolAtvettNev),
            Fokszam = string.IsNullOrWhiteSpace(vevo.FokonyviSzamla) && szamla.Kontirozas?.Tetelek.Count > 0 ? szamla.Kontirozas[0].FokonyviSzam : vevo.FokonyviSzamla,
            Fokszam2 = string.IsNullOrWhiteSpace(vevo.Ellenszamla) && szamla.Kontirozas?.Tetelek.Count > 1 ? szamla.Kontirozas[1].FokonyviSzam : vevo.Ellenszamla,
            Irszam = cim.Iranyitoszam,
            Helyseg = cim.Helyseg,
            Utca = tagolt ? cim.KozteruletNev : cim.TovabbiCimAdatok,
            Kozter = tagolt ? cim.KozteruletJelleg : null,
            Hazszam = tagolt ? cim.Hazszam : null,
            Epulet = tagolt ? cim.Epulet : null,
            Lepcso = tagolt ? cim.Lepcsohaz : null,
            Emelet = tagolt ? cim.Emelet : null,
            Ajto = tagolt ? cim.Ajto : null,
            Adoszam = vevo.Adoszam,
            Euadosz = vevo.KozossegiAdoszam,
            Esehany = 8,
            Esemnap = "N",
            Jfizmod = "2",
            Pzforg = szamla.Analitika.PenzforgalmiElszamolas,
            ISO3166 = cim.OrszagKod,
            Maganszem = ((int)vevo.Tipus).ToString()
        };
        // One profile per partner code; the latest invoice's data wins.
        felvevoList.RemoveAll(v => v.Vsz == profil.Vsz);
        felvevoList.Add(profil);
    }

    /// <summary>
    /// Always returns four slots, one per analytics item. Fewer items are padded with empty
    /// strings, and items after the fourth are left out. With two items: value0, value1, empty,
    /// empty.
    /// </summary>
    private string[] Mezok(Szamla szamla, Func<AnalitikaTetel, string> ertek) =>
        Enumerable.Range(0, 4).Select(i => i < szamla.Analitika.TetelekSzama ? ertek(szamla.Analitika[i]) : string.Empty).ToArray();

    /// <summary>
    /// Same four-slot layout as Mezok, padded with zero.
    /// </summary>
    private decimal[] Osszegek(Szamla szamla, Func<AnalitikaTetel, decimal> ertek) =>
        Enumerable.Range(0, 4).Select(i => i < szamla.Analitika.TetelekSzama ? ertek(szamla.Analitika[i]) : 0m).ToArray();

    /// <summary>
    /// When the company's zero-rate code is not "0", zero-rate codes are replaced with it by the
    /// helper. Otherwise the rate code is passed through as it is.
    /// </summary>
    private string[] AfaKodok(Szamla szamla) =>
        Mezok(szamla, t => Ceg._0SzazalekosAfaKulcsKod != "0" ? Segedprogramok.NullaSzazalekosAfakodLecserelese(t.AfaKulcs, Ceg._0SzazalekosAfaKulcsKod) : t.AfaKulcs);

    private void HozzaadFelkisz(FeladasBeallitas feladasBeallitas, Szamla szamla, bool korrekcio, bool atlepett = false)
    {
        var a = szamla.Analitika;
        var afakod = AfaKodok(szamla);
        // Forint analytics take the HUF net and VAT of each item.
        var alap = Osszegek(szamla, t => t.NettoHuf);
        var afa = Osszegek(szamla, t => t.AfaHuf);
        var gyujto = Mezok(szamla, t => t.FizetendoAfaGyujto);
        felkiszList.Add(new Felkisz
        {
            Szamla = ((decimal)feladasBeallitas.ForintosKezdoSzamlasorszam).JobbraIgazitAnalitikaSorszam(),
            Vsz = szamla.Partnerkod,
            Vsznev = Partnernev(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev),
            Azon = szamla.Sorszam,
            Folytelj = a.SzamviteliTeljesitesDatuma.HasValue ? "H" : string.Empty,
            Szteljd = a.SzamviteliTeljesitesDatuma,
            Teljdat = szamla.TeljesitesDatuma,
            Kibdat = szamla.KibocsatasDatuma,
            Esedat = a.FizetesiHatarido,
            Fizmod = ((char)a.FizetesMod).ToString(),
            Afakod1 = afakod[0], Afakod2 = afakod[1], Afakod3 = afakod[2], Afakod4 = afakod[3],
            Alap1 = alap[0], Alap2 = alap[1], Alap3 = alap[2], Alap4 = alap[3],
            Afa1 = afa[0], Afa2 = afa[1], Afa3 = afa[2], Afa4 = afa[3],
            Afagykod1 = gyujto[0], Afagykod2 = gyujto[1], Afagykod3 = gyujto[2], Afagykod4 = gyujto[3],
            Vegossz = a.BruttoHuf,
            Kerekit = a.Kerekites,
            Pfszla = !Ceg.PenzforgalmiAfas && !Ceg.AlanyiMentes && a.PenzforgalmiElszamolas,
            Afa132 = korrekcio,
            M65kjel = korrekcio,
            Atlepett = atlepett,
            Onrev = szamla.Onellenorzes && a.VanAfaParameter()
        });
    }

    private void HozzaadFelkulk(FeladasBeallitas feladasBeallitas, Szamla szamla, bool korrekcio, bool atlepett = false)
    {
        var a = szamla.Analitika;
        var afakod = AfaKodok(szamla);
        // Foreign-currency analytics take the net and VAT in the invoice currency, plus each
        // item's HUF gross below.
        var alap = Osszegek(szamla, t => t.Netto);
        var afa = Osszegek(szamla, t => t.Afa);
        var ft = Osszegek(szamla, t => t.BruttoHuf);
        var gyujto = Mezok(szamla, t => t.FizetendoAfaGyujto);
        felkulkList.Add(new Felkulk
        {
            Szamla = ((decimal)feladasBeallitas.DevizasKezdoSzamlasorszam).JobbraIgazitAnalitikaSorszam(),
            Vsz = szamla.Partnerkod,
            Vsznev = Partnernev(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev),
            Azon = szamla.Sorszam,
            Folytelj = a.SzamviteliTeljesitesDatuma.HasValue ? "H" : string.Empty,
            Szteljd = a.SzamviteliTeljesitesDatuma,
            Teljdat = szamla.TeljesitesDatuma,
            Kibdat = szamla.KibocsatasDatuma,
            Esedat = a.FizetesiHatarido,
            Fizmod = ((char)a.FizetesMod).ToString(),
            Bankkod = "MNB",
            Penznem = szamla.Devizanem,
            Arfolyam = szamla.Arfolyam,
            Arfegys = CaldarelSegedprogramok.GetArfolyamEgyseg(szamla.Devizanem),
            Ezbelf = szamla.UgyletIrany == UgyletIrany.X ? "X" : string.Empty,
            Afakod1 = afakod[0], Afakod2 = afakod[1], Afakod3 = afakod[2], Afakod4 = afakod[3],
            Devalap1 = alap[0], Devalap2 = alap[1], Devalap3 = alap[2], Devalap4 = alap[3],
            Devafa1 = afa[0], Devafa2 = afa[1], Devafa3 = afa[2], Devafa4 = afa[3],
            Ftossz1 = ft[0], Ftossz2 = ft[1], Ftossz3 = ft[2], Ftossz4 = ft[3],
            Vegoft = ft.Sum(),
            Vegossz = alap.Sum() + afa.Sum(),
            Szafaft = a.AfaHuf,
            Eafagyf1 = gyujto[0], Eafagyf2 = gyujto[1], Eafagyf3 = gyujto[2], Eafagyf4 = gyujto[3],
            Pfszla = !Ceg.PenzforgalmiAfas && !Ceg.AlanyiMentes && a.PenzforgalmiElszamolas,
            M65kjel = korrekcio,
            Atlepett = atlepett,
            Pu65onell = szamla.Onellenorzes && a.VanAfaParameter()
        });
    }
}
