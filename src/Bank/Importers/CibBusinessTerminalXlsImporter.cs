/*
 * Loads the first worksheet of an Excel file through the Jet OLE DB provider into a DataTable.
 * Importal then reads columns by title from that table to build BankiTetel items. The table is
 * null until BeolvasImportFajl runs, so calling Importal first throws. The date conversion, the
 * currency filter and the cleaning of names and comments all happen per row in Importal, not
 * during loading.
 */
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Konverter.Bank.Importers
{
    public class CibBusinessTerminalXlsImporter : BankImporter
    {
        private DataTable adatok;

        public CibBusinessTerminalXlsImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram) { }

        public override void BeolvasImportFajl()
        {
            adatok = BeolvasXlsFajl();
        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> tetelek = new List<BankiTetel>();
            foreach (DataRow adat in adatok.Rows)
            {
                DateTime? datum;
                try
                {
                    // The value date is used. A DBNull or non-date cell makes Field<DateTime>
                    // throw, which leaves the date null and flags the item NemKerulFeladasba.
                    datum = adat.Field<DateTime>("Értéknap"); 
                }
                catch (Exception)
                {
                    datum = null;
                }
                string devizanem = adat.Field<string>("Devizanem");
                // Comparisons with a null date are false, so the second clause is what admits
                // undated forint rows.
                if ((datum >= _tol && datum <= _ig && devizanem == Huf) || datum == null && devizanem == Huf)
                {
                    // Demo mode stops on the sixth kept row, leaving at most five items.
                    if (index++ == 5 && DemoUzemmod) { break; }

                    string nev = (adat.Field<string>("Partner neve") ?? string.Empty).CleanString();

                    string bankszamlaszam = adat.Field<string>("Partner számlaszáma vagy másodlagos azonosítója").TisztitBankszamlaszam();
                    // An account number that is 26 characters long after cleaning loses its first
                    // two characters. Any other length is kept as it is.
                    bankszamlaszam = bankszamlaszam.Length == 26 ? bankszamlaszam.Remove(0, 2) : bankszamlaszam;

                    string kozlemeny = (adat.Field<string>("Közlemény") ?? string.Empty).CleanString();
                    // The transaction name becomes the comment only when both the partner name and
                    // the comment are blank.
                    if (string.IsNullOrWhiteSpace(nev) && string.IsNullOrWhiteSpace(kozlemeny))
                    {
                        kozlemeny = (adat.Field<string>("Tranzakció megnevezés") ?? string.Empty).CleanString();
                    }
                    // The cell is read as a double, rounded to whole units with halves away from
                    // zero, and then cast to decimal for BankiTetel.
                    double osszeg = Math.Round(adat.Field<double>("Összeg"), MidpointRounding.AwayFromZero);
                    string szoveg = SzovegGeneralasa(kozlemeny, nev).SzovegLevagasa(_konyveloprogram);

                    tetelek.Add(new BankiTetel((decimal)osszeg)
                    {
                        Index = index, 
                        NemKerulFeladasba = datum == null, 
                        Datum = datum,
                        Nev = nev,
                        Bankszamlaszam = bankszamlaszam,
                        Kozlemeny = kozlemeny,
                        Szoveg = szoveg
                    });
                }
            }
            return BankiTetelekRendezese(tetelek);
        }

        private DataTable BeolvasXlsFajl()
        {
            var connectionStringBuilder = new OleDbConnectionStringBuilder()
            {
                DataSource = _fajlnev,
                Provider = "Microsoft.Jet.OLEDB.4.0"
            };
            // HDR=YES makes the first sheet row supply the column titles that Importal looks up.
            connectionStringBuilder.Add("Extended Properties", "Excel 8.0;HDR=YES;IMEX=1");

            DataTable table = new DataTable();
            using (OleDbConnection con = new OleDbConnection())
            {
                con.ConnectionString = connectionStringBuilder.ConnectionString;
                con.Open();
                DataTable dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                using (OleDbCommand cmd = con.CreateCommand())
                {
                    // Only the first table returned by the schema query is read; any further
                    // sheets are ignored.
                    cmd.CommandText = "SELECT * FROM [" + dt.Rows[0]["TABLE_NAME"].ToString() + "]";
                    using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                    {
                        da.Fill(table);
                    }
                }
            }

            return table;
        }
    }
}
