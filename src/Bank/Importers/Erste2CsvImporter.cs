/*
 * Reads a semicolon-separated statement in the base class's KarakterKodolas encoding into Adat
 * records and converts them into BankiTetel items. BeolvasImportFajl clears and refills adatok by
 * header name. Importal keeps undated rows and rows inside the date range, with no currency check.
 * It rounds each amount and uses the transaction type as a fallback when the generated text is
 * blank.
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
    public class Erste2CsvImporter : BankImporter
    {
        private readonly List<Adat> adatok = new List<Adat>();

        public Erste2CsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            adatok.Clear();
            using (var sr = new StreamReader(_fajlnev, KarakterKodolas))
            {
                using (var reader = new CsvReader(sr))
                {
                    reader.Configuration.Delimiter = ";";
                    // With IgnoreQuotes, quote characters are read as ordinary text, so a quoted
                    // field containing a semicolon is split at that semicolon.
                    reader.Configuration.IgnoreQuotes = true;
                    reader.Read();
                    // The first row becomes the header that every GetField lookup by name relies
                    // on.
                    reader.ReadHeader();
                    while (reader.Read())
                    {
                        DateTime? datum;
                        // Uses the booking date column; a value that fails to parse leaves the
                        // date null.
                        try { datum = reader.GetField<DateTime>("Könyvelés dátuma"); } catch { datum = null; }
                        Adat adat = new Adat
                        {
                            Datum = datum,
                            PartnerNeve = reader.GetField<string>("Partner neve"),
                            PartnerSzamlaszama = reader.GetField<string>("Partner számlaszáma"),
                            Kozlemeny = reader.GetField<string>("Közlemény"),
                            Osszeg = reader.GetField<decimal>("Összeg"),
                            TranzakcioTipusa = reader.GetField<string>("Tranzakció típusa")
                        };
                        adatok.Add(adat);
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
                // Undated rows pass this filter and are flagged NemKerulFeladasba below; in demo
                // mode the sixth kept row stops the loop.
                if (beolvasottSor.Datum != null && (beolvasottSor.Datum < _tol || beolvasottSor.Datum > _ig)) continue;
                if (i++ == 5 && DemoUzemmod) break;
                string nev = Segedprogramok.CleanString(beolvasottSor.PartnerNeve);
                string bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(beolvasottSor.PartnerSzamlaszama);
                string tranzakcioTipus = beolvasottSor.TranzakcioTipusa;
                string kozlemeny = Segedprogramok.CleanString(beolvasottSor.Kozlemeny);
                // Rounded to whole units away from zero, e.g. 10.5 gives 11 and -10.5 gives -11.
                decimal osszeg = Math.Round(beolvasottSor.Osszeg, MidpointRounding.AwayFromZero);
                string bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                // When the text built from közlemény and name is blank, the transaction type
                // becomes both the közlemény and the text, so the item still has a description.
                if (string.IsNullOrWhiteSpace(bankiTetelSzoveg) && !string.IsNullOrWhiteSpace(tranzakcioTipus))
                {
                    kozlemeny = tranzakcioTipus;
                    bankiTetelSzoveg = tranzakcioTipus;
                }
                // Truncation comes after the fallback so that the replacement text is limited too.
                bankiTetelSzoveg = Segedprogramok.SzovegLevagasa(bankiTetelSzoveg, _konyveloprogram);
                bankitetelek.Add(new BankiTetel(osszeg) { Index = i, NemKerulFeladasba = beolvasottSor.Datum == null, Datum = beolvasottSor.Datum , Nev = nev, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = bankiTetelSzoveg });
            }

            return BankiTetelekRendezese(bankitetelek);
        }

        private class Adat
        {
            public DateTime? Datum { get; set; }
            public string PartnerNeve { get; set; }
            public string PartnerSzamlaszama { get; set; }
            public string Kozlemeny { get; set; }
            public decimal Osszeg { get; set; }
            public string TranzakcioTipusa { get; set; }
        }
    }
}
