/*
 * Loads a comma-separated statement with CsvHelper into private Adat records, then turns forint
 * rows into BankiTetel items. BeolvasImportFajl clears and refills adatok, looking up every field
 * by its header name. Importal filters by date and currency, cleans the name, account and
 * közlemény, builds the item text and passes the list through BankiTetelekRendezese.
 */
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using CsvHelper;
using System;
using System.Collections.Generic;
using System.IO;

namespace Konverter.Bank.Importers
{
    public class Erste1CsvImporter : BankImporter
    {
        /// <summary>
        /// Holds the parsed rows between the two calls; it is cleared at the start of each read so
        /// that repeated reads don't stack rows.
        /// </summary>
        private readonly List<Adat> adatok = new List<Adat>();

        public Erste1CsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            adatok.Clear();
            using (var sr = new StreamReader(_fajlnev))
            {
                using (var reader = new CsvReader(sr))
                {
                    reader.Configuration.Delimiter = ",";
                    // Read followed by ReadHeader takes the first row as the header, which the
                    // by-name GetField lookups depend on.
                    reader.Read();
                    reader.ReadHeader();

                    while (reader.Read())
                    {
                        DateTime? datum;
                        // A missing or unparsable transaction date becomes null instead of
                        // stopping the read.
                        try { datum = reader.GetField<DateTime>("Tranzakció dátuma"); } catch { datum = null; }
                        var beolvasottSor = new Adat
                        {
                            Datum = datum,
                            PartnerNeve = reader.GetField<string>("Partner neve"),
                            PartnerSzamlaszama = reader.GetField<string>("Partner számlaszáma"),
                            Kozlemeny = reader.GetField<string>("Közlemény"),
                            TranzakcioDevizaneme = reader.GetField<string>("Tranzakció devizaneme"),
                            TranzakcioOsszege = reader.GetField<decimal>("Tranzakció összege")
                        };
                        adatok.Add(beolvasottSor);
                    }
                }
            }
        }

        public override List<BankiTetel> Importal()
        {
            int i = 0;
            var bankitetelek = new List<BankiTetel>();

            foreach (var beolvasottSor in adatok)
            {
                // A dated row is kept only if it is in the range and in forints; an undated row is
                // kept only if it is in forints, and it is flagged NemKerulFeladasba below.
                if (beolvasottSor.Datum == null && beolvasottSor.TranzakcioDevizaneme != Huf) continue;
                if (beolvasottSor.Datum == null || (beolvasottSor.Datum >= _tol && beolvasottSor.Datum <= _ig && beolvasottSor.TranzakcioDevizaneme == Huf))
                {
                    // In demo mode the sixth kept row stops the loop, so at most five items are
                    // built.
                    if (i++ == 5 && DemoUzemmod) break;
                    string nev = Segedprogramok.CleanString(beolvasottSor.PartnerNeve);
                    string bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(beolvasottSor.PartnerSzamlaszama);
                    string kozlemeny = Segedprogramok.CleanString(beolvasottSor.Kozlemeny);
                    // The amount is used as parsed, without rounding.
                    decimal osszeg = beolvasottSor.TranzakcioOsszege;
                    string bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    bankiTetelSzoveg = Segedprogramok.SzovegLevagasa(bankiTetelSzoveg, _konyveloprogram);
                    // Index is the counter after its increment, so items are numbered from 1.
                    bankitetelek.Add(new BankiTetel(osszeg) { Index = i, NemKerulFeladasba = beolvasottSor.Datum == null, Datum = beolvasottSor.Datum , Nev = nev, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = bankiTetelSzoveg});
                }
            }

            return BankiTetelekRendezese(bankitetelek);
        }

        private class Adat
        {
            public DateTime? Datum { get; set; }
            public string PartnerNeve { get; set; }
            public string PartnerSzamlaszama { get; set; }
            public string Kozlemeny { get; set; }
            public string TranzakcioDevizaneme { get; set; }
            public decimal TranzakcioOsszege { get; set; }
        }
    }
}
