/*
 * Writes dBASE tables by reflection: the public methods fix the file name and the record type, and
 * Iras does all the writing. Iras gets one field descriptor per property from Mezo, writes the
 * file header, the descriptors and a terminator, then each record as a deletion flag followed by
 * fixed-width values from Ertek, and ends with an end-of-file byte. The bookkeeping program given
 * to the constructor affects only the width of the SZOVEG field.
 */
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Konverter.Core.Dbf
{
    /// <summary>
    /// Writes the transfer files (fel*.dbf) the bookkeeping program imports: dBASE III tables, text in code page
    /// 852. The columns are the record class's properties in declared order, named in upper case: string as C,
    /// decimal as N, DateTime? as D, bool as L. SORSZAM and SZAMLA are right-aligned, and NFVSZ is the partner
    /// type letter plus the partner code right-aligned to 5, whatever padding the caller gave. SZOVEG is as long as
    /// the program's text (Configurations), shorter for the DOS programs.
    /// </summary>
    public class DbfFajlGeneralo
    {
        // Code page 852 (Eastern European MS-DOS) in the header's language driver byte.
        private const byte Kodlap852 = 0x64;

        // C widths; names ending in 1-4 (AFAKOD1...) use their stem's width.
        private static readonly Dictionary<string, int> Hosszak = new()
        {
            ["NAPLO"] = 1, ["SORSZAM"] = 5, ["BIZEV"] = 2, ["HONAP"] = 2, ["BIZDAT"] = 2, ["BIZSZAM"] = 20, ["NFVSZ"] = 6,
            ["TK"] = 1, ["FOKSZAM"] = 8, ["FOKSZAM2"] = 8, ["ALAPAFA"] = 2, ["AFAGYKOD"] = 2, ["AFAKOD"] = 2, ["GYUJTO"] = 8,
            ["VSZ"] = 5, ["VSZNEV"] = 60, ["IRSZAM"] = 10, ["HELYSEG"] = 40, ["UTCA"] = 60, ["KOZTER"] = 20, ["HAZSZAM"] = 10,
            ["EPULET"] = 5, ["LEPCSO"] = 5, ["EMELET"] = 5, ["AJTO"] = 5, ["ADOSZAM"] = 13, ["EUADOSZ"] = 15, ["CSOPSZAM"] = 13,
            ["BANKSZ95"] = 34, ["SWIFT"] = 11, ["ESEMNAP"] = 1, ["JFIZMOD"] = 1, ["ISO3166"] = 2, ["MAGANSZEM"] = 1,
            ["SZAMLA"] = 7, ["SZALLSZAM"] = 30, ["AZON"] = 30, ["FOLYTELJ"] = 1, ["FIZMOD"] = 1, ["HULL65"] = 2, ["HULL65FEL"] = 2,
            ["BANKKOD"] = 3, ["PENZNEM"] = 3, ["EZBELF"] = 1, ["EAFAGYF"] = 2, ["EAFAGYL"] = 2, ["PUBIZ"] = 20,
        };

        // N width and decimals; amounts not listed are N(14,2).
        private static readonly Dictionary<string, (int Hossz, int Tizedes)> Szamhosszak = new()
        {
            ["ESEHANY"] = (3, 0), ["ARFOLYAM"] = (12, 4), ["ARFEGYS"] = (5, 0),
        };

        /// <summary>
        /// One shared encoder; code page 852 is single-byte, so the byte count of a text equals its
        /// character count.
        /// </summary>
        private static readonly Encoding Kodlap = Encoding.GetEncoding(852);

        private readonly CalsaVelAzonosito _konyveloprogram;

        public DbfFajlGeneralo(CalsaVelAzonosito konyveloprogram)
        {
            _konyveloprogram = konyveloprogram;
        }

        public void GeneralFelnfDbf(string utvonal, List<Felnf> rekordok) => Iras(utvonal, "felnf.dbf", rekordok);
        public void GeneralFelntDbf(string utvonal, List<Felnt> rekordok) => Iras(utvonal, "felnt.dbf", rekordok);
        public void GeneralFelszallDbf(string utvonal, List<Felszall> rekordok) => Iras(utvonal, "felszall.dbf", rekordok);
        public void GeneralFelbeszDbf(string utvonal, List<Felbesz> rekordok) => Iras(utvonal, "felbesz.dbf", rekordok);
        public void GeneralFelkulbDbf(string utvonal, List<Felkulb> rekordok) => Iras(utvonal, "felkulb.dbf", rekordok);
        public void GeneralFelpukiDbfGeneralasa(string utvonal, List<Felpuki> rekordok) => Iras(utvonal, "felpuki.dbf", rekordok);
        public void GeneralFelpubeDbfGeneralasa(string utvonal, List<Felpube> rekordok) => Iras(utvonal, "felpube.dbf", rekordok);
        public void GeneralFelvevoDbf(string utvonal, List<Felvevo> rekordok) => Iras(utvonal, "felvevo.dbf", rekordok);
        public void GeneralFelkiszDbf(string utvonal, List<Felkisz> rekordok) => Iras(utvonal, "felkisz.dbf", rekordok);
        public void GeneralFelkulkDbf(string utvonal, List<Felkulk> rekordok) => Iras(utvonal, "felkulk.dbf", rekordok);

        /// <summary>
        /// File.Create overwrites an existing file of the same name. Every value written must be
        /// exactly its field width, or every record after it would be misaligned.
        /// </summary>
        private void Iras<T>(string utvonal, string fajlnev, List<T> rekordok)
        {
            var mezok = typeof(T).GetProperties().Select(p => Mezo(p)).ToList();
            using var iro = new BinaryWriter(File.Create(Path.Combine(utvonal, fajlnev)));
            DateTime ma = DateTime.Today;
            // Version byte, then the date of today with the year stored as an offset from 1900.
            iro.Write(new byte[] { 0x03, (byte)(ma.Year - 1900), (byte)ma.Month, (byte)ma.Day });
            // BinaryWriter writes little-endian, as dBASE expects: 4 bytes for the record count,
            // then 2 bytes each for the header and record lengths.
            iro.Write(rekordok.Count);
            // 32 bytes of header, 32 per field and 1 terminator; 3 fields give 32 + 96 + 1 = 129.
            iro.Write((ushort)(32 + 32 * mezok.Count + 1));
            // The leading 1 is the deletion flag; fields 1, 5 and 14 wide give a record length of
            // 21.
            iro.Write((ushort)(1 + mezok.Sum(m => m.Hossz)));
            // 4 + 4 + 2 + 2 + 17 = 29, so the language driver byte lands at offset 29 of the
            // header.
            iro.Write(new byte[17]);
            iro.Write(Kodlap852);
            iro.Write(new byte[2]);
            foreach (var m in mezok)
            {
                // Names go into an 11-byte field padded with zeros; a name longer than 11 ASCII
                // characters makes GetBytes throw.
                byte[] nev = new byte[11];
                Encoding.ASCII.GetBytes(m.Nev, 0, m.Nev.Length, nev, 0);
                iro.Write(nev);
                // 11 + 1 + 4 + 1 + 1 + 14 gives the 32 bytes of each field descriptor.
                iro.Write((byte)m.Tipus);
                iro.Write(new byte[4]);
                iro.Write((byte)m.Hossz);
                iro.Write((byte)m.Tizedes);
                iro.Write(new byte[14]);
            }
            // This terminator is the +1 in the header length.
            iro.Write((byte)0x0D);
            foreach (T rekord in rekordok)
            {
                // A space marks a record that is not deleted.
                iro.Write((byte)' ');
                foreach (var m in mezok) iro.Write(Ertek(m.Nev, m.Tipus, m.Hossz, m.Tizedes, m.Tulajdonsag.GetValue(rekord)));
            }
            iro.Write((byte)0x1A);
        }

        /// <summary>
        /// Type checks come before name checks, so a decimal SZOVEG would become N. Other string
        /// names must be in Hosszak exactly or after trailing 1-4 digits are trimmed: AFAKOD3 uses
        /// AFAKOD's 2, while FOKSZAM2 matches its own entry first. An unknown name throws
        /// KeyNotFoundException, and a property of another type takes the C path and fails at the
        /// string cast in Ertek.
        /// </summary>
        private (PropertyInfo Tulajdonsag, string Nev, char Tipus, int Hossz, int Tizedes) Mezo(PropertyInfo p)
        {
            string nev = p.Name.ToUpperInvariant();
            Type tipus = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (tipus == typeof(bool)) return (p, nev, 'L', 1, 0);
            if (tipus == typeof(DateTime)) return (p, nev, 'D', 8, 0);
            if (tipus == typeof(decimal)) return Szamhosszak.TryGetValue(nev, out var h) ? (p, nev, 'N', h.Hossz, h.Tizedes) : (p, nev, 'N', 14, 2);
            if (nev == "SZOVEG")
                return (p, nev, 'C', _konyveloprogram is CalsaVelAzonosito.Ujegyke or CalsaVelAzonosito.Ujegysz
                    ? Configurations.UJEGYKE_TEXT_FIELD_LENGTH : Configurations.WUJEGYKE_TEXT_FIELD_LENGTH, 0);
            return (p, nev, 'C', Hosszak.TryGetValue(nev, out int c) ? c : Hosszak[nev.TrimEnd('1', '2', '3', '4')], 0);
        }

        /// <summary>
        /// L and N values must not be null, because they are unboxed directly.
        /// </summary>
        private static byte[] Ertek(string nev, char tipus, int hossz, int tizedes, object ertek)
        {
            string szoveg;
            switch (tipus)
            {
                case 'L':
                    return new[] { (byte)((bool)ertek ? 'T' : 'F') };
                case 'D':
                    // A null date becomes eight spaces, the blank dBASE date.
                    return Encoding.ASCII.GetBytes(((DateTime?)ertek)?.ToString("yyyyMMdd", CultureInfo.InvariantCulture) ?? new string(' ', 8));
                case 'N':
                    // Rounds half away from zero with an invariant dot, so 2.345 becomes "2.35"
                    // and -2.345 becomes "-2.35". The sign counts toward the width: N(14,2) holds
                    // "12345678901.23" but not one digit more.
                    szoveg = Math.Round((decimal)ertek, tizedes, MidpointRounding.AwayFromZero).ToString("F" + tizedes, CultureInfo.InvariantCulture);
                    if (szoveg.Length > hossz) throw new InvalidDataException($"A(z) {nev} mezőbe nem fér bele: {szoveg}");
                    return Encoding.ASCII.GetBytes(szoveg.PadLeft(hossz));
            }
            szoveg = (string)ertek ?? string.Empty;
            // For example " 42" becomes "   42" in SORSZAM's width of 5.
            if (nev == "SORSZAM" || nev == "SZAMLA") szoveg = szoveg.Trim().PadLeft(hossz);
            else if (nev == "NFVSZ" && szoveg.Length > 1) szoveg = szoveg.Substring(0, 1) + szoveg.Substring(1).Trim().PadLeft(hossz - 1);
            // Null text becomes spaces, and text that is too long is cut to the field width.
            return Kodlap.GetBytes(szoveg.Length > hossz ? szoveg.Substring(0, hossz) : szoveg.PadRight(hossz));
        }
    }
}
