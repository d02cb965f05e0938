/*
 * Reads one or more headerless, semicolon-separated terminal exports in code page 1250 into
 * private Adat rows, taking each value by column position. Importal then turns the rows within the
 * date range into BankiTetel items. All files go into one list, which BeolvasImportFajl clears
 * first and Importal reads, so the reader must run before Importal. No currency column is read, so
 * rows are not filtered by currency. Known transaction codes get fixed booking texts, and every
 * other row gets its text from SzovegGeneralasa.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Konverter.Bank.Importers
{
    public class BudapestBankTerminalCsvImporter : BankImporter
    {
        public BudapestBankTerminalCsvImporter(string[] fajlnevek, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnevek, tol, ig, konyveloprogram) { }

        private class Adat
        {
            public DateTime? Datum { get; set; }
            public string PartnerNev { get; set; }
            public string Bankszamlaszam { get; set; }
            public string Kozlemeny { get; set; }
            public decimal Osszeg { get; set; }
            public string TranzakcioKod { get; set; }
        }

        private readonly List<Adat> adatok = new List<Adat>();

        public override void BeolvasImportFajl()
        {
            adatok.Clear();
            foreach (string fajlnev in _fajlnevek)
            {
                using (StreamReader streamReader = new StreamReader(fajlnev, Encoding.GetEncoding(1250)))
                using (CsvReader reader = new CsvReader(streamReader))
                {
                    reader.Configuration.Delimiter = ";";
                    // With no header record, fields are read by zero-based index: 1 date, 3
                    // partner, 4 account, 5 amount, 7 transaction code, 8 comment. Columns 0, 2
                    // and 6 are not read.
                    reader.Configuration.HasHeaderRecord = false;
                    while (reader.Read())
                    {
                        // Every "Ft" is removed from the amount before decimal.Parse runs with the
                        // current culture. A missing amount field makes the parse throw and ends
                        // the read.
                        var adat = new Adat()
                        {
                            Datum = reader.GetField<DateTime?>(1),
                            PartnerNev = reader.GetField<string>(3),
                            Bankszamlaszam = reader.GetField<string>(4),
                            Kozlemeny = reader.GetField<string>(8),
                            Osszeg = decimal.Parse(reader.GetField<string>(5)?.Replace("Ft", "")),
                            TranzakcioKod = reader.GetField<string>(7)
                        };
                        adatok.Add(adat);
                    }
                }
            }
        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> tetelek = new List<BankiTetel>();
            foreach (var adat in adatok)
            {
                // A null date fails both comparisons, so the explicit null test keeps undated
                // rows; they are flagged NemKerulFeladasba below.
                if ((adat.Datum >= _tol && adat.Datum <= _ig) || adat.Datum == null)
                {
                    // Demo mode stops on the sixth kept row, so at most five items are returned.
                    if (index++ == 5 && DemoUzemmod) { break; }

                    string nev = adat.PartnerNev?.Trim(); 
                    string tranzakcioKod = adat.TranzakcioKod?.Trim(); 
                    string bankszamlaszam = adat.Bankszamlaszam.TisztitBankszamlaszam().Trim();
                    string kozlemeny = adat.Kozlemeny?.Trim();

                    decimal osszeg = Math.Round(adat.Osszeg, MidpointRounding.AwayFromZero);

                    string szoveg = null;
                    // Codes are compared after trimming and are case-sensitive. The four fixed
                    // texts are used as they stand, without SzovegLevagasa; only the fallback text
                    // is passed through it for the selected program.
                    if (tranzakcioKod == "AHTRL")
                    {
                        szoveg = "Tőketörlesztés";
                    }
                    else if (tranzakcioKod == "D20")
                    {
                        szoveg = "GHG/AVHGA kezességvállalás díja";
                    }
                    else if (tranzakcioKod == "JTERH")
                    {
                        szoveg = "Bankköltség";
                    }
                    else if (tranzakcioKod == "KTERH")
                    {
                        szoveg = "Hitelkamat megfizetése";
                    }
                    else 
                    {
                        szoveg = SzovegGeneralasa(kozlemeny, nev).SzovegLevagasa(_konyveloprogram);
                    }

                    tetelek.Add(new BankiTetel(osszeg)
                    {
                        Index = index,
                        NemKerulFeladasba = adat.Datum == null,
                        Datum = adat.Datum,
                        Nev = nev,
                        Bankszamlaszam = bankszamlaszam,
                        Kozlemeny = kozlemeny,
                        Szoveg = szoveg
                    });
                }
            }

            return BankiTetelekRendezese(tetelek);
        }
    }
}
