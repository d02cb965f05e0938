/*
 * Reads a semicolon-separated, code page 1250 statement export, whose headers may be in Hungarian
 * or English, into Adat records, then turns the HUF records into BankiTetel items.
 * BeolvasImportFajl picks the column names from the first line and skips rows whose used fields
 * are all empty. It also splits the amount column into a number and a currency. Importal filters
 * by date and currency and, depending on the transaction type, takes the counterparty, posting
 * text and notice from different Közlemény columns before passing the list to
 * BankiTetelekRendezese.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using CsvHelper;
using Konverter.Bank.Models;
using Konverter.Data;
using Konverter.Core;

namespace Konverter.Bank.Importers
{
    public class RaiffeisenCsvImporter : BankImporter
    {
        private readonly List<Adat> _adatok = new List<Adat>();

        public RaiffeisenCsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        { }

        public override void BeolvasImportFajl()
        {
            _adatok.Clear();

            using (var sr = new StreamReader(_fajlnev, Encoding.GetEncoding(1250)))
            using (var cr = new CsvReader(sr))
            {
                cr.Configuration.Delimiter = ";";

                cr.Read();
                // The first field of the first line decides the header language: exactly "Könyvelt
                // tételek" selects Hungarian names, and anything else selects English.
                bool isHungarianTitles = cr.GetField(0) == "Könyvelt tételek";
                // The second line is the header row used by the name lookups below.
                cr.Read();
                cr.ReadHeader();

                string typeCol = isHungarianTitles ? "Típus" : "Type";
                string dateCol = isHungarianTitles ? "Könyvelés dátuma" : "Booking date";
                string amountCol = isHungarianTitles ? "Összeg" : "Amount";
                string notesCol1 = isHungarianTitles ? "Közlemény/1" : "Notes/1";
                string notesCol2 = isHungarianTitles ? "Közlemény/2" : "Notes/2";
                string notesCol3 = isHungarianTitles ? "Közlemény/3" : "Notes/3";
                string notesCol4 = isHungarianTitles ? "Közlemény/4" : "Notes/4";

                while (cr.Read())
                {
                    DateTime? date = null;
                    try
                    {

                        // Only the text before the first comma is parsed, with Hungarian date
                        // rules; a parse failure leaves the date null.
                        date = DateTime.Parse(cr.GetField<string>(dateCol).Split(',')[0], CultureInfo.GetCultureInfo("hu-HU"));
                    }
                    catch { }

                    var tipus = cr.GetField<string>(typeCol);
                    var osszeg = cr.GetField<string>(amountCol);
                    var kozlemeny1 = cr.GetField<string>(notesCol1);
                    var kozlemeny2 = cr.GetField<string>(notesCol2);
                    var kozlemeny3 = cr.GetField<string>(notesCol3);
                    var kozlemeny4 = cr.GetField<string>(notesCol4);

                    // Rows where every used field is empty or whitespace are skipped, so blank
                    // lines create no items.
                    if (date == null && String.IsNullOrWhiteSpace(tipus) && String.IsNullOrWhiteSpace(osszeg) && String.IsNullOrWhiteSpace(kozlemeny1) && String.IsNullOrWhiteSpace(kozlemeny2) && String.IsNullOrWhiteSpace(kozlemeny3) && String.IsNullOrWhiteSpace(kozlemeny4))
                    {
                        continue;
                    }

                    Adat adat = new Adat()
                    {
                        Datum = date,
                        TranzakcioTipusa = tipus,
                        Osszeg = decimal.Parse(osszeg.Split(' ')[0]),
                        Devizanem = osszeg.Split(' ')[1],
                        Kozlemeny1 = kozlemeny1,
                        Kozlemeny2 = kozlemeny2,
                        Kozlemeny3 = kozlemeny3,
                        Kozlemeny4 = kozlemeny4
                    };

                    _adatok.Add(adat);
                }
            }
        }

        public override List<BankiTetel> Importal()
        {
            int i = 0;

            List<BankiTetel> banktetelek = new List<BankiTetel>();

            foreach (var tetel in _adatok)
            {
                var date = tetel.Datum;
                var currency = tetel.Devizanem;

                // Null dates fail every comparison, so dateless HUF rows are kept and flagged
                // NemKerulFeladasba; dated rows need HUF and a date within _tol–_ig.
                if ((date != null || currency != Huf) && (date < _tol || date > _ig || currency != Huf))
                {
                    continue;
                }

                // Demo mode stops at the sixth kept row; i becomes the 1-based Index.
                if ((i++) == 5 && DemoUzemmod) break;

                decimal amount = Math.Round(tetel.Osszeg, MidpointRounding.AwayFromZero);

                // The name and account are filled only for transfers; other types keep them empty.
                string name = string.Empty;
                string bankAccount = string.Empty;

                string tranzakcioTipusa = tetel.TranzakcioTipusa;

                string kozlemeny1 = Segedprogramok.CleanString(tetel.Kozlemeny1);
                string kozlemeny2 = Segedprogramok.CleanString(tetel.Kozlemeny2);
                string kozlemeny3 = Segedprogramok.CleanString(tetel.Kozlemeny3);
                string kozlemeny4 = Segedprogramok.CleanString(tetel.Kozlemeny4);

                string szoveg;
                string kozlemeny;

                // For the Hungarian and English transfer types, Közlemény/1 holds the counterparty
                // account, /2 the name and /3 the basis of the posting text; the notice joins /3
                // and /4.
                if (
                    tranzakcioTipusa == "Forint átutalás" ||
                    tranzakcioTipusa == "Elektronikus bankon belüli átutalás" ||
                    tranzakcioTipusa == "Elektronikus forint átutalás" ||
                    tranzakcioTipusa == "HUF transfer" ||
                    tranzakcioTipusa == "Online internal transfer" ||
                    tranzakcioTipusa == "Online HUF transfer"
                    )
                {
                    name = kozlemeny2;
                    bankAccount = Segedprogramok.TisztitBankszamlaszam(kozlemeny1);
                    szoveg = SzovegGeneralasa(kozlemeny3, name);
                    kozlemeny = (kozlemeny3 + " " + kozlemeny4).Trim();
                }
                else if (tranzakcioTipusa == "Díj, jutalék" || tranzakcioTipusa == "Bankkártya díj" || tranzakcioTipusa == "Charge, commission")
                {
                    szoveg = "Bankköltség";
                    kozlemeny = (kozlemeny1 + " " + kozlemeny2 + " " + kozlemeny3).Trim();
                }
                else
                {
                    // Card transactions use Közlemény/2 as the posting text.
                    if (tranzakcioTipusa == "Kártyatranzakció" || tranzakcioTipusa == "Card transaction")
                    {
                        szoveg = kozlemeny2;
                    }
                    else
                    {
                        // Three English labels are replaced by Hungarian ones before becoming the
                        // posting text; any other type is used as it is.
                        if (tranzakcioTipusa == "Interest")
                        {
                            tranzakcioTipusa = "Kamat";
                        }
                        else if (tranzakcioTipusa == "Foreign currency payment")
                        {
                            tranzakcioTipusa = "Deviza átutalás";
                        }
                        else if (tranzakcioTipusa == "Card fee")
                        {
                            tranzakcioTipusa = "Bankkártya díj";
                        }
                        szoveg = Segedprogramok.CleanString(tranzakcioTipusa);
                    }
                    // For every non-transfer type the notice joins notes 1–3, and Trim removes the
                    // spaces left at the ends by empty parts.
                    kozlemeny = (kozlemeny1 + " " + kozlemeny2 + " " + kozlemeny3).Trim();
                }

                szoveg = Segedprogramok.SzovegLevagasa(szoveg, _konyveloprogram);

                banktetelek.Add(new BankiTetel(amount) { Index = i, NemKerulFeladasba = date == null ? true : false, Datum = date, Nev = name, Bankszamlaszam = bankAccount, Kozlemeny = kozlemeny, Osszeg = amount, Szoveg = szoveg });
            }

            return BankiTetelekRendezese(banktetelek);
        }


        /// <summary>
        /// Holds one CSV row's values, with the date parsed and the amount split into number and
        /// currency.
        /// </summary>
        private class Adat
        {
            public DateTime? Datum { get; set; }
            public decimal Osszeg { get; set; }
            public string Devizanem { get; set; }
            public string TranzakcioTipusa { get; set; }
            public string Kozlemeny1 { get; set; }
            public string Kozlemeny2 { get; set; }
            public string Kozlemeny3 { get; set; }
            public string Kozlemeny4 { get; set; }
        }
    }
}
