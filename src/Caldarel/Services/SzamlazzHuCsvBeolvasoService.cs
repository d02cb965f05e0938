/*
 * Reads a semicolon-separated export in which each row is one invoice line, and builds Szamla
 * models by grouping rows on Szamlaszam. FajlBeolvasasa must run first to fill
 * _szamlazzHuCsvRekordok, which the other public methods read. The dictionaries from
 * FizetesiModokLekerese and DevizanemekLekerese feed the lookups in SzamlakLekerese. Invoice-level
 * fields come from each group's first row, while items and per-rate totals come from every row.
 * HUF amounts are rounded to whole units, and foreign amounts are also converted to HUF by the
 * invoice's Arfolyam.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CsvHelper;
using Konverter.Data;
using Konverter.Kibero.ViewModels;
using Konverter.Caldarel.CsvClassMaps;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services.Interfaces;

namespace Konverter.Caldarel.Services
{
    public class SzamlazzHuCsvBeolvasoService : ImportFajlBeolvasoService, ISzamlaImportFajlBeolvasoService
    {
        private readonly bool _demo;
        /// <summary>
        /// Null until FajlBeolvasasa runs; holds every row, with several rows per invoice.
        /// </summary>
        private List<SzamlazzHuCsvRekord> _szamlazzHuCsvRekordok;
        private const string Huf = "HUF";

        public SzamlazzHuCsvBeolvasoService(bool demo)
        {
            _demo = demo;
        }

        public int FajlBeolvasasa(string utvonal)
        {
            // Encoding.Default depends on the runtime and the machine's settings.
            using (StreamReader streamReader = new StreamReader(utvonal, Encoding.Default))
            {
                using (CsvReader csvReader = new CsvReader(streamReader))
                {
                    csvReader.Configuration.RegisterClassMap<SzamlazzHuCsvRekordClassMap>();
                    csvReader.Configuration.HasHeaderRecord = true;
                    csvReader.Configuration.Delimiter = ";";
                    // InvariantCulture makes decimals parse with a dot, e.g. "1234.50".
                    csvReader.Configuration.CultureInfo = CultureInfo.InvariantCulture;
                    // Null handlers turn off CsvHelper's exceptions for missing fields and for
                    // header mismatch, so a missing column or unmatched header does not by itself
                    // stop the read.
                    csvReader.Configuration.MissingFieldFound = null;
                    csvReader.Configuration.HeaderValidated = null;

                    // ToList reads every row while the reader is still open. GetRecords is lazy,
                    // and enumerating it after the using blocks dispose the stream would fail.
                    _szamlazzHuCsvRekordok = csvReader.GetRecords<SzamlazzHuCsvRekord>().ToList();

                    // Returns the row count, which exceeds the invoice count when invoices have
                    // several lines.
                    return _szamlazzHuCsvRekordok.Count;
                }
            }
        }

        /// <summary>
        /// Unlike the XML reader, there is no fallback entry, so a file without payment methods
        /// gives an empty dictionary.
        /// </summary>
        public Dictionary<string, FizetesModTipus> FizetesiModokLekerese()
        {
            var visszatero = new Dictionary<string, FizetesModTipus>();

            foreach (var rekord in _szamlazzHuCsvRekordok)
            {
                if (rekord.FizetesModja != null)
                {
                    FizetesModTipus fizetesModTipus = FizetesiModTipusraKonvertalas(rekord.FizetesModja);

                    if (!visszatero.ContainsKey(rekord.FizetesModja))
                    {
                        visszatero.Add(rekord.FizetesModja, fizetesModTipus);
                    }
                }
            }
            return visszatero;
        }

        public Dictionary<string, string> DevizanemekLekerese()
        {
            var visszatero = new Dictionary<string, string>();

            foreach (var rekord in _szamlazzHuCsvRekordok)
            {
                if (rekord.Devizanem != null && !visszatero.ContainsKey(rekord.Devizanem))
                {
                    // Each distinct currency becomes a key with an empty value. Whatever value the
                    // caller passes back for that key becomes Devizanem in SzamlakLekerese. An
                    // empty result gets HUF mapped to HUF.
                    visszatero.Add(rekord.Devizanem, string.Empty);
                }
            }

            if (visszatero.Count == 0)
            {
                visszatero.Add(Huf, Huf);
            }
            return visszatero;
        }

        public List<Szamla> SzamlakLekerese(DateTime tol, DateTime ig, Dictionary<string, FizetesModTipus> fizetesiModok, Dictionary<string, string> devizanemek)
        {
            // GroupBy keeps groups in order of first appearance and gathers rows with the same
            // Szamlaszam even when they are not adjacent. For example, rows A1, B1, A2 give
            // invoice A with two lines, then B.
            IEnumerable<IGrouping<string, SzamlazzHuCsvRekord>> szamlaszamAlapjanCsoportositottRekordok = _szamlazzHuCsvRekordok.GroupBy(s => s.Szamlaszam);
            int darab = 0;

            List<Szamla> visszaterSzamlak = new List<Szamla>();
            foreach (IGrouping<string, SzamlazzHuCsvRekord> szamlazzHuCsvRekords in szamlaszamAlapjanCsoportositottRekordok)
            {
                SzamlazzHuCsvRekord szamlazzHuCsvRekord = szamlazzHuCsvRekords.First();

                // The inclusive date filter uses the first row's SzamlaKelte; other rows' dates
                // are not consulted.
                DateTime szamlaKelte = szamlazzHuCsvRekords.First().SzamlaKelte;

                if (szamlaKelte >= tol && szamlaKelte <= ig)
                {
                    if (_demo)
                    {
                        // Same cap as the XML reader: in-range invoices 1 to 50 pass, and the 51st
                        // stops the loop.
                        if (darab++ >= 50)
                        {
                            break;
                        }
                    }

                    Szamla szamla = new Szamla(true)
                    {
                        Sorszam = szamlazzHuCsvRekord.Szamlaszam,
                        KibocsatasDatuma = szamlaKelte,

                        Kontirozhato = true,
                        Feldolgozhato = true,
                        Kihagyva = false,

                        Szallito = SzallitoLetrehozasa(),
                        Vevo = VevoLetrehozasa(szamlazzHuCsvRekord),

                        SzamlaTipus = SzamlaTipusraKonvertalas(szamlazzHuCsvRekord.SzamlaTipus),
                        TeljesitesDatuma = szamlazzHuCsvRekord.TeljIdopontja,
                        Arfolyam = 1M
                    };

                    // Always Normal, whatever the row's SzamlaTipus.
                    szamla.SzamlaTipus = SzamlaTipus.Normal;

                    SzamlaTetelekFeltoltese(szamlazzHuCsvRekords, szamla);

                    szamla.FizetesiHatarido = szamlazzHuCsvRekord.FizHatarido;

                    // Throws KeyNotFoundException when the first row's currency is not a key in
                    // devizanemek.
                    szamla.Devizanem = devizanemek[szamlazzHuCsvRekord.Devizanem];
                    // The rate is forced to 1 for HUF and otherwise taken from the first row. It
                    // must be set here because OsszesitesFeltoltese and the totals below multiply
                    // by it.
                    if (szamla.Devizanem == Huf)
                    {
                        szamla.Arfolyam = 1M;
                    }
                    else
                    {
                        szamla.Arfolyam = szamlazzHuCsvRekord.Arfolyam;
                    }

                    // Looks up the first row's raw payment-method text, so that text must be a key
                    // in fizetesiModok.
                    szamla.FizetesiMod = fizetesiModok[szamlazzHuCsvRekord.FizetesModja];

                    // Runs after Devizanem and Arfolyam are set, since each row's amounts are
                    // rounded or converted according to them.
                    OsszesitesFeltoltese(szamlazzHuCsvRekords, szamla);

                    // HUF totals are rounded to whole units, away from zero at .5: 1234.5 becomes
                    // 1235 and -1234.5 becomes -1235. Foreign totals keep their decimals, and only
                    // the HUF copy is converted. For example, 100.25 at a rate of 390.5 gives
                    // 39147.625, stored as 39148.
                    if (Huf == szamla.Devizanem)
                    {
                        szamla.NettoOsszesen = Math.Round(szamlazzHuCsvRekord.NettoOsszesen, MidpointRounding.AwayFromZero);
                        szamla.NettoHufOsszesen = Math.Round(szamlazzHuCsvRekord.NettoOsszesen, MidpointRounding.AwayFromZero);
                        szamla.AfaOsszesen = Math.Round(szamlazzHuCsvRekord.AfaOsszesen, MidpointRounding.AwayFromZero);
                        szamla.AfaHufOsszesen = Math.Round(szamlazzHuCsvRekord.AfaOsszesen, MidpointRounding.AwayFromZero);
                        szamla.BruttoOsszesen = Math.Round(szamlazzHuCsvRekord.BruttoOsszesen, MidpointRounding.AwayFromZero);
                        szamla.BruttoHufOsszesen = Math.Round(szamlazzHuCsvRekord.BruttoOsszesen, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        szamla.NettoOsszesen = szamlazzHuCsvRekord.NettoOsszesen;
                        szamla.NettoHufOsszesen = Math.Round(szamlazzHuCsvRekord.NettoOsszesen * szamla.Arfolyam, MidpointRounding.AwayFromZero);
                        szamla.AfaOsszesen = szamlazzHuCsvRekord.AfaOsszesen;
                        szamla.AfaHufOsszesen = Math.Round(szamlazzHuCsvRekord.AfaOsszesen * szamla.Arfolyam, MidpointRounding.AwayFromZero);
                        szamla.BruttoOsszesen = szamlazzHuCsvRekord.BruttoOsszesen;
                        szamla.BruttoHufOsszesen = Math.Round(szamlazzHuCsvRekord.BruttoOsszesen * szamla.Arfolyam, MidpointRounding.AwayFromZero);
                    }

                    szamla.Analitika = new Models.Analitika(szamla);
                    szamla.Kontirozas = new Models.Kontirozas();
                    szamla.Vevo.Tipus = PartnerTipusMeghatarozasa(szamla);

                    visszaterSzamlak.Add(szamla);
                }
            }
            return visszaterSzamlak;
        }

        /// <summary>
        /// Every supplier field is "N/A"; no row data is read.
        /// </summary>
        private Szallito SzallitoLetrehozasa()
        {
            return new Szallito
            {
                Nev = "N/A",
                Cim = new Cim
                {
                    Iranyitoszam = "N/A",
                    Helyseg = "N/A",
                    TovabbiCimAdatok = "N/A",
                }
            };
        }

        /// <summary>
        /// The street value goes into TovabbiCimAdatok; KozteruletNev and the other address parts
        /// are not filled.
        /// </summary>
        private Vevo VevoLetrehozasa(SzamlazzHuCsvRekord szamlazzHuCsvRekord)
        {
            return new Vevo
            {
                Adoszam = szamlazzHuCsvRekord.VevoAdoszam,
                KozossegiAdoszam = szamlazzHuCsvRekord.VevoAdoszamEU,
                Nev = szamlazzHuCsvRekord.VevoNeve,
                Cim = new Cim
                {
                    Iranyitoszam = szamlazzHuCsvRekord.VevoIrsz,
                    Helyseg = szamlazzHuCsvRekord.VevoVaros,
                    TovabbiCimAdatok = szamlazzHuCsvRekord.VevoUtca,
                }
            };
        }

        /// <summary>
        /// One SzamlaTetel per row of the group; Eloleg is always false and Afakulcs is stored
        /// exactly as read.
        /// </summary>
        private void SzamlaTetelekFeltoltese(IGrouping<string, SzamlazzHuCsvRekord> szamlaszamAlapjanCsoportositottRekord, Szamla szamla)
        {
            foreach (var rekord in szamlaszamAlapjanCsoportositottRekord)
            {
                var ujSzamlaTetel = new SzamlaTetel
                {
                    Megnevezes = rekord.TermekSzolgaltatas,
                    Eloleg = false,
                    Mennyiseg = rekord.Mennyiseg,
                    Mertekegyseg = rekord.MennyisegiEgyseg,
                    Osszeg = rekord.TetelNettoErtek,
                    Egysegar = rekord.NettoEgysegar,
                    Adomertek = rekord.Afakulcs
                };
                szamla.Tetelek.Add(ujSzamlaTetel);
            }
        }

        private void OsszesitesFeltoltese(IGrouping<string, SzamlazzHuCsvRekord> szamlaszamAlapjanCsoportositottRekord, Szamla szamla)
        {
            foreach (var rekord in szamlaszamAlapjanCsoportositottRekord)
            {
                // The raw Afakulcs string is the Osszesito key, so rows are summed together only
                // when that text is identical.
                AfaKulcsonkentiOsszesitoFeltoltese(rekord.Afakulcs, rekord, szamla);
            }
        }

        /// <summary>
        /// Rounds or converts each row before adding it, so a key's HUF total is a sum of rounded
        /// rows. HUF rows of 10.5 and 20.5 add up to 11 + 21 = 32, while rounding their total of 31
        /// once gives 31.
        /// </summary>
        private void AfaKulcsonkentiOsszesitoFeltoltese(string afaKulcs, SzamlazzHuCsvRekord szamlazzHuCsvRekord, Szamla szamla)
        {
            decimal netto;
            decimal nettoHuf;
            decimal afa;
            decimal afaHuf;
            decimal brutto;
            decimal bruttoHuf;

            if (szamla.Devizanem == Huf)
            {
                netto = Math.Round(szamlazzHuCsvRekord.TetelNettoErtek, MidpointRounding.AwayFromZero);
                nettoHuf = Math.Round(szamlazzHuCsvRekord.TetelNettoErtek, MidpointRounding.AwayFromZero);
                afa = Math.Round(szamlazzHuCsvRekord.TetelAfaErtek, MidpointRounding.AwayFromZero);
                afaHuf = Math.Round(szamlazzHuCsvRekord.TetelAfaErtek, MidpointRounding.AwayFromZero);
                brutto = Math.Round(szamlazzHuCsvRekord.TetelBruttoErtek, MidpointRounding.AwayFromZero);
                bruttoHuf = Math.Round(szamlazzHuCsvRekord.TetelBruttoErtek, MidpointRounding.AwayFromZero);
            }
            else
            {
                netto = szamlazzHuCsvRekord.TetelNettoErtek;
                nettoHuf = Math.Round(szamlazzHuCsvRekord.TetelNettoErtek * szamla.Arfolyam, MidpointRounding.AwayFromZero);
                afa = szamlazzHuCsvRekord.TetelAfaErtek;
                afaHuf = Math.Round(szamlazzHuCsvRekord.TetelAfaErtek * szamla.Arfolyam, MidpointRounding.AwayFromZero);
                brutto = szamlazzHuCsvRekord.TetelBruttoErtek;
                bruttoHuf = Math.Round(szamlazzHuCsvRekord.TetelBruttoErtek * szamla.Arfolyam, MidpointRounding.AwayFromZero);
            }

            // The first row for a key creates its OsszesitoSor; later rows add to it.
            if (szamla.Osszesito.ContainsKey(afaKulcs))
            {
                szamla.Osszesito[afaKulcs].Netto += netto;
                szamla.Osszesito[afaKulcs].NettoHuf += nettoHuf;
                szamla.Osszesito[afaKulcs].Afa += afa;
                szamla.Osszesito[afaKulcs].AfaHuf += afaHuf;
                szamla.Osszesito[afaKulcs].Brutto += brutto;
                szamla.Osszesito[afaKulcs].BruttoHuf += bruttoHuf;
            }
            else
            {
                szamla.Osszesito.Add(afaKulcs, new Szamla.OsszesitoSor
                {
                    Netto = netto,
                    NettoHuf = nettoHuf,
                    Afa = afa,
                    AfaHuf = afaHuf,
                    Brutto = brutto,
                    BruttoHuf = bruttoHuf
                });
            }
        }

        /// <summary>
        /// Ignores its argument and returns Normal for every value.
        /// </summary>
        private SzamlaTipus SzamlaTipusraKonvertalas(string szamlaTipus)
        {
            return SzamlaTipus.Normal;
        }
    }
}
