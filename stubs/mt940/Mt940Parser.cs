// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Raptorious.SharpMt940Lib.Mt940Format;

namespace Raptorious.SharpMt940Lib
{
    /// <summary>
    /// Parses MT940 statements: messages end at a trailer line; every line starting with ':' is a
    /// field (:60F:/:60M: opening balance, :61: transaction, :86: its text) and other
    /// lines continue the previous field. Lines before the first field of a message are header.
    /// </summary>
    internal static class Mt940Parser
    {
        private static readonly Regex Tag = new Regex(@"^:(\w{2,3}):(.*)$");
        private static readonly Regex Sor61 = new Regex(@"^(\d{6})(\d{4})?(RD|RC|D|C)([A-Z])?(\d+,\d*)(.*)$", RegexOptions.Singleline);

        public static ICollection<CustomerStatementMessage> ParseData(IMt940Format format, string data, CultureInfo cultureInfo)
        {
            if (format == null) throw new ArgumentNullException(nameof(format));
            if (string.IsNullOrWhiteSpace(data)) throw new ArgumentException("data can not be empty", nameof(data));

            var uzenetek = new List<CustomerStatementMessage>();
            var mezok = new List<(string Tag, string Ertek)>();
            foreach (string nyers in data.Split('\n'))
            {
                string sor = nyers.TrimEnd('\r');
                if (format.Trailer.Lines.Contains(sor.Trim()))
                {
                    if (mezok.Count > 0) uzenetek.Add(Uzenet(mezok, cultureInfo));
                    mezok.Clear();
                    continue;
                }
                Match m = Tag.Match(sor);
                if (m.Success)
                    mezok.Add((m.Groups[1].Value, m.Groups[2].Value));
                else if (mezok.Count > 0 && sor.Length > 0)
                    mezok[mezok.Count - 1] = (mezok[mezok.Count - 1].Tag, mezok[mezok.Count - 1].Ertek + "\n" + sor);
            }
            if (mezok.Count > 0) uzenetek.Add(Uzenet(mezok, cultureInfo));
            return uzenetek;
        }

        private static CustomerStatementMessage Uzenet(List<(string Tag, string Ertek)> mezok, CultureInfo cultureInfo)
        {
            var uzenet = new CustomerStatementMessage();
            string deviza = null;
            Transaction tranzakcio = null;
            foreach (var (tag, ertek) in mezok)
            {
                switch (tag)
                {
                    case "60F":
                    case "60M":
                        // D/C mark, YYMMDD date, then the currency code.
                        deviza = ertek.Length >= 10 ? ertek.Substring(7, 3) : null;
                        break;
                    case "61":
                        tranzakcio = Tranzakcio(ertek, deviza, cultureInfo);
                        uzenet.Transactions.Add(tranzakcio);
                        break;
                    case "86":
                        if (tranzakcio != null) tranzakcio.Description = ertek;
                        tranzakcio = null;
                        break;
                }
            }
            return uzenet;
        }

        private static Transaction Tranzakcio(string ertek, string deviza, CultureInfo cultureInfo)
        {
            Match m = Sor61.Match(ertek);
            if (!m.Success) throw new FormatException("Hibás :61: sor: " + ertek);

            DateTime ertekNap = DateTime.ParseExact(m.Groups[1].Value, "yyMMdd", CultureInfo.InvariantCulture);
            DateTime? konyvelesNap = null;
            if (m.Groups[2].Success)
            {
                int ho = int.Parse(m.Groups[2].Value.Substring(0, 2)), nap = int.Parse(m.Groups[2].Value.Substring(2, 2));
                // The entry date has no year: it is the value date's, moved over a year end.
                int ev = ertekNap.Year + (ho == 1 && ertekNap.Month == 12 ? 1 : ho == 12 && ertekNap.Month == 1 ? -1 : 0);
                konyvelesNap = new DateTime(ev, ho, nap);
            }

            string jel = m.Groups[3].Value;
            // Only the entry date, debit/credit mark, amount and :86: text are kept here: the
            // value date serves only to give the entry date its year, and the rest of the :61:
            // line after the amount is dropped. The library's Transaction also carries the value
            // date and that line's reference.
            return new Transaction
            {
                EntryDate = konyvelesNap,
                DebitCredit = jel == "D" ? DebitCredit.Debit : jel == "C" ? DebitCredit.Credit : jel == "RD" ? DebitCredit.ReverseDebit : DebitCredit.ReverseCredit,
                Amount = new Money(decimal.Parse(m.Groups[5].Value.Replace(",", cultureInfo.NumberFormat.NumberDecimalSeparator).TrimEnd('.', ','), cultureInfo), new Currency(deviza)),
                Description = string.Empty
            };
        }
    }
}
