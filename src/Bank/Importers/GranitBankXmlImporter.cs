/*
 * Reads a SpreadsheetML (Excel 2003 XML) workbook of bank transactions into rows of cell strings.
 * It then turns the HUF rows dated within the base class's _tol–_ig range into BankiTetel items.
 * BeolvasImportFajl must run before Importal, because it fills beolvasottSorok, which Importal
 * reads by fixed column positions. Each kept row gets a counterparty chosen by the sign of its
 * amount and a posting text built from the notice and name, and the finished list goes through
 * BankiTetelekRendezese.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Konverter.Core;
using Konverter.Data;
using Konverter.Bank.Models;
using System.Xml.Linq;

namespace Konverter.Bank.Importers
{
    public class GranitBankXmlImporter : BankImporter
    {
        private List<ArrayList> beolvasottSorok;

        public GranitBankXmlImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        { }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok = BeolvasXmlFajl();
        }

        public override List<BankiTetel> Importal()
        {
            // The first row is treated as the column header and is removed from the stored list
            // itself.
            beolvasottSorok.RemoveAt(0);

            int i = 0;

            List<BankiTetel> banktetelek = new List<BankiTetel>();

            foreach (var tetel in beolvasottSorok)
            {
                var date = DateTime.Parse(tetel[4].ToString());
                var currency = tetel[2].ToString();


                if ((date >= _tol && date <= _ig) && (currency == Huf))
                {
                    // i is incremented before the comparison, so demo mode stops at the sixth
                    // qualifying row and keeps five; the incremented value also becomes the
                    // 1-based Index.
                    if ((i++) == 5 && DemoUzemmod) break;

                    // Double.Parse follows the current culture, so the dot is turned into a comma
                    // first: "1234.56" parses to 1234.56 and rounds away from zero to 1235.
                    double amount = Math.Round(Double.Parse(tetel[1].ToString().Replace(".", ",")), MidpointRounding.AwayFromZero);

                    string name;
                    string bankAccount;
                    // Positive amounts take the counterparty name and account from columns 7–8;
                    // zero or negative amounts take them from columns 9–10.
                    if (amount > 0)
                    {
                        name = Segedprogramok.CleanString(tetel[7].ToString());
                        bankAccount = Segedprogramok.TisztitBankszamlaszam(tetel[8].ToString());
                    }
                    else
                    {
                        name = Segedprogramok.CleanString(tetel[9].ToString());
                        bankAccount = Segedprogramok.TisztitBankszamlaszam(tetel[10].ToString());
                    }

                    string kozlemeny = Segedprogramok.CleanString(tetel[11].ToString());
                    string tranzakcioTipusa = tetel[6].ToString();

                    string szoveg = SzovegGeneralasa(kozlemeny, name);

                    // When the notice and name yield no text, the transaction type from column 6
                    // is used instead.
                    if (String.IsNullOrWhiteSpace(szoveg) && !String.IsNullOrWhiteSpace(tranzakcioTipusa))
                    {
                        szoveg = tranzakcioTipusa;
                    }

                    szoveg = Segedprogramok.SzovegLevagasa(szoveg, _konyveloprogram);

                    banktetelek.Add(new BankiTetel((decimal)amount) { Index = i, NemKerulFeladasba = false, Datum = date, Nev = name, Bankszamlaszam = bankAccount, Kozlemeny = kozlemeny, Szoveg = szoveg });
                }
            }

            return BankiTetelekRendezese(banktetelek);
        }

        private List<ArrayList> BeolvasXmlFajl()
        {
            XDocument document = XDocument.Load(_fajlnev);
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";

            // Only the first Worksheet's first Table is read; if either element is missing,
            // Element returns null and the chain throws.
            var rows = document
            .Root
            .Element(ss + "Worksheet")
            .Element(ss + "Table")
            .Elements(ss + "Row");

            var beolvasottSorok = new List<ArrayList>();

            foreach (var row in rows)
            {
                ArrayList beolvasottSor = new ArrayList();
                foreach (var cell in row.Elements(ss + "Cell"))
                {
                    // A cell after omitted empty cells carries its 1-based column position.
                    var indexAttr = cell.Attribute(ss + "Index");
                    if (indexAttr != null)
                    {
                        // For example, after one cell, a cell with Index 4 first adds two empty
                        // strings, so its value lands at position 3.
                        int pozicio = int.Parse(indexAttr.Value) - 1;
                        while (beolvasottSor.Count < pozicio) beolvasottSor.Add(String.Empty);
                    }
                    beolvasottSor.Add(cell.Value);
                }
                // Trailing empty cells may be omitted; columns up to 11 are read.
                while (beolvasottSor.Count < 12) beolvasottSor.Add(String.Empty);
                beolvasottSorok.Add(beolvasottSor);
            }
            return beolvasottSorok;
        }
    }
}
