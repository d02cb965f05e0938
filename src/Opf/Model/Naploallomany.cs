using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using Konverter.QueryCashRegisterService;

namespace Konverter.Opf.Model
{
    /// <summary>
    /// One journal file of a cash register: downloaded from NAV (a ZIP holding the signed .p7b
    /// file) or read from disk (a .p7b file or the XML saved from it).
    /// </summary>
    public class Naploallomany
    {
        private readonly byte[] _zip;
        private readonly string _szoveg;

        public string ApSzam { get; }
        public string Megnevezes { get; }
        public string EllenorzesEredmenye { get; }
        public bool Hibas => EllenorzesEredmenye == "ERROR";

        public Naploallomany(string apSzam, CashRegisterFileDataType item)
        {
            ApSzam = apSzam;
            Megnevezes = item.cashRegisterFileName;
            EllenorzesEredmenye = item.fileValidationResultCode;
            _zip = item.cashRegisterFile;
        }

        /// <summary>
        /// A file read from disk carries no register number, so it is taken from the journal's
        /// closing report, or else from the file name up to its first underscore.
        /// </summary>
        public Naploallomany(string megnevezes, string fileText)
        {
            Megnevezes = megnevezes;
            _szoveg = fileText;
            var ap = Regex.Match(fileText, @"<(?:\w+:)?AP>\s*([^<\s]+)\s*</");
            ApSzam = ap.Success ? ap.Groups[1].Value : Path.GetFileNameWithoutExtension(megnevezes).Split('_')[0];
        }

        /// <summary>
        /// The journal XML: the text from the XML declaration (or the ROWS element) to the end of
        /// ROWS, found in the signed file's content, so plain XML is accepted as well.
        /// </summary>
        public string GetXml()
        {
            string szoveg = _szoveg ?? Encoding.UTF8.GetString(Kicsomagol(_zip));
            int kezdet = szoveg.IndexOf("<?xml");
            if (kezdet < 0) kezdet = Regex.Match(szoveg, @"<(\w+:)?ROWS[\s>]").Index;
            var veg = Regex.Match(szoveg, @"</(\w+:)?ROWS>", RegexOptions.RightToLeft);
            if (!veg.Success) throw new InvalidDataException($"{Megnevezes}: a napló XML nem található az állományban!");
            return szoveg.Substring(kezdet, veg.Index + veg.Length - kezdet);
        }

        private static byte[] Kicsomagol(byte[] zip)
        {
            using var archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read);
            using var kimenet = new MemoryStream();
            using (var bemenet = archive.Entries[0].Open()) bemenet.CopyTo(kimenet);
            return kimenet.ToArray();
        }

        public override string ToString() => $"{ApSzam} {Megnevezes} {EllenorzesEredmenye}";
    }
}
