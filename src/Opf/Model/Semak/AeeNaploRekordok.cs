// Hand-written subset of the AEE journal ("AEE napló") records: only the fields the program reads.
// V1_AEEnaplo and V2_AEEnaplo derive their record types from these, and the derived type's XML
// namespace applies to these fields too.
using System;
using System.Xml.Serialization;

namespace Konverter.Opf.Model
{
    /// <summary>Receipt (NYN): number, time, total and the foreign currency paid, in forints.</summary>
    public abstract class NyugtaRekord
    {
        public string NSZ { get; set; }
        public DateTime DTS { get; set; }
        public decimal SUM { get; set; }
        public decimal VFT { get; set; }
    }

    /// <summary>Daily closing report (NFN): register, closing number, time, turnover and VAT groups.</summary>
    public abstract class NapiZarasRekord
    {
        public string AP { get; set; }
        public string ZSZ { get; set; }
        public DateTime DTS { get; set; }
        public decimal NFO { get; set; }
        [XmlElement("GYU")]
        public AfaGyujtoRekord[] GYU { get; set; }
    }

    /// <summary>One VAT group (VC = A 5%, B 18%, C 27%, D AJT, E TAM) of a closing report: turnover,
    /// returns, deposits and voids.</summary>
    public class AfaGyujtoRekord
    {
        public string VC { get; set; }
        public decimal FO { get; set; }
        public decimal VI { get; set; }
        public decimal GO { get; set; }
        public decimal SZ { get; set; }
    }

    /// <summary>Cash report (PJN): totals per means of payment.</summary>
    public abstract class PenztarjelentesRekord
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
