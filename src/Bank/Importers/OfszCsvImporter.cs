/*
 * Reads a semicolon-separated statement in the default encoding into Adat records and turns forint
 * rows into signed BankiTetel items. BeolvasImportFajl clears and refills beolvasottSorok by
 * header name. Importal filters rows by date and account currency, rounds each amount and negates
 * it for debit rows. It then builds the item text and passes the list through
 * BankiTetelekRendezese.
 */
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using CsvHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Konverter.Bank.Importers
{
    public class OfszCsvImporter : BankImporter
    {
        private readonly List<Adat> beolvasottSorok = new List<Adat>();
        
        public OfszCsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok.Clear();
            // Encoding.Default depends on the runtime and the system, so accented characters
            // decode correctly only when the file was saved in that encoding.
            using (var sr = new StreamReader(_fajlnev, Encoding.Default))
            {
                using (var reader = new CsvReader(sr))
                {
                    reader.Configuration.Delimiter = ";";
                    reader.Read();
                    // The first row becomes the header used by the GetField lookups by name.
                    reader.ReadHeader();
                    while (reader.Read())
                    {
                        DateTime? datum;
                        try { datum = reader.GetField<DateTime>("Könyvelés dátuma"); } catch { datum = null; }
                        // TerhelesVagyJovairas is true only when the T/J column holds exactly T;
                        // any other value, including lower-case t, counts as a credit.
                        var beolvasottSor = new Adat
                        {
                            Datum = datum,
                            PartnerNeve = reader.GetField<string>("Partner neve"),
                            PartnerSzámlaszáma = reader.GetField<string>("Partner számlaszáma"),
                            Kozlemeny = reader.GetField<string>("Közlemény"),
                            SzamlaDevizaneme = reader.GetField<string>("Számla devizaneme"),
                            Osszeg = reader.GetField<decimal>("Összeg"),
                            TerhelesVagyJovairas = reader.GetField<string>("Terhelés vagy jóváírás (T/J)") == "T"
                        };
                        beolvasottSorok.Add(beolvasottSor);
                    }
                }
            }
        }

        public override List<BankiTetel> Importal()
        {
            int i = 0;
            var bankitetelek = new List<BankiTetel>();

            foreach (var beolvasottSor in beolvasottSorok)
            {
                // Undated rows in another account currency are dropped; undated forint rows are
                // kept and flagged NemKerulFeladasba.
                if (beolvasottSor.Datum == null && beolvasottSor.SzamlaDevizaneme != Huf) continue;
                // Dated rows must fall within the range and be in forints.
                if (beolvasottSor.Datum == null || (beolvasottSor.Datum >= _tol && beolvasottSor.Datum <= _ig && beolvasottSor.SzamlaDevizaneme == Huf))
                {
                    // In demo mode the sixth kept row stops the loop.
                    if (i++ == 5 && DemoUzemmod) break;
                    string nev = Segedprogramok.CleanString(beolvasottSor.PartnerNeve);
                    string bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(beolvasottSor.PartnerSzámlaszáma);
                    string kozlemeny = Segedprogramok.CleanString(beolvasottSor.Kozlemeny);
                    decimal osszeg = Math.Round(beolvasottSor.Osszeg, MidpointRounding.AwayFromZero);
                    // Debit rows become negative after rounding, e.g. 1500.5 marked T gives 1501
                    // and then -1501.
                    if (beolvasottSor.TerhelesVagyJovairas) osszeg = -osszeg;
                    string bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    bankiTetelSzoveg = Segedprogramok.SzovegLevagasa(bankiTetelSzoveg, _konyveloprogram);
                    // Index counts from 1 because i was incremented above.
                    bankitetelek.Add(new BankiTetel(osszeg) { Index = i, NemKerulFeladasba = beolvasottSor.Datum == null, Datum = beolvasottSor.Datum , Nev = nev, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = bankiTetelSzoveg });
                }
            }

            return BankiTetelekRendezese(bankitetelek);
        }

        private class Adat
        {
            public DateTime? Datum { get; set; }
            public string PartnerNeve { get; set; }
            public string PartnerSzámlaszáma { get; set; }
            public string Kozlemeny { get; set; }
            public string SzamlaDevizaneme { get; set; }
            public decimal Osszeg { get; set; }
            public bool TerhelesVagyJovairas { get; set; }
        }
    }
}
