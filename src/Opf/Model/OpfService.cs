/*
 * Talks to NAV's cash register query service over HTTP: each public query builds its query element
 * and passes it to Kuldes, which wraps it in a SOAP envelope with request id, timestamp, login,
 * password hash and signature, posts it, splits an MTOM multipart answer, parses the XML and
 * throws WebException unless the result code is OK. The public methods then map the answer
 * elements to the QueryCashRegisterService types, looking up attached files by Content-ID in the
 * parts dictionary. The fields are set once in the constructor and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Konverter.Properties;
using Konverter.QueryCashRegisterService;
using Org.BouncyCastle.Crypto.Digests;

namespace Konverter.Opf.Model
{
    /// <summary>
    /// Client of NAV's cash register query service (OPF 1.0): SOAP 1.2 requests signed with
    /// SHA3-512(requestId + UTC timestamp + signing key), the file answers as MTOM/XOP parts.
    /// The service addresses are settings.
    /// </summary>
    public class OpfService
    {
        /// <summary>
        /// XML namespaces of the SOAP envelope, the OPF API elements, the common header and user
        /// elements, and MTOM includes.
        /// </summary>
        private static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        private static readonly XNamespace Api = "http://schemas.nav.gov.hu/OPF/1.0/api";
        private static readonly XNamespace Com = "http://schemas.nav.gov.hu/NTCA/1.0/common";
        private static readonly XNamespace Xop = "http://www.w3.org/2004/08/xop/include";

        private readonly string _felhasznalonev;
        private readonly string _jelszo;
        private readonly string _adoszam;
        private readonly string _alairokulcs;
        private readonly string _cim;

        public OpfService(string felhasznalonev, string jelszo, string adoszam, string alairokulcs, bool tesztKornyezet)
        {
            _felhasznalonev = felhasznalonev;
            _jelszo = jelszo;
            // Keeps only the first eight digits: "12345678-2-42" becomes "12345678"; null gives an
            // empty string.
            _adoszam = new string((adoszam ?? string.Empty).Where(char.IsDigit).Take(8).ToArray());
            _alairokulcs = alairokulcs;
            // Trimming then adding one slash lets the operation name be appended directly, whether
            // or not the setting ends in a slash.
            _cim = (tesztKornyezet ? Settings.Default.OpfTesztSzolgaltatasCime : Settings.Default.OpfSzolgaltatasCime).TrimEnd('/') + "/";
        }

        /// <summary>
        /// The registers of the tax number; null when the answer has no register list.
        /// </summary>
        public IEnumerable<CashRegisterStatusType> GetCashRegisterStatus()
        {
            // The query carries an empty APNumberList element and no register numbers.
            var (valasz, _) = Kuldes("queryCashRegisterStatus", "QueryCashRegisterStatusRequest",
                new XElement(Api + "cashRegisterStatusQuery", new XElement(Api + "APNumberList")));
            // FirstOrDefault with ?. yields null when the list element is missing; otherwise
            // ToList builds the result at once, and missing date or number elements become null.
            return valasz.Descendants(Api + "cashRegisterStatusList").FirstOrDefault()?.Elements(Api + "cashRegisterStatus")
                .Select(e => new CashRegisterStatusType
                {
                    APNumber = (string)e.Element(Api + "APNumber"),
                    lastCommunicationDate = Datum(e.Element(Api + "lastCommunicationDate")),
                    lastFileDate = Datum(e.Element(Api + "lastFileDate")),
                    minAvailableFileNumber = (int?)e.Element(Api + "minAvailableFileNumber"),
                    maxAvailableFileNumber = (int?)e.Element(Api + "maxAvailableFileNumber")
                }).ToList();
        }

        /// <summary>
        /// The journal files of a register from fileNumberStart; fileNumberEnd null leaves the
        /// range open. Returns an empty list when the answer has no files.
        /// </summary>
        public IEnumerable<CashRegisterFileDataType> GetCashRegisterFileData(string apSzam, string fileNumberStart, string fileNumberEnd)
        {
            // When fileNumberEnd is null, the null content is skipped by XElement, so the element
            // is left out of the request.
            var (valasz, reszek) = Kuldes("queryCashRegisterFile", "QueryCashRegisterFileDataRequest",
                new XElement(Api + "cashRegisterFileDataQuery",
                    new XElement(Api + "APNumber", apSzam),
                    new XElement(Api + "fileNumberStart", fileNumberStart),
                    fileNumberEnd == null ? null : new XElement(Api + "fileNumberEnd", fileNumberEnd)));
            return valasz.Descendants(Api + "cashRegisterFileData").Select(e =>
            {
                var fajl = e.Element(Api + "cashRegisterFile");
                // An MTOM reference looks like "cid:abc%40x"; dropping the four-character prefix
                // and unescaping gives "abc@x", the key under which the part was stored, and a
                // missing key throws KeyNotFoundException.
                var hivatkozas = (string)fajl?.Element(Xop + "Include")?.Attribute("href");
                // Without a reference the file is read as inline Base64, and without a file
                // element it stays null.
                return new CashRegisterFileDataType
                {
                    cashRegisterFileName = (string)e.Element(Api + "cashRegisterFileName"),
                    cashRegisterFile = hivatkozas != null ? reszek[Uri.UnescapeDataString(hivatkozas.Substring(4))]
                        : fajl == null ? null : Convert.FromBase64String(fajl.Value),
                    fileValidationResultCode = (string)e.Element(Api + "fileValidationResultCode"),
                    fileValidationErrorCode = (string)e.Element(Api + "fileValidationErrorCode")
                };
            }).ToList();
        }

        private (XDocument valasz, Dictionary<string, byte[]> reszek) Kuldes(string muvelet, string keresNeve, XElement lekerdezes)
        {
            // "RID" plus 27 uppercase hex characters gives a 30-character identifier that is new
            // for each call.
            string requestId = "RID" + Guid.NewGuid().ToString("N").Substring(0, 27).ToUpperInvariant();
            // One timestamp serves both the header, in ISO form with milliseconds, and the
            // signature, as yyyyMMddHHmmss without them, so both describe the same moment.
            DateTime idopont = DateTime.UtcNow;
            // The envelope holds the common header, the user block with the SHA-512 password hash
            // in uppercase hex (a null password is hashed as empty) and the SHA3-512 request
            // signature, the software block, and finally the caller's query element.
            var keres = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "env", Soap),
                new XElement(Soap + "Header"),
                new XElement(Soap + "Body",
                    new XElement(Api + keresNeve, new XAttribute(XNamespace.Xmlns + "api", Api), new XAttribute(XNamespace.Xmlns + "com", Com),
                        new XElement(Com + "header",
                            new XElement(Com + "requestId", requestId),
                            new XElement(Com + "timestamp", idopont.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture)),
                            new XElement(Com + "requestVersion", "1.0"),
                            new XElement(Com + "headerVersion", "1.0")),
                        new XElement(Com + "user",
                            new XElement(Com + "login", _felhasznalonev),
                            new XElement(Com + "passwordHash", new XAttribute("cryptoType", "SHA-512"), Hex(SHA512.Create().ComputeHash(Encoding.UTF8.GetBytes(_jelszo ?? string.Empty)))),
                            new XElement(Com + "taxNumber", _adoszam),
                            new XElement(Com + "requestSignature", new XAttribute("cryptoType", "SHA3-512"),
                                Sha3(requestId + idopont.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + _alairokulcs))),
                        new XElement(Api + "software",
                            new XElement(Api + "softwareId", "KONVERTER-00000001"),
                            new XElement(Api + "softwareName", "Konverter"),
                            new XElement(Api + "softwareOperation", "LOCAL_SOFTWARE"),
                            new XElement(Api + "softwareMainVersion", typeof(OpfService).Assembly.GetName().Version.ToString()),
                            new XElement(Api + "softwareDevName", "Konverter"),
                            new XElement(Api + "softwareDevContact", "-")),
                        lekerdezes))));

            var request = (HttpWebRequest)WebRequest.Create(_cim + muvelet);
            request.Method = "POST";
            request.ContentType = "application/soap+xml; charset=utf-8";
            byte[] tartalom = Encoding.UTF8.GetBytes(keres.ToString(SaveOptions.DisableFormatting));
            using (var s = request.GetRequestStream()) s.Write(tartalom, 0, tartalom.Length);
            WebResponse response;
            // An HTTP error that still carries a response is read like a normal answer, so the
            // service's own error result can be parsed; a failure without a response propagates.
            try { response = request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { response = ex.Response; }
            byte[] torzs;
            // The content type is read before the response is disposed, since the boundary is
            // taken from it afterwards.
            string tartalomTipus = response.ContentType ?? string.Empty;
            using (response)
            using (var ms = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(ms);
                torzs = ms.ToArray();
            }
            var reszek = new Dictionary<string, byte[]>();
            // The boundary may be quoted or not; without one the whole body is treated as the XML.
            var hatarolo = Regex.Match(tartalomTipus, "boundary=\"?([^\";]+)\"?");
            byte[] xml = hatarolo.Success ? ReszekSzetvalasztasa(torzs, hatarolo.Groups[1].Value, reszek) : torzs;
            XDocument valasz;
            // Unparsable answers become a WebException carrying the raw body text.
            try { valasz = XDocument.Parse(Encoding.UTF8.GetString(xml)); }
            catch (System.Xml.XmlException) { throw new WebException($"Az OPF szolgáltatás válasza nem értelmezhető: {Encoding.UTF8.GetString(torzs)}"); }
            var eredmeny = valasz.Descendants(Com + "result").FirstOrDefault();
            // A missing result element, or any funcCode other than OK, throws with the returned
            // error code and message.
            if ((string)eredmeny?.Element(Com + "funcCode") != "OK")
            {
                throw new WebException($"Az OPF szolgáltatás hibát jelzett: {(string)eredmeny?.Element(Com + "errorCode")} {(string)eredmeny?.Element(Com + "message")}");
            }
            return (valasz, reszek);
        }

        /// <summary>
        /// Splits a multipart/related body; returns the first (XML) part and collects the others
        /// by Content-ID.
        /// </summary>
        private static byte[] ReszekSzetvalasztasa(byte[] torzs, string hatarolo, Dictionary<string, byte[]> reszek)
        {
            // Every occurrence of "--boundary" is located; parts lie between consecutive markers,
            // so the final closing marker only ends the last part.
            byte[] jel = Encoding.ASCII.GetBytes("--" + hatarolo);
            var helyek = new List<int>();
            for (int i = Kereses(torzs, jel, 0); i >= 0; i = Kereses(torzs, jel, i + jel.Length)) helyek.Add(i);
            byte[] elso = null;
            for (int k = 0; k + 1 < helyek.Count; k++)
            {
                // The header starts after the marker and its CRLF and ends at the first blank
                // line; the body runs to two bytes before the next marker, dropping the CRLF that
                // precedes it.
                int fejKezdet = helyek[k] + jel.Length + 2;
                int fejVeg = Kereses(torzs, Encoding.ASCII.GetBytes("\r\n\r\n"), fejKezdet);
                string fej = Encoding.ASCII.GetString(torzs, fejKezdet, fejVeg - fejKezdet);
                byte[] resz = new byte[helyek[k + 1] - 2 - (fejVeg + 4)];
                Array.Copy(torzs, fejVeg + 4, resz, 0, resz.Length);
                var id = Regex.Match(fej, @"Content-ID:\s*<?([^>\r\n]+)>?", RegexOptions.IgnoreCase);
                // The first part is taken as the XML whatever its Content-ID; later parts are
                // stored only when they have one, trimmed and without angle brackets.
                if (elso == null) elso = resz;
                else if (id.Success) reszek[id.Groups[1].Value.Trim()] = resz;
            }
            // With fewer than two markers no part is found and the whole body is returned.
            return elso ?? torzs;
        }

        /// <summary>
        /// Plain byte-by-byte search; returns the first match at or after honnan, or -1.
        /// </summary>
        private static int Kereses(byte[] miben, byte[] mit, int honnan)
        {
            for (int i = honnan; i <= miben.Length - mit.Length; i++)
            {
                int j = 0;
                while (j < mit.Length && miben[i + j] == mit[j]) j++;
                if (j == mit.Length) return i;
            }
            return -1;
        }

        /// <summary>
        /// Values without a zone are taken as UTC, then converted to local time; a missing element
        /// gives null.
        /// </summary>
        private static DateTime? Datum(XElement e) =>
            e == null ? null : DateTime.Parse(e.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal).ToLocalTime();

        /// <summary>
        /// SHA3-512 from BouncyCastle yields 64 bytes, which Hex turns into 128 characters.
        /// </summary>
        private static string Sha3(string szoveg)
        {
            var digest = new Sha3Digest(512);
            byte[] bemenet = Encoding.UTF8.GetBytes(szoveg);
            digest.BlockUpdate(bemenet, 0, bemenet.Length);
            byte[] kimenet = new byte[digest.GetDigestSize()];
            digest.DoFinal(kimenet, 0);
            return Hex(kimenet);
        }

        /// <summary>
        /// Two uppercase hex digits per byte, with no separators.
        /// </summary>
        private static string Hex(byte[] bajtok) => string.Concat(bajtok.Select(b => b.ToString("X2")));
    }
}
