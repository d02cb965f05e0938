/*
 * Collects string, date and name helpers: hashing, trimming, removing spaces and special
 * characters, and shortening company forms. It also offers a Levenshtein distance and two
 * duplicate checks that each return a flag together with a sorted list.
 */
using System;
using System.Collections.Generic;

namespace Konverter.Core.Services.Interfaces
{
    public interface ISegedprogramokService
    {
        string HashKepzes(string input);
        bool KetDatumKozottMegadottNapVagyKevesebbTeltEl(DateTime datum1, DateTime datum2, int napokSzama);
        string CegformaEltavolitasaCegnevbol(string cegnev);
        string SzokozokEltavolitasa(string szoveg);
        /// <summary>
        /// This method and the next take the same arguments; one measures the length from the start
        /// of the text and the other from the end.
        /// </summary>
        string MegadottHosszusaguReszSzovegElejetol(string szoveg, int hossz);
        string MegadottHosszusaguReszSzovegVegetol(string szoveg, int hossz);
        string SpecialisKarakterekEltavolitasa(string szoveg);
        string CegnevbenCegformaRoviditese(string nev);
        double LevenshteinTavolsag(string str1, string str2);
        List<string> SzovegDarabolas(string szoveg);
        string BallitasokJsonEleresiUtvonala();
        bool PenzugyiTeljesitesFunkcioTesztIdoszakLejart(DateTime datum);
        (bool KetAzonosSorszamUtkozik, List<(string Bizonylatszam, string Datum)> RendezettLista) BejovoSzamlaDuplazodasEllenorzese(List<(string BizonylatszamReszlet, string Datum)> lista);
        (bool KetAzonosSorszamUtkozik, List<string> RendezettLista) KimenoSzamlaDuplazodasEllenorzese(List<string> lista);
    }
}
