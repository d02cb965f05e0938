/*
 * Loads a semicolon-separated, code page 1250 CSV whose first line is the header into Adat
 * records, then turns the HUF records into BankiTetel items. BeolvasImportFajl clears adatok and
 * refills it by column name, so it must run before Importal, and running it again replaces the
 * data. Importal filters by date and currency, cleans the texts, builds the posting text and hands
 * the list to BankiTetelekRendezese.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CsvHelper;
using Konverter.Bank.Models;
using Konverter.Data;
using Konverter.Core;

namespace Konverter.Bank.Importers
{
    public class KinizsiBankCsvImporter : BankImporter
    {
        private readonly List<Adat> adatok = new List<Adat>();

        public KinizsiBankCsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        { }

        public override void BeolvasImportFajl()
        {
            adatok.Clear();

            using (var sr = new StreamReader(_fajlnev, Encoding.GetEncoding(1250)))
            using (var cr = new CsvReader(sr))
            {
                cr.Configuration.Delimiter = ";";

                // The first Read positions on line one, which ReadHeader then uses as the header
                // for the name lookups below.
                cr.Read();
                cr.ReadHeader();

                while (cr.Read())
                {
                    DateTime? date = null;
                    // An unparseable or empty Dátum leaves the date null instead of failing; a bad
                    // Összeg value is not caught and ends the read.
                    try
                    {
                        date = cr.GetField<DateTime>("Dátum");
                    }
                    catch
                    { }

                    Adat adat = new Adat()
                    {
                        Datum = date,
                        Partner = cr.GetField<string>("Partner"),
                        Ellenszamla = cr.GetField<string>("Ellenszámla"),
                        Kozlemeny = cr.GetField<string>("Közlemény"),
                        Dnem = cr.GetField<string>("Dnem"),
                        Osszeg = cr.GetField<decimal>("Összeg"),
                        TranzakcioNeve = cr.GetField<string>("Tranzakció neve")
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
                var currency = tetel.Dnem;


                // Null dates fail all comparisons, so dateless HUF rows stay (flagged
                // NemKerulFeladasba) and dateless foreign-currency rows are skipped.
                if ((date != null || currency != Huf) && (date < _tol || date > _ig || currency != Huf))
                {
                    continue;
                }

                // In demo mode the sixth kept row breaks the loop; i also becomes the 1-based
                // Index.
                if ((i++) == 5 && DemoUzemmod) break;

                decimal amount = Math.Round(tetel.Osszeg, MidpointRounding.AwayFromZero);

                string name = Segedprogramok.CleanString(tetel.Partner);

                string kozlemeny = Segedprogramok.CleanString(tetel.Kozlemeny);

                string tranzakcioTipusa = tetel.TranzakcioNeve;

                string bankAccount = Segedprogramok.TisztitBankszamlaszam(tetel.Ellenszamla);

                string szoveg = SzovegGeneralasa(kozlemeny, name);
                // The transaction name is the fallback when the notice and partner yield no text.
                if (String.IsNullOrWhiteSpace(szoveg) && !String.IsNullOrWhiteSpace(tranzakcioTipusa))
                {
                    szoveg = tranzakcioTipusa;
                }
                szoveg = Segedprogramok.SzovegLevagasa(szoveg, _konyveloprogram);

                banktetelek.Add(new BankiTetel(amount) { Index = i, NemKerulFeladasba = date == null ? true : false, Datum = date, Nev = name, Bankszamlaszam = bankAccount, Kozlemeny = kozlemeny, Szoveg = szoveg });
            }

            return BankiTetelekRendezese(banktetelek);
        }

        /// <summary>
        /// Holds the used columns of one CSV row between reading and importing.
        /// </summary>
        private class Adat
        {
            public DateTime? Datum { get; set; }
            public string Partner { get; set; }
            public string Ellenszamla { get; set; }
            public string Kozlemeny { get; set; }
            public string Dnem { get; set; }
            public decimal Osszeg { get; set; }
            public string TranzakcioNeve { get; set; }
        }

    }
}
