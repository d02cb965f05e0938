/*
 * Checks reading and writing of dBASE tables and of one bank statement workbook, each test in its
 * own temp folder. Tables come either from the program's generators, DbfFajlGeneralo and
 * DbfGeneralo, or from DbfIras, which writes a dBASE III file byte by byte. They are read back
 * through DbfReaderService or through an OLE DB query with Segedprogramok.BeolvasDbf. XlsxIras
 * builds a minimal Office Open XML workbook for MagnetXlsImporter. The expected results trace
 * padded codes, deleted records, blank flags and payment totals from the written rows.
 */
using Konverter.Bank.Importers;
using Konverter.Core;
using Konverter.Core.Dbf;
using Konverter.Core.Services;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

namespace Konverter.Tests.Dbf
{
    public class DbfTests : IDisposable
    {
        /// <summary>
        /// DbfIras encodes text fields in code page 852, so accented letters such as ő and ű take
        /// one byte each and fit the declared field widths.
        /// </summary>
        private static readonly Encoding Cp852 = Encoding.GetEncoding(852);
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own GUID-named
        /// folder, and Dispose removes it with all its files.
        /// </summary>
        private readonly string _mappa = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dbf-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(_mappa, true);

        [Fact]
        public void Jet_olvasas_visszaadja_a_DbfFajlGeneralo_felbesz_fajljat()
        {
            new DbfFajlGeneralo(CalsaVelAzonosito.Ujegyke).GeneralFelbeszDbf(_mappa, new List<Felbesz>
            {
                new Felbesz { Szamla = "42", Vsz = "12", Vsznev = "Árvíztűrő Tükörfúrógép Kft.", Szallszam = "SZ/1", Azon = "A1",
                    Kibdat = new DateTime(2026, 1, 5), Esedat = new DateTime(2026, 1, 20), Vegossz = 12700.5m },
            });
            byte[] fajl = File.ReadAllBytes(Path.Combine(_mappa, "felbesz.dbf"));
            // Checks the dBASE III version byte at the start, byte 29 (which DbfIras also sets to
            // 0x64), and the 0x1A end-of-file marker.
            Assert.Equal(new byte[] { 0x03, 0x64, 0x1A }, new[] { fajl[0], fajl[29], fajl[fajl.Length - 1] });
            // The reader takes a folder, so the generated table is given the file name under which
            // the test expects it to be read.
            File.Move(Path.Combine(_mappa, "felbesz.dbf"), Path.Combine(_mappa, "BESZ.DBF"));

            // Single proves that exactly one invoice is read. With no payments file in the folder,
            // the expected paid amount is 0.
            SzamlaDtoEllenorzes(new DbfReaderService(CalsaVelAzonosito.Ujegyke).ForintosBejovoSzamlakBeolvasasaPenzugyiTeljesitesekkel(_mappa).Single(),
                "42", "Árvíztűrő Tükörfúrógép Kft.", 12700.5m, 0m);
        }

        [Fact]
        public void Vfp_olvasas_a_torolt_rekordot_kihagyja_es_a_felpuki_fizeteseit_osszegzi()
        {
            new DbfFajlGeneralo(CalsaVelAzonosito.Wujegyke).GeneralFelpukiDbfGeneralasa(_mappa, new List<Felpuki>
            {
                new Felpuki { Szamla = "42", Fizdat = new DateTime(2026, 2, 1), Pubiz = "B1", Fizossz = 100.25m },
                new Felpuki { Szamla = "42", Fizdat = new DateTime(2026, 2, 3), Pubiz = "B2", Fizossz = 50m },
                new Felpuki { Szamla = "43", Fizdat = new DateTime(2026, 2, 3), Pubiz = "B2", Fizossz = 7m },
            });
            // The generated payments become pukisz.dbf, next to the kisz.dbf invoices written
            // below.
            File.Move(Path.Combine(_mappa, "felpuki.dbf"), Path.Combine(_mappa, "pukisz.dbf"));
            // The first row is live, and the second carries the "*" deletion flag and must be
            // skipped, so its invoice 43 and the payment of 7 on it do not appear. Invoice 42 has
            // payments of 100.25 and 50, so its expected total is 150.25.
            DbfIras(_mappa, "kisz.dbf", new[] { "SZAMLA C 7", "AZON C 10", "VSZ C 5", "RVSZNEV C 40", "KIBDAT D 8", "ESEDAT D 8", "VEGOSSZ N 14 2" },
                new[] { "", "     42", "A1", "   12", "Őrség Bt.", "20260105", "20260120", "1500.50" },
                new[] { "*", "     43", "A2", "   12", "Törölt", "20260105", "20260120", "7" });

            // The padded values "     42" and "   12" must come back trimmed as "42" and "12".
            SzamlaDtoEllenorzes(new DbfReaderService(CalsaVelAzonosito.Wujegyke).ForintosKimenoSzamlakBeolvasasaPenzugyiTeljesitesekkel(_mappa).Single(),
                "42", "Őrség Bt.", 1500.5m, 150.25m);
        }

