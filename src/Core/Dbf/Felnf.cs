using System;

namespace Konverter.Core.Dbf
{
    /// <summary>
    /// One voucher header of felnf.dbf. The properties are the file's columns, in this order (see DbfFajlGeneralo).
    /// </summary>
    public class Felnf
    {
        public string Naplo { get; set; }
        public string Sorszam { get; set; }
        public string Bizev { get; set; }
        public string Honap { get; set; }
        public string Bizdat { get; set; }
        public string Bizszam { get; set; }
        public string Szoveg { get; set; }
        public DateTime? Teljdat { get; set; }
        public DateTime? Afakotd { get; set; }
        public DateTime? Kszteljd { get; set; }
        public string Nfvsz { get; set; }
        public bool Afa132 { get; set; }
        public bool M65kjel { get; set; }
        public bool Onrev { get; set; }
        public bool Atlepett { get; set; }
    }
}
