/*
 * Imports HUF transactions from an Excel 97-2003 statement workbook. BeolvasImportFajl reads seven
 * named columns of the first table listed by the OLE DB schema into a DataTable through the Jet
 * provider and drops blank rows. Importal then filters those rows by date range and currency and
 * maps each kept row to a BankiTetel. Rows without a readable booking date are still imported but
 * flagged so they are not posted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;

namespace Konverter.Bank.Importers
{
    public class KHXlsImporter : BankImporter
    {
        /// <summary>
        /// Must be filled by BeolvasImportFajl before Importal iterates it.
        /// </summary>
        private DataTable _beolvasottSorok;

        public KHXlsImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {
        }

        public override void BeolvasImportFajl()
        {
            _beolvasottSorok = BeolvasXlsFajl();
        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> bankiTetelekEgyben = new List<BankiTetel>();

            foreach (DataRow row in _beolvasottSorok.Rows)
            {
                DateTime? datum;

                // Field<DateTime> throws InvalidCastException on an empty (DBNull) or non-date
                // cell. Such rows get a null date instead of failing, and a valid date loses its
                // time part.
                try
                {
                    DateTime datumBelul = row.Field<DateTime>("Könyvelés dátuma");
                    datum = datumBelul.Date;
                }
                catch (InvalidCastException)
                {
                    datum = null;
                }

                string valuta = row.Field<string>("Összeg devizaneme");
                // An empty currency cell counts as HUF.
                valuta = string.IsNullOrWhiteSpace(valuta) ? Huf : valuta;

                // HUF rows with a null date are kept; otherwise the lifted comparisons are false
                // for null, so only HUF rows inside the inclusive range pass.
                if ((datum == null && valuta == Huf) || (datum >= _tol && datum <= _ig && valuta == Huf))
                {
                    // Post-increment: the first kept row gets Index 1, and in demo mode the loop
                    // stops when the sixth kept row arrives, leaving five items.
                    if (index++ == BeolvashatoSorokSzamaDemoUzemmodban && DemoUzemmod)
                    {
                        break;
                    }

                    string partnerNev = Segedprogramok.CleanString(row.Field<string>("Partner elnevezése") ?? string.Empty);

                    // Falls back to the transaction type when the partner name is blank after
                    // cleaning; this fallback is not cleaned.
                    if (string.IsNullOrWhiteSpace(partnerNev))
                    {
                        partnerNev = row.Field<string>("Típus") ?? string.Empty;
                    }

                    string bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(row.Field<string>("Partner számla") ?? string.Empty);
                    string kozlemeny = Segedprogramok.CleanString(row.Field<string>("Közlemény") ?? string.Empty);
                    // Keeps only what follows the six-character marker "Közl.:", so "X Közl.: abc
                    // 12" becomes "abc 12"; without the marker the cleaned text stays.
                    kozlemeny = kozlemeny.Contains("Közl.:") ? kozlemeny.Substring(kozlemeny.IndexOf("Közl.:") + 6).Trim() : kozlemeny;
                    // Rounds to whole units with halves away from zero: 10.5 gives 11 and -10.5
                    // gives -11.
                    double osszeg = Math.Round(row.Field<double>("Összeg"), MidpointRounding.AwayFromZero);
                    string text = Segedprogramok.SzovegLevagasa(SzovegGeneralasa(kozlemeny, partnerNev), _konyveloprogram);

                    // NemKerulFeladasba marks the rows that had no date.
                    bankiTetelekEgyben.Add(new BankiTetel((decimal)osszeg) { Index = index, NemKerulFeladasba = datum == null, Datum = datum, Nev = partnerNev, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = text });
                }
            }

            return BankiTetelekRendezese(bankiTetelekEgyben);
        }

        /// <summary>
        /// With Excel 8.0, HDR=YES takes the first row as column names and IMEX=1 reads mixed-type
        /// columns as text. Any "]" in the table name is doubled so the bracketed identifier stays
        /// valid.
        /// </summary>
        private DataTable BeolvasXlsFajl()
        {
            OleDbConnectionStringBuilder connectionStringBuilder = new OleDbConnectionStringBuilder();
            connectionStringBuilder.DataSource = _fajlnev;
            connectionStringBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
            connectionStringBuilder.Add("Extended Properties", "Excel 8.0;HDR=YES;IMEX=1");
            DataTable dt = new DataTable();

            using (OleDbConnection conn = new OleDbConnection())
            {
                conn.ConnectionString = connectionStringBuilder.ConnectionString;
                conn.Open();
                // Only user tables ("TABLE") are listed, and the query reads the first one.
                DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                using (OleDbCommand command = conn.CreateCommand())
                {
                    command.CommandText = "SELECT [Könyvelés dátuma], [Típus], [Összeg devizaneme], [Partner elnevezése], [Partner számla], Közlemény, Összeg FROM [" + schemaTable.Rows[0]["TABLE_NAME"].ToString().Replace("]", "]]") + "]";

                    using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(command))
                    {
                        dataAdapter.Fill(dt);
                    }
                }
            }

            dt = UresDataTableSorokTorlese(dt);
            return dt;
        }

        /// <summary>
        /// Az adott DataTable megadott indexű soraiból kitörli azt, amelyik üres: nincs egy értelemes karaktere, tele van null referenciával, szóközökkel
        /// </summary>
        /// <param name="dt">A forrás DataTable</param>
        /// <returns>Az eredeti paraméterrel megadott DataTable maradék sorai</returns>
        private DataTable UresDataTableSorokTorlese(DataTable dt)
        {
            // Walks from the last row backwards so RemoveAt does not shift rows not yet checked; a
            // row survives as soon as one cell is neither DBNull nor whitespace.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dt.Rows[i];
                bool deleteRow = true;

                foreach (object item in dr.ItemArray)
                {
                    if (!(item is DBNull) && !string.IsNullOrWhiteSpace(item.ToString()))
                    {
                        deleteRow = false;
                        break;
                    }
                }

                if (deleteRow)
                {
                    dt.Rows.RemoveAt(i);
                }
            }

            return dt;
        }
    }
}
