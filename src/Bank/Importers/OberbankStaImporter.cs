/*
 * Parses one or more MT940 statement files with SharpMt940Lib and turns their forint transactions
 * within the date range into BankiTetel items. BeolvasImportFajl gathers the statement messages of
 * every file into one list, which it clears first. Importal walks each message's transactions in
 * order. Name, account number and comment come from tagged lines in each transaction's
 * description. Every item carries its entry date and is never flagged NemKerulFeladasba, since
 * undated rows are not kept here.
 */
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Konverter.Bank.Importers
{
    public class OberbankStaImporter : BankImporter
    {
        private readonly List<CustomerStatementMessage> statementMessages;

        public OberbankStaImporter(string[] fajlNevek, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlNevek, tol, ig, konyveloprogram) 
        {
            statementMessages = new List<CustomerStatementMessage>();
        }

        public override void BeolvasImportFajl()
        {
            statementMessages.Clear();
            foreach (string fajlNev in _fajlnevek)
            {
                // Each file is read as code page 437 text and parsed with the two separators given
                // to GenericFormat. Values are read under hu-HU culture rules.
                string data = File.ReadAllText(fajlNev, Encoding.GetEncoding(437));
                var messages = Mt940Parser.ParseData(new GenericFormat(new Separator(new string[] { "\n\n" }), new Separator(new string[] { "-" })), data, CultureInfo.GetCultureInfo("hu-HU"));
                statementMessages.AddRange(messages);
            }
        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> tetelek = new List<BankiTetel>();
            bool kilepes = false;
            foreach (var csm in statementMessages)
            {
                foreach (Transaction item in csm.Transactions)
                {
                    // The entry date decides whether a transaction is in range, and only forint
                    // amounts pass.
                    if (item.EntryDate >= _tol && item.EntryDate <= _ig && item.Amount.Currency.Code == Huf)
                    {
                        // The inner break leaves only the current message, so kilepes carries the
                        // stop to the outer loop; demo mode still returns at most five items.
                        if (index++ == 5 && DemoUzemmod) { kilepes = true; break; }

                        string nev = ""; string bankszamlaszam = ""; string kozlemeny = "";
                        string[] lines = item.Description.Split('\n');
                        // Tags are matched at the start of each trimmed line, and a tag seen twice
                        // keeps its last value. "~31" drops seven characters, while "~32" and
                        // "~20" drop three. A bare "~20" line is kept whole, whereas the other two
                        // become empty when too short.
                        foreach (string line in lines)
                        {
                            string temp = line.Trim();
                            if (temp.StartsWith("~31"))
                            {
                                bankszamlaszam = temp.Length > 7 ? temp.Remove(0, 7) : string.Empty;
                            }
                            if (temp.StartsWith("~32"))
                            {
                                nev = temp.Length > 3 ? temp.Remove(0, 3) : string.Empty;
                                nev = nev.CleanString();
                            }
                            if (temp.StartsWith("~20"))
                            {
                                kozlemeny = temp.Length > 3 ? temp.Remove(0, 3) : temp;
                                kozlemeny = kozlemeny.CleanString();
                            }
                        }

                        double osszeg = Math.Round((double)item.Amount.Value, MidpointRounding.AwayFromZero);
                        // The amount is rounded first and then negated for debits, e.g. a debit of
                        // 1234.5 becomes -1235.
                        if (item.DebitCredit == DebitCredit.Debit)
                        {
                            osszeg = -osszeg;
                        }

                        string szoveg = SzovegGeneralasa(kozlemeny, nev).SzovegLevagasa(_konyveloprogram);

                        tetelek.Add(new BankiTetel((decimal)osszeg) 
                        { 
                            Index = index,
                            NemKerulFeladasba = false,
                            Datum = item.EntryDate,
                            Nev = nev,
                            Bankszamlaszam = bankszamlaszam,
                            Kozlemeny = kozlemeny,
                            Szoveg = szoveg
                        });
                    }
                }

                if (kilepes) { break; }
            }

            return BankiTetelekRendezese(tetelek);
        }

    }
}
