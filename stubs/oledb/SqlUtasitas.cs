// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs): the one statement shape the program sends,
// SELECT * | col, [col], CAST(col AS W) AS alias, ... FROM table | [table] [WHERE col = 'value'].
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal sealed class SqlUtasitas
    {
        private static readonly Regex Minta = new Regex(
            @"^\s*SELECT\s+(?<oszlopok>.+?)\s+FROM\s+(?<tabla>\[(?:[^\]]|\]\])*\]|\S+)\s*(?:WHERE\s+(?<szuro>\[?[\w ]+?\]?)\s*=\s*'(?<ertek>(?:[^']|'')*)')?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Cast = new Regex(@"^CAST\s*\(\s*(?<oszlop>\S+?)\s+AS\s+W\s*\)$", RegexOptions.IgnoreCase);

        public SqlUtasitas(string sql)
        {
            Match m = Minta.Match(sql ?? "");
            // Any statement outside the one shape named in the header, such as one with ORDER BY
            // or a second WHERE condition, fails here, while the OLE DB providers would run it.
            if (!m.Success) throw new OleDbException("Syntax error in query. Incomplete query clause.");
            Tabla = Nev(m.Groups["tabla"].Value);
            if (m.Groups["szuro"].Success)
            {
                SzuroOszlop = Nev(m.Groups["szuro"].Value);
                SzuroErtek = m.Groups["ertek"].Value.Replace("''", "'");
            }
            string oszlopok = m.Groups["oszlopok"].Value.Trim();
            if (oszlopok == "*") return;
            Oszlopok = new List<(string, string, bool)>();
            foreach (string elem in oszlopok.Split(','))
            {
                Match alias = Regex.Match(elem.Trim(), @"^(?<kifejezes>.+?)\s+AS\s+(?<alias>\[[^\]]+\]|\w+)$", RegexOptions.IgnoreCase);
                string kifejezes = alias.Success ? alias.Groups["kifejezes"].Value : elem.Trim();
                Match cast = Cast.Match(kifejezes);
                Oszlopok.Add((Nev(cast.Success ? cast.Groups["oszlop"].Value : kifejezes), alias.Success ? Nev(alias.Groups["alias"].Value) : null, cast.Success));
            }
        }

        public string Tabla { get; }
        public string SzuroOszlop { get; }
        public string SzuroErtek { get; }
        /// <summary>Null for SELECT *.</summary>
        public List<(string Oszlop, string Alias, bool Blob)> Oszlopok { get; }

        private static string Nev(string s)
        {
            s = s.Trim();
            return s.StartsWith("[") && s.EndsWith("]") ? s.Substring(1, s.Length - 2).Replace("]]", "]") : s;
        }
    }
}
