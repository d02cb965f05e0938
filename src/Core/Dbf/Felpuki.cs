using System;

namespace Konverter.Core.Dbf
{
    /// <summary>
    /// One payment of an outgoing invoice in felpuki.dbf.
    /// </summary>
    public class Felpuki
    {
        public string Szamla { get; set; }
        public DateTime? Fizdat { get; set; }
        public string Pubiz { get; set; }
        public decimal Fizossz { get; set; }
    }
}
