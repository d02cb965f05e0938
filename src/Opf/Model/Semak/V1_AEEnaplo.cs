// Hand-written subset of the AEE journal ("AEE napló") schema, version 1: only the records and
// fields the program reads. The root namespace tells V1 files from V2 files.
using System;
using System.Xml.Serialization;

namespace Konverter.Opf.Model.V1_AEEnaplo
{
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType { NYN, NFN, PJN }

    [XmlRoot("ROWS", Namespace = ROWS.Nevter), XmlType(Namespace = ROWS.Nevter)]
    public class ROWS
    {
        public const string Nevter = "urn:aee-naplo:1";

        [XmlElement("NYN", typeof(P10N)), XmlElement("NFN", typeof(P11)), XmlElement("PJN", typeof(P12))]
        [XmlChoiceIdentifier(nameof(ItemsElementName))]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }

    /// <summary>Receipt (NYN): number, time, total and the foreign currency paid, in forints.</summary>
    [XmlType(Namespace = ROWS.Nevter)]
    public class P10N
    {
        public string NSZ { get; set; }
        public DateTime DTS { get; set; }
        public decimal SUM { get; set; }
        public decimal VFT { get; set; }
    }

    /// <summary>Daily closing report (NFN): register, closing number, time, turnover and VAT groups.</summary>
    [XmlType(Namespace = ROWS.Nevter)]
    public class P11
    {
        public string AP { get; set; }
        public string ZSZ { get; set; }
        public DateTime DTS { get; set; }
        public decimal NFO { get; set; }
        [XmlElement("GYU")]
        public P11GYU[] GYU { get; set; }
    }

    /// <summary>One VAT group (VC = A 5%, B 18%, C 27%, D AJT, E TAM) of a closing report: turnover,
    /// returns, deposits and voids.</summary>
    [XmlType(Namespace = ROWS.Nevter)]
    public class P11GYU
    {
        public string VC { get; set; }
        public decimal FO { get; set; }
        public decimal VI { get; set; }
        public decimal GO { get; set; }
        public decimal SZ { get; set; }
    }

    /// <summary>Cash report (PJN): totals per means of payment.</summary>
    [XmlType(Namespace = ROWS.Nevter)]
    public class P12
    {
        public DateTime DTS { get; set; }
        public decimal KP { get; set; }
        public decimal BK { get; set; }
        public decimal AU { get; set; }
        public decimal SZK { get; set; }
        public decimal HK { get; set; }
        public decimal SC { get; set; }
        public decimal GJ { get; set; }
        public decimal KU { get; set; }
        public decimal EG { get; set; }
    }
}