        [Fact]
        public void Fokszam_ures_konyvel_jelolese_DBNull_lesz_a_tablazatban()
        {
            // Each row has one more element than there are fields, because the first element is
            // the deletion flag. KONYVEL holds "1" in the first row and is blank in the second.
            DbfIras(_mappa, "fokszam.dbf", new[] { "FOKSZAM C 8", "FOKNEV C 30", "FOKNEV2 C 30", "FOKNEV3 C 30", "KONYVEL C 1", "KAPCSAFA C 1", "AFAFOKSZ C 8", "AFAGYKOD C 2", "AFAKOD C 2", "DEFGYUJT C 8" },
                new[] { "", "311", "Belföldi vevők", "", "", "1", "N", "", "", "", "" },
                new[] { "", "38", "Pénzeszközök", "", "", "", "", "", "", "", "" });
            var szolgaltatas = new DbfReaderService(CalsaVelAzonosito.Ujegyke);

            DataTable tabla = szolgaltatas.FokszamDbfRekordokKonvertalasa(szolgaltatas.FokszamDbfBeolvasasa(_mappa));

            Assert.Equal(new object[] { "Belföldi vevők", "Pénzeszközök" }, tabla.Rows.Cast<DataRow>().Select(s => s["foknev"]));
            // A KONYVEL of "1" becomes true, and a blank one becomes DBNull rather than false.
            Assert.Equal(new object[] { true, DBNull.Value }, tabla.Rows.Cast<DataRow>().Select(s => s["konyvel"]));
        }

        [Fact]
        public void Wujegyke_sorszam_es_naplo_beolvasasa()
        {
            // One row per MEZO value. The reader must take the ranges of the SZAMLA row and the
            // KSZAMLA row, with the leading spaces of the padded numbers removed.
            DbfIras(_mappa, "sorszam.dbf", new[] { "MEZO C 10", "TARTKEZD C 7", "TARTVEGE C 7" },
                new[] { "", "SZAMLA", "   1000", "   1999" }, new[] { "", "KSZAMLA", "   5000", "   5999" });
            DbfIras(_mappa, "naplo.dbf", new[] { "NAPLO C 1", "NAPLONEV C 30", "NAPLOFOK C 8", "NAPLOTK C 1", "ATLEPSZLA C 8" },
                new[] { "", "B", "Bank", "384", "T", "" }, new[] { "", "V", "Vegyes", "", "", "" });
            var szolgaltatas = new DbfReaderService(CalsaVelAzonosito.Wujegyke);

            var sorszam = szolgaltatas.SorszamDbfBeolvasasa(_mappa);
            var naplok = szolgaltatas.NaploDbfRekordBeolvasasa(_mappa);

            Assert.Equal(new[] { "1000", "1999", "5000", "5999" }, new[] { sorszam.SzamlaTartkezd, sorszam.SzamlaTartvege, sorszam.KSzamlaTartkezd, sorszam.KSzamlaTartvege });
            // A NAPLOTK of "T" gives true, and a blank value gives null.
            Assert.Equal(new bool?[] { true, null }, naplok.Select(n => n.Naplotk));
            Assert.Equal("Bank", naplok[0].Naplonev);
        }

