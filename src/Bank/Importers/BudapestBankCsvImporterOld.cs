/*
 * Turns a semicolon-separated bank export into BankiTetel items. BeolvasImportFajl must run first
 * to fill lines. Importal then drops the leading rows and keeps forint rows whose credit date is
 * in the range. It writes each kept row into the base class's _importDataTable through
 * AddItemToImportDataTable, then converts the table rows into numbered items.
 */
using Konverter.Core;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using Konverter.Bank.Models;

namespace Konverter.Bank.Importers
{
    public class BudapestBankCsvImporterOld : BankImporter
    {
        private List<string[]> lines = new List<string[]>();

        public BudapestBankCsvImporterOld(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            lines = BeolvasCsvFajl(";", null, true, true);
        }

        public override List<BankiTetel> Importal()
        {
            // Removes the first four rows without checking them, so the file must start with four
            // non-transaction rows; calling Importal a second time on the same data would drop
            // four real rows.
            lines.RemoveRange(0, 4);
            int i = 0;
            foreach (var line in lines)
            {
                // Column 21 must match the pattern year.month.day with a trailing dot; any other
                // text makes ParseExact throw and stops the whole import.
                DateTime jovairasDatuma = DateTime.ParseExact(line[21], "yyyy.MM.dd.", CultureInfo.GetCultureInfo("hu-HU"));
                string devizanem = line[3];
                if (jovairasDatuma >= _tol && jovairasDatuma <= _ig && devizanem == Huf)
                {
                    // i is compared before it is incremented, so in demo mode the sixth matching
                    // row triggers the break and at most five rows are added.
                    if (i++ == 5 && DemoUzemmod) break;
                    AddItemToImportDataTable(line, jovairasDatuma);
                }
            }
            RendezImportDataTable();

            List<BankiTetel> bankitetelek = new List<BankiTetel>();

            foreach (var item in _importDataTable.Rows)
            {
                var bankiTetelObject = BankiTetelHelper.DataRowToBankiTetelObject((System.Data.DataRow)item);
                bankitetelek.Add(bankiTetelObject);
                // Index is set after Add, so numbering starts at 1.
                bankiTetelObject.Index = bankitetelek.Count;
            }

            return bankitetelek;
        }

        private void AddItemToImportDataTable(string[] item, DateTime date)
        {
            string tranzakcioTipus = item[1].Trim();
            // Card purchases take the partner name from column 17, every other type from column 5.
            string partnerNev = tranzakcioTipus == "Vásárlás" ? item[17].Trim() : item[5].Trim();
            string bankszamlaszam = item[6];
            string kozlemeny = tranzakcioTipus == "Forgalmi jutalék" ? "bankköltség" : item[8];
            // Parsed with the current culture's number format and not rounded.
            double osszeg = double.Parse(item[2]);
            string bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, partnerNev);
            bankiTetelSzoveg = Segedprogramok.SzovegLevagasa(bankiTetelSzoveg, _konyveloprogram);
            // The value order must match the column layout of _importDataTable; the leading false
            // fills its first column.
            _importDataTable.Rows.Add(new object[] { false, date, partnerNev, bankszamlaszam, kozlemeny, osszeg, bankiTetelSzoveg });
        }
    }
}
