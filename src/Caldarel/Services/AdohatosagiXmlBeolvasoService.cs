/*
 * Reads an XML invoice export into szamla_tipus objects and turns them into Szamla models for the
 * import. FajlBeolvasasa must run first. It deserializes the file into _szamlakTipus, which
 * FizetesiModokLekerese, DevizanemekLekerese and SzamlakLekerese all read. The two Lekerese
 * methods collect the distinct payment-method and currency strings found in the file. The
 * dictionaries they return supply the lookups SzamlakLekerese makes for each invoice, so every key
 * it asks for must be present. SzamlakLekerese keeps invoices dated inside the range and copies
 * parties, line items and per-rate totals without currency conversion. It then classifies the
 * buyer through the base class.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using Konverter.Data;
using Konverter.Kibero.ViewModels;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services.Interfaces;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel.Services
{
    /// <summary>
    /// Shares payment-method conversion and partner classification with
    /// SzamlazzHuCsvBeolvasoService through ImportFajlBeolvasoService. An instance holds one loaded
    /// file at a time.
    /// </summary>
    public class AdohatosagiXmlBeolvasoService : ImportFajlBeolvasoService, ISzamlaImportFajlBeolvasoService
    {
        /// <summary>
        /// When true, SzamlakLekerese stops after 50 invoices; the factory passes false.
        /// </summary>
        private readonly bool _demo;
        /// <summary>
        /// Null until FajlBeolvasasa succeeds, so every other public method throws
        /// NullReferenceException if called before it. A second FajlBeolvasasa call replaces the
        /// loaded data.
        /// </summary>
        private szamlak_tipus _szamlakTipus;

        private const string Huf = "HUF";
        public AdohatosagiXmlBeolvasoService(bool demo)
        {
            _demo = demo;
        }

        public int FajlBeolvasasa(string utvonal)
        {
            // FileMode.Open throws when the file does not exist; the using block closes the stream
            // even when deserialization fails.
            using (FileStream fileStream = new FileStream(utvonal, FileMode.Open, FileAccess.Read))
            {
                // Deserialize throws InvalidOperationException when the XML does not fit the
                // szamla_tipus classes, and the assignment below then never happens.
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(szamlak_tipus));
                _szamlakTipus = (szamlak_tipus)xmlSerializer.Deserialize(fileStream);

                // Returns the count field stored in the file, not the length of the szamla array.
                return (int)_szamlakTipus.export_szla_db;
            }
        }

        /// <summary>
        /// Keys are the raw fiz_mod strings so that SzamlakLekerese can look them up unchanged;
        /// values are their converted FizetesModTipus. Example: invoices with "Készpénz",
        /// "Készpénz" and "Átutalás" yield two entries, KESZPENZ and UTALAS.
        /// </summary>
        public Dictionary<string, FizetesModTipus> FizetesiModokLekerese()
        {
            var visszatero = new Dictionary<string, FizetesModTipus>();
            foreach (var szamla in _szamlakTipus.szamla)
            {
                if (szamla.nem_kotelezo != null && szamla.nem_kotelezo.fiz_mod != null)
                {
                    FizetesModTipus fizetesModTipus = FizetesiModTipusraKonvertalas(szamla.nem_kotelezo.fiz_mod);
                    // Repeated strings are skipped, since Add would throw ArgumentException on a
                    // duplicate key. Keys are case-sensitive, so "Készpénz" and "KÉSZPÉNZ" stay
                    // separate entries even though both convert to KESZPENZ.
                    if (!visszatero.ContainsKey(szamla.nem_kotelezo.fiz_mod))
                    {
                        visszatero.Add(szamla.nem_kotelezo.fiz_mod, fizetesModTipus);
                    }
                }
            }

            // With no payment method in the file, the caller still gets one entry: "átutalás"
            // mapped to UTALAS.
            if (visszatero.Count == 0)
            {
                visszatero.Add("átutalás", FizetesModTipus.UTALAS);
            }
            return visszatero;
        }

        /// <summary>
        /// Maps each distinct penznem to "HUF". With these values unchanged, SzamlakLekerese sets
        /// Devizanem to HUF for every invoice.
        /// </summary>
        public Dictionary<string, string> DevizanemekLekerese()
        {
            var visszatero = new Dictionary<string, string>();
            foreach (var szamla in _szamlakTipus.szamla)
            {
                if (szamla.nem_kotelezo != null && szamla.nem_kotelezo.penznem != null && !visszatero.ContainsKey(szamla.nem_kotelezo.penznem))
                {
                    visszatero.Add(szamla.nem_kotelezo.penznem, Huf);
                }
            }

            if (visszatero.Count == 0)
            {
                visszatero.Add(Huf, Huf);
            }
            return visszatero;
        }
        /// <summary>
        /// Builds one Szamla per szamla_tipus whose szladatum lies between tol and ig, both
        /// inclusive, in file order. fizetesiModok and devizanemek must contain every non-null
        /// fiz_mod and penznem in the file, or the indexers below throw KeyNotFoundException. The
        /// dictionaries from FizetesiModokLekerese and DevizanemekLekerese contain all of them.
        /// </summary>
        public List<Szamla> SzamlakLekerese(DateTime tol, DateTime ig, Dictionary<string, FizetesModTipus> fizetesiModok, Dictionary<string, string> devizanemek)
        {
            var darab = 0;

            List<Szamla> visszaterSzamlak = new List<Szamla>();
            foreach (szamla_tipus szamla_tipus in _szamlakTipus.szamla)
            {
                // The comparison includes the time of day of both values.
                if (szamla_tipus.fejlec.szladatum >= tol && szamla_tipus.fejlec.szladatum <= ig)
                {
                    if (_demo)
                    {
                        // The counter is checked before it is incremented. The first 50 in-range
                        // invoices see 0 to 49 and pass; the 51st sees 50 and ends the loop, so
                        // demo mode returns at most 50.
                        if (darab++ >= 50)
                        {
                            break;
                        }
                    }

                    // Arfolyam is 1 because the totals below are copied without conversion.
                    Szamla szamla = new Szamla(true)
                    {
                        Sorszam = szamla_tipus.fejlec.szlasorszam,
                        KibocsatasDatuma = szamla_tipus.fejlec.szladatum,

                        Kontirozhato = true,
                        Feldolgozhato = true,
                        Kihagyva = false,

                        Szallito = SzallitoLetrehozasa(szamla_tipus),
                        Vevo = VevoLetrehozasa(szamla_tipus),

                        SzamlaTipus = SzamlaTipusraKonvertalas(szamla_tipus.fejlec.szlatipus),
                        TeljesitesDatuma = szamla_tipus.fejlec.teljdatum,
                        Arfolyam = 1M
                    };

                    // Adds one SzamlaTetel per product line. termek_szolgaltatas_tetelek must be
                    // non-null, since foreach over a null array throws.
                    SzamlaTetelekFeltoltese(szamla_tipus, szamla);

                    // Módosító számla
                    if (szamla_tipus.modosito_szla != null && szamla_tipus.modosito_szla.Length > 0)
                    {
                        szamla.ModositoVagyErvenytelenitoSzamla = true;
                        // Only the first entry of modosito_szla supplies the previous invoice
                        // number; later entries are not read.
                        szamla.ElozmenySzamlaSorszama = szamla_tipus.modosito_szla[0].eredeti_sorszam;
                    }

                    // Fizetési határidő
                    if (szamla_tipus.nem_kotelezo != null && szamla_tipus.nem_kotelezo.fiz_hataridoSpecified)
                    {
                        // The Specified flag tells whether the element was in the file. Without
                        // it, fiz_hatarido holds a default value rather than a date from the file,
                        // so the deadline stays null.
                        szamla.FizetesiHatarido = szamla_tipus.nem_kotelezo.fiz_hatarido;
                    }
                    else
                    {
                        szamla.FizetesiHatarido = null;
                    }

                    // Devizanem
                    if (szamla_tipus.nem_kotelezo != null && szamla_tipus.nem_kotelezo.penznem != null)
                    {
                        // Looks up the raw penznem; with the dictionary from DevizanemekLekerese
                        // this yields "HUF".
                        szamla.Devizanem = devizanemek[szamla_tipus.nem_kotelezo.penznem];
                    }
                    else
                    {
                        szamla.Devizanem = Huf;
                    }

                    // Fizetési mód
                    if (szamla_tipus.nem_kotelezo != null && szamla_tipus.nem_kotelezo.fiz_mod != null)
                    {
                        // Invoices without a payment method get UTALAS, the same default as the
                        // fallback entry in FizetesiModokLekerese.
                        szamla.FizetesiMod = fizetesiModok[szamla_tipus.nem_kotelezo.fiz_mod];
                    }
                    else
                    {
                        szamla.FizetesiMod = FizetesModTipus.UTALAS;
                    }

                    // osszesites must be non-null here and in the total lines just below.
                    OsszesitoFeltoltese(szamla_tipus, szamla);

                    // Az összegek beküldött összegek lesznek. Nem konvertálódik a HUF-ba, és fordítva.
                    decimal osszegNetto = szamla_tipus.osszesites.vegosszeg.nettoarosszSpecified ? szamla_tipus.osszesites.vegosszeg.nettoarossz : 0;
                    // The same figure fills the plain and the HUF total. For example, a
                    // nettoarossz of 1000 gives 1000 for both; an unspecified total becomes 0.
                    szamla.NettoOsszesen = osszegNetto;
                    szamla.NettoHufOsszesen = osszegNetto;
                    decimal osszegAfa = szamla_tipus.osszesites.vegosszeg.afaertekosszSpecified ? szamla_tipus.osszesites.vegosszeg.afaertekossz : 0;
                    szamla.AfaOsszesen = osszegAfa;
                    szamla.AfaHufOsszesen = osszegAfa;
                    decimal osszegBrutto = szamla_tipus.osszesites.vegosszeg.bruttoarosszSpecified ? szamla_tipus.osszesites.vegosszeg.bruttoarossz : 0;
                    szamla.BruttoOsszesen = osszegBrutto;
                    szamla.BruttoHufOsszesen = osszegBrutto;

                    szamla.Analitika = new Models.Analitika(szamla);
                    szamla.Kontirozas = new Models.Kontirozas();
                    // Runs after the totals are set because PartnerTipusMeghatarozasa reads
                    // AfaHufOsszesen.
                    szamla.Vevo.Tipus = PartnerTipusMeghatarozasa(szamla);

                    visszaterSzamlak.Add(szamla);
                }
            }
            return visszaterSzamlak;
        }

        /// <summary>
        /// Copies the issuer's tax numbers, name and address. szamlakibocsato and its cim must be
        /// non-null, or a NullReferenceException is thrown. szint becomes Emelet and telepules
        /// becomes Helyseg.
        /// </summary>
        private Szallito SzallitoLetrehozasa(szamla_tipus szamla_tipus)
        {
            return new Szallito
            {
                Adoszam = szamla_tipus.szamlakibocsato.adoszam,
                KozossegiAdoszam = szamla_tipus.szamlakibocsato.kozadoszam ?? null,
                Nev = szamla_tipus.szamlakibocsato.nev,
                Cim = new Cim
                {
                    Iranyitoszam = szamla_tipus.szamlakibocsato.cim.iranyitoszam,
                    Helyseg = szamla_tipus.szamlakibocsato.cim.telepules,
                    KozteruletNev = szamla_tipus.szamlakibocsato.cim.kozterulet_neve,
                    KozteruletJelleg = szamla_tipus.szamlakibocsato.cim.kozterulet_jellege ?? null,
                    Hazszam = szamla_tipus.szamlakibocsato.cim.hazszam ?? null,
                    Epulet = szamla_tipus.szamlakibocsato.cim.epulet ?? null,
                    Lepcsohaz = szamla_tipus.szamlakibocsato.cim.lepcsohaz ?? null,
                    Emelet = szamla_tipus.szamlakibocsato.cim.szint ?? null,
                    Ajto = szamla_tipus.szamlakibocsato.cim.ajto ?? null
                }
            };
        }

        /// <summary>
        /// Builds the buyer in the same way from szamla_tipus.vevo. Its Tipus is set later in
        /// SzamlakLekerese, once the totals exist.
        /// </summary>
        private Vevo VevoLetrehozasa(szamla_tipus szamla_tipus)
        {
            return new Vevo
            {
                Adoszam = szamla_tipus.vevo.adoszam ?? null,
                KozossegiAdoszam = szamla_tipus.vevo.kozadoszam ?? null,
                Nev = szamla_tipus.vevo.nev,
                Cim = new Cim
                {
                    Iranyitoszam = szamla_tipus.vevo.cim.iranyitoszam,
                    Helyseg = szamla_tipus.vevo.cim.telepules,
                    KozteruletNev = szamla_tipus.vevo.cim.kozterulet_neve,
                    KozteruletJelleg = szamla_tipus.vevo.cim.kozterulet_jellege ?? null,
                    Hazszam = szamla_tipus.vevo.cim.hazszam ?? null,
                    Epulet = szamla_tipus.vevo.cim.epulet ?? null,
                    Lepcsohaz = szamla_tipus.vevo.cim.lepcsohaz ?? null,
                    Emelet = szamla_tipus.vevo.cim.szint ?? null,
                    Ajto = szamla_tipus.vevo.cim.ajto ?? null
                }
            };
        }

        /// <summary>
        /// An unspecified nettoar or nettoegysar becomes 0, and an unspecified adokulcs becomes
        /// "0".
        /// </summary>
        private void SzamlaTetelekFeltoltese(szamla_tipus szamla_tipus, Szamla szamla)
        {
            foreach (var szamlaTetel in szamla_tipus.termek_szolgaltatas_tetelek)
            {
                var ujSzamlaTetel = new SzamlaTetel
                {
                    Megnevezes = szamlaTetel.termeknev,
                    Eloleg = Eloleg(szamlaTetel),
                    Mennyiseg = szamlaTetel.menny,
                    Mertekegyseg = szamlaTetel.mertekegys,
                    Osszeg = szamlaTetel.nettoarSpecified ? szamlaTetel.nettoar : 0,
                    Egysegar = szamlaTetel.nettoegysarSpecified ? szamlaTetel.nettoegysar : 0,
                    Adomertek = szamlaTetel.adokulcsSpecified ? szamlaTetel.adokulcs.ToString() : "0"
                };

                szamla.Tetelek.Add(ujSzamlaTetel);
            }
        }

        /// <summary>
        /// Groups afarovat rows by rate key. Rates 5, 18 and 27 become "05", "18" and "27", and any
        /// other rate goes under "0". A null or empty afarovat array adds nothing.
        /// </summary>
        private void OsszesitoFeltoltese(szamla_tipus szamla_tipus, Szamla szamla)
        {
            if (szamla_tipus.osszesites.afarovat != null && szamla_tipus.osszesites.afarovat.Length > 0)
            {
                foreach (var afarovat in szamla_tipus.osszesites.afarovat)
                {
                    switch (afarovat.adokulcs)
                    {
                        case 5:
                            AfakulcsonkentiOsszesites("05", afarovat, szamla);
                            break;
                        case 18:
                            AfakulcsonkentiOsszesites("18", afarovat, szamla);
                            break;
                        case 27:
                            AfakulcsonkentiOsszesites("27", afarovat, szamla);
                            break;
                        default:
                            AfakulcsonkentiOsszesites("0", afarovat, szamla);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the row to the key's OsszesitoSor, creating it on first use; the plain and HUF
        /// columns get the same amounts. Example: two rows whose rates are not 5, 18 or 27, with
        /// nettoar 100 and 200, both land under "0" and give Netto and NettoHuf of 300.
        /// </summary>
        private void AfakulcsonkentiOsszesites(string afaKulcs, afarovat_tipus afarovat, Szamla szamla)
        {
            if (szamla.Osszesito.ContainsKey(afaKulcs))
            {
                szamla.Osszesito[afaKulcs].Netto += afarovat.nettoar;
                szamla.Osszesito[afaKulcs].NettoHuf += afarovat.nettoar;
                szamla.Osszesito[afaKulcs].Afa += afarovat.adoertek;
                szamla.Osszesito[afaKulcs].AfaHuf += afarovat.adoertek;
                szamla.Osszesito[afaKulcs].Brutto += afarovat.bruttoar;
                szamla.Osszesito[afaKulcs].BruttoHuf += afarovat.bruttoar;
            }
            else
            {
                szamla.Osszesito.Add(afaKulcs, new Szamla.OsszesitoSor
                {
                    Netto = afarovat.nettoar,
                    NettoHuf = afarovat.nettoar,
                    Afa = afarovat.adoertek,
                    AfaHuf = afarovat.adoertek,
                    Brutto = afarovat.bruttoar,
                    BruttoHuf = afarovat.bruttoar
                });
            }
        }

        /// <summary>
        /// Only Item2 maps to Egyszerusitett; every other value, listed or not, gives Normal.
        /// </summary>
        private SzamlaTipus SzamlaTipusraKonvertalas(szlatipus_tipus szlatipus)
        {
            switch (szlatipus)
            {
                case szlatipus_tipus.Item1:
                case szlatipus_tipus.Item3:
                case szlatipus_tipus.Item4:
                case szlatipus_tipus.Item5:
                case szlatipus_tipus.Item6:
                    return SzamlaTipus.Normal;
                case szlatipus_tipus.Item2:
                    return SzamlaTipus.Egyszerusitett;
                default:
                    return SzamlaTipus.Normal;
            }
        }

        /// <summary>
        /// True only when eloleg is present and equals Item1; an absent element gives false.
        /// </summary>
        private bool Eloleg(termek_szolgaltatas_tetelek_tipus termek_szolgaltatas_tetel)
        {
            return termek_szolgaltatas_tetel.elolegSpecified && termek_szolgaltatas_tetel.eloleg == eloleg_tipus.Item1;
        }
    }
}
