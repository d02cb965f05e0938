/*
 * Stores the totals of one daily closing of cash register ApSzam as a plain record: the closing
 * number and time, the day's turnover, revenue per VAT group, amounts per payment means, and
 * returns, deposits and voids per VAT group, plus a flag and the owning company. It has no logic,
 * and every decimal column is zero on a new instance.
 */
using System;
using Konverter.Data;

namespace Konverter.Data2025.Entities
{
    /// <summary>
    /// One daily closing of a cash register downloaded from the OPF service (table OpgAdat).
    /// </summary>
    public class OpgAdat
    {
        public int Id { get; set; }
        public string ApSzam { get; set; }
        public string ZarasSorszam { get; set; }
        public DateTime Idopont { get; set; }
        public decimal NapiForgalom { get; set; }
        /// <summary>
        /// The suffixes 05, 18, 27, Ajt and Tam follow the five VAT groups A to E that
        /// NapiForgalmiJelentes sums.
        /// </summary>
        public decimal Arbevetel05 { get; set; }
        public decimal Arbevetel18 { get; set; }
        public decimal Arbevetel27 { get; set; }
        public decimal ArbevetelAjt { get; set; }
        public decimal ArbevetelTam { get; set; }
        /// <summary>
        /// Payment means columns run from Keszpenz to Valuta; nothing in the record checks that
        /// they add up to NapiForgalom.
        /// </summary>
        public decimal Keszpenz { get; set; }
        public decimal Bankkartya { get; set; }
        public decimal Ajandekutalvany { get; set; }
        public decimal SzepKartya { get; set; }
        public decimal Husegkartya { get; set; }
        public decimal Smartcard { get; set; }
        public decimal Gongyolegjegy { get; set; }
        public decimal Kupon { get; set; }
        public decimal Egyeb { get; set; }
        public decimal Valuta { get; set; }
        /// <summary>
        /// Returns, deposits and voids each have their own five VAT group columns here, unlike the
        /// ledger mapping in PenztargepTorzs, which has one combined account per group.
        /// </summary>
        public decimal Visszaru05 { get; set; }
        public decimal Visszaru18 { get; set; }
        public decimal Visszaru27 { get; set; }
        public decimal VisszaruAjt { get; set; }
        public decimal VisszaruTam { get; set; }
        public decimal Gongyoleg05 { get; set; }
        public decimal Gongyoleg18 { get; set; }
        public decimal Gongyoleg27 { get; set; }
        public decimal GongyolegAjt { get; set; }
        public decimal GongyolegTam { get; set; }
        public decimal Sztorno05 { get; set; }
        public decimal Sztorno18 { get; set; }
        public decimal Sztorno27 { get; set; }
        public decimal SztornoAjt { get; set; }
        public decimal SztornoTam { get; set; }
        public bool Feladva { get; set; }
        public string CegId { get; set; }
        public virtual Ceg Ceg { get; set; }
    }
}
