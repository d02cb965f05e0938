// Stand-in for the ExcelDataReader.DataSet package (not served by the package registry):
// AsDataSet reads every sheet of an IExcelDataReader (ExcelDataReader 3.6.0) into a DataTable.
// As in the package, a column whose values all have one type gets that type, otherwise object.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ExcelDataReader
{
    public static class ExcelDataReaderExtensions
    {
        /// <summary>
        /// Only ConfigureDataTable, UseHeaderRow and EmptyColumnNamePrefix are honoured here. The
        /// package's FilterSheet, FilterRow, FilterColumn and ReadHeaderRow options have no
        /// counterpart.
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration = null)
        {
            var dataSet = new DataSet();
            reader.Reset();
            do
            {
                var tablaBeallitas = configuration?.ConfigureDataTable?.Invoke(reader) ?? new ExcelDataTableConfiguration();
                dataSet.Tables.Add(TablaBeolvasasa(reader, tablaBeallitas));
            }
            while (reader.NextResult());
            return dataSet;
        }

        private static DataTable TablaBeolvasasa(IExcelDataReader reader, ExcelDataTableConfiguration beallitas)
        {
            var tabla = new DataTable(reader.Name);
            var sorok = new List<object[]>();
            object[] fejlec = null;
            while (reader.Read())
            {
                var sor = new object[reader.FieldCount];
                for (int i = 0; i < sor.Length; i++) sor[i] = reader.GetValue(i);
                if (beallitas.UseHeaderRow && fejlec == null) fejlec = sor;
                else sorok.Add(sor);
            }
            int oszlopokSzama = Math.Max(fejlec?.Length ?? 0, sorok.Count == 0 ? 0 : sorok.Max(s => s.Length));
            for (int i = 0; i < oszlopokSzama; i++)
            {
                string nev = fejlec != null && i < fejlec.Length ? Convert.ToString(fejlec[i]) : null;
                if (string.IsNullOrEmpty(nev) || tabla.Columns.Contains(nev))
                    nev = (string.IsNullOrEmpty(nev) ? beallitas.EmptyColumnNamePrefix : nev + "_") + i;
                var tipusok = sorok.Where(s => i < s.Length && s[i] != null).Select(s => s[i].GetType()).Distinct().ToList();
                tabla.Columns.Add(nev, tipusok.Count == 1 ? tipusok[0] : typeof(object));
            }
            foreach (var sor in sorok)
            {
                var ertekek = new object[oszlopokSzama];
                for (int i = 0; i < oszlopokSzama; i++) ertekek[i] = i < sor.Length && sor[i] != null ? sor[i] : DBNull.Value;
                tabla.Rows.Add(ertekek);
            }
            return tabla;
        }
    }
}
