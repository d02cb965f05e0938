/*
 * Deserialises an ISO 20022-style bank-to-customer account report with XmlSerializer and turns its
 * HUF entries booked within _tol–_ig into BankiTetel items. Unlike the CSV importers, Importal
 * writes each kept entry as a row of the base _importDataTable and has RendezImportDataTable
 * process that table. Only after that does it convert the rows with BankiTetelHelper.
 * BeolvasImportFajl must run first, since Importal reads data.Rpt.Ntry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using Konverter.Bank.Schemes;
using System.Xml;

namespace Konverter.Bank.Importers
{
    public class OtpDirektXmlImporter : BankImporter
    {
        private BkToCstmrAcctRpt data;

        public OtpDirektXmlImporter(string fileName, DateTime startDate, DateTime endDate, CalsaVelAzonosito konyveloprogram) : base(fileName, startDate, endDate, konyveloprogram)
        { }

        public override void BeolvasImportFajl()
        {
            using (FileStream fileStream = new FileStream(_fajlnev, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(BkToCstmrAcctRpt));
                data = (BkToCstmrAcctRpt)xmlSerializer.Deserialize(fileStream);
            }
        }

        public override List<BankiTetel> Importal()
        {

            int i = 0;
            foreach (var item in data.Rpt.Ntry)
            {
                var date = item.BookgDt.Dt;
                var currency = item.Amt.Ccy;

                if ((date >= _tol && date <= _ig) && (currency == Huf))
                {
                    // Demo mode stops at the sixth kept entry.
                    if ((i++) == 5 && DemoUzemmod) break;

                    AddItemToImportDataTable(item, date);
                }
            }

            RendezImportDataTable();

            List<BankiTetel> banktetelek = new List<BankiTetel>();

            foreach (DataRow row in _importDataTable.Rows)
            {
                BankiTetel tetel = BankiTetelHelper.DataRowToBankiTetelObject(row);
                banktetelek.Add(tetel);
                // Index is set after RendezImportDataTable, so it is the 1-based position in the
                // final list.
                tetel.Index = banktetelek.Count;
            }

            return banktetelek;
        }

        private void AddItemToImportDataTable(BkToCstmrAcctRptRptNtry item, DateTime date)
        {
            string name;
            string bankAccount;
            // A missing Amt counts as 0.
            double amount = item?.Amt != null ? item.Amt.Value : 0;
            // For a CRDT (credit) entry the counterparty is the debtor; for any other indicator it
            // is the creditor and the amount is negated, so 5000 becomes -5000.
            if (item.CdtDbtInd == "CRDT")
            {
                name = Segedprogramok.CleanString(item.NtryDtls?.TxDtls?.RltdPties?.Dbtr?.Nm ?? "");
                bankAccount = Segedprogramok.TisztitBankszamlaszam(item.NtryDtls?.TxDtls?.RltdPties?.DbtrAcct?.Id?.Othr?.Id ?? "");
            }
            else
            {
                name = Segedprogramok.CleanString(item.NtryDtls?.TxDtls?.RltdPties?.Cdtr?.Nm ?? "");
                bankAccount = Segedprogramok.TisztitBankszamlaszam(item.NtryDtls?.TxDtls?.RltdPties?.CdtrAcct?.Id?.Othr?.Id ?? "");
                amount = -amount;
            }

            string kozlemeny = Segedprogramok.CleanString(item.NtryDtls?.TxDtls?.RmtInf?.Ustrd ?? "");
            // A leading "EB " is cut from the notice.
            kozlemeny = kozlemeny.StartsWith("EB ") ? kozlemeny.Remove(0, 3) : kozlemeny;

            string szoveg = SzovegGeneralasa(kozlemeny, name);

            if (String.IsNullOrWhiteSpace(szoveg))
            {
                // Falls back to the narr element inside AddtlTxInf when the notice and name give
                // no text.
                szoveg = GetNarr(item?.NtryDtls?.TxDtls?.AddtlTxInf ?? "");
            }

            szoveg = Segedprogramok.SzovegLevagasa(szoveg, _konyveloprogram);

            // The values are positional, so their order must match the columns of
            // _importDataTable.
            _importDataTable.Rows.Add(new object[] { false, date, name, bankAccount, kozlemeny, amount, szoveg });
        }

        private string GetNarr(string text)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                // The text is wrapped in one root element so that several sibling elements still
                // parse; "<narr>Fee</narr><x/>" yields "Fee", and malformed content gives an empty
                // string.
                xml.LoadXml("<AddtlTxInf>" + text + "</AddtlTxInf>");
                return xml.GetElementsByTagName("narr")?[0]?.InnerText ?? "";
            }
            catch
            {
                return "";
            }
        }
    }
}
