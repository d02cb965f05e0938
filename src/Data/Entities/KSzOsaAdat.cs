/*
 * Member for member the same as BSzOdaAdat, and it also implements ICaldarelAdat. Ceg collects
 * these rows in CaldarelAdatok, and each row links to its company through the string key CegId.
 */
using System;

namespace Konverter.Data.Entities
{
    /// <summary>
    /// An outgoing invoice downloaded from NAV Online Számla (table KSzOsaAdat).
    /// </summary>
    public class KSzOsaAdat : ICaldarelAdat
    {
        public int Id { get; set; }
        public string SzamlaSorszam { get; set; }
        public string PartnerAdoszam { get; set; }
        public string Partnernev { get; set; }
        public DateTime? TeljesitesDatuma { get; set; }
        public DateTime KibocsatasDatuma { get; set; }
        public decimal BruttoVegosszeg { get; set; }
        public string Devizanem { get; set; }
        public byte[] Xml { get; set; }
        public XmlVerzio XmlVerzio { get; set; }
        public CaldarelAdatAllapot Allapot { get; set; }
        public CaldarelMuveletTipus MuveletTipus { get; set; }
        public CaldarelSzamlaTipus CaldarelSzamlaTipus { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no FizetesModTipus value; readers must check HasValue
        /// before using it.
        /// </summary>
        public FizetesModTipus? FizetiMod { get; set; }
        public string TranzakcioAzonosito { get; set; }
        public string CegId { get; set; }
        public virtual Ceg Ceg { get; set; }
    }
}
