/*
 * Static helpers for the converter. They read DBF tables through OLE DB and normalize their text,
 * check and format tax numbers, bank account numbers and journal codes, do XML and binary
 * conversions, show message boxes, and check activation against a hardware fingerprint. Every
 * table reader follows the same path: OsszeallitKapcsolatiKarakterlanc picks the OLE DB provider
 * for the given program, BeolvasDbf runs one query into a new DataTable, and the reader then
 * rewrites string columns in place so callers get empty strings instead of DBNull and no trailing
 * padding. Activation writes its outcome into shared static fields on Program, so it must run
 * before code that reads the owner's name, tax number or version level.
 */
using Konverter.Data;
using AutoUpdaterDotNET;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Konverter.Core
{
    public static class Segedprogramok
    {
        /// <summary>
        /// Left-pads the code with spaces to five characters and adds a direction prefix: "V" when
        /// kimenoSzamla is true, "S" otherwise. For example "123" with kimenoSzamla true gives "V
        /// 123". A code of five or more characters is not padded, because pres starts at zero or
        /// below and the loop never runs. A null or blank code returns an empty string with no
        /// prefix.
        /// </summary>
        public static String GeneralNfvsz(String partnerKod, bool kimenoSzamla)
        {
            if (String.IsNullOrWhiteSpace(partnerKod))
                return String.Empty;

            int pres = 5 - partnerKod.Length;
            while (pres-- > 0)
                partnerKod = " " + partnerKod;

            if (!kimenoSzamla)
                return "S" + partnerKod;
            return "V" + partnerKod;
        }

        public static string SpecialisKarakterekEscapelese(String str)
        {
            // The bracket regex must run first. If it ran after the later replacements, it would
            // also wrap the brackets they insert. Example: "a[b]%" becomes "a[[]b[]]" from the
            // regex, then "a[[]b[]][%]". Single quotes and braces are doubled, not wrapped.
            return Regex.Replace(str, @"[\[\]]", "[$0]")
               .Replace("%", "[%]")
               .Replace("*", "[*]")
               .Replace("'", "''")
               .Replace("{", "{{")
               .Replace("}", "}}");
        }

        /// <summary>
        /// Dashes are removed first, so "12345678-9-01" and "12345678901" are treated the same. The
        /// result is true only on an exact match with one of the fixed entries in the list below.
        /// </summary>
        public static bool Szoftvertesztelo(String adoszam)
        {
            if (String.IsNullOrWhiteSpace(adoszam))
                return false;

            adoszam = adoszam.Replace("-", "");

            return new List<String>()
            {
                "13768812203", "79239633143", "11111111111", "14109432207", "24105817209",
                "24765136243", "10671416213", "13071657242", "10888382213", "13152286143",
                "11292355217", "14276374209", "11578172203", "11528933219", "13202219215",
                "24889166203", "10780545213", "61847486129", "11132426208", "67500734129",
                "11034081203", "11900777217", "11377445203", "14256084203", "12934922207",
                "10592126241", "11007908202", "20509745203"

            }.Contains(adoszam);
        }

        /// <summary>
        /// Logger keyed to this class's type. It is shared by GetUniqueHwID, CheckActivationCode
        /// and CreateWorkDirectory.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        
        /// <summary>
        /// Strips known labels from a bank transfer remark so that mostly the reference itself is
        /// left. Removal is plain substring matching anywhere in the text, not whole words, and the
        /// result is trimmed. Example: "Számla kiegyenlítése: ABC/15" loses "számla kiegyenlítése:"
        /// and returns "ABC/15".
        /// </summary>
        public static String BankiKozlemenyTisztitasa(String kozlemeny)
        {
            // The list is sorted by length, longest first, so a phrase with a colon is removed
            // before its shorter form. Otherwise the shorter form would match first and leave a
            // stray ":" behind. A label listed twice is harmless, because the second pass finds
            // nothing left to remove.
            foreach (var megnevezes in new List<String>()
                {"számla kiegyenlítése:", "számla kiegyenlítése", "invoice number:", "invoice number", 
                "proforma számla:", "proforma számla", "számla sorszám:", "számla sorszám", "szerz.azonosító:", "szerz.azonosító", 
                "a számla száma:", "a számla száma", "szla kiegyenl.:", "szla kiegyenl.", "invoice number:", "invoice number", 
                "sz.szerződés:", "sz.szerződés", "sz.szla.kiegy:", "sz.szla.kiegy", "számla kiegy.:", "számla kiegy.", 
                "köszönettel", "sz.szlákra:", "sz.szlákra", "számlaszám:", "számlaszám", "szla kiegy.:", "szla kiegy.", "díjbekérő:", 
                "díjbekérő", "szla.kiegy:", "szla.kiegy", "Közlemény:", "packageid:", "packageid", "szerződés:", "szerződés", "adószám:", "adószám", "köszönöm", "proforma:", 
                "proforma", "sz.szla:", "sz.szla", "batchid:", "batchid", "hiv.sz.", "számlák:", "számlák", "szszám:", "szszám", "szlasz.:", "szlasz.", "sz.sz:", "sz.sz", 
                "számla:", "számla ", "szla.:", "szla.", "szsz:", "ssz.:", "a.sz", "szla:", "szla", "sz:"
                }.OrderByDescending(em => em.Length))
            {
                // The Contains check upper-cases both sides, and the regex then removes every
                // occurrence ignoring case. Regex.Escape stops the dots in labels such as "szla."
                // from acting as wildcards.
                if (kozlemeny.ToUpper().Contains(megnevezes.ToUpper()))
                    kozlemeny = Regex.Replace(kozlemeny, Regex.Escape(megnevezes), "", RegexOptions.IgnoreCase);
            }

            return kozlemeny.Trim();
        }

        /// <summary>
        /// Returns every row of the sorsam table unchanged. Unlike the other readers, it does no
        /// trimming or null handling.
        /// </summary>
        public static DataTable BeolvasSorszamDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT * FROM sorszam";

            return BeolvasDbf(kapcsolatiKarakterlanc, sql);
        }

        /// <summary>
        /// Reads only the bizszam and nfvsz columns. Only bizszam is normalized, with trailing
        /// padding trimmed and null turned into an empty string; nfvsz is returned as stored.
        /// </summary>
        public static DataTable BeolvasNfDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT bizszam, nfvsz FROM nf";

            DataTable dbfBizonylatFejek = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow bizonylatFej in dbfBizonylatFejek.Rows)
            {
                bizonylatFej["bizszam"] = bizonylatFej.Field<String>("bizszam") != null ? bizonylatFej.Field<String>("bizszam").TrimEnd() : String.Empty;
            }

            return dbfBizonylatFejek;
        }

        /// <summary>
        /// Reads all customer rows and rewrites the name, tax-number and address columns in place:
        /// DBNull becomes an empty string and trailing spaces are trimmed. Callers can then compare
        /// these values directly without null checks.
        /// </summary>
        public static DataTable BeolvasVevoDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT * FROM vevo";

            DataTable dbfVevok = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow vevo in dbfVevok.Rows)
            {
                vevo["vsznev"] = vevo.IsNull("vsznev") ? String.Empty : vevo.Field<String>("vsznev").TrimEnd();
                vevo["adoszam"] = vevo.IsNull("adoszam") ? String.Empty : vevo.Field<String>("adoszam").TrimEnd();
                vevo["euadosz"] = vevo.IsNull("euadosz") ? String.Empty : vevo.Field<String>("euadosz").TrimEnd();
                vevo["adosz3o"] = vevo.IsNull("adosz3o") ? String.Empty : vevo.Field<String>("adosz3o").TrimEnd();

                // For Ujvsz the fokszam and fokszam2 columns are not touched and keep their raw
                // values. For every other program they are normalized like the rest.
                if (program != CalsaVelAzonosito.Ujvsz)
                {
                    vevo["fokszam"] = vevo.IsNull("fokszam") ? String.Empty : vevo.Field<String>("fokszam").TrimEnd();
                    vevo["fokszam2"] = vevo.IsNull("fokszam2") ? String.Empty : vevo.Field<String>("fokszam2").TrimEnd();
                }

                vevo["irszam"] = vevo.IsNull("irszam") ? String.Empty : vevo.Field<String>("irszam").TrimEnd();
                vevo["helyseg"] = vevo.IsNull("helyseg") ? String.Empty : vevo.Field<String>("helyseg").TrimEnd();
                vevo["utca"] = vevo.IsNull("utca") ? String.Empty : vevo.Field<String>("utca").TrimEnd();
                vevo["kozter"] = vevo.IsNull("kozter") ? String.Empty : vevo.Field<String>("kozter").TrimEnd();
                vevo["hazszam"] = vevo.IsNull("hazszam") ? String.Empty : vevo.Field<String>("hazszam").TrimEnd();
                vevo["epulet"] = vevo.IsNull("epulet") ? String.Empty : vevo.Field<String>("epulet").TrimEnd();
                vevo["lepcso"] = vevo.IsNull("lepcso") ? String.Empty : vevo.Field<String>("lepcso").TrimEnd();
                vevo["emelet"] = vevo.IsNull("emelet") ? String.Empty : vevo.Field<String>("emelet").TrimEnd();
                vevo["ajto"] = vevo.IsNull("ajto") ? String.Empty : vevo.Field<String>("ajto").TrimEnd();

            }

            return dbfVevok;
        }

        /// <summary>
        /// Same cleanup as BeolvasKulkiszDbf, run on the kisz table. Only the szamla and azon
        /// columns are normalized; all other columns are returned as read.
        /// </summary>
        public static DataTable BeolvasKiszDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT * FROM kisz";

            DataTable dbfAfakodok = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow dbfAfakod in dbfAfakodok.Rows)
            {
                dbfAfakod["szamla"] = (dbfAfakod.IsNull("szamla") ? String.Empty : dbfAfakod.Field<String>("szamla").TrimEnd());
                dbfAfakod["azon"] = (dbfAfakod.IsNull("azon") ? String.Empty : dbfAfakod.Field<String>("azon").TrimEnd());
            }
            return dbfAfakodok;
        }

        public static DataTable BeolvasKulkiszDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT * FROM kulkisz";

            DataTable dbfAfakodok = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow dbfAfakod in dbfAfakodok.Rows)
            {
                dbfAfakod["szamla"] = (dbfAfakod.IsNull("szamla") ? String.Empty : dbfAfakod.Field<String>("szamla").TrimEnd());
                dbfAfakod["azon"] = (dbfAfakod.IsNull("azon") ? String.Empty : dbfAfakod.Field<String>("azon").TrimEnd());
            }
            return dbfAfakodok;
        }

        /// <summary>
        /// Returns only rows whose konyvel flag is '1'. Unlike the other readers it trims both ends
        /// of fokszam and foknev, so leading spaces are also removed.
        /// </summary>
        public static DataTable BeolvasFokszamDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT fokszam, foknev, konyvel FROM fokszam.dbf WHERE konyvel = '1'";

            DataTable dbfFokszamok = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow dbfFokszam in dbfFokszamok.Rows)
            {
                dbfFokszam["fokszam"] = (dbfFokszam.IsNull("fokszam") ? String.Empty : dbfFokszam.Field<String>("fokszam").Trim());
                dbfFokszam["foknev"] = (dbfFokszam.IsNull("foknev") ? String.Empty : dbfFokszam.Field<String>("foknev").Trim());
            }
            return dbfFokszamok;
        }

        /// <summary>
        /// Same column cleanup as BeolvasVevoDbf, including the Ujvsz exception for fokszam and
        /// fokszam2, run on the szall table.
        /// </summary>
        public static DataTable BeolvasSzallDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT * FROM szall";

            DataTable dbfSzallitoPartnerek = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow vevo in dbfSzallitoPartnerek.Rows)
            {
                vevo["vsznev"] = vevo.IsNull("vsznev") ? String.Empty : vevo.Field<String>("vsznev").TrimEnd();
                vevo["adoszam"] = vevo.IsNull("adoszam") ? String.Empty : vevo.Field<String>("adoszam").TrimEnd();
                vevo["euadosz"] = vevo.IsNull("euadosz") ? String.Empty : vevo.Field<String>("euadosz").TrimEnd();
                vevo["adosz3o"] = vevo.IsNull("adosz3o") ? String.Empty : vevo.Field<String>("adosz3o").TrimEnd();

                if (program != CalsaVelAzonosito.Ujvsz)
                {
                    vevo["fokszam"] = vevo.IsNull("fokszam") ? String.Empty : vevo.Field<String>("fokszam").TrimEnd();
                    vevo["fokszam2"] = vevo.IsNull("fokszam2") ? String.Empty : vevo.Field<String>("fokszam2").TrimEnd();
                }

                vevo["irszam"] = vevo.IsNull("irszam") ? String.Empty : vevo.Field<String>("irszam").TrimEnd();
                vevo["helyseg"] = vevo.IsNull("helyseg") ? String.Empty : vevo.Field<String>("helyseg").TrimEnd();
                vevo["utca"] = vevo.IsNull("utca") ? String.Empty : vevo.Field<String>("utca").TrimEnd();
                vevo["kozter"] = vevo.IsNull("kozter") ? String.Empty : vevo.Field<String>("kozter").TrimEnd();
                vevo["hazszam"] = vevo.IsNull("hazszam") ? String.Empty : vevo.Field<String>("hazszam").TrimEnd();
                vevo["epulet"] = vevo.IsNull("epulet") ? String.Empty : vevo.Field<String>("epulet").TrimEnd();
                vevo["lepcso"] = vevo.IsNull("lepcso") ? String.Empty : vevo.Field<String>("lepcso").TrimEnd();
                vevo["emelet"] = vevo.IsNull("emelet") ? String.Empty : vevo.Field<String>("emelet").TrimEnd();
                vevo["ajto"] = vevo.IsNull("ajto") ? String.Empty : vevo.Field<String>("ajto").TrimEnd();

            }

            return dbfSzallitoPartnerek;
        }

        /// <summary>
        /// Same cleanup as BeolvasKulbeszDbf, run on the besz table. szamla and szallszam get
        /// null-to-empty handling and a trailing trim.
        /// </summary>
        public static DataTable BeolvasBeszDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT * FROM besz";

            DataTable dbfTetelek = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow dbfTetel in dbfTetelek.Rows)
            {
                dbfTetel["szamla"] = (dbfTetel.IsNull("szamla") ? String.Empty : dbfTetel.Field<String>("szamla").TrimEnd());
                dbfTetel["szallszam"] = (dbfTetel.IsNull("szallszam") ? String.Empty : dbfTetel.Field<String>("szallszam").TrimEnd());
            }
            return dbfTetelek;
        }

        public static DataTable BeolvasKulbeszDbf(String utvonal, CalsaVelAzonosito program)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, program);
            String sql = "SELECT * FROM kulbesz";

            DataTable dbfTetelek = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow dbfTetel in dbfTetelek.Rows)
            {
                dbfTetel["szamla"] = (dbfTetel.IsNull("szamla") ? String.Empty : dbfTetel.Field<String>("szamla").TrimEnd());
                dbfTetel["szallszam"] = (dbfTetel.IsNull("szallszam") ? String.Empty : dbfTetel.Field<String>("szallszam").TrimEnd());
            }
            return dbfTetelek;
        }

        /// <summary>
        /// Replaces the first matching full company-form phrase with its abbreviation and returns
        /// at once, so at most one form is shortened. The search ignores case. Example: "Minta
        /// Korlátolt Felelősségű Társaság" becomes "Minta Kft.". A name with no listed phrase is
        /// returned unchanged, and a blank one becomes an empty string.
        /// </summary>
        public static String RoviditCegnev(String cegnev)
        {
            if (String.IsNullOrWhiteSpace(cegnev))
                return String.Empty;

            if (cegnev.ToUpper().Contains("BETÉTI TÁRSASÁG"))
                return Regex.Replace(cegnev, "BETÉTI TÁRSASÁG", "Bt.", RegexOptions.IgnoreCase);

            if (cegnev.ToUpper().Contains("KORLÁTOLT FELELŐSSÉGŰ TÁRSASÁG"))
                return Regex.Replace(cegnev, "KORLÁTOLT FELELŐSSÉGŰ TÁRSASÁG", "Kft.", RegexOptions.IgnoreCase);

            if (cegnev.ToUpper().Contains("KÖZKERESETI TÁRSASÁG"))
                return Regex.Replace(cegnev, "KÖZKERESETI TÁRSASÁG", "Kkt.", RegexOptions.IgnoreCase);

            if (cegnev.ToUpper().Contains("ZÁRTKÖRŰEN MŰKÖDŐ RÉSZVÉNYTÁRSASÁG"))
                return Regex.Replace(cegnev, "ZÁRTKÖRŰEN MŰKÖDŐ RÉSZVÉNYTÁRSASÁG", "Zrt.", RegexOptions.IgnoreCase);

            if (cegnev.ToUpper().Contains("NYILVÁNOSAN MŰKÖDŐ RÉSZVÉNYTÁRSASÁG"))
                return Regex.Replace(cegnev, "NYILVÁNOSAN MŰKÖDŐ RÉSZVÉNYTÁRSASÁG", "Nyrt.", RegexOptions.IgnoreCase);

            return cegnev;
        }

        /// <summary>
        /// Valid only for exactly one character that is an upper-case letter of the Hungarian
        /// alphabet or a digit. The regex is case-sensitive, so "a" is rejected while "A" and "7"
        /// pass.
        /// </summary>
        public static bool ErvenyesNaplokod(String naplokod)
        {
            if (String.IsNullOrWhiteSpace(naplokod) || naplokod.Length != 1)
                return false;

            var regex = new Regex("[AÁBCDEÉFGHIÍJKLMNOÓÖŐPQRSTUÚÜŰVWXYZ0-9]{1}");
            return regex.IsMatch(naplokod);
        }

        /// <summary>
        /// Keeps the last three characters after adding three leading zeros. "7" gives "007" and
        /// "42" gives "042". A longer input is cut from the left, so "1234" gives "234".
        /// </summary>
        public static String FormazCegazonosito(String cegazonosito)
        {
            if (String.IsNullOrWhiteSpace(cegazonosito))
                return String.Empty;

            cegazonosito = "000" + cegazonosito;
            return cegazonosito.Substring(cegazonosito.Length - 3, 3);
        }

        /// <summary>
        /// After dashes are removed, the regex needs eleven consecutive digits and the length check
        /// allows at most eleven, so only exactly eleven digits pass. The eighth digit is then
        /// checked as a check digit over the first seven.
        /// </summary>
        public static bool ErvenyesAdoszam(String adoszam)
        {
            if (String.IsNullOrWhiteSpace(adoszam))
            {
                return false;
            }
            adoszam = adoszam.Replace("-", "");
            var regex = new Regex("[0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9]");
            if (!regex.IsMatch(adoszam) || adoszam.Length > 11)
            {
                return false;
            }
            // Weighted sum of the first seven digits, with weights 9, 7, 3, 1, 9, 7, 3. Example:
            // for digits 1234567 the sum is 9+14+9+4+45+42+21 = 144.
            Int32 number = Int32.Parse(adoszam[0].ToString()) * 9 +
                Int32.Parse(adoszam[1].ToString()) * 7 +
                Int32.Parse(adoszam[2].ToString()) * 3 +
                Int32.Parse(adoszam[3].ToString()) +
                Int32.Parse(adoszam[4].ToString()) * 9 +
                Int32.Parse(adoszam[5].ToString()) * 7 +
                Int32.Parse(adoszam[6].ToString()) * 3;
            // The check digit is 10 minus the last digit of the sum, or 0 when that digit is 0.
            // For the sum 144 the last digit is 4, so the check digit is 6, and "12345676"
            // followed by any three digits passes.
            Int32 ellenorzo = (Int32.Parse(number.ToString().Substring(number.ToString().Length - 1, 1)) != 0)
                              ? (10 - Int32.Parse(number.ToString().Substring(number.ToString().Length - 1, 1)))
                              : 0;
            Int32 adoszamEllenorzoSzama = Int32.Parse(adoszam[7].ToString());

            return (ellenorzo == adoszamEllenorzoSzama);
        }

        /// <summary>
        /// Returns how much must be added to the amount to round it to the nearest multiple of 5. A
        /// remainder up to 2 rounds down and anything above rounds up. Examples: 1002 gives -2 (to
        /// 1000), and 1002.5 gives 2.5 (to 1005).
        /// </summary>
        public static Decimal Kiszamol5FtraKerekitesKulonbozet(decimal osszeg)
        {
            decimal kerekites5 = osszeg % 5;
            decimal uj;
            // The decimal remainder takes the sign of the amount, so negatives need their own
            // branch. Example: -1003 has remainder -3, which is below -2, so it rounds to -1005
            // and returns -2. Zero takes the else branch, has remainder 0, and returns 0.
            if (osszeg > 0)
                uj = kerekites5 <= 2 ? osszeg - kerekites5 : osszeg + (5 - kerekites5);
            else
                uj = kerekites5 >= -2 ? osszeg - kerekites5 : osszeg - (5 + kerekites5);
            return uj - osszeg;
        }

        /// <summary>
        /// Opens a new connection for each call, fills a fresh DataTable with the query result, and
        /// disposes the connection, command and adapter before returning. Provider and query
        /// exceptions are not caught and reach the caller.
        /// </summary>
        public static DataTable BeolvasDbf(String kapcsolatiKarakterlanc, String sql)
        {
            DataTable adatTabla = new DataTable();

            using (OleDbConnection kapcsolat = new OleDbConnection(kapcsolatiKarakterlanc))
            {
                kapcsolat.Open();
                using (OleDbCommand command = new OleDbCommand(sql, kapcsolat))
                {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                    {
                        adapter.Fill(adatTabla);
                    }
                }
            }

            return adatTabla;
        }

        /// <summary>
        /// Reads company master data with a fixed column list and normalizes every text column
        /// except vkod, turning DBNull into an empty string and trimming trailing spaces.
        /// </summary>
        public static DataTable BeolvasCegekDbf(String utvonal, CalsaVelAzonosito kulsoProgram)
        {
            String kapcsolatiKarakterlanc = OsszeallitKapcsolatiKarakterlanc(utvonal, kulsoProgram);
            String sql = "SELECT vkod, vnev, adoszam, kisker, irszam, helyseg, utca, kozter, hazszam, epulet, lepcso, emelet, ajto " +
                         "FROM cegek";

            var adatTabla = BeolvasDbf(kapcsolatiKarakterlanc, sql);
            foreach (DataRow row in adatTabla.Rows)
            {
                row["vnev"] = (row.IsNull("vnev") ? String.Empty : row.Field<String>("vnev").TrimEnd());
                row["adoszam"] = (row.IsNull("adoszam") ? String.Empty : row.Field<String>("adoszam").TrimEnd());
                row["kisker"] = (row.IsNull("kisker") ? String.Empty : row.Field<String>("kisker").TrimEnd());
                row["irszam"] = (row.IsNull("irszam") ? String.Empty : row.Field<String>("irszam").TrimEnd());
                row["helyseg"] = (row.IsNull("helyseg") ? String.Empty : row.Field<String>("helyseg").TrimEnd());
                row["utca"] = (row.IsNull("utca") ? String.Empty : row.Field<String>("utca").TrimEnd());
                row["kozter"] = (row.IsNull("kozter") ? String.Empty : row.Field<String>("kozter").TrimEnd());
                row["hazszam"] = (row.IsNull("hazszam") ? String.Empty : row.Field<String>("hazszam").TrimEnd());
                row["epulet"] = (row.IsNull("epulet") ? String.Empty : row.Field<String>("epulet").TrimEnd());
                row["lepcso"] = (row.IsNull("lepcso") ? String.Empty : row.Field<String>("lepcso").TrimEnd());
                row["emelet"] = (row.IsNull("emelet") ? String.Empty : row.Field<String>("emelet").TrimEnd());
                row["ajto"] = (row.IsNull("ajto") ? String.Empty : row.Field<String>("ajto").TrimEnd());
            }

            return adatTabla;
        }

        /// <summary>
        /// Összeállítja a kapcsolati karakterláncot a DBF fájlok eléréséhez, a kapott utvonalból és a külsős program típusából.
        /// </summary>
        /// <param name="utvonal"></param>
        /// <param name="kulsoProgram"></param>
        /// <returns></returns>
        private static String OsszeallitKapcsolatiKarakterlanc(String utvonal, CalsaVelAzonosito kulsoProgram)
        {
            // Ujegyke, Ujegysz and Ujvsz data are opened through the Jet provider as dBASE III.
            // Every other program value uses the Visual FoxPro OLE DB provider. The path is
            // inserted as given, without quoting.
            switch (kulsoProgram)
            {
                case CalsaVelAzonosito.Ujegyke:
                case CalsaVelAzonosito.Ujegysz:
                case CalsaVelAzonosito.Ujvsz:
                    return $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={utvonal};Extended Properties=dBASE III;";

                default:
                    return $"Provider=VFPOLEDB;Data Source={utvonal}";
            }
        }

        /// <summary>
        /// Serializes to UTF-8 XML through a memory stream. The single namespace entry has an empty
        /// prefix, so the NAV OSA 2.0 api namespace is written as the default xmlns with no prefix
        /// on the elements.
        /// </summary>
        public static string Serialize<T>(T obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                XmlQualifiedName qualifiedName = new XmlQualifiedName(string.Empty, "http://schemas.nav.gov.hu/OSA/2.0/api");
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces(new[] { qualifiedName });
                serializer.Serialize(memoryStream, obj, ns);
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// A leading byte-order-mark character is removed before parsing, so text decoded with its
        /// UTF-8 preamble still deserializes.
        /// </summary>
        public static T Deserialize<T>(string xml)
        {
            xml = EltavolitBom(xml);
            using (StringReader sr = new StringReader(xml))
            {
                XmlSerializer ser = new XmlSerializer(typeof(T));
                return (T)ser.Deserialize(sr);
            }
        }

        public static string EltavolitBom(string str)
        {
            // Decoding the UTF-8 preamble gives the single U+FEFF character. Only one occurrence
            // at the very start is removed.
            String ByteOrderMarkUtf8 = Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());
            if (str.StartsWith(ByteOrderMarkUtf8, StringComparison.OrdinalIgnoreCase))
            {
                str = str.Remove(0, ByteOrderMarkUtf8.Length);
            }
            return str;
        }

        /// <summary>
        /// XORs each character with the key character at the same position modulo the key length.
        /// Running the result through again with the same key restores the input, which is why one
        /// method both encodes and decodes.
        /// </summary>
        public static string EncryptOrDecrypt(string input)
        {
            String key = "XOR_KEY_PLACEHOLDER";
            String result = "";
            for (int i = 0; i < input.Length; i++)
                result += (Char)(input[i] ^ key[i % key.Length]);
            return result;
        }

        /// <summary>
        /// Always uses the Visual FoxPro provider, whatever program is active. Rows are returned
        /// raw, without the trimming the other cegek reader applies.
        /// </summary>
        public static DataTable BeolvasTechnikaiFelhasznaloAdatai(string utvonal)
        {
            String kapcsolatiKarakterlanc = "Provider=VFPOLEDB;Data Source=" + utvonal;
            String sql = "SELECT vkod, onlinuser, CAST(onlinpass AS W) as onlinpass, xmlkulcs, techkulcs " +
                         "FROM cegek";

            return BeolvasDbf(kapcsolatiKarakterlanc, sql);
        }

        /// <summary>
        /// Modal OK box with a warning icon and the caption "Figyelem!". It blocks until the user
        /// closes it.
        /// </summary>
        public static void MegjelenitWarningMsgBox(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg, "Figyelem!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Modal OK box with an error icon and the caption "Hiba!".
        /// </summary>
        public static void MegjelenitErrorMsgBox(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg, "Hiba!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same caption as the warning box, but with an information icon.
        /// </summary>
        public static void MegjelenitInformationMsgBox(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg, "Figyelem!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Yes/No question box. The caller checks the returned DialogResult for Yes or No, and the
        /// system default button is used.
        /// </summary>
        public static System.Windows.Forms.DialogResult MegjelenitQuestionMsgBox(string text)
        {
            return System.Windows.Forms.MessageBox.Show(text, "Figyelem!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
        }

        /// <summary>
        /// Left-pads the decimal form of the id with zeros to five characters. 42 gives "00042". An
        /// id of five or more digits is returned unchanged.
        /// </summary>
        public static string FillWithZerosFromLeftTo5CharactersLong(int id)
        {
            string str = id.ToString() ?? "";
            int reps = 5 - str.Length;

            while (reps-- > 0)
            {
                str = "0" + str;
            }

            return str;
        }

        /// <summary>
        /// Expects GZip-compressed bytes and returns them decoded as UTF-8 text. The GZip stream is
        /// disposed before mso is read, so all data is flushed into it first.
        /// </summary>
        public static string Unzip(byte[] value)
        {
            using (MemoryStream msi = new MemoryStream(value))
            using (MemoryStream mso = new MemoryStream())
            {
                using (GZipStream gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                }

                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }

        /// <summary>
        /// Builds the same path as GetWorkFolderPath: the common application data folder, a fixed
        /// subfolder, then "Konverter" followed by Program.EV.
        /// </summary>
        public static String AdatMappaUtvonalLekerese()
        {
            return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "ElviTo", "Konverter" + Program.EV);
        }

        /// <summary>
        /// Removes every character the platform forbids in file names. Nothing is substituted, so
        /// "a/b:c" becomes "abc".
        /// </summary>
        public static String RemoveInvalidFileNameChars(String fileName)
        {
            String[] invalidFileNames = System.IO.Path.GetInvalidFileNameChars().Select(c => c.ToString()).ToArray();

            foreach (var invalidFn in invalidFileNames)
            {
                fileName = fileName.Replace(invalidFn, "");
            }

            return fileName;
        }

        /// <summary>
        /// Munkakönyvtár elérési útja a közös alkalmazásadatok mappájában, a programhoz kapcsolódó évvel.
        /// </summary>
        /// <returns></returns>
        public static String GetWorkFolderPath()
        {
            return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "ElviTo", "Konverter" + Program.EV);
        }

        /// <summary>
        /// Same layout as GetWorkFolderPath, but with Program.EV minus one. A non-numeric EV makes
        /// Int32.Parse throw.
        /// </summary>
        public static String GetPreviousYearWorkFolderPath()
        {
            var path = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            var ev = Int32.Parse(Program.EV) - 1;
            return Path.Combine(path, "ElviTo", $"Konverter{ev}");
        }

        /// <summary>
        /// hwid-nek olyan értékekre van szüksége amik fixek
        /// processzor azonosító, alaplap soros szám és az operációs rendszer soros számának hash-e
        /// </summary>
        public static String GetUniqueHwID()
        {
            // Builds a fingerprint from the processor id, the base board serial, and a hash of the
            // OS serial. If WMI returns several instances, the loops keep the last one.
            var procId = "";
            var baseBoard = "";
            var pPhysicalMemory = "";

            try
            {
                ManagementClass managClass = new ManagementClass("win32_processor");
                ManagementObjectCollection managCollec = managClass.GetInstances();

                foreach (ManagementObject managObj in managCollec)
                {
                    procId = managObj.Properties["processorID"].Value.ToString();
                }

                ManagementClass mbs = new ManagementClass("Win32_BaseBoard");
                ManagementObjectCollection mbsList = mbs.GetInstances();

                foreach (ManagementObject mo in mbsList)
                {
                    baseBoard = mo.Properties["SerialNumber"].Value.ToString();
                }

                // An OS serial query failure is handled separately. Only that part stays empty,
                // while the processor and board values already read are kept.
                try
                {
                    ManagementClass osClass = new ManagementClass("Win32_OperatingSystem");
                    ManagementObjectCollection moCollection = osClass.GetInstances();

                    foreach (ManagementObject moItem in moCollection)
                    {
                        pPhysicalMemory = moItem.Properties["SerialNumber"].Value.ToString().GetHashCode().ToString();
                    }
                }
                catch
                {
                    log.Debug("Nincs OSID!");
                }
            }
            catch (Exception ex)
            {
                log.Error("Nincs HW id.", ex);
                procId = "A889165";
                baseBoard = "AJAB0056";
                pPhysicalMemory = "0317885661";
            }

            log.Debug("HWID: " + RemovesCharactersFromLeft(procId, 7) + " " + RemovesCharactersFromLeft(baseBoard, 8) + " " + pPhysicalMemory);

            // Layout: the first 7 characters of the processor id, the first 8 of the board serial,
            // ten spaces, then the hash. With full-length parts the first 15 characters are
            // exactly the processor and board portions, which is what CheckActivationCode
            // compares.
            return RemovesCharactersFromLeft(procId, 7) + RemovesCharactersFromLeft(baseBoard, 8) + "          " + pPhysicalMemory;
        }

        /// <summary>
        /// Despite its name, this keeps the leftmost length characters and drops the rest:
        /// ("abcdef", 3) gives "abc". A string no longer than length is returned as is.
        /// </summary>
        public static String RemovesCharactersFromLeft(String str, int length)
        {
            return (str.Length > length) ? str.Substring(0, length) : str;
        }

        /// <summary>
        /// Copies the marshalled layout of the registration data into a byte array of exactly
        /// Marshal.SizeOf bytes, using a temporary unmanaged buffer that is freed before returning.
        /// </summary>
        public static byte[] ConvertFromRegistrationDataToByte(RegisztraciosAdat registrationData)
        {
            int rawsize = Marshal.SizeOf(registrationData);
            byte[] rawdatas = new byte[rawsize];
            IntPtr handle = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(registrationData, handle, true);
            Marshal.Copy(handle, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(handle);
            return rawdatas;
        }

        /// <summary>
        /// Reverse of ConvertFromRegistrationDataToByte. The input must hold at least
        /// Marshal.SizeOf bytes of the structure, or Marshal.Copy throws. Extra bytes are ignored.
        /// </summary>
        public static RegisztraciosAdat ConvertFromByteToRegistrationData(byte[] tmp)
        {
            RegisztraciosAdat tmp1 = new RegisztraciosAdat();
            int rawSize = Marshal.SizeOf(tmp1);
            IntPtr buffer = Marshal.AllocHGlobal(rawSize);
            Marshal.Copy(tmp, 0, buffer, rawSize);
            tmp1 = (RegisztraciosAdat)Marshal.PtrToStructure(buffer, tmp1.GetType());
            Marshal.FreeHGlobal(buffer);
            return tmp1;
        }

        /// <summary>
        /// The code is Base64 text. It is decoded, passed to RSA.Decrypt, and turned into
        /// registration data. It is valid only if its stored hardware id and the current one share
        /// the same first 15 characters and its year equals Program.EV.
        /// </summary>
        public static bool CheckActivationCode(String code)
        {
            bool isValid = false;
            RegisztraciosAdat regAdat;

            try
            {
                regAdat = ConvertFromByteToRegistrationData(RSA.Decrypt(Convert.FromBase64String(code)));
                var hwId = GetUniqueHwID();

                //A visszafejtett aktiváció kódból kell kikeresni az első 15 karaktert
                var aktivacioiKodHWID = RemovesCharactersFromLeft(regAdat.UniqueHWID, 15);
                //Az aktuális id-ból is az első 15 karakter kell
                var aktualisHWID = RemovesCharactersFromLeft(hwId, 15);
                log.Info("Aktiválandó év: " + regAdat.Ev);
                // On success the owner's name, formatted tax number and version level come from
                // the code. A mismatch returns false and leaves these shared fields as they were.
                if (aktivacioiKodHWID == aktualisHWID & regAdat.Ev == Program.EV)
                {
                    isValid = true;
                    Program.programTulajdonos.Nev = regAdat.CegNev;
                    Program.programTulajdonos.Adoszam = FormattingTaxNumber(regAdat.Adoszam);
                    Program.PROGRAM_VERZIO = regAdat.ProgramVersion;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                isValid = false;
                Program.programTulajdonos.Nev = "Demó";
                Program.programTulajdonos.Adoszam = "";
                Program.PROGRAM_VERZIO = ProgramVerzio.FREE;
            }
            return isValid;
        }

        /// <summary>
        /// Formats an 11-character tax number with dashes after the 8th and 9th characters.
        /// "12345678901" gives "12345678-9-01": the second Insert index counts the first dash. Any
        /// other length, or null, is returned unchanged.
        /// </summary>
        public static string FormattingTaxNumber(string taxNumber)
        {
            return taxNumber?.Length == 11 ? taxNumber.Insert(8, "-").Insert(10, "-") : taxNumber;
        }

        /// <summary>
        /// Creates the yearly work folder if it is missing. Failures are logged and then rethrown
        /// to the caller.
        /// </summary>
        public static void CreateWorkDirectory()
        {
            try
            {
                if (!Directory.Exists(GetWorkFolderPath()))
                {
                    Directory.CreateDirectory(GetWorkFolderPath());
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Truncates text to the field length of the target program. Ujegyke and Ujegysz use one
        /// configured limit and all other programs use the other. Shorter text is returned
        /// unchanged.
        /// </summary>
        public static string SzovegLevagasa(this string szoveg, CalsaVelAzonosito konyveloprogram)
        {
            if (konyveloprogram == CalsaVelAzonosito.Ujegyke || konyveloprogram == CalsaVelAzonosito.Ujegysz)
                return (szoveg.Length <= Configurations.UJEGYKE_TEXT_FIELD_LENGTH) ? szoveg : szoveg.Substring(0, Configurations.UJEGYKE_TEXT_FIELD_LENGTH);

            return (szoveg.Length <= Configurations.WUJEGYKE_TEXT_FIELD_LENGTH) ? szoveg : szoveg.Substring(0, Configurations.WUJEGYKE_TEXT_FIELD_LENGTH);
        }

        /// <summary>
        /// Többszörös szóközök megszüntetése
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string CleanString(this String str)
        {
            // Each tab, CR or LF, and each run of two or more spaces, becomes one space in a
            // single pass, and the result is trimmed. Matches next to each other are not merged:
            // "a\r\nb" becomes "a  b".
            Regex rThreeCharReplace = new Regex(@"\t|\n|\r|[ ]{2,}");
            return rThreeCharReplace.Replace(str, " ").Trim();
        }

        /// <summary>
        /// Levágja az IBAN előtagot, és eltávolít minden nem számjegy karaktert.
        /// </summary>
        /// <param name="bankszamlaszam"></param>
        /// <returns></returns>
        public static string TisztitBankszamlaszam(this string bankszamlaszam)
        {
            if (String.IsNullOrWhiteSpace(bankszamlaszam))
                return String.Empty;

            // Matches two upper-case letters and two digits at the start, followed by 9 to 30
            // letters or digits, each optionally preceded by one space. A lower-case country code
            // does not match, and its check digits then stay in the result.
            Regex isIban = new Regex(@"^([A-Z]{2}[0-9]{2})(?=(?:[ ]?[A-Z0-9]){9,30}$)");
            // Example: "HU12 1234 5678 9012 3456 0000 0000" matches, the first four characters are
            // cut, and stripping non-digits gives "123456789012345600000000".
            if (isIban.IsMatch(bankszamlaszam))
                bankszamlaszam = bankszamlaszam.Substring(4);

            Regex csakSzamok = new Regex(@"[^\d]");
            return csakSzamok.Replace(bankszamlaszam, "").Trim();
        }

        public static System.Windows.Forms.DialogResult MegjelenitQuestionMsgBox(string msg, System.Windows.Forms.MessageBoxDefaultButton defaultButton)
        {
            return System.Windows.Forms.MessageBox.Show(msg, "Figyelem!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, defaultButton);
        }

        /// <summary>
        /// Tries to open the file for reading with no sharing. Any IOException counts as locked,
        /// including FileNotFoundException, which derives from it, so a missing file also reports
        /// true.
        /// </summary>
        public static bool ZaroltFajl(FileInfo fajl)
        {
            try
            {
                using (FileStream fs = fajl.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                    fs.Close();
            }
            catch (IOException)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Right-aligns the number in a 7-character field with leading spaces: 42 gives "     42".
        /// Longer values are not cut, and ToString follows the current culture.
        /// </summary>
        public static string JobbraIgazitAnalitikaSorszam(this decimal sorszam)
        {
            return sorszam.ToString().PadLeft(7, ' ');
        }

        /// <summary>
        /// Maps each payment type to its Hungarian display text. Null, or a value with no case
        /// here, gives an empty string.
        /// </summary>
        public static String KonvertalFizetesiModoTipustSzovegge(FizetesModTipus? fizetesModTipus)
        {
            if (fizetesModTipus != null)
                switch (fizetesModTipus)
                {
                    case FizetesModTipus.UTALAS:
                        return "átutalás";
                    case FizetesModTipus.KESZPENZ:
                        return "készpénz";
                    case FizetesModTipus.KARTYA:
                        return "bankkártya";
                    case FizetesModTipus.UTALVANY:
                        return "utalvány";
                    case FizetesModTipus.EGYEB:
                        return "egyéb";
                }

            return String.Empty;
        }

        /// <summary>
        /// With magyarAdoszam set, only the first 8 characters are compared, so "12345678-9-01" and
        /// "12345678901" count as equal. A blank or null value on either side always gives false.
        /// </summary>
        public static bool AzonosAdoszam(string adoszam1, string adoszam2, bool magyarAdoszam = false)
        {
            if (magyarAdoszam)
            {
                adoszam1 = adoszam1?.Length > 8 ? adoszam1.Substring(0, 8) : adoszam1;
                adoszam2 = adoszam2?.Length > 8 ? adoszam2.Substring(0, 8) : adoszam2;
            }
            return (!String.IsNullOrWhiteSpace(adoszam1) && !String.IsNullOrWhiteSpace(adoszam2) && adoszam1 == adoszam2);
        }


        /// <summary>
        /// Ha dos igaz, akkor false-t ad, ha a szövegben kisbetű található; egyébként true.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="dos"></param>
        /// <returns></returns>
        public static bool ErvenyesGyujto(string s, bool dos)
        {
            foreach (char ch in s)
            {
                if (Char.IsLetter(ch) && dos && !Char.IsUpper(ch))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only tests whether a type library key for the given GUID exists under HKEY_CLASSES_ROOT.
        /// The driver is not loaded or tried.
        /// </summary>
        public static bool VanTelepitveVfpOleDbDriver()
        {
            return Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("TypeLib\\{50BAEECA-ED25-11D2-B97B-000000000000}") != null;
        }

        /// <summary>
        /// True only if a response arrives. An invalid URI, a network error, or an HTTP error
        /// status (which WebRequest reports as an exception) all give false.
        /// </summary>
        public static bool ElerhetoUri(string uri)
        {
            try
            {
                using (WebRequest.Create(new Uri(uri)).GetResponse())
                {
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Returns, in order: an empty code, "01" to "95", E5, E8, EF, TA, XF only when requested,
        /// then B0 to B4. That is 105 entries, or 106 with XF.
        /// </summary>
        public static List<string> AfaGyujtok(bool xfGyujtoKell)
        {
            var afaGyujtok = new List<string> {string.Empty }; //üres AFA
            afaGyujtok.AddRange(Enumerable.Range(1, 95).ToList().Select(c => c.ToString().PadLeft(2, '0')).ToList());
            afaGyujtok.Add("E5");
            afaGyujtok.Add("E8");
            afaGyujtok.Add("EF");
            afaGyujtok.Add("TA");
            if (xfGyujtoKell) afaGyujtok.Add("XF");
            afaGyujtok.Add("B0");
            afaGyujtok.Add("B1");
            afaGyujtok.Add("B2");
            afaGyujtok.Add("B3");
            afaGyujtok.Add("B4");

            return afaGyujtok;
        }

        /// <summary>
        /// Checks whether two account numbers are the same. If the first is 24 characters long and
        /// ends in eight zeros, it is cut to its first 16, and a 16-character first value is then
        /// compared with the first 16 characters of the second. Example: "1234567812345678" matches
        /// "123456781234567800000000". The second value is never shortened on its own, so swapping
        /// the arguments can change the result.
        /// </summary>
        public static bool BankszamlaszamokOsszehasolitasa(string bankszamlaszam1, string bankszamlaszam2)
        {
            if (String.IsNullOrWhiteSpace(bankszamlaszam1) || String.IsNullOrWhiteSpace(bankszamlaszam2))
            {
                return false;
            }

            if (bankszamlaszam1.Length == 24 && bankszamlaszam1.EndsWith("00000000"))
            {
                bankszamlaszam1 = bankszamlaszam1.Substring(0, 16);
            }

            if (bankszamlaszam1.Length == 16 && bankszamlaszam2.Length >= 16)
            {
                return (bankszamlaszam1 == bankszamlaszam2.Substring(0, 16));
            }

            return (bankszamlaszam1 == bankszamlaszam2);
        }

        /// <summary>
        /// Only the exact code "0" is replaced with the new code. Any other value, including null
        /// or "00", is returned unchanged.
        /// </summary>
        public static string NullaSzazalekosAfakodLecserelese(string regiAfakod, string ujAfaKod)
        {
            return (regiAfakod == "0") ? ujAfaKod : regiAfakod;
        }
    }
}
