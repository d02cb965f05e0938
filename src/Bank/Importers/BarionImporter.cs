/*
 * Reads a semicolon-separated CSV export with Hungarian column headers into private Adat rows,
 * then turns the forint rows of the requested period into BankiTetel items. BeolvasImportFajl must
 * run before Importal, because Importal only walks the adatok list that the reader fills. Rows
 * whose date cannot be parsed are still kept, but they are flagged so they are not posted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using log4net;
using CsvHelper.Configuration.Attributes;
using CsvHelper;
using System.Net.Http;
using System.Reflection;
using Newtonsoft.Json;
using log4net.Repository.Hierarchy;

namespace Konverter.Bank.Importers {
    public class BarionImporter : BankImporter {
        public BarionImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram) { }

        public override void BeolvasImportFajl()
        {
            // Clearing first means a repeated read replaces the earlier rows instead of appending
            // duplicates.
            adatok.Clear();

            using (StreamReader sr = new StreamReader(_fajlnev))
            using (CsvReader csv = new CsvReader(sr))
            {
                csv.Configuration.Delimiter = ";";
                // The first line is taken as the header, so the later GetField calls can find
                // columns by their names.
                csv.Read();
                csv.ReadHeader();
                while (csv.Read())
                {

                    DateTime? datum = null;
                    try
                    {
                        // The time of day is dropped, so the range check in Importal compares
                        // whole days. A missing or unparsable date leaves null instead of aborting
                        // the import.
                        datum = csv.GetField<DateTime>("Tranzakció időpontja").Date;
                    }
                    catch (Exception) { }

                    Adat rekord = new Adat
                    {
                        TranzakcioIdopontja = datum,
                        Vasarlo = csv.GetField<string>("Vásárló / Kedvezményezett"),
                        Megjegyzes = csv.GetField<string>("Megjegyzés"),
                        Deviza = csv.GetField<string>("Deviza"),
                        TranzakcioOsszege = csv.GetField<decimal>("Tranzakció összege"),
                        TranzakcioTipusa = csv.GetField<string>("Tranzakció típusa"),
                    };

                    adatok.Add(rekord);
                }
            }
        }


        public override List<BankiTetel> Importal() {
            int index = 0;
            var tetelek = new List<BankiTetel>();

            foreach (var adat in adatok)
            {
                // Only Huf rows pass: either undated ones, or dated ones with _tol <= date <= _ig
                // inclusive.
                if (!(adat.TranzakcioIdopontja != null || adat.Deviza != Huf)
                 || adat.TranzakcioIdopontja >= _tol && adat.TranzakcioIdopontja <= _ig && adat.Deviza == Huf)
                {
                    // The counter is tested before it is incremented, so demo mode stops at the
                    // sixth matching row and the returned items carry Index 1 to 5.
                    if (index++ == 5 && DemoUzemmod) break;

                    string nev = adat.Vasarlo;
                    string bankszamla = string.Empty;
                    // A lone "-" is treated as an empty remark.
                    string kozlemeny = adat.Megjegyzes == "-" ? string.Empty : adat.Megjegyzes;
                    // Rounds to whole units, so 1234.5 becomes 1235 and -0.5 becomes -1.
                    decimal osszeg = Math.Round(adat.TranzakcioOsszege, MidpointRounding.AwayFromZero);

                    string tipus = adat.TranzakcioTipusa;
                    string szoveg = SzovegGeneralasa(kozlemeny, nev + " " + tipus);

                    tetelek.Add(new BankiTetel(osszeg)
                    {
                        Index = index,
                        NemKerulFeladasba = adat.TranzakcioIdopontja == null,
                        Datum = adat.TranzakcioIdopontja,
                        Nev = nev,
                        Bankszamlaszam = bankszamla,
                        Kozlemeny = kozlemeny,
                        Szoveg = Segedprogramok.SzovegLevagasa(szoveg, _konyveloprogram)
                    });
                }
            }
            

            return BankiTetelekRendezese(tetelek);
        }

        /// <summary>
        /// Written only by BeolvasImportFajl and read only by Importal.
        /// </summary>
        private readonly List<Adat> adatok = new List<Adat>();

        private class Adat
        {
            public DateTime? TranzakcioIdopontja { get; set; }
            public string Vasarlo { get; set; }
            public string Megjegyzes { get; set; }
            public string Deviza { get; set; }
            public decimal TranzakcioOsszege { get; set; }
            public string TranzakcioTipusa { get; set; }
        }


    }




}