        [Fact]
        public void DbfGeneralo_felnf_es_felnt_fajljai_szurt_lekerdezessel_olvashatok()
        {
            var generalo = new DbfGeneralo(CalsaVelAzonosito.Wujegyke);
            generalo.GeneralFelnfDbfFajl(_mappa, new List<NfElem> { new NfElem("P", "    1") { Bizev = "26", Honap = "01", Bizdat = "05", Bizszam = "12", Szoveg = "Napi zárás AP12345678", Teljdat = new DateTime(2026, 1, 5) } });
            generalo.GeneralFelntDbFajl(_mappa, new List<NtElem> { new NtElem("P", "    1", "T", "381", 1270m), new NtElem("P", "    1", "K", "911", 1000m) { Afakod = "27" } });
            // The Visual FoxPro OLE DB provider takes the folder as its data source, so each .dbf
            // file in it can be queried as a table.
            string kapcsolat = "Provider=VFPOLEDB;Data Source=" + _mappa;

            DataTable nf = Segedprogramok.BeolvasDbf(kapcsolat, "SELECT * FROM felnf");
            // The table is named once without and once with the .dbf extension, and the WHERE
            // clause must leave only the row whose tk is 'K'.
            DataTable nt = Segedprogramok.BeolvasDbf(kapcsolat, "SELECT sorszam, ossz FROM felnt.dbf WHERE tk = 'K'");

            // Character fields are padded with spaces to their width, so the text is trimmed
            // before comparing.
            Assert.Equal("Napi zárás AP12345678", ((string)nf.Rows[0]["szoveg"]).TrimEnd());
            Assert.Equal(new DateTime(2026, 1, 5), nf.Rows[0]["teljdat"]);
            Assert.Equal(1000m, nt.Rows.Cast<DataRow>().Single()["ossz"]);
        }

        [Fact]
        public void Jet_Excel_lekerdezes_a_Magnet_kivonat_oszlopait_olvassa()
        {
            string fajl = Path.Combine(_mappa, "kivonat.xls");
            // A single-cell "Várakozó tranzakciók" row sits between the two transactions, and only
            // the two dated rows are expected as items. The Közlemény 12345 is stored as a number
            // and must come back as the text "12345".
            XlsxIras(fajl, new object[] { "Dátum", "Ellenpartner", "Ellenszámla", "Közlemény", "Összeg", "Devizanem" },
                new object[] { "2026.01.05", "Kovács Ödön", "11111111-22222222", "Számla 1", 1500.4, "HUF" },
                new object[] { "Várakozó tranzakciók" },
                new object[] { "2026.01.07", "Tóth Bt.", "", 12345, -250.0, "HUF" });
            // The period covers all of January 2026, which contains both transaction dates.
            var importer = new MagnetXlsImporter(fajl, new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), CalsaVelAzonosito.Wujegyke);

            // The file is read first, and then Importal turns its rows into items.
            importer.BeolvasImportFajl();
            var tetelek = importer.Importal();

            Assert.Equal(new[] { "Kovács Ödön", "Tóth Bt." }, tetelek.Select(t => t.Nev));
            // The sheet's 1500.4 is expected as 1500, so the amounts come back without their
            // fraction.
            Assert.Equal(new[] { 1500m, -250m }, tetelek.Select(t => t.Osszeg));
            Assert.Equal(new[] { "Számla 1", "12345" }, tetelek.Select(t => t.Kozlemeny));
        }

        /// <summary>
        /// Compares everything as one tuple so a failure shows every field; Azon, Vsz and the issue
        /// date are the same in both invoice tests.
        /// </summary>
        private static void SzamlaDtoEllenorzes(Konverter.Bank.Dtos.SzamlaDto szamla, string szamlaszam, string nev, decimal vegossz, decimal fizossz)
        {
            Assert.Equal((szamlaszam, "A1", "12", nev, vegossz, fizossz), (szamla.Szamla, szamla.Azon, szamla.Vsz, szamla.Vsznev, szamla.Vegossz, szamla.Fizossz));
            Assert.Equal(new DateTime(2026, 1, 5), szamla.Kibdat);
        }

