using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Konverter.Core.Services.Interfaces;

namespace Konverter.Core.Services
{
    /// <summary>
    /// Text, date and matching helpers for comparing bank items with invoices, and the duplicate
    /// checks of the posting screens.
    /// </summary>
    public class SegedprogramokService : ISegedprogramokService
    {
        // Last day on which the financial settlement module could be used without a subscription.
        private static readonly DateTime PenzugyiTeljesitesTesztIdoszakVege = new DateTime(2026, 3, 31);

        private static readonly Regex Cegforma = new Regex(@"(?<![\p{L}\d])(NONPROFIT|NYRT|ZRT|KFT|BT|KKT|KHT|RT|EV|E\.V)(\.|(?![\p{L}\d]))", RegexOptions.IgnoreCase);

        /// <summary>
        /// SHA-256 of the text as lower-case hex.
        /// </summary>
        public string HashKepzes(string input)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(input ?? string.Empty)).Select(b => b.ToString("x2")));
            }
        }

        public bool KetDatumKozottMegadottNapVagyKevesebbTeltEl(DateTime datum1, DateTime datum2, int napokSzama)
        {
            return Math.Abs((datum1.Date - datum2.Date).TotalDays) <= napokSzama;
        }

        public string CegformaEltavolitasaCegnevbol(string cegnev)
        {
            return CleanOrEmpty(Cegforma.Replace(cegnev ?? string.Empty, " "));
        }

        public string SzokozokEltavolitasa(string szoveg) => Regex.Replace(szoveg ?? string.Empty, @"\s", string.Empty);

        public string MegadottHosszusaguReszSzovegElejetol(string szoveg, int hossz)
        {
            szoveg = szoveg ?? string.Empty;
            return szoveg.Length <= hossz ? szoveg : szoveg.Substring(0, hossz);
        }

        public string MegadottHosszusaguReszSzovegVegetol(string szoveg, int hossz)
        {
            szoveg = szoveg ?? string.Empty;
            return szoveg.Length <= hossz ? szoveg : szoveg.Substring(szoveg.Length - hossz);
        }

        /// <summary>
        /// Keeps letters, digits and white space.
        /// </summary>
        public string SpecialisKarakterekEltavolitasa(string szoveg) => Regex.Replace(szoveg ?? string.Empty, @"[^\p{L}\p{N}\s]", string.Empty);

        public string CegnevbenCegformaRoviditese(string nev) => Segedprogramok.RoviditCegnev(nev);

        public double LevenshteinTavolsag(string str1, string str2)
        {
            str1 = str1 ?? string.Empty;
            str2 = str2 ?? string.Empty;
            int[] elozo = Enumerable.Range(0, str2.Length + 1).ToArray();
            for (int i = 1; i <= str1.Length; i++)
            {
                int[] aktualis = new int[str2.Length + 1];
                aktualis[0] = i;
                for (int j = 1; j <= str2.Length; j++)
                {
                    int csere = elozo[j - 1] + (str1[i - 1] == str2[j - 1] ? 0 : 1);
                    aktualis[j] = Math.Min(Math.Min(elozo[j] + 1, aktualis[j - 1] + 1), csere);
                }
                elozo = aktualis;
            }
            return elozo[str2.Length];
        }

        /// <summary>
        /// Splits a bank remark into the words that may be invoice numbers.
        /// </summary>
        public List<string> SzovegDarabolas(string szoveg)
        {
            return (szoveg ?? string.Empty).Split(new[] { ' ', '\t', '\r', '\n', ',', ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// In the user's own application data folder, which is writable on every system.
        /// </summary>
        public string BallitasokJsonEleresiUtvonala() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ElviTo", "Konverter" + Program.EV, "beallitasok.json");

        public bool PenzugyiTeljesitesFunkcioTesztIdoszakLejart(DateTime datum) => datum.Date > PenzugyiTeljesitesTesztIdoszakVege;

        /// <summary>
        /// Returns the pairs that occur more than once, each once, in order.
        /// </summary>
        public (bool KetAzonosSorszamUtkozik, List<(string Bizonylatszam, string Datum)> RendezettLista) BejovoSzamlaDuplazodasEllenorzese(List<(string BizonylatszamReszlet, string Datum)> lista)
        {
            var duplikaltak = lista.GroupBy(x => x).Where(g => g.Count() > 1).Select(g => g.Key).OrderBy(x => x.BizonylatszamReszlet).ThenBy(x => x.Datum)
                .Select(x => (Bizonylatszam: x.BizonylatszamReszlet, x.Datum)).ToList();
            return (duplikaltak.Count > 0, duplikaltak);
        }

        public (bool KetAzonosSorszamUtkozik, List<string> RendezettLista) KimenoSzamlaDuplazodasEllenorzese(List<string> lista)
        {
            var duplikaltak = lista.GroupBy(x => x).Where(g => g.Count() > 1).Select(g => g.Key).OrderBy(x => x).ToList();
            return (duplikaltak.Count > 0, duplikaltak);
        }

        private static string CleanOrEmpty(string szoveg) => string.IsNullOrEmpty(szoveg) ? string.Empty : szoveg.CleanString();
    }
}
