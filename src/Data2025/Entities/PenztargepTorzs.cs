/*
 * Holds, for the register numbered ApSzam of company CegId, the string account numbers for its
 * amounts: cash, cards and other payment means, rounding, revenue and VAT per VAT group, and one
 * combined account per group for returns, deposits and voids. It is a plain settable record with
 * no logic.
 */
namespace Konverter.Data2025.Entities
{
    /// <summary>
    /// Ledger accounts of one cash register of a company (table PenztargepTorzs).
    /// </summary>
    public class PenztargepTorzs
    {
        public int Id { get; set; }
        public string ApSzam { get; set; }
        public string Naplo { get; set; }
        public string PenztarFokszam { get; set; }
        public string BankkartyaFokszam { get; set; }
        public string UtalvanyFokszam { get; set; }
        public string EgyebFokszam { get; set; }
        public string KerekitesVesztesegFokszam { get; set; }
        public string KerekitesNyeresegFokszam { get; set; }
        /// <summary>
        /// Revenue accounts exist for all five VAT groups, but separate VAT accounts only for 5, 18
        /// and 27 percent; Afak27Fokszam is the 27 percent one.
        /// </summary>
        public string Arbevetel5Fokszam { get; set; }
        public string Afa5Fokszam { get; set; }
        public string Arbevetel18Fokszam { get; set; }
        public string Afa18Fokszam { get; set; }
        public string Arbevetel27Fokszam { get; set; }
        public string Afak27Fokszam { get; set; }
        public string ArbevetelAjtFokszam { get; set; }
        public string ArbevetelTamFokszam { get; set; }
        public string ArbevetelNapilapFokszam { get; set; }
        public string Gyujto { get; set; }
        public string SzepKartyaFokszam { get; set; }
        public string AjandekutalvanyFokszam { get; set; }
        public string HusegkartyaFokszam { get; set; }
        public string SmartcardFokszam { get; set; }
        public string GongyolegjegyFokszam { get; set; }
        public string KuponFokszam { get; set; }
        public string ValutaFokszam { get; set; }
        public string Hely { get; set; }
        /// <summary>
        /// One account per VAT group takes returns, deposits and voids together, while OpgAdat
        /// stores these three amounts separately.
        /// </summary>
        public string VisszaruGongyolegSztorno05Fokszam { get; set; }
        public string VisszaruGongyolegSztorno18Fokszam { get; set; }
        public string VisszaruGongyolegSztorno27Fokszam { get; set; }
        public string VisszaruGongyolegSztornoAjtFokszam { get; set; }
        public string VisszaruGongyolegSztornoTamFokszam { get; set; }
        public string CegId { get; set; }
        public virtual Ceg Ceg { get; set; }
    }
}
