/*
 * Loads chosen columns of the first worksheet of an Excel export through the Jet OLE DB provider.
 * Importal then turns forint rows within the date range into BankiTetel items. The column titles
 * are kept as constants, so the SELECT and the row lookups in Importal always name the same
 * columns. BeolvasImportFajl must run before Importal, which otherwise finds no table. A row may
 * hold its date as a date cell or as text. The booking text is chosen by which of the account
 * number and the comment are present.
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
    public class MagnetXlsImporter : BankImporter
    {
        public MagnetXlsImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram) { }

        /// <summary>
        /// These are the sheet's column titles, used both in the query and as DataRow keys;
        /// changing one changes both uses.
        /// </summary>
        private const string Datum = "Dátum";
        private const string Kozlemeny = "Közlemény";
        private const string Devizanem = "Devizanem";
        private const string Ellenpartner = "Ellenpartner";
        private const string Ellenszamla = "Ellenszámla";
        private const string Osszeg = "Összeg";

        private DataTable _beolvasottSorok;

        public override void BeolvasImportFajl()
        {
            _beolvasottSorok = BeolvasXlsFajl();
        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> tetelek = new List<BankiTetel>();
            foreach (DataRow sor in _beolvasottSorok.Rows)
            {
                // A row whose date cell reads "Várakozó tranzakciók" is skipped. Only that row is
                // skipped; the rows after it are processed normally.
                if (!(sor[Datum] as string == "Várakozó tranzakciók"))
                {
                    DateTime? datum;
                    try
                    {
                        // A date cell is taken as is; a text cell is parsed with the current culture;
                        // text that cannot be parsed leaves the date null.
                        datum = sor[Datum] is DateTime ? (DateTime)sor[Datum] : DateTime.Parse(sor[Datum] as string);
                    }
                    catch (Exception)
                    {
                        datum = null;
                    }
                    string devizanem = sor.Field<string>(Devizanem);
                    // Undated forint rows pass through the null clause, since comparisons with a
                    // null date are false, and they are flagged NemKerulFeladasba.
                    if ((datum >= _tol && datum <= _ig && devizanem == Huf) || datum == null && devizanem == Huf)
                    {
                        // Demo mode stops on the sixth kept row, so at most five items are
                        // returned.
                        if (index++ == 5 && DemoUzemmod) { break; }

                        string nev = (sor.Field<string>(Ellenpartner) ?? string.Empty).CleanString();

                        // A missing partner or account cell becomes an empty string before
                        // cleaning.
                        string bankszamlaszam = (sor.Field<string>(Ellenszamla) ?? string.Empty).TisztitBankszamlaszam();

                        // The comment is read as an object and converted with ToString, so a
                        // numeric or date cell still yields text.
                        string kozlemeny = sor.Field<object>(Kozlemeny) != null ? sor.Field<object>(Kozlemeny).ToString().CleanString() : string.Empty;
                        double osszeg = Math.Round(sor.Field<double>(Osszeg), MidpointRounding.AwayFromZero);
                        string szoveg;
                        // With no account number, the text is the name if the comment is blank,
                        // otherwise the comment itself. Only rows that have an account number go
                        // through SzovegGeneralasa. Every choice is then passed through
                        // SzovegLevagasa.
                        if (string.IsNullOrWhiteSpace(bankszamlaszam) && string.IsNullOrWhiteSpace(kozlemeny))
                        {
                            szoveg = nev;
                        }
                        else if (string.IsNullOrWhiteSpace(bankszamlaszam) && !string.IsNullOrWhiteSpace(kozlemeny))
                        {
                            szoveg = kozlemeny;
                        }
                        else
                        {
                            szoveg = SzovegGeneralasa(kozlemeny, nev);
                        }

                        szoveg = szoveg.SzovegLevagasa(_konyveloprogram);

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
            connectionStringBuilder.Add("Extended Properties", "Excel 8.0;HDR=YES;IMEX=1");

            DataTable table = new DataTable();
            using (OleDbConnection con = new OleDbConnection())
            {
                con.ConnectionString = connectionStringBuilder.ConnectionString;
                con.Open();
                DataTable dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                using (OleDbCommand cmd = con.CreateCommand())
                {
                    // Builds "SELECT Dátum, Ellenpartner, Ellenszámla, Közlemény, Összeg,
                    // Devizanem FROM [...]" on the first table the schema query returns; all other
                    // columns are left out.
                    var t = string.Concat(new string[] { "SELECT ", Datum, ", ", Ellenpartner, ", ", Ellenszamla, ", ", Kozlemeny, ", ", Osszeg, ", ", Devizanem,})
                        + $" FROM [{dt.Rows[0]["TABLE_NAME"]}]";
                    cmd.CommandText = t;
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
