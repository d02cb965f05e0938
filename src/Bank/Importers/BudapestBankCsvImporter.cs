/*
 * Reads a semicolon-separated bank export into raw BankiTetel rows, then filters and normalises
 * them into the items handed back to the caller. BeolvasImportFajl must run before Importal,
 * because Importal only walks the list the reader filled. The reader clears that list first, so
 * loading the file again does not double the rows. The export may carry Hungarian or English
 * column titles, and the reader picks the set from the first header cell.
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
    public class BudapestBankCsvImporter : BankImporter
    {
        private readonly List<BankiTetel> adatok = new List<BankiTetel>();

        public BudapestBankCsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            adatok.Clear();

            using (StreamReader streamReader = new StreamReader(_fajlnev, Encoding.Default))
            using (CsvReader reader = new CsvReader(streamReader))
            {
                reader.Configuration.Delimiter = ";";
                // The first three lines are skipped. The fourth Read leaves the reader on the line
                // that ReadHeader then takes as the column titles.
                reader.Read();
                reader.Read();
                reader.Read();
                reader.Read();
                reader.ReadHeader();
                string key = "Számla";
                // If the first title is "Számla", every lookup below uses the Hungarian titles;
                // any other first title selects the English ones.
                string konyveles_datum = reader.Context.HeaderRecord[0] == key ? "Könyvelési dátum" : "Accounting date";
                string megbizastipus = reader.Context.HeaderRecord[0] == key ? "Megbízás típusa" : "Type of order";
                string kiegbankszamlaszam = reader.Context.HeaderRecord[0] == key ? "Kiegészítő információ" : "Additional information";
                string nev = reader.Context.HeaderRecord[0] == key ? "Ellenoldali számla tulajdonosa" : "Beneficiary name";
                string bankszamlaszam = reader.Context.HeaderRecord[0] == key ? "Ellenoldali számla száma" : "Account number";
                string devizanem = reader.Context.HeaderRecord[0] == key ? "Devizanem" : "Currency";
                string osszeg = reader.Context.HeaderRecord[0] == key ? "Összeg" : "Amount";
                string kozlemeny = reader.Context.HeaderRecord[0] == key ? "Közlemény" : "Comment";

                while (reader.Read())
                {
                    DateTime? datum;
                    try
                    {
                        // An unreadable date does not stop the import: the row is kept with a null
                        // date, and Importal later marks it NemKerulFeladasba.
                        datum = reader.GetField<DateTime>(konyveles_datum);
                    }
                    catch (Exception)
                    {
                        datum = null;
                    }
                    string megbizasTipusa = reader.GetField<string>(megbizastipus); // "type of order"
                    // The amount text is parsed with the current culture and has no fallback, so a
                    // value that does not parse ends the whole read with an exception.
                    var adat = new BankiTetel(decimal.Parse(reader.GetField<string>(osszeg)))
                    {
                        // For purchases the name comes from the additional-information column
                        // instead of the counterparty owner. For turnover fees the comment is
                        // replaced by the fixed text "bankköltség".
                        Datum = datum,
                        Nev = reader.GetField<string>(megbizasTipusa == "Vásárlás" || megbizasTipusa == "Purchase" ? kiegbankszamlaszam : nev),
                        Bankszamlaszam = reader.GetField<string>(bankszamlaszam),
                        Kozlemeny = megbizasTipusa == "Forgalmi jutalék" || megbizasTipusa == "Turnover fee" ? "bankköltség" : reader.GetField<string>(kozlemeny),
                        Devizanem = reader.GetField<string>(devizanem)
                    };
                    adatok.Add(adat);
                }
            }

        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> tetelek = new List<BankiTetel>();
            foreach (var adat in adatok)
            {
                // Comparisons with a null date are false, so the second clause is what lets
                // undated forint rows through. Rows in any other currency are dropped whatever
                // their date.
                if ((adat.Datum >= _tol && adat.Datum <= _ig && adat.Devizanem == Huf) || adat.Datum == null && adat.Devizanem == Huf)
                {
                    // Index counts kept rows from 1. In demo mode the test is true on the sixth
                    // kept row (index 5 before the increment), so at most five items are returned.
                    if (index++ == 5 && DemoUzemmod) { break; }

                    string nev = adat.Nev.CleanString();

                    string szamlaszam = adat.Bankszamlaszam.TisztitBankszamlaszam().Trim();
                    string kozlemeny = adat.Kozlemeny.CleanString();

                    // Rounds to whole units with halves away from zero, e.g. 1234.5 becomes 1235
                    // and -1234.5 becomes -1235.
                    decimal osszeg = Math.Round(adat.Osszeg, MidpointRounding.AwayFromZero);
                    string szoveg = SzovegGeneralasa(kozlemeny, nev).SzovegLevagasa(_konyveloprogram);

                    tetelek.Add(new BankiTetel(osszeg)
                    {
                        Index = index,
                        NemKerulFeladasba = adat.Datum == null, 
                        Datum = adat.Datum,
                        Nev = nev,
                        Bankszamlaszam = szamlaszam,
                        Kozlemeny = kozlemeny,
                        Szoveg = szoveg
                    });
                }
            }
            return BankiTetelekRendezese(tetelek);
        }
    }
}
