using System;

namespace Konverter.Core.Dbf
{
    /// <summary>
    /// One payment of an incoming invoice in felpube.dbf.
    /// </summary>
    public class Felpube
    {
        public string Szamla { get; set; }
        public DateTime? Fizdat { get; set; }
        public string Pubiz { get; set; }
        public decimal Fizossz { get; set; }
    }
}
