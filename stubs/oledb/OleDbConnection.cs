// Stand-in for System.Data.OleDb (the Jet 4.0 "dBASE III" and "Excel 8.0" providers and VFPOLEDB), which Mono
// does not implement. Compiled into Konverter as internal types, so they take precedence over the framework's.
// It answers the statements the program sends: SELECT */columns FROM table[.dbf] [WHERE col = 'x'] over the
// .dbf files of the Data Source folder (DbfOlvaso), and SELECT */columns FROM [Sheet$range] over an .xls file
// (ExcelLapOlvaso, through ExcelDataReader).
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnection : IDisposable
    {
        private bool _nyitott, _jet, _excel, _fejlec, _imex;
        private string _forras;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString) => ConnectionString = connectionString;

        public string ConnectionString { get; set; }

        public void Open()
        {
            var kapcsolat = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" };
            string Ertek(string kulcs) => kapcsolat.TryGetValue(kulcs, out object e) ? e?.ToString() ?? "" : "";
            string szolgaltato = Ertek("Provider");
            string bovitett = Ertek("Extended Properties");
            _forras = Ertek("Data Source");
            _jet = szolgaltato.IndexOf("Jet.OLEDB", StringComparison.OrdinalIgnoreCase) >= 0;
            if (!_jet && szolgaltato.IndexOf("VFPOLEDB", StringComparison.OrdinalIgnoreCase) < 0)
                throw new InvalidOperationException($"The '{szolgaltato}' provider is not registered on the local machine.");
            _excel = _jet && bovitett.StartsWith("Excel", StringComparison.OrdinalIgnoreCase);
            var beallitasok = bovitett.Split(';').Select(b => b.Split('=')).Where(b => b.Length == 2)
                .ToDictionary(b => b[0].Trim().ToUpperInvariant(), b => b[1].Trim().ToUpperInvariant());
            _fejlec = !beallitasok.TryGetValue("HDR", out string hdr) || hdr != "NO";
            _imex = beallitasok.TryGetValue("IMEX", out string imex) && imex == "1";
            if (_excel ? !File.Exists(_forras) : !Directory.Exists(_forras))
                throw new OleDbException(_jet ? $"'{_forras}' is not a valid path." : $"Invalid path or file name: {_forras}");
            _nyitott = true;
        }

        public OleDbCommand CreateCommand() => new OleDbCommand(null, this);

        /// <summary>
        /// Lists the sheets of the workbook as Jet does: "Name$" (quoted when the name holds other than letters,
        /// digits or '_'), sorted by name.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (!_nyitott || !_excel) throw new InvalidOperationException("Only the sheets of an open Excel connection are listed.");
            var tabla = new DataTable("Tables");
            foreach (string oszlop in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) tabla.Columns.Add(oszlop);
            foreach (string lap in ExcelLapOlvaso.Lapnevek(_forras)
                .Select(n => n.All(c => char.IsLetterOrDigit(c) || c == '_') ? n + "$" : "'" + n + "$'")
                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase))
                tabla.Rows.Add(null, null, lap, "TABLE");
            return tabla;
        }

        internal int Lekerdezes(string sql, DataTable cel)
        {
            if (!_nyitott) Open();
            var utasitas = new SqlUtasitas(sql);
            DataTable forras = _excel
                ? ExcelLapOlvaso.Beolvasas(_forras, utasitas.Tabla, _fejlec, _imex)
                : DbfOlvaso.Beolvasas(_forras, utasitas.Tabla, _jet);

            var oszlopok = new List<(int Index, string Nev, bool Blob)>();
            foreach (var o in utasitas.Oszlopok ?? forras.Columns.Cast<DataColumn>().Select(c => (Oszlop: c.ColumnName, Alias: (string)null, Blob: false)).ToList())
            {
                int index = forras.Columns.IndexOf(o.Oszlop);
                if (index < 0 || (o.Blob && _jet)) throw new OleDbException(_jet ? "No value given for one or more required parameters." : $"SQL: Column '{o.Oszlop.ToUpperInvariant()}' is not found.");
                oszlopok.Add((index, o.Alias ?? forras.Columns[index].ColumnName, o.Blob));
            }
            int szuro = utasitas.SzuroOszlop == null ? -1 : forras.Columns.IndexOf(utasitas.SzuroOszlop);
            if (utasitas.SzuroOszlop != null && szuro < 0) throw new OleDbException(_jet ? "No value given for one or more required parameters." : $"SQL: Column '{utasitas.SzuroOszlop.ToUpperInvariant()}' is not found.");

            if (cel.Columns.Count == 0)
            {
                // Mono's hu-HU collation does not take "SZ" for "sz" ignoring case, so the callers' look-ups of
                // upper-case dBASE column names would fail; the invariant culture matches them as Windows does.
                cel.Locale = Globalization.CultureInfo.InvariantCulture;
                foreach (var o in oszlopok) cel.Columns.Add(o.Nev, o.Blob ? typeof(byte[]) : forras.Columns[o.Index].DataType);
            }
            var kodlap = forras.ExtendedProperties["kodlap"] as Text.Encoding;
            int db = 0;
            foreach (DataRow sor in forras.Rows)
            {
                if (szuro >= 0 && Convert.ToString(sor[szuro]).TrimEnd() != utasitas.SzuroErtek.TrimEnd()) continue;
                cel.Rows.Add(oszlopok.Select(o => o.Blob && sor[o.Index] is string s ? kodlap.GetBytes(s) : sor[o.Index]).ToArray());
                db++;
            }
            return db;
        }

        public void Dispose() => _nyitott = false;
    }
}
