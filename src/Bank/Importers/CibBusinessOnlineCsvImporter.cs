/*
 * Reads a semicolon-separated export in code page 1250 whose first line holds the column titles,
 * looking values up by Hungarian title into private Adat rows. Importal then turns forint rows
 * into BankiTetel items. While reading, an empty partner name is filled from the card-acceptor
 * column and an empty comment from the transaction-name column, so Importal sees one name and one
 * comment per row. BeolvasImportFajl must run before Importal, and it clears the list first so
 * reloading does not double rows.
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
    public class CibBusinessOnlineCsvImporter : BankImporter
    {
        public CibBusinessOnlineCsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram) { }

        private readonly List<Adat> adatok = new List<Adat>();

        public override void BeolvasImportFajl()
        {
            adatok.Clear();
            using (StreamReader streamReader = new StreamReader(_fajlnev, Encoding.GetEncoding(1250)))
            using (CsvReader reader = new CsvReader(streamReader))
            {
                reader.Configuration.Delimiter = ";";
                // One Read followed by ReadHeader makes the first line the header.
                reader.Read();
                reader.ReadHeader();
                while (reader.Read())
                {
                    DateTime? datum;
                    try
                    {
                        // A date that does not convert leaves the row dated null. The row is still
                        // imported if it is in forints, and it is flagged NemKerulFeladasba.
                        datum = reader.GetField<DateTime>("Könyvelési nap");
                    }
                    catch (Exception)
                    {
                        datum = null;
                    }
                    string nev = reader.GetField<string>("Partner neve");
                    string nev2 = reader.GetField<string>("Kártyaelfogadó");
                    // The fallback applies only when the partner name is blank and the card
                    // acceptor is not. For example, a card payment with no partner takes the
                    // acceptor as its name.
                    if (string.IsNullOrWhiteSpace(nev) && !string.IsNullOrWhiteSpace(nev2))
                    {
                        nev = nev2;
                    }

                    string kozlemeny = reader.GetField<string>("Közlemény");
                    string kozlemeny2 = reader.GetField<string>("Tranzakció megnevezése");
                    // The transaction name stands in for a blank comment in the same way.
                    if (string.IsNullOrWhiteSpace(kozlemeny) && !string.IsNullOrWhiteSpace(kozlemeny2))
                    {
                        kozlemeny = kozlemeny2;
                    }

                    // CsvHelper converts the amount straight to decimal, so its own conversion
                    // rules apply rather than a separate decimal.Parse.
                    var adat = new Adat()
                    {
                        Datum = datum,
                        Nev = nev,
                        Bankszamlaszam = reader.GetField<string>("Partner számlaszáma"),
                        Kozlemeny = kozlemeny,
                        Devizanem = reader.GetField<string>("Számla devizaneme"),
                        Osszeg = reader.GetField<decimal>("Összeg")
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
                // The null-date clause keeps undated forint rows, because comparisons with a null
                // date are false.
                if ((adat.Datum >= _tol && adat.Datum <= _ig && adat.Devizanem == Huf) || adat.Datum == null && adat.Devizanem == Huf)
                {
                    if (index++ == 5 && DemoUzemmod) { break; }

                    string nev = Segedprogramok.CleanString(adat.Nev);
                    // The account number only goes through TisztitBankszamlaszam here and is not
                    // trimmed afterwards.
                    string bankszamlaszam = adat.Bankszamlaszam.TisztitBankszamlaszam();
                    string kozlemeny = Segedprogramok.CleanString(adat.Kozlemeny);
                    decimal osszeg = Math.Round(adat.Osszeg, MidpointRounding.AwayFromZero);

                    string szoveg = SzovegGeneralasa(kozlemeny, nev).SzovegLevagasa(_konyveloprogram);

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

        /// <summary>
        /// Holds one parsed row between BeolvasImportFajl and Importal. Devizanem is used only for
        /// the forint filter.
        /// </summary>
        private class Adat
        {
            public DateTime? Datum { get; set; }
            public string Nev { get; set; }
            public string Bankszamlaszam { get; set; }
            public string Kozlemeny { get; set; }
            public string Devizanem { get; set; }
            public decimal Osszeg { get; set; }
        }
    }
}
