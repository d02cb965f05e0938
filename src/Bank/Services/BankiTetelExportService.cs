/*
 * Turns bank items into rows for three spreadsheet export layouts. The first layout gives one row
 * per item, with its first counter-account and collector. The second gives one row per item, with
 * up to five counter-account slots and the summed customer and supplier settlements. The third
 * gives one row per financial settlement, with the item's own columns only on the first row of
 * each item. Shared helpers format partner codes, wrap text for spreadsheets and fill the
 * counter-account slots; the third layout's rows are passed to the slot helper as the second
 * layout's type.
 */
using ExcelDataReader;
using Konverter.Bank.Models;
using Konverter.Bank.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace Konverter.Bank.Services
{
    public class BankiTetelExportService : IBankiTetelExportService
    {
        /// <summary>
        /// Partner-type markers for the type column; the same letters also prefix exported partner
        /// codes.
        /// </summary>
        private const string VevoJeloles = "V";
        private const string SzallitoJeloles = "S";
        /// <summary>
        /// Cell values for the skipped-from-posting column.
        /// </summary>
        private const string Igen = "igen";
        private const string Nem = "nem";

        /// <summary>
        /// Dates use this fixed format; a missing date becomes an empty string rather than a
        /// formatted value.
        /// </summary>
        private const string DatumFormatum = "yyyy-MM-dd";

        public List<BankiTetelExport1> BankiTetelExport1ListGeneralasa(List<BankiTetel> bankiTetelek)
        {
            List<BankiTetelExport1> lista = new List<BankiTetelExport1>();
            foreach (BankiTetel bankiTetel in bankiTetelek)
            {
                // Counter-account and collector come straight from the item's first-account
                // properties here, not from its ledger line list as in the other two layouts.
                // Amounts use decimal.ToString, which formats with the current culture.
                BankiTetelExport1 bte = new BankiTetelExport1()
                {
                    FeladasbolKihagyva = bankiTetel.NemKerulFeladasba ? Igen : Nem,
                    Datum = bankiTetel.Datum == null ? string.Empty : ((DateTime)bankiTetel.Datum).ToString(DatumFormatum),
                    PartnerNev = bankiTetel.Nev,
                    Kozlemeny = ExcelStringFormatumraAlakitas(bankiTetel.Kozlemeny),
                    Osszeg = bankiTetel.Osszeg.ToString(),
                    Szoveg = ExcelStringFormatumraAlakitas(bankiTetel.Szoveg),
                    PartnerTipus = bankiTetel.PartnerTipus == PartnerTipus.VEVO ? VevoJeloles : SzallitoJeloles,
                    Partnerkod = PartnerkodFormazasa(bankiTetel.PartnerTipus, bankiTetel.Partnerkod),
                    Ellenszamla1 = bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama,
                    Gyujto1 = bankiTetel.BankKonyvelesiTetelsorGyujto,
                    Bankszamlaszam = ExcelStringFormatumraAlakitas(bankiTetel.Bankszamlaszam)
                };

                lista.Add(bte);
            }

            return lista;
        }

        public List<BankiTetelExport2> BankiTetelExport2ListGeneralasa(List<BankiTetel> bankiTetelek)
        {
            List<BankiTetelExport2> lista = new List<BankiTetelExport2>();
            foreach (BankiTetel bankiTetel in bankiTetelek)
            {
                BankiTetelExport2 bte = new BankiTetelExport2()
                {
                    FeladasbolKihagyva = bankiTetel.NemKerulFeladasba ? Igen : Nem,
                    Datum = bankiTetel.Datum == null ? string.Empty : ((DateTime)bankiTetel.Datum).ToString(DatumFormatum),
                    PartnerNev = bankiTetel.Nev,
                    Kozlemeny = ExcelStringFormatumraAlakitas(bankiTetel.Kozlemeny),
                    Osszeg = bankiTetel.Osszeg.ToString(),
                    Szoveg = ExcelStringFormatumraAlakitas(bankiTetel.Szoveg),
                    PartnerTipus = bankiTetel.PartnerTipus == PartnerTipus.VEVO ? VevoJeloles : SzallitoJeloles,
                    Partnerkod = PartnerkodFormazasa(bankiTetel.PartnerTipus, bankiTetel.Partnerkod),
                    Bankszamlaszam = ExcelStringFormatumraAlakitas(bankiTetel.Bankszamlaszam)
                };

                // Fills counter-account slots 1 to 5 from the item's ledger lines; slots beyond
                // the line count stay unset.
                EllenszamlakGyujtokOsszegekFeltoltese(bankiTetel, bte);

                decimal vevoiPTOsszeg = 0;
                decimal szallitoiPTOsszeg = 0;

                foreach (PenzugyiTeljesites pt in bankiTetel.PenzugyiTeljesitesek)
                {
                    // Type K counts toward the customer total and any other type toward the
                    // supplier total. For K 100, S 40 and K 25 the totals are 125 and 40; with no
                    // settlements both stay 0.
                    if (pt.Tipus == "K")
                        vevoiPTOsszeg += pt.Osszeg;
                    else
                        szallitoiPTOsszeg += pt.Osszeg;
                }

                bte.VevoiPenzugyiTeljesitesekOsszege = vevoiPTOsszeg;
                bte.SzallitoiPenzugyiTeljesitesekOsszege = szallitoiPTOsszeg;

                lista.Add(bte);
            }

            return lista;
        }

        public List<BankiTetelExport3> BankiTetelExport3ListGeneralasa(List<BankiTetel> bankiTetelek)
        {
            List<BankiTetelExport3> lista = new List<BankiTetelExport3>();
            // Counts bank items, not output rows, and starts at 1, so all rows of one item share
            // the same PtSorszam1.
            int bankiTetelSorszam = 1;

            foreach (BankiTetel bankiTetel in bankiTetelek)
            {
                // An item with settlements yields one row per settlement, and an item without them
                // still gets a single row, so no item is left out. For item 1 with two settlements
                // and item 2 with none, the PtSorszam1 values are 1, 1, 2.
                if (bankiTetel.PenzugyiTeljesitesek.Count > 0)
                {
                    for (int i = 0; i < bankiTetel.PenzugyiTeljesitesek.Count; i++)
                    {
                        BankiTetelExport3 bte = new BankiTetelExport3()
                        {
                            PtSorszam1 = bankiTetelSorszam.ToString(),
                            PtSorszam2 = bankiTetel.PenzugyiTeljesitesek[i].AnalitikaSorszam,
                            PtBizonylatszam = ExcelStringFormatumraAlakitas(bankiTetel.PenzugyiTeljesitesek[i].Szamlaszam),
                            PtParnterNeve = bankiTetel.PenzugyiTeljesitesek[i].Szamla.Cegnev,
                            PtOsszeg = bankiTetel.PenzugyiTeljesitesek[i].Osszeg.ToString(),
                        };

                        // The prefix is added even when the invoice's partner code is empty,
                        // giving just V or S. PartnerkodFormazasa instead returns null for a blank
                        // code.
                        if (bankiTetel.PenzugyiTeljesitesek[i].Tipus == "K")
                        {
                            bte.PtTipus = "V";
                            bte.PtPartnerkod = "V" + bankiTetel.PenzugyiTeljesitesek[i].Szamla.Partnerkod;
                        }
                        else
                        {
                            bte.PtTipus = "S";
                            bte.PtPartnerkod = "S" + bankiTetel.PenzugyiTeljesitesek[i].Szamla.Partnerkod;
                        }

                        // Item columns go only on the first settlement row, so the item's amount
                        // and text appear once and later rows show only their settlement data.
                        if (i == 0)
                        {
                            BankiTetelExport3Beallitasa(bankiTetel, bte);
                        }

                        lista.Add(bte);
                    }
                }
                else
                {
                    BankiTetelExport3 bte = new BankiTetelExport3()
                    { 
                        PtSorszam1 = bankiTetelSorszam.ToString()
                    };

                    BankiTetelExport3Beallitasa(bankiTetel, bte);

                    lista.Add(bte);
                }

                bankiTetelSorszam++;
            }

            return lista;
        }
        /// <summary>
        /// Fills the item columns shared with the other layouts, plus the counter-account slots.
        /// </summary>
        private static void BankiTetelExport3Beallitasa(BankiTetel bankiTetel, BankiTetelExport3 bte)
        {
            bte.FeladasbolKihagyva = bankiTetel.NemKerulFeladasba ? Igen : Nem;
            bte.Datum = bankiTetel.Datum == null ? string.Empty : ((DateTime)bankiTetel.Datum).ToString(DatumFormatum);
            bte.PartnerNev = bankiTetel.Nev;
            bte.Kozlemeny = ExcelStringFormatumraAlakitas(bankiTetel.Kozlemeny);
            bte.Osszeg = bankiTetel.Osszeg.ToString();
            bte.Szoveg = ExcelStringFormatumraAlakitas(bankiTetel.Szoveg);
            bte.PartnerTipus = bankiTetel.PartnerTipus == PartnerTipus.VEVO ? VevoJeloles : SzallitoJeloles;
            bte.Partnerkod = PartnerkodFormazasa(bankiTetel.PartnerTipus, bankiTetel.Partnerkod);
            bte.Bankszamlaszam = ExcelStringFormatumraAlakitas(bankiTetel.Bankszamlaszam);
            EllenszamlakGyujtokOsszegekFeltoltese(bankiTetel, bte);
        }
        /// <summary>
        /// Returns null for a blank code so the cell stays empty; otherwise it adds V for customers
        /// and S for every other partner type.
        /// </summary>
        private static string PartnerkodFormazasa(PartnerTipus partnerTipus, string partnerkod)
        {
            if (string.IsNullOrWhiteSpace(partnerkod)) return null;
            return partnerTipus == PartnerTipus.VEVO ? "V" + partnerkod : "S" + partnerkod; ;
        }
        /// <summary>
        /// Wraps text as ="text" so a spreadsheet keeps leading zeros and long digit strings, such
        /// as account numbers, as text. An embedded double quote is doubled.
        /// </summary>
        private static string ExcelStringFormatumraAlakitas(string str)
        {
            // Null, empty or whitespace-only input returns null and leaves the cell empty; for
            // ab"c the result is ="ab""c".
            if (!string.IsNullOrWhiteSpace(str))
            {
                return "=\"" + str.Replace("\"", "\"\"") + "\"";
            }
            return null;
        }
        private static void EllenszamlakGyujtokOsszegekFeltoltese(BankiTetel bankiTetel, BankiTetelExport2 bte)
        {
            // The first four ledger lines fill slots 1 to 4 one to one; with two lines, slots 3 to
            // 5 stay unset.
            if (bankiTetel.KonyvelesiTetelsorok.Count > 0)
            {
                bte.Ellenszamla1 = bankiTetel.KonyvelesiTetelsorok[0].FokonyviSzamlaszam;
                bte.Gyujto1 = bankiTetel.KonyvelesiTetelsorok[0].Gyujto;
                bte.Osszeg1 = bankiTetel.KonyvelesiTetelsorok[0].Osszeg.ToString();
            }

            if (bankiTetel.KonyvelesiTetelsorok.Count > 1)
            {
                bte.Ellenszamla2 = bankiTetel.KonyvelesiTetelsorok[1].FokonyviSzamlaszam;
                bte.Gyujto2 = bankiTetel.KonyvelesiTetelsorok[1].Gyujto;
                bte.Osszeg2 = bankiTetel.KonyvelesiTetelsorok[1].Osszeg.ToString();
            }

            if (bankiTetel.KonyvelesiTetelsorok.Count > 2)
            {
                bte.Ellenszamla3 = bankiTetel.KonyvelesiTetelsorok[2].FokonyviSzamlaszam;
                bte.Gyujto3 = bankiTetel.KonyvelesiTetelsorok[2].Gyujto;
                bte.Osszeg3 = bankiTetel.KonyvelesiTetelsorok[2].Osszeg.ToString();
            }

            if (bankiTetel.KonyvelesiTetelsorok.Count > 3)
            {
                bte.Ellenszamla4 = bankiTetel.KonyvelesiTetelsorok[3].FokonyviSzamlaszam;
                bte.Gyujto4 = bankiTetel.KonyvelesiTetelsorok[3].Gyujto;
                bte.Osszeg4 = bankiTetel.KonyvelesiTetelsorok[3].Osszeg.ToString();
            }

            // Ledger lines from the fifth onward are folded into slot 5. Accounts are joined with
            // a comma and space, blank collectors are left out, so the collector list can be
            // shorter than the account list, and amounts are summed. For six lines with amounts 7
            // and 3 in places five and six, Osszeg5 is 10.
            if (bankiTetel.KonyvelesiTetelsorok.Count > 4)
            {
                List<string> ellenszamlak = new List<string>();
                List<string> gyujtok = new List<string>();
                List<decimal> osszegek = new List<decimal>();

                for (int i = 4; i < bankiTetel.KonyvelesiTetelsorok.Count; i++)
                {
                    ellenszamlak.Add(bankiTetel.KonyvelesiTetelsorok[i].FokonyviSzamlaszam);
                    if(!string.IsNullOrWhiteSpace(bankiTetel.KonyvelesiTetelsorok[i].Gyujto))
                        gyujtok.Add(bankiTetel.KonyvelesiTetelsorok[i].Gyujto);
                    osszegek.Add(bankiTetel.KonyvelesiTetelsorok[i].Osszeg);
                }

                bte.Ellenszamla5 = string.Join(", ", ellenszamlak);
                bte.Gyujto5 = string.Join(", ", gyujtok);
                bte.Osszeg5 = osszegek.Sum().ToString();
            }
        }
    }
}
