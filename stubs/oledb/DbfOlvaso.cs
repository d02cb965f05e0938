// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs): reads one dBASE III / FoxPro table of a folder
// into a DataTable typed as the providers give it. Jet: N/F as double, column names as stored; VFPOLEDB: N/F as
// decimal, column names in lower case. Both: C as string (padded), D as DateTime, L as bool, blank values as
// DBNull, deleted records left out. Text is decoded by the file's language driver byte, code page 852 if unset.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace System.Data.OleDb
{
    internal static class DbfOlvaso
    {
        private static readonly Dictionary<byte, int> Kodlapok = new Dictionary<byte, int>
        {
            [0x01] = 437, [0x02] = 850, [0x03] = 1252, [0x57] = 1252, [0x64] = 852, [0xC8] = 1250,
        };

        public static DataTable Beolvasas(string mappa, string tabla, bool jet)
        {
            string nev = tabla.EndsWith(".dbf", StringComparison.OrdinalIgnoreCase) ? tabla : tabla + ".dbf";
            string fajl = Directory.EnumerateFiles(mappa).FirstOrDefault(f => string.Equals(Path.GetFileName(f), nev, StringComparison.OrdinalIgnoreCase));
            if (fajl == null)
                throw new OleDbException(jet
                    ? $"The Microsoft Jet database engine could not find the object '{tabla}'. Make sure the object exists and that you spell its name and the path name correctly."
                    : $"File '{nev}' does not exist.");

            byte[] b;
            using (var folyam = new FileStream(fajl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                b = new byte[folyam.Length];
                folyam.Read(b, 0, b.Length);
            }
            if (b.Length < 32) throw new OleDbException($"External table is not in the expected format: {nev}");
            int fejHossz = BitConverter.ToUInt16(b, 8), rekordHossz = BitConverter.ToUInt16(b, 10);
            Encoding kodlap = Encoding.GetEncoding(Kodlapok.TryGetValue(b[29], out int k) ? k : 852);

            var eredmeny = new DataTable(tabla) { Locale = CultureInfo.InvariantCulture };
            eredmeny.ExtendedProperties["kodlap"] = kodlap;
            var mezok = new List<(char Tipus, int Pozicio, int Hossz)>();
            int pozicio = 1;
            for (int i = 32; i + 32 <= fejHossz && b[i] != 0x0D; i += 32)
            {
                string mezonev = Encoding.ASCII.GetString(b, i, 11).Split('\0')[0];
                char tipus = (char)b[i + 11];
                int hossz = b[i + 16];
                // Visual FoxPro's hidden system fields (_NullFlags) are not columns.
                if ((b[i + 18] & 0x01) == 0)
                {
                    mezok.Add((tipus, pozicio, hossz));
                    eredmeny.Columns.Add(jet ? mezonev : mezonev.ToLowerInvariant(), tipus switch
                    {
                        'N' or 'F' => jet ? typeof(double) : typeof(decimal),
                        'D' => typeof(DateTime),
                        'L' => typeof(bool),
                        'I' => typeof(int),
                        _ => typeof(string),
                    });
                }
                pozicio += hossz;
            }

            int rekordok = Math.Min(BitConverter.ToInt32(b, 4), rekordHossz == 0 ? 0 : (b.Length - fejHossz) / rekordHossz);
            for (int r = 0; r < rekordok; r++)
            {
                int kezdet = fejHossz + r * rekordHossz;
                if (b[kezdet] == '*') continue;
                eredmeny.Rows.Add(mezok.Select(m => Ertek(b, kezdet + m.Pozicio, m.Tipus, m.Hossz, jet, kodlap)).ToArray());
            }
            return eredmeny;
        }

        private static object Ertek(byte[] b, int p, char tipus, int hossz, bool jet, Encoding kodlap)
        {
            string s = tipus == 'C' ? kodlap.GetString(b, p, hossz) : Encoding.ASCII.GetString(b, p, hossz).Trim();
            switch (tipus)
            {
                case 'C':
                    return s;
                case 'N':
                case 'F':
                    if (jet) return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : DBNull.Value;
                    return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal m) ? m : DBNull.Value;
                case 'D':
                    return DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime datum) ? datum : DBNull.Value;
                case 'L':
                    return s.Length == 1 && "TtYy".Contains(s) ? true : s.Length == 1 && "FfNn".Contains(s) ? false : DBNull.Value;
                case 'I':
                    return BitConverter.ToInt32(b, p);
                // Memo (M), datetime (T), currency (Y) and other unlisted field types give DBNull
                // in a text column here, whereas the OLE DB providers return the memo text and the
                // stored dates and amounts.
                default:
                    return DBNull.Value;
            }
        }
    }
}