        /// <summary>Writes a dBASE III table; mezok are "NAME TYPE LENGTH [DECIMALS]", each row starts with its deletion flag.</summary>
        internal static void DbfIras(string mappa, string nev, string[] mezok, params string[][] sorok)
        {
            // Each spec splits into a name, a type letter, a length and an optional decimal count,
            // as in "VEGOSSZ N 14 2".
            var m = mezok.Select(x => x.Split(' ')).ToList();
            // The dBASE III version byte 3, followed by the three last-update date bytes.
            var b = new List<byte> { 3, 126, 1, 1 };
            // The record count as 4 bytes, followed by the header and record lengths as 2-byte
            // values.
            b.AddRange(BitConverter.GetBytes(sorok.Length));
            // The header length counts the 32-byte file header, 32 bytes per field descriptor and
            // the 0x0D terminator, so 7 fields give 33 + 224 = 257.
            b.AddRange(BitConverter.GetBytes((short)(33 + 32 * m.Count)));
            // The record length is one deletion-flag byte plus all field lengths, so kisz.dbf
            // gives 1 + 92 = 93.
            b.AddRange(BitConverter.GetBytes((short)(1 + m.Sum(x => int.Parse(x[2])))));
            // Fills the rest of the 32-byte header: 17 zero bytes, 0x64 at offset 29 and two more
            // zero bytes.
            b.AddRange(new byte[17]); b.Add(0x64); b.AddRange(new byte[2]);
            foreach (var x in m)
            {
                // Each field descriptor is 32 bytes: the name padded with NUL to 11 bytes, the
                // type letter, 4 reserved bytes, the length, the decimal count and 14 reserved
                // bytes.
                b.AddRange(Encoding.ASCII.GetBytes(x[0].PadRight(11, '\0')));
                b.Add((byte)x[1][0]); b.AddRange(new byte[4]);
                b.Add(byte.Parse(x[2])); b.Add(x.Length > 3 ? byte.Parse(x[3]) : (byte)0); b.AddRange(new byte[14]);
            }
            // 0x0D ends the field descriptors, and the header length above counts it.
            b.Add(0x0D);
            foreach (var s in sorok)
            {
                // A "*" in a row's first element marks the record as deleted; anything else writes
                // the blank that marks a live record.
                b.Add((byte)(s[0] == "*" ? '*' : ' '));
                for (int i = 0; i < m.Count; i++)
                    b.AddRange(Cp852.GetBytes(m[i][1] == "N" ? s[i + 1].PadLeft(int.Parse(m[i][2])) : s[i + 1].PadRight(int.Parse(m[i][2]))));
            }
            // The 0x1A end-of-file marker after the last record.
            b.Add(0x1A);
            File.WriteAllBytes(Path.Combine(mappa, nev), b.ToArray());
        }

        /// <summary>A one-sheet workbook (Office Open XML, which ExcelDataReader also opens) with inline strings.</summary>
        private static void XlsxIras(string fajl, params object[][] sorok)
        {
            // A cell is addressed by the letter 'A' plus its column index and by a 1-based row, so
            // at most 26 columns fit. Strings go inline, so no shared-strings part is needed, and
            // they are inserted unescaped. Numbers use the invariant culture, so 1500.4 keeps its
            // decimal point under a comma-decimal culture.
            string Cella(object e, int s, int o) => $"<c r=\"{(char)('A' + o)}{s + 1}\"" + (e is string t ? $" t=\"inlineStr\"><is><t>{t}</t></is></c>" : $"><v>{Convert.ToString(e, System.Globalization.CultureInfo.InvariantCulture)}</v></c>");
            // The five parts a minimal workbook needs: content types, the root relationship to the
            // workbook, the workbook with one sheet named Kivonat, its relationship to the sheet,
            // and the sheet data.
            var fajlok = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Kivonat\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>"
                    + string.Concat(sorok.Select((sor, s) => $"<row r=\"{s + 1}\">" + string.Concat(sor.Select((e, o) => Cella(e, s, o))) + "</row>")) + "</sheetData></worksheet>",
            };
            // Disposing the archive at the end of the method writes the zip's central directory.
            using var zip = ZipFile.Open(fajl, ZipArchiveMode.Create);
            foreach (var f in fajlok)
                using (var iro = new StreamWriter(zip.CreateEntry(f.Key).Open(), new UTF8Encoding(false)))
                    iro.Write(f.Value);
        }
    }
}
