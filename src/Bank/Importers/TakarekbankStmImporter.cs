/*
 * Reads one or more fixed-width statement files in code page 1250 and keeps only records whose
 * type field is 12. It cuts amount, date, partner and közlemény out of fixed character positions
 * to build BankiTetel items. BeolvasImportFajl must run before Importal, which filters by date and
 * passes the result through BankiTetelekRendezese.
 */
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Konverter.Bank.Importers
{
    public class TakarekbankStmImporter : BankImporter
    {
        private const string DATA_RECORD_TYPE = "12";

        /// <summary>
        /// Collects data records from all files; nothing clears it, so each read appends.
        /// </summary>
        private readonly List<string> lines = new List<string>();

        public TakarekbankStmImporter(string[] fileNames, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fileNames, tol, ig, konyveloprogram)
        {

        }

        public override void BeolvasImportFajl()
        {
            try
            {
                foreach (var fileName in _fajlnevek)
                {
                    ReadStmFile(fileName);
                }
            }
            catch (Exception ex)
            {
                // Any read error is rethrown with its message plus a hint to choose another bank
                // format; the original exception is not attached as inner exception.
                throw new Exception($"{ex.Message}\n\nKérjük, próbálja meg a banki fájlt beolvasni az MBH (volt MKB+Takarékbank, STM) formátumot kiválasztva!");
            }
        }

        private void ReadStmFile(string fileName)
        {
            using (var sr = new StreamReader(fileName, Encoding.GetEncoding(1250)))
            {
                while (sr.ReadLine() is string line)
                {
                    // Substring throws on a line shorter than two characters, and the catch above
                    // turns that into the hinted message.
                    if (line.Substring(0, 2) == DATA_RECORD_TYPE)
                    {
                        lines.Add(line);
                    }
                }
            }
        }

        public override List<BankiTetel> Importal()
        {
            int i = 0;
            var bankItems = new List<BankiTetel>();

            foreach (string line in lines)
            {
                string deviza = line.Substring(23, 1);
                string szam1 = line.Substring(24, 13).TrimStart(new char[] { '0' });
                string tizedes = line.Substring(37, 2);
                // The sign at 23, a 13-digit zero-padded integer part and two decimals are joined
                // with a comma, so double.Parse relies on the current culture using a comma as
                // decimal separator. For example sign -, 0000000012345 and 50 give -12345.5, which
                // rounds to -12346.
                double osszeg = double.Parse(szam1 + "," + tizedes);
                osszeg = deviza == "-" ? -osszeg : osszeg;
                osszeg = Math.Round(osszeg, MidpointRounding.AwayFromZero);
                // Debits take their date from position 918 and credits from 867, both as yyyyMMdd,
                // so the sign must be applied first.
                DateTime datum = DateTime.ParseExact(osszeg < 0 ? line.Substring(918, 8) : line.Substring(867, 8), "yyyyMMdd", CultureInfo.GetCultureInfo("hu-HU"));

                if (datum < _tol || datum > _ig) continue;

                if (i++ == 5 && DemoUzemmod) break;

                string nev;
                string bankszamlaszam;
                // For debits the counterparty name and account sit at 636 and 776, for credits at
                // 182 and 322.
                if (osszeg < 0)
                {
                    nev = Segedprogramok.CleanString(line.Substring(636, 35));
                    bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(line.Substring(776, 34));
                }
                else
                {
                    nev = Segedprogramok.CleanString(line.Substring(182, 35));
                    bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(line.Substring(322, 34));
                }
                string kozlemeny = Segedprogramok.CleanString(line.Substring(356, 140));
                string bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                bankiTetelSzoveg = Segedprogramok.SzovegLevagasa(bankiTetelSzoveg, _konyveloprogram);

                // Every record here has a parsed date, so none is flagged NemKerulFeladasba.
                bankItems.Add(new BankiTetel((decimal)osszeg) { Index = i, NemKerulFeladasba = false, Datum = datum, Nev = nev, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = bankiTetelSzoveg});
            }

            return BankiTetelekRendezese(bankItems);
        }
    }
}
