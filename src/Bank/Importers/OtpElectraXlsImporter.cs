/*
 * Imports HUF transactions from a semicolon-separated statement export, read as text by
 * BeolvasCsvFajl in the system default encoding without quote handling or trimming. Importal reads
 * each row by fixed field positions, filters by date and currency, and maps kept rows to
 * BankiTetel items ordered by BankiTetelekRendezese.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;

namespace Konverter.Bank.Importers
{
    public class OtpElectraXlsImporter : BankImporter
    {
        private List<string[]> beolvasottSorok;

        public OtpElectraXlsImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram)
        : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            // Quotes are not parsed, so quote characters stay in the fields and are stripped later
            // from the name and narrative.
            beolvasottSorok = BeolvasCsvFajl(";", Encoding.Default, false, false);
        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> bankiTetelekEgyben = new List<BankiTetel>();

            foreach (string[] sor in beolvasottSorok)
            {
                DateTime? datum;

                try
                {
                    // Field 4 holds the date as yyyyMMdd; any parse failure gives a null date
                    // instead of skipping the row.
                    datum = DateTime.ParseExact(sor[4], "yyyyMMdd", CultureInfo.GetCultureInfo("hu-HU"));
                }
                catch
                {
                    datum = null;
                }

                string valuta = sor[3];

                // HUF rows are kept when they have no date or fall inside the inclusive range; in
                // demo mode the loop stops at the sixth kept row.
                if ((datum == null && valuta == Huf) || (datum >= _tol && datum <= _ig && valuta == Huf))
                {
                    if (index++ == BeolvashatoSorokSzamaDemoUzemmodban && DemoUzemmod)
                    {
                        break;
                    }

                    string nev = Segedprogramok.CleanString(sor[8].Replace(@"""", string.Empty));
                    string bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(sor[7]);
                    // Fields 9 to 11 together form the narrative. A leading "EB " is removed, and
                    // if nothing remains, field 12 is used unchanged.
                    string kozlemeny = sor[9] + sor[10] + sor[11];
                    kozlemeny = Segedprogramok.CleanString(kozlemeny.Replace(@"""", string.Empty));
                    kozlemeny = kozlemeny.StartsWith("EB ") ? kozlemeny.Remove(0, 3) : kozlemeny;

                    if (string.IsNullOrWhiteSpace(kozlemeny))
                    {
                        kozlemeny = sor[12];
                    }

                    string bt = sor[1];
                    // Field 2 is parsed with the current culture and rounded to whole units, and a
                    // field 1 of "T" makes it negative: under a Hungarian culture, "1500,4" with T
                    // gives -1500.
                    double osszeg = Math.Round(double.Parse(sor[2]), MidpointRounding.AwayFromZero);
                    osszeg = bt == "T" ? -osszeg : osszeg;

                    string text = Segedprogramok.SzovegLevagasa(SzovegGeneralasa(kozlemeny, nev), _konyveloprogram);

                    bankiTetelekEgyben.Add(new BankiTetel((decimal)osszeg) { Index = index, NemKerulFeladasba = datum == null, Datum = datum, Nev = nev, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = text });
                }
            }

            return BankiTetelekRendezese(bankiTetelekEgyben);
        }
    }
}
