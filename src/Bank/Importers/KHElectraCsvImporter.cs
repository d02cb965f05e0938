/*
 * Converts a semicolon-separated, code page 1250 bank export into BankiTetel items by fixed field
 * positions, stripping quote characters from most of the values it uses. BeolvasImportFajl loads
 * the rows through the base CSV reader. Importal then filters the rows, converts them and sorts
 * them with BankiTetelekRendezese. Rows without a date are kept but flagged NemKerulFeladasba.
 */
using System;
using System.Collections.Generic;
using Konverter.Core;
using Konverter.Data;
using Konverter.Bank.Models;
using System.Text;
using System.Globalization;

namespace Konverter.Bank.Importers
{
    public class KHElectraCsvImporter : BankImporter
    {
        private List<string[]> beolvasottSorok;

        public KHElectraCsvImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        { }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok = BeolvasCsvFajl(";", Encoding.GetEncoding(1250), false, true);
        }

        public override List<BankiTetel> Importal()
        {
            int i = 0;

            List<BankiTetel> banktetelek = new List<BankiTetel>();

            foreach (var tetel in beolvasottSorok)
            {
                DateTime? data;
                // An empty field or a bare pair of quotes means no date; any other value that is
                // not yyyyMMdd aborts the whole import.
                if (String.IsNullOrWhiteSpace(tetel[0]) || tetel[0] == "\"\"")
                {
                    data = null;
                }
                else if (DateTime.TryParseExact(tetel[0].Replace("\"", ""), "yyyyMMdd", CultureInfo.GetCultureInfo("hu-HU"), DateTimeStyles.None, out DateTime result))
                {
                    data = result;
                }
                else
                {
                    throw new Exception("Hibás banki fájl formátum!");
                }

                var currency = tetel[4].Replace("\"", "");


                // Null dates fail every comparison, so a dateless HUF row is kept while a dateless
                // foreign-currency row is skipped; dated rows need HUF and a date within _tol–_ig.
                if ((data != null || currency != Huf) && (data < _tol || data > _ig || currency != Huf))
                {
                    continue;
                }

                // Demo mode stops at the sixth kept row; i also becomes the 1-based Index.
                if ((i++) == 5 && DemoUzemmod) break;

                // The parsed value is rounded away from zero, so for example -99.5 becomes -100.
                double amount = Math.Round(double.Parse(tetel[3].Replace("\"", "")), MidpointRounding.AwayFromZero);

                string name;
                string bankAccount;
                // The sign picks the counterparty: fields 6–7 when the amount is positive, fields
                // 8–9 otherwise.
                if (amount > 0)
                {
                    name = Segedprogramok.CleanString(tetel[6].Replace("\"", ""));
                    bankAccount = Segedprogramok.TisztitBankszamlaszam(tetel[7]);
                }
                else
                {
                    name = Segedprogramok.CleanString(tetel[8].Replace("\"", ""));
                    bankAccount = Segedprogramok.TisztitBankszamlaszam(tetel[9]);
                }

                var kozlemeny = Segedprogramok.CleanString(tetel[10].Replace("\"", ""));

                var szoveg = Segedprogramok.SzovegLevagasa(SzovegGeneralasa(kozlemeny, name), _konyveloprogram);

                banktetelek.Add(new BankiTetel((decimal)amount) { Index = i, NemKerulFeladasba = data == null ? true : false, Datum = data, Nev = name, Bankszamlaszam = bankAccount, Kozlemeny = kozlemeny, Szoveg = szoveg });
            }

            return BankiTetelekRendezese(banktetelek);
        }
    }
}
