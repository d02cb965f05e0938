/*
 * Test doubles and helpers for the OPF and cash-register data tests. The two view classes
 * implement the UI interfaces with no UI: they keep what a presenter pushes into them (bound
 * lists, AP number lists, messages) in public fields, answer queries with fixed values, and let a
 * test raise the OPF view's load and send events directly. The static helpers create unique
 * temporary folders, write a minimal single-sheet .xlsx to feed the readers, read dBASE files back
 * so tests can check what was written, and start the OPF server process. The server helper builds
 * the project with dotnet, runs it under mono and returns only once its port accepts TCP
 * connections.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Konverter.Opf;
using Konverter.Opf.Presenter;
using Konverter.Opf.View;
using Konverter.Ptgadat.Presenters;
using Konverter.Ptgadat.Views.Interfaces;

namespace Konverter.Tests.Opf
{
    /// <summary>
    /// Records what PtgadatPresenter binds and fills, so tests can assert on Lista and ApSzamok;
    /// every enable flag and layout call is accepted and discarded.
    /// </summary>
    public class TesztPtgadatView : IPtgadatView
    {
        public object Lista;
        public List<string> ApSzamok;
        public string Kivalasztott;
        public PtgadatPresenter Presenter { set { } }
        public object BindingSource { set => Lista = value; }
        public bool BtnPtgadatFajlBeolvasasaEnabeld { set { } }
        public bool BtnEafaFajlBeolvasasaEnabled { set { } }
        public bool BtnFeladasEnabled { set { } }
        public bool CmbApSzamokEnabled { set { } }
        public bool ZarasSorszamModosithato { set { } }
        /// <summary>
        /// Falls back to the first loaded AP number when the test has set no selection; yields null
        /// when neither is set.
        /// </summary>
        public string KivalasztottApSzam => Kivalasztott ?? ApSzamok?.FirstOrDefault();
        public void CmsMuvetelekElrejtese() { }
        public void CmsMuvetelekEngedelyezese() { }
        public void CmbApSzamFeltoltese(List<string> apSzamok) => ApSzamok = apSzamok;
        public void OszlopSzelessegekBeallitasa() { }
        public void DgvPenztargepAdatokFrissitese() { }
        public void Show() { }
    }

    /// <summary>
    /// View double for the OPF presenter: it collects every error, info and question text in
    /// Uzenetek and approves every question.
    /// </summary>
    public class TesztOpfView : IPenztargepAdatokOpfRendszerbolView
    {
        public event EventHandler BezarView, PenztargepAdatokLekerese, PenztargepAdatokBetoltese, Feladas, KijeloltTetelekKihagyasaFeladasbol,
            KijeloltTetelekFeladasraJelolese, PenztargepAdatModositasa, Export;
        /// <summary>
        /// Only PenztargepAdatokBetoltese and Feladas are ever raised here; the other events are
        /// declared just to satisfy the interface.
        /// </summary>
        public void Betolt() => PenztargepAdatokBetoltese?.Invoke(this, EventArgs.Empty);
        public void Felad() => Feladas?.Invoke(this, EventArgs.Empty);
        public List<string> Uzenetek = [];
        public PenztargepAdatokOpfRendszerbolPresenter Presenter { get; set; }
        public object PenztargepAdatok { get; set; }
        public bool CsatlakozasNavTesztKornyezethez => false;
        public DateTime Tol { get; set; }
        public DateTime Ig { get; set; }
        public List<PenztargepAdat> KijeloltPenztargepAdatok { get; } = [];
        public KonverterForm FoForm => Program.FoForm;
        public bool Enabled { get; set; } = true;
        public IView SzuloView => null;
        public void GridFrissitese() { }
        public void GridOszlopokAtmeretezese() { }
        /// <summary>
        /// Returns null for every save request, so no export file path is ever supplied.
        /// </summary>
        public string MegjelenitFajlMentesDialogusAblak(string fajlnev, string fajlKiterjesztes, string filter) => null;
        public void CursorBeallitasa(bool isWaiting) { }
        public void HibauzenetMegjelenitese(string message) => Uzenetek.Add(message);
        public void Show() { }
        public void Close() { }
        public string FolderBrowserDialogMegjelenitese() => null;
        public void UzenetMegjelenitese(string szoveg, bool figyelmeztetes = false) => Uzenetek.Add(szoveg);
        /// <summary>
        /// Always answers yes, so any confirmation the presenter asks for goes ahead; the question
        /// text is still recorded.
        /// </summary>
        public bool KerdesMegjelenitese(string szoveg, bool kivalasztvaIgenGomb = true) { Uzenetek.Add(szoveg); return true; }
    }

    public static class OpfTesztSegedek
    {
        public static string TempMappa()
        {
            // The GUID in "N" format (32 hex digits, no hyphens) makes each folder unique per
            // call; nothing here deletes it afterwards.
            string mappa = Path.Combine(Path.GetTempPath(), "opf_teszt_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mappa);
            return mappa;
        }

        /// <summary>
        /// A minimal .xlsx: one sheet of inline strings, numbers and dates (DateTime cells get a
        /// date style).
        /// </summary>
        public static void XlsxIras(string utvonal, params object[][] sorok)
        {
            const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            const string pkg = "http://schemas.openxmlformats.org/package/2006/";
            // Create mode needs a path that does not exist yet; callers pass files inside fresh
            // temporary folders.
            using var zip = ZipFile.Open(utvonal, ZipArchiveMode.Create);
            // Each entry's writer is disposed before the next entry is created, because an archive
            // in Create mode allows only one open entry at a time.
            void Resz(string nev, string xml) { using var w = new StreamWriter(zip.CreateEntry(nev).Open()); w.Write(xml); }
            Resz("[Content_Types].xml", $"<Types xmlns=\"{pkg}content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>" +
                "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/></Types>");
            Resz("_rels/.rels", $"<Relationships xmlns=\"{pkg}relationships\"><Relationship Id=\"rId1\" Type=\"{rel}/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
            Resz("xl/workbook.xml", $"<workbook xmlns=\"{main}\" xmlns:r=\"{rel}\"><sheets><sheet name=\"Adatok\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
            Resz("xl/_rels/workbook.xml.rels", $"<Relationships xmlns=\"{pkg}relationships\"><Relationship Id=\"rId1\" Type=\"{rel}/worksheet\" Target=\"worksheets/sheet1.xml\"/><Relationship Id=\"rId2\" Type=\"{rel}/styles\" Target=\"styles.xml\"/></Relationships>");
            // Two cell formats: index 0 is general and index 1 uses built-in number format 14, a
            // date format; DateTime cells point at it with s="1".
            Resz("xl/styles.xml", $"<styleSheet xmlns=\"{main}\"><cellXfs count=\"2\"><xf numFmtId=\"0\"/><xf numFmtId=\"14\" applyNumberFormat=\"1\"/></cellXfs></styleSheet>");
            var sb = new StringBuilder($"<worksheet xmlns=\"{main}\"><sheetData>");
            for (int r = 0; r < sorok.Length; r++)
            {
                sb.Append($"<row r=\"{r + 1}\">");
                for (int c = 0; c < sorok[r].Length; c++)
                {
                    // The column letter is 'A' plus the column index, so row 0, column 2 gives
                    // address "C1".
                    string cim = $"{(char)('A' + c)}{r + 1}";
                    // Strings become inline strings, so no shared-string table is needed. DateTime
                    // becomes its OLE Automation serial number with the date style. Any other
                    // value, such as an int, is written with the invariant culture so the decimal
                    // separator is a point. DateTime must come before the object case. A null
                    // matches only the discard arm and leaves that cell out of the row.
                    sb.Append(sorok[r][c] switch
                    {
                        string s => $"<c r=\"{cim}\" t=\"inlineStr\"><is><t>{s}</t></is></c>",
                        DateTime d => $"<c r=\"{cim}\" s=\"1\"><v>{d.ToOADate().ToString(CultureInfo.InvariantCulture)}</v></c>",
                        object o => $"<c r=\"{cim}\"><v>{Convert.ToString(o, CultureInfo.InvariantCulture)}</v></c>",
                        _ => ""
                    });
                }
                sb.Append("</row>");
            }
            Resz("xl/worksheets/sheet1.xml", sb.Append("</sheetData></worksheet>").ToString());
        }

        /// <summary>
        /// Reads the records of a dBASE/FoxPro file: column name (upper case) to trimmed text.
        /// </summary>
        public static List<Dictionary<string, string>> DbfOlvasas(string fajl)
        {
            byte[] b = File.ReadAllBytes(fajl);
            // dBASE header: record count at offset 4, header length at offset 8 and record length
            // at offset 10, all little-endian.
            int db = BitConverter.ToInt32(b, 4), fej = BitConverter.ToInt16(b, 8), hossz = BitConverter.ToInt16(b, 10);
            var mezok = new List<(string nev, int hossz)>();
            // Field descriptors are 32 bytes each, start at offset 32 and end at the 0x0D
            // terminator byte.
            for (int p = 32; b[p] != 0x0D; p += 32)
                mezok.Add((Encoding.ASCII.GetString(b, p, 11).Split('\0')[0].ToUpperInvariant(), b[p + 16]));
            var sorok = new List<Dictionary<string, string>>();
            for (int i = 0; i < db; i++)
            {
                // The + 1 skips each record's leading deletion-flag byte; fields then follow one
                // after another in descriptor order.
                int p = fej + i * hossz + 1;
                var sor = new Dictionary<string, string>();
                // If two fields share a name, the later one overwrites the earlier in the
                // dictionary.
                foreach (var (nev, h) in mezok) { sor[nev] = Encoding.GetEncoding(852).GetString(b, p, h).Trim(); p += h; }
                sorok.Add(sor);
            }
            return sorok;
        }

        /// <summary>
        /// Parses the OSSZ column with the invariant culture; a missing column throws
        /// KeyNotFoundException and empty text throws FormatException.
        /// </summary>
        public static decimal Osszeg(this Dictionary<string, string> sor) => decimal.Parse(sor["OSSZ"], CultureInfo.InvariantCulture);

        /// <summary>
        /// Builds and starts the OPF stand-in (stubs/servers/opf) on a free port over the given
        /// folder, checking request signatures with the given key; cim is its service address.
        /// </summary>
        public static Process OpfSzerverInditasa(string mappa, string alairokulcs, out string cim)
        {
            // Binding to port 0 lets the OS choose a free port; the listener is stopped straight
            // away so the server can bind that port.
            var szabad = new TcpListener(IPAddress.Loopback, 0);
            szabad.Start();
            int port = ((IPEndPoint)szabad.LocalEndpoint).Port;
            szabad.Stop();
            cim = $"http://127.0.0.1:{port}/queryCashRegisterFile/v1/";
            // Walks up from the test output directory to the first ancestor that contains
            // stubs/servers/opf.
            var gyoker = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(gyoker.FullName, "stubs", "servers", "opf"))) gyoker = gyoker.Parent;
            string kimenet = TempMappa();
            var build = Process.Start(new ProcessStartInfo("dotnet", $"build \"{Path.Combine(gyoker.FullName, "stubs", "servers", "opf", "OpfServer.csproj")}\" -o \"{kimenet}\" -nologo -v:q") { UseShellExecute = false });
            build.WaitForExit();
            // Arguments are the data folder, the port and the signing key, in that order.
            var szerver = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(kimenet, "OpfServer.exe")}\" \"{mappa}\" {port} {alairokulcs}") { UseShellExecute = false });
            // Polls up to 100 times at 100 ms, roughly ten seconds; the first successful
            // connection shows the server is listening and is closed at once.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return szerver; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            // On timeout the started process is killed before throwing; on success the caller owns
            // the returned Process and must stop it.
            szerver.Kill();
            throw new TimeoutException("Az OPF szerver nem indult el.");
        }
    }
}
