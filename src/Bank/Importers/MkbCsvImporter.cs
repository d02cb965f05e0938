/*
 * Reads a semicolon-separated, code page 1250 statement export, whose column header is on its
 * fourth line, into Adat records, then turns the HUF records into BankiTetel items.
 * BeolvasImportFajl clears and refills adatok, so it must run before Importal. Importal keeps rows
 * by date and currency and derives the posting text from the transaction type through a fixed list
 * of labels. It also normalises the counterparty account with Bankszamlaszam and passes the items
 * to BankiTetelekRendezese. The importer switches on the base TobbBankszamlaszamKezeles setting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using CsvHelper;
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;

namespace Konverter.Bank.Importers
{
    public class MkbCsvImporter : BankImporter
    {
        private readonly List<Adat> adatok = new List<Adat>();
        /// <summary>
        /// Overrides the base default so this importer reports TobbBankszamlaszamKezeles as true;
        /// the property stays settable.
        /// </summary>
        public override bool TobbBankszamlaszamKezeles { get; set; } = true;

        public MkbCsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        { }

        public override void BeolvasImportFajl()
        {
            adatok.Clear();

            using (var sr = new StreamReader(_fajlnev, Encoding.GetEncoding(1250)))
            using (var cr = new CsvReader(sr))
            {
                cr.Configuration.Delimiter = ";";

                // Four Reads move to line four, which ReadHeader takes as the header; lines one to
                // three are skipped.
                cr.Read();
                cr.Read();
                cr.Read();
                cr.Read();
                cr.ReadHeader();

                while (cr.Read())
                {
                    DateTime? date = null;
                    try
                    {
                        // Értéknap must be yyyyMMdd; any other value, an empty one included,
                        // leaves the date null, and the row is later flagged NemKerulFeladasba.
                        date = DateTime.ParseExact(cr.GetField<string>("Értéknap"), "yyyyMMdd", CultureInfo.GetCultureInfo("hu-HU"));
                    }
                    catch
                    { }

                    Adat adat = new Adat()
                    {
                        Datum = date,
                        KedvezmenyzettNeve = cr.GetField<string>("Kedvezményezett neve"),
                        KedvezmenyezettSzamlaazonositoja = cr.GetField<string>("Kedvezményezett számlaazonosítója"),
                        Devizanem = cr.GetField<string>("Devizanem"),
                        Kozlemeny = cr.GetField<string>("Közlemény"),
                        TranzakcioTipusa = cr.GetField<string>("Tranzakció típusa"),
                        Osszeg = decimal.Parse(cr.GetField<string>("Összeg"), NumberStyles.Any, CultureInfo.InvariantCulture)
                    };
                    adatok.Add(adat);
                }
            }
        }

        public override List<BankiTetel> Importal()
        {
            int i = 0;

            List<BankiTetel> banktetelek = new List<BankiTetel>();

            foreach (var tetel in adatok)
            {
                var date = tetel.Datum;
                var currency = tetel.Devizanem;

                // Null dates fail every comparison, so a dateless row survives only if it is HUF;
                // dated rows need HUF and a date within _tol–_ig.
                if ((date != null || currency != Huf) && (date < _tol || date > _ig || currency != Huf))
                {
                    continue;
                }

                // Demo mode stops at the sixth kept row; i becomes the 1-based Index.
                if ((i++) == 5 && DemoUzemmod) break;

                string tipus = tetel.TranzakcioTipusa;
                string kedvezmenyzettNeve = Segedprogramok.CleanString(tetel.KedvezmenyzettNeve);
                string bankszamlaszam = Bankszamlaszam(tetel.KedvezmenyezettSzamlaazonositoja);
                string kozlemeny = Segedprogramok.CleanString(tetel.Kozlemeny);
                // Rounding is away from zero, so -1234.50 becomes -1235.
                decimal osszeg = Math.Round(tetel.Osszeg, MidpointRounding.AwayFromZero);

                string szoveg;

                // The type is matched exactly and case-sensitively. Fee-like types become
                // "Bankköltség", transfers use SzovegGeneralasa on the notice and beneficiary,
                // some types keep their own label, and "Egyéb jóváírás" uses the notice.
                if (tipus == "Mobilbankár SMS díj")
                {
                    szoveg = "Bankköltség";
                }
                else if (tipus == "Hitelfolyósítás folyószlahitel")
                {
                    szoveg = "Hitelfolyósítás folyószlahitel";
                }
                else if (tipus == "Bankon belüli átutalás jóváírása")
                {
                    // Incoming and outgoing in-bank transfers build the text the same way.
                    szoveg = SzovegGeneralasa(kozlemeny, kedvezmenyzettNeve);
                }
                else if (tipus == "Bankon belüli átutalás")
                {
                    szoveg = SzovegGeneralasa(kozlemeny, kedvezmenyzettNeve);
                }
                else if (tipus == "GIRO átutalás jóváírása")
                {
                    szoveg = SzovegGeneralasa(kozlemeny, kedvezmenyzettNeve);
                }
                else if (tipus == "Tranzakciós díjrész")
                {
                    szoveg = "Bankköltség";
                }
                else if (tipus == "Készpénzfelvét")
                {
                    szoveg = "Készpénzfelvét";
                }
                else if (tipus == "GIRO átutalás jutaléka")
                {
                    szoveg = "Bankköltség";
                }
                else if (tipus == "GIRO átutalás terhelése")
                {
                    szoveg = SzovegGeneralasa(kozlemeny, kedvezmenyzettNeve);
                }
                else if (tipus == "Egyéb jóváírás")
                {
                    szoveg = kozlemeny;
                }
                else if (tipus == "Tőke törlesztés folyószlahitel")
                {
                    szoveg = "Tőke törlesztés folyószlahitel";
                }
                else if (tipus == "Sorkezelés/negatív egyenleg kiegyenlítése")
                {
                    szoveg = "Sorkezelés/negatív egyenleg kiegyenlítése";
                }
                else if (tipus == "Bankon belüli átutalás jutaléka")
                {
                    szoveg = "Bankköltség";
                }
                else if (tipus == "Számlavezetési díj")
                {
                    szoveg = "Bankköltség";
                }
                else if (tipus == "Szolgáltatáscsomag havi díj")
                {
                    szoveg = "Bankköltség";
                }
                else if (tipus == "Számlakivonat díja")
                {
                    szoveg = "Bankköltség";
                }
                else if (tipus == "Hitelkamat elszámolás")
                {
                    szoveg = "Hitelkamat elszámolás";
                }
                else if (tipus == "Inkasszó nyilvántartásba vételi díja")
                {
                    szoveg = "Bankköltség";
                }
                else if (tipus == "NetBankár havi díj")
                {
                    szoveg = "Bankköltség";
                }
                else
                {
                    // Any type not listed above, including a different spelling of a listed one,
                    // uses the type text itself.
                    szoveg = tipus;
                }


                szoveg = Segedprogramok.SzovegLevagasa(szoveg, _konyveloprogram);

                banktetelek.Add(new BankiTetel(osszeg) { Index = i, NemKerulFeladasba = date == null ? true : false, Datum = date, Nev = kedvezmenyzettNeve, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = szoveg });
            }

            return BankiTetelekRendezese(banktetelek);
        }

        private string Bankszamlaszam(string tmp)
        {
            // Spaces and hyphens are removed first, so grouped forms are compared by length alone.
            var bankszamlaszam = tmp.Replace(" ", "").Replace("-", "");

            // 28 characters is the length of a Hungarian IBAN; dropping the first four (country
            // code and check digits) leaves the 24-digit domestic number. Values of any other
            // length are returned unchanged.
            if (bankszamlaszam.Length == 28)
            {
                return bankszamlaszam.Remove(0, 4);
            }

            return bankszamlaszam;
        }

        /// <summary>
        /// Holds the used columns of one CSV row, with the date and amount already converted.
        /// </summary>
        private class Adat
        {
            public DateTime? Datum { get; set; }
            public string KedvezmenyzettNeve { get; set; }
            public string KedvezmenyezettSzamlaazonositoja { get; set; }
            public string Devizanem { get; set; }
            public string Kozlemeny { get; set; }
            public string TranzakcioTipusa { get; set; }
            public decimal Osszeg { get; set; }
        }

    }
}
