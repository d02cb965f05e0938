/*
 * Imports HUF transactions from a semicolon-separated CSV export read with CsvHelper in code page
 * 1250. BeolvasImportFajl parses every data row by header name into Adat records. Importal filters
 * these by value date and currency and builds the name, narrative and text for each. It also
 * reworks card transactions whose partner name starts with a "+CMS" marker by cutting parts out of
 * the raw narrative, and the result is ordered by BankiTetelekRendezese.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using CsvHelper;

using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;

namespace Konverter.Bank.Importers
{
    public class UniCreditSpectraNetCsvImporter : BankImporter
    {
        /// <summary>
        /// Holds the parsed rows; it is cleared at the start of each read so repeated reads do not
        /// duplicate them.
        /// </summary>
        private readonly List<Adat> adatok = new List<Adat>();

        public UniCreditSpectraNetCsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram)
            : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            adatok.Clear();

            using StreamReader streamReader = new StreamReader(_fajlnev, Encoding.GetEncoding(1250));
            using CsvReader csvReader = new CsvReader(streamReader);
            csvReader.Configuration.Delimiter = ";";
            csvReader.Configuration.HasHeaderRecord = true;
            // The first Read plus ReadHeader consume the header row, so GetField can look up
            // columns by name.
            csvReader.Read();
            csvReader.ReadHeader();

            while (csvReader.Read())
            {
                DateTime? erteknap;

                // An empty or unparsable value date gives null; such HUF rows are kept but flagged
                // so they are not posted.
                try
                {
                    erteknap = DateTime.ParseExact(csvReader.GetField<string>("Értéknap"), "yyyyMMdd", CultureInfo.GetCultureInfo("hu-HU"), DateTimeStyles.None);
                }
                catch
                {
                    erteknap = null;
                }

                Adat adat = new Adat()
                {
                    Erteknap = erteknap,
                    PartnerNeve = csvReader.GetField<string>("Partner neve"),
                    PartnerSzamlaszama = csvReader.GetField<string>("Partner számlaszáma"),
                    Kozlemeny = csvReader.GetField<string>("Közlemény"),
                    Devizanem = csvReader.GetField<string>("Devizanem"),
                    Osszeg = csvReader.GetField<decimal>("Összeg"),
                    TranzakcioTipusa = csvReader.GetField<string>("Tranzakció típusa")
                };

                adatok.Add(adat);
            }
        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> bankiTetelekEgyben = new List<BankiTetel>();

            foreach (Adat adat in adatok)
            {
                if ((adat.Erteknap == null && adat.Devizanem == Huf) || (adat.Erteknap >= _tol && adat.Erteknap <= _ig && adat.Devizanem == Huf))
                {
                    if (index++ == BeolvashatoSorokSzamaDemoUzemmodban && DemoUzemmod)
                    {
                        break;
                    }

                    string nev = Segedprogramok.CleanString(adat.PartnerNeve);
                    string kozlemeny = Segedprogramok.CleanString(adat.Kozlemeny);
                    string bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(adat.PartnerSzamlaszama);
                    // Rounded to whole units with halves away from zero, so 99.5 gives 100.
                    decimal osszeg = Math.Round(adat.Osszeg, MidpointRounding.AwayFromZero);
                    string text = Segedprogramok.SzovegLevagasa(SzovegGeneralasa(kozlemeny, nev), _konyveloprogram);

                    // Card payment: the name is replaced by the partner cut from the raw
                    // narrative, and the text becomes that name alone without the narrative. If
                    // the narrative is shorter than 120 characters, nothing changes.
                    if (adat.TranzakcioTipusa == "Kártyatranzakció" && nev.StartsWith("+CMS CLT") && !adat.Kozlemeny.StartsWith("ATM"))
                    {
                        string partnernev = PartnernevKivagasa(adat.Kozlemeny);

                        if (partnernev != null)
                        {
                            nev = partnernev;
                            text = Segedprogramok.SzovegLevagasa(partnernev, _konyveloprogram);
                        }
                    }
                    else if (adat.TranzakcioTipusa == "Kártyatranzakció" && nev.StartsWith("+CMS CLT") && adat.Kozlemeny.StartsWith("ATM"))
                    {
                        // ATM withdrawal: the first 35-character block of the narrative replaces
                        // both the narrative and the text, and the partner is cut as in the card
                        // branch; each replacement applies only when a value was found.
                        string szoveg = SzovegKivagasaCardSzovegreszig(adat.Kozlemeny);
                        string partnernev = PartnernevKivagasa(adat.Kozlemeny);

                        if (szoveg != null)
                        {
                            kozlemeny = szoveg;
                            text = Segedprogramok.SzovegLevagasa(szoveg, _konyveloprogram);
                        }

                        if (partnernev != null)
                        {
                            nev = partnernev;
                        }
                    }
                    else if (adat.TranzakcioTipusa == "Kártyatranzakció" && nev.StartsWith("+CMS FEE") && adat.Kozlemeny.StartsWith("ATM"))
                    {
                        // Fee on an ATM withdrawal: the same cuts are made, but the text becomes
                        // the fixed literal "Bankköltség".
                        string szoveg = SzovegKivagasaCardSzovegreszig(adat.Kozlemeny);
                        string partnernev = PartnernevKivagasa(adat.Kozlemeny);

                        if (szoveg != null)
                        {
                            kozlemeny = szoveg;
                            text = "Bankköltség";
                        }

                        if (partnernev != null)
                        {
                            nev = partnernev;
                        }
                    }

                    bankiTetelekEgyben.Add(new BankiTetel(osszeg) { Index = index, NemKerulFeladasba = adat.Erteknap == null, Datum = adat.Erteknap, Nev = nev, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = text });
                }
            }

            return BankiTetelekRendezese(bankiTetelekEgyben);
        }

        /// <summary>
        /// Takes the 35 characters from position 70 of the raw narrative, drops a leading "HUN-"
        /// token with the whitespace after it, and trims, so a slice "HUN-XYZ   SHOP 1" gives "SHOP
        /// 1". Blank narratives or ones under 120 characters give null.
        /// </summary>
        private string PartnernevKivagasa(string kozlemeny)
        {
            if (string.IsNullOrWhiteSpace(kozlemeny) || kozlemeny.Length < 120)
            {
                return null;
            }

            return Regex.Replace(kozlemeny.Substring(70, 35), "^HUN-[^\\s]+\\s+", "").Trim();
        }

        /// <summary>
        /// Returns the first 35 characters trimmed, with the same null rule as PartnernevKivagasa.
        /// </summary>
        private string SzovegKivagasaCardSzovegreszig(string kozlemeny)
        {
            if (string.IsNullOrWhiteSpace(kozlemeny) || kozlemeny.Length < 120)
            {
                return null;
            }

            return kozlemeny.Substring(0, 35).Trim();
        }

        /// <summary>
        /// One data row as read by BeolvasImportFajl, before filtering.
        /// </summary>
        private class Adat
        {
            public DateTime? Erteknap { get; set; }

            public string PartnerNeve { get; set; }

            public string PartnerSzamlaszama { get; set; }

            public string Kozlemeny { get; set; }

            public string Devizanem { get; set; }

            public decimal Osszeg { get; set; }

            public string TranzakcioTipusa { get; set; }
        }
    }
}
