/*
 * Reads a spreadsheet statement through the Jet OLE DB provider and classifies each row by the
 * multi-line text in its Leírás column. BeolvasImportFajl fills adatok via BeolvasXlsFajl.
 * Importal then filters rows by booking date and chooses name, account, közlemény and item text
 * according to the first description line. It rounds the amount and builds BankiTetel objects. In
 * test mode each recognised type also gets a fixed code in megjegyzes, which becomes the item's
 * ElsoEllenszamlaFokonyviSzamlaszama, and the list is finally passed through
 * BankiTetelekRendezese.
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
    public class CibXlsImporter : BankImporter
    {
        /// <summary>
        /// Filled by BeolvasImportFajl and only read by Importal, so the read step must come first.
        /// </summary>
        private DataTable adatok;

        public CibXlsImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {

        }

        public override void BeolvasImportFajl()
        {
            adatok = BeolvasXlsFajl();
        }

        public override List<BankiTetel> Importal()
        {
            int i = 0;
            var bankitetelek = new List<BankiTetel>();

            foreach (DataRow row in adatok.Rows)
            {
                DateTime? konyvelesDatuma;
                // Field<DateTime> throws when the cell is empty or not a date; such rows get a
                // null date, skip the range check below and are marked NemKerulFeladasba.
                try { konyvelesDatuma = row.Field<DateTime>("Könyvelési dátum"); } catch { konyvelesDatuma = null; };
                if (konyvelesDatuma != null && (konyvelesDatuma < _tol || konyvelesDatuma > _ig)) continue;
                // Checked only after the date filter, so demo mode stops at the sixth in-range row
                // and keeps five.
                if (i++ == 5 && DemoUzemmod) break;

                string leiras = row.Field<string>("Leírás");
                string nev = string.Empty;
                string bankszamlaszam = string.Empty;
                string kozlemeny = string.Empty;
                string megjegyzes = string.Empty;
                string[] sorok = leiras.Split(new string[] { "\n" }, StringSplitOptions.None);

                string bankiTetelSzoveg;

                // Branches are tested top to bottom and the first match wins. Those that
                // upper-case both sides ignore case; the rest are case-sensitive, so for example
                // KAMAT and Kamat reach different branches.
                if (sorok[0].ToUpper().StartsWith("Bejövő giro jóváírás".ToUpper()) || sorok[0].ToUpper().StartsWith("Bejövő GIRO jóváírás".ToUpper()))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(sorok[1]);
                    // The EB-prefixed form is removed first; removing the plain prefix first would
                    // leave a stray EB in front, e.g. "Közlemény: EB számla" becomes "számla" only
                    // in this order.
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    // Outside test mode megjegyzes stays empty, so no contra account is preset for
                    // the item.
                    megjegyzes = Program.TesztMod ? "311" : "";
                }
                else if (sorok[0].StartsWith("Bankon belüli eseti jóváírás") || sorok[0].ToUpper().StartsWith("Bankon belüli értnapos jóv.".ToUpper()))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(sorok[1]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    megjegyzes = Program.TesztMod ? "311" : ""; 
                }
                else if (sorok[0].StartsWith("Kimenő eseti utalás") || sorok[0].ToUpper().StartsWith("Kimenő eseti átutalás".ToUpper()) || sorok[0].ToUpper().StartsWith("Bankon belüli értéknapos utalás".ToUpper()))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(sorok[1]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    if (Program.TesztMod)
                    {
                        // With dashes removed, the checks below run in order: the fixed account
                        // numbers first, then words in the közlemény, and the final else supplies
                        // a default code.
                        var szamlaszam = bankszamlaszam.Replace("-", "");
                        if (szamlaszam.Contains("1003200006055950")) megjegyzes = "4629"; //Közös rezsi
                        else if (szamlaszam.Contains("1003200006056353")) megjegyzes = "4649";
                        else if (szamlaszam.Contains("1003200006056212")) megjegyzes = "463019";
                        else if (szamlaszam.Contains("1003200006057763")) megjegyzes = "46305";
                        else if (szamlaszam.Contains("1003200006055974")) megjegyzes = "47339";
                        else if (szamlaszam.Contains("1003200006055981")) megjegyzes = "47349";
                        else if (szamlaszam.Contains("1003200001076356")) megjegyzes = "4612";
                        else if (kozlemeny.TrimEnd().Contains("munkabér")) megjegyzes = "471"; //munkabér
                        else if (kozlemeny.TrimEnd().Contains("kiküldetés")) megjegyzes = "5511"; //teljesítésigazolás elnökhelyettes számára
                        else megjegyzes = "4541"; //pl. Vaterán
                    }
                }
                else if (sorok[0].StartsWith("Bankon belüli eseti utalás"))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(sorok[1]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    if (Program.TesztMod)
                    {
                        if (kozlemeny.TrimEnd().Contains("munkabér")) megjegyzes = "471"; //munkabér
                        else if (kozlemeny.TrimEnd().Contains("kiküldetés")) megjegyzes = "5511"; //teljesítésigazolás elnökhelyettes számára
                        else megjegyzes = "4541"; //pl. Vaterán
                    }
                }
                else if (sorok[0].StartsWith("JUTALÉK"))
                {
                    // Fee rows have no partner or account, so name and account stay empty and the
                    // text is fixed.
                    kozlemeny = "Bankköltség";
                    bankiTetelSzoveg = "Bankköltség";
                    megjegyzes = Program.TesztMod ? "535" : "";
                }
                else if (sorok[0].StartsWith("ÉRTÉKPAPÍR JUTALÉK"))
                {
                    kozlemeny = "Értékpapír jutalék";
                    bankiTetelSzoveg = "Értékpapír jutalék";
                    megjegyzes = Program.TesztMod ? "535" : "";
                }
                else if (sorok[0].StartsWith("JÓVÁÍRÁS"))
                {
                    kozlemeny = "Bankköltség";
                    bankiTetelSzoveg = "Bankköltség";
                    megjegyzes = Program.TesztMod ? "535" : "";
                }
                else if (sorok[0].StartsWith("KÉSZPÉNZ BEFIZETÉSE"))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = "Kp-befizetés " + SzovegGeneralasa(kozlemeny, nev);
                    megjegyzes = Program.TesztMod ? "3615" : "";
                }
                else if (sorok[0].StartsWith("PÉNZTÁRI ÉRME BEFIZETÉS"))
                {
                    kozlemeny = Segedprogramok.CleanString(sorok[2].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = "Érme befiz. " + kozlemeny;
                    megjegyzes = Program.TesztMod ? "3615" : "";
                }
                else if (sorok[0].StartsWith("KÉSZPÉNZ KIFIZETÉSE") || sorok[0].ToUpper().StartsWith("KÁRTYA KÉSZPÉNZFELVÉTEL"))
                {
                    kozlemeny = Segedprogramok.CleanString(sorok[2].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = "Kp-felvét " + kozlemeny;
                    megjegyzes = Program.TesztMod ? "389" : "";
                }
                else if (sorok[0].StartsWith("Saját számlák közti eseti utalás") || sorok[0].ToUpper().StartsWith("Saját sz. közti eseti utalás".ToUpper()))
                {
                    // Transfers between own accounts get a fixed közlemény and text, with no
                    // partner data.
                    kozlemeny = "Saját számlák közti eseti utalás";
                    bankiTetelSzoveg = "Saját számlák közti eseti utalás";
                    megjegyzes = Program.TesztMod ? "389" : "";
                }
                else if (sorok[0].StartsWith("KAMAT"))
                {
                    // Upper-case KAMAT gets a fixed text; the later Kamat branch keeps the
                    // description line itself.
                    kozlemeny = "Kamat";
                    bankiTetelSzoveg = "Kamat";
                    megjegyzes = Program.TesztMod ? "9748" : "";
                }
                else if (sorok[0].StartsWith("Díjnet számla kiegyenlítés"))
                {
                    // This and the following transfer branches set name and közlemény but leave
                    // the account empty.
                    nev = Segedprogramok.CleanString(sorok[2]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    megjegyzes = Program.TesztMod ? "4541" : "";
                }
                else if (sorok[0].StartsWith("Kimenő rendsz. utalás"))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    megjegyzes = Program.TesztMod ? "4541" : "";
                }
                else if (sorok[0].StartsWith("Bankon belüli rendsz. utalás"))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    // A közlemény containing munkabér gets a different code from other standing
                    // transfers.
                    if (Program.TesztMod) megjegyzes = kozlemeny.TrimEnd().Contains("munkabér") ? "471" : "4541"; //munkabér
                }
                else if (sorok[0].StartsWith("BANKKÁRTYA TERHELÉS"))
                {
                    nev = Segedprogramok.CleanString(sorok[4]);
                    bankiTetelSzoveg = nev;
                    megjegyzes = Program.TesztMod ? "4541" : "";
                }
                else if (sorok[0].StartsWith("Kimenő értéknapos utalás"))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    bankiTetelSzoveg = SzovegGeneralasa(kozlemeny, nev);
                    megjegyzes = Program.TesztMod ? "4541" : "";
                }

                else if (sorok[0].ToUpper().StartsWith("Saját számlák közti rendsz. utalás".ToUpper()))
                {
                    // No közlemény is set here, so the item's Kozlemeny stays empty.
                    bankiTetelSzoveg = "Saját számlák közti rendsz. utalás";
                    megjegyzes = Program.TesztMod ? "389" : "";
                }
                else if (sorok[0].ToUpper().StartsWith("ÉRTÉKPAPÍR ADÁSVÉTEL"))
                {
                    // Securities trades get only a fixed text; name, account and közlemény stay
                    // empty.
                    bankiTetelSzoveg = "Értékpapír adásvétel";
                    megjegyzes = Program.TesztMod ? "373" : "";
                }
                else if (sorok[0].StartsWith("TERHELÉS"))
                {
                    bankiTetelSzoveg = sorok[2];
                    if (!String.IsNullOrWhiteSpace(sorok[3]))
                        bankiTetelSzoveg += " " + sorok[3];
                    megjegyzes = Program.TesztMod ? "4541" : "";
                }
                else if (sorok.Length >= 3 && sorok[2].StartsWith("Automatikus átvezetés fedezetre"))
                {
                    bankszamlaszam = Segedprogramok.TisztitBankszamlaszam(sorok[1]);
                    bankiTetelSzoveg = "Automatikus átvezetés fedezetre";
                }
                else if (sorok.Length >= 4 && sorok[1].ToUpper().StartsWith("KERESKEDŐI ELFOGADÁS"))
                {
                    // For example lines "x", "KERESKEDŐI ELFOGADÁS", "Bolt", "Kártya" give "POS
                    // Bolt Kártya" as both közlemény and text.
                    kozlemeny = "POS " + sorok[2] + " " + sorok[3];
                    bankiTetelSzoveg = kozlemeny;
                    megjegyzes = Program.TesztMod ? "311" : "";
                }
                else if (sorok.Length > 1 && sorok[1].Contains("GA-Hitelgar.,kezességváll.díj"))
                {
                    kozlemeny = Segedprogramok.CleanString(sorok[1]);
                    bankiTetelSzoveg = kozlemeny;
                    megjegyzes = Program.TesztMod ? "8722" : string.Empty;
                }
                else if (sorok.Length > 0 && sorok[0].StartsWith("Tőke"))
                {
                    // Principal rows use their own first line as közlemény and text.
                    kozlemeny = Segedprogramok.CleanString(sorok[0]);
                    bankiTetelSzoveg = kozlemeny;
                    megjegyzes = Program.TesztMod ? "4521" : string.Empty;
                }
                else if (sorok.Length > 0 && sorok[0].StartsWith("Kamat"))
                {
                    kozlemeny = Segedprogramok.CleanString(sorok[0]);
                    bankiTetelSzoveg = kozlemeny;
                    megjegyzes = Program.TesztMod ? "8721" : string.Empty;
                }
                else if (sorok.Length > 4 && sorok[0].StartsWith("VIBER beérkezo utalás - jóváírás"))
                {
                    nev = Segedprogramok.CleanString(sorok[2]);
                    kozlemeny = Segedprogramok.CleanString(sorok[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    // Only the közlemény goes into the text here, whereas the other transfer
                    // branches combine it with the name through SzovegGeneralasa.
                    bankiTetelSzoveg = kozlemeny;
                    megjegyzes = Program.TesztMod ? "311" : string.Empty;
                }
                else
                {
                    // Unrecognised types still produce an item, with this marker text and empty
                    // name, account and közlemény.
                    bankiTetelSzoveg = "Nem kezelt tételtípus!";
                }
                // The amount is rounded to whole units away from zero, e.g. 1234.5 becomes 1235
                // and -0.5 becomes -1.
                double value = Math.Round(row.Field<double>("Összeg"), MidpointRounding.AwayFromZero);
                bankiTetelSzoveg = Segedprogramok.SzovegLevagasa(bankiTetelSzoveg, _konyveloprogram);
                // Index is the post-increment counter, so it starts at 1; a null date marks the
                // item NemKerulFeladasba.
                bankitetelek.Add(new BankiTetel((decimal)value) { Index = i, NemKerulFeladasba = konyvelesDatuma == null, Datum = konyvelesDatuma, Nev = nev, Bankszamlaszam = bankszamlaszam, Kozlemeny = kozlemeny, Szoveg = bankiTetelSzoveg, ElsoEllenszamlaFokonyviSzamlaszama = megjegyzes });
            }

            // Items go through the base class's BankiTetelekRendezese before they are returned.
            return BankiTetelekRendezese(bankitetelek);
        }

        /// <summary>
        /// Opens the file as Excel 8.0 through the Jet 4.0 provider, which loads only in a 32-bit
        /// process, and reads from the first table the schema lists.
        /// </summary>
        private DataTable BeolvasXlsFajl()
        {
            OleDbConnectionStringBuilder connectionStringBuilder = new OleDbConnectionStringBuilder()
            {
                DataSource = _fajlnev,
                Provider = "Microsoft.Jet.OLEDB.4.0"
            };
            connectionStringBuilder.Add("Extended Properties", "Excel 8.0");

            DataTable DT = new DataTable();
            using (OleDbConnection connection = new OleDbConnection())
            {
                connection.ConnectionString = connectionStringBuilder.ConnectionString;
                connection.Open();

                // Schema rows are limited to type TABLE; the first row's TABLE_NAME names the
                // sheet queried below.
                var dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                using (OleDbCommand command = connection.CreateCommand())
                {
                    // The range A9:D skips the first eight sheet rows and keeps columns A to D;
                    // under the provider's default header setting, row 9 supplies the column names
                    // that Importal looks up.
                    command.CommandText = "SELECT * FROM [" + dt.Rows[0]["TABLE_NAME"].ToString() + "A9:D]";

                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                    {
                        // Fill creates the DataTable columns from that header row, so Könyvelési
                        // dátum, Leírás and Összeg must appear there.
                        adapter.Fill(DT);
                    }
                }
            }
            return DT;
        }
    }
}
