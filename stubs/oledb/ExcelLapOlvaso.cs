// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs): the Jet "Excel 8.0" provider's reading of
// [Sheet$] or [Sheet$A9:D] through ExcelDataReader. As Jet does: with HDR (the default) the range's first row
// names the columns (blank names become F1, F2, ...); a column's type comes from its first 8 data rows (double,
// DateTime, bool or text); with mixed types IMEX=1 gives text, otherwise the most frequent type wins and the
// other values are null.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    internal static class ExcelLapOlvaso
    {
        public static List<string> Lapnevek(string fajl)
        {
            var nevek = new List<string>();
            using (var folyam = new FileStream(fajl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var olvaso = ExcelReaderFactory.CreateReader(folyam))
                do nevek.Add(olvaso.Name); while (olvaso.NextResult());
            return nevek;
        }

        public static DataTable Beolvasas(string fajl, string tabla, bool fejlec, bool imex)
        {
            int dollar = tabla.LastIndexOf('$');
            Match tartomany = Regex.Match(dollar < 0 ? "" : tabla.Substring(dollar + 1).Trim('\''), @"^(?:(?<o1>[A-Z]+)(?<s1>\d+)?(?::(?<o2>[A-Z]+)(?<s2>\d+)?)?)?$", RegexOptions.IgnoreCase);
            string lap = dollar < 0 ? null : tabla.Substring(0, dollar).Trim('\'');
            if (lap == null || !tartomany.Success)
                throw new OleDbException($"The Microsoft Jet database engine could not find the object '{tabla}'. Make sure the object exists and that you spell its name and the path name correctly.");
            bool vanTartomany = tartomany.Groups["o1"].Success;
            int elsoOszlop = vanTartomany ? Oszlopindex(tartomany.Groups["o1"].Value) : 0;
            int utolsoOszlop = tartomany.Groups["o2"].Success ? Oszlopindex(tartomany.Groups["o2"].Value) : vanTartomany ? elsoOszlop : int.MaxValue;
            int elsoSor = tartomany.Groups["s1"].Success ? int.Parse(tartomany.Groups["s1"].Value) - 1 : 0;
            int utolsoSor = tartomany.Groups["s2"].Success ? int.Parse(tartomany.Groups["s2"].Value) - 1 : int.MaxValue;

            var sorok = new List<object[]>();
            int oszlopszam = 0;
            // ExcelReaderFactory also opens .xlsx workbooks, which the Jet Excel 8.0 provider
            // refuses.
            using (var folyam = new FileStream(fajl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var olvaso = ExcelReaderFactory.CreateReader(folyam))
            {
                while (!string.Equals(olvaso.Name, lap, StringComparison.OrdinalIgnoreCase))
                    if (!olvaso.NextResult())
                        throw new OleDbException($"'{lap}$' is not a valid name. Make sure that it does not include invalid characters or punctuation and that it is not too long.");
                for (int r = 0; olvaso.Read() && r <= utolsoSor; r++)
                {
                    if (r < elsoSor) continue;
                    int db = Math.Min(olvaso.FieldCount - 1, utolsoOszlop) - elsoOszlop + 1;
                    var sor = new object[Math.Max(db, 0)];
                    for (int i = 0; i < sor.Length; i++) sor[i] = olvaso.GetValue(elsoOszlop + i);
                    // Without a range the used area starts at the first non-empty row.
                    if (sorok.Count == 0 && !vanTartomany && sor.All(e => e == null)) continue;
                    sorok.Add(sor);
                    oszlopszam = Math.Max(oszlopszam, db);
                }
            }
            while (sorok.Count > 0 && sorok[sorok.Count - 1].All(e => e == null)) sorok.RemoveAt(sorok.Count - 1);
            if (utolsoOszlop != int.MaxValue) oszlopszam = utolsoOszlop - elsoOszlop + 1;
            object Cella(object[] sor, int i) => i < sor.Length ? sor[i] : null;

            var eredmeny = new DataTable(lap) { Locale = CultureInfo.InvariantCulture };
            object[] fejsor = fejlec && sorok.Count > 0 ? sorok[0] : new object[0];
            var adatsorok = sorok.Skip(fejlec ? 1 : 0).ToList();
            var tipusok = new Type[oszlopszam];
            for (int i = 0; i < oszlopszam; i++)
            {
                string nev = Convert.ToString(Cella(fejsor, i), CultureInfo.CurrentCulture);
                if (string.IsNullOrEmpty(nev) || eredmeny.Columns.Contains(nev)) nev = "F" + (i + 1);
                var minta = adatsorok.Take(8).Select(s => Cella(s, i)).Where(e => e != null).Select(e => e.GetType())
                    .GroupBy(t => t).OrderByDescending(g => g.Count()).Select(g => g.Key).ToList();
                // Text columns keep every value at full length here. Jet, when its sample holds no
                // value over 255 characters, types the column as 255-character text and cuts
                // longer values found later.
                tipusok[i] = minta.Count == 0 || (minta.Count > 1 && imex) || !new[] { typeof(double), typeof(DateTime), typeof(bool) }.Contains(minta[0]) ? typeof(string) : minta[0];
                eredmeny.Columns.Add(nev, tipusok[i]);
            }
            foreach (object[] sor in adatsorok)
                eredmeny.Rows.Add(Enumerable.Range(0, oszlopszam).Select(i =>
                {
                    object e = Cella(sor, i);
                    return e == null ? DBNull.Value : e.GetType() == tipusok[i] ? e : tipusok[i] == typeof(string) ? Convert.ToString(e, CultureInfo.CurrentCulture) : DBNull.Value;
                }).ToArray());
            return eredmeny;
        }

        private static int Oszlopindex(string betuk) => betuk.ToUpperInvariant().Aggregate(0, (n, c) => n * 26 + c - 'A' + 1) - 1;
    }
}
