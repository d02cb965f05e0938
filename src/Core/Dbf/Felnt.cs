namespace Konverter.Core.Dbf
{
    /// <summary>
    /// One posting line of felnt.dbf, tied to its felnf header by Naplo and Sorszam.
    /// </summary>
    public class Felnt
    {
        public string Naplo { get; set; }
        public string Sorszam { get; set; }
        public string TK { get; set; }
        public string Fokszam { get; set; }
        public decimal Ossz { get; set; }
        public string Alapafa { get; set; }
        public string Afagykod { get; set; }
        public string Afakod { get; set; }
        public string Gyujto { get; set; }
    }
}
