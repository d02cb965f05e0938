/*
 * Imports HUF entries from an XML bank-to-customer statement deserialized into Document.
 * BeolvasImportFajl loads the whole file, opening it with FileShare.ReadWrite so it can be read
 * while another process has it open for writing. Importal takes the first HUF account statement,
 * filters its entries by booking date and currency, and maps each one to a BankiTetel. The sign,
 * partner and text come from the entry's first transaction detail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using Konverter.Bank.Models;
using Konverter.Bank.Schemes;
using Konverter.Core;
using Konverter.Data;

namespace Konverter.Bank.Importers
{
    public class UniCreditCamImporter : BankImporter
    {
        private Document document;

        public UniCreditCamImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            using FileStream fs = new FileStream(_fajlnev, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            XmlSerializer serializer = new XmlSerializer(typeof(Document));
            document = (Document)serializer.Deserialize(fs);
        }

        public override List<BankiTetel> Importal()
        {
            // Only the first statement whose account currency is HUF is used; without one, an
            // empty list is returned.
            AccountStatement2 forintosKivonat = document.BkToCstmrStmt.Stmt.FirstOrDefault(item => item.Acct.Ccy == Huf);
            List<BankiTetel> bankiTetelekEgyben = new List<BankiTetel>();
            if (forintosKivonat == null) return BankiTetelekRendezese(bankiTetelekEgyben);
            int index = 0;

            foreach (ReportEntry2 rE2item in forintosKivonat.Ntry)
            {
                // The booking date is a non-nullable value here, so every kept item is marked for
                // posting.
                DateTime datum = rE2item.BookgDt.Item;
                string valuta = rE2item.Amt.Ccy;

                if (datum >= _tol && datum <= _ig && valuta == Huf)
                {
                    if (index++ == BeolvashatoSorokSzamaDemoUzemmodban && DemoUzemmod)
                    {
                        break;
                    }

                    // Rounded to whole units with halves away from zero; a missing amount gives 0.
                    double osszeg = rE2item?.Amt != null ? Math.Round((double)rE2item.Amt.Value, MidpointRounding.AwayFromZero) : default;
                    string partnerNeve, bankszamlaszam;

                    // For a credit the debtor is the partner and the amount stays positive.
                    // Otherwise the creditor is the partner and the amount is negated, so a debit
                    // of 2500.5 becomes -2501.
                    if (rE2item.CdtDbtInd == CreditDebitCode.CRDT)
                    {
                        partnerNeve = rE2item?.NtryDtls?[0]?.TxDtls?[0]?.RltdPties?.Dbtr?.Nm ?? "";
                        partnerNeve = Segedprogramok.CleanString(partnerNeve);
                        bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(rE2item?.NtryDtls?[0]?.TxDtls?[0]?.RltdPties?.DbtrAcct?.Id?.Item?.ToString() ?? "");
                    }
                    else
                    {
                        partnerNeve = rE2item?.NtryDtls?[0]?.TxDtls?[0]?.RltdPties?.Cdtr?.Nm ?? "";
                        partnerNeve = Segedprogramok.CleanString(partnerNeve);
                        bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(rE2item?.NtryDtls?[0]?.TxDtls?[0]?.RltdPties?.CdtrAcct?.Id?.Item.ToString() ?? "");
                        osszeg *= -1;
                    }

                    // Only the first unstructured remittance line of the first transaction detail
                    // is used.
                    string kozlemeny = rE2item?.NtryDtls?[0]?.TxDtls?[0]?.RmtInf?.Ustrd?[0] ?? "";
                    kozlemeny = Segedprogramok.CleanString(kozlemeny);
                    string text = SzovegGeneralasa(kozlemeny, partnerNeve);

                    // When neither the narrative nor the partner yields text, the additional
                    // transaction information is used; truncation for the accounting program
                    // happens after this fallback.
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        text = rE2item?.NtryDtls?[0]?.TxDtls?[0]?.AddtlTxInf ?? "";
                        text = Segedprogramok.CleanString(text);
                    }

                    text = Segedprogramok.SzovegLevagasa(text, _konyveloprogram);

                    bankiTetelekEgyben.Add(new BankiTetel((decimal)osszeg) { Index = index, NemKerulFeladasba = false, Datum = datum, Nev = partnerNeve, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = text });
                }
            }

            return BankiTetelekRendezese(bankiTetelekEgyben);
        }
    }
}
