/*
 * Wraps one PJN record of a journal file as a document. It copies the record's nine payment totals
 * into read-only properties and passes its timestamp and file to Bizonylat.
 */
namespace Konverter.Opf.Model
{
    /// <summary>
    /// Cash report (PJN record): the day's totals per means of payment.
    /// </summary>
    public class Penztarjelentes : Bizonylat
    {
        /// <summary>
        /// The tuple assignments copy KP, BK, AU, SZK and HK, then SC, GJ, KU and EG, to the
        /// properties in the same order.
        /// </summary>
        public Penztarjelentes(PenztarjelentesRekord p, Naploallomany naploallomany) : base(naploallomany, p.DTS)
        {
            (Keszpenz, Bankkartya, Ajandekutalvany, SzepKartya, Husegkartya) = (p.KP, p.BK, p.AU, p.SZK, p.HK);
            (Smartcard, Gongyolegjegy, Kupon, Egyeb) = (p.SC, p.GJ, p.KU, p.EG);
        }

        public override string Tipus => "Pénztárjelentés";
        public decimal Keszpenz { get; }
        public decimal Bankkartya { get; }
        public decimal Ajandekutalvany { get; }
        public decimal SzepKartya { get; }
        public decimal Husegkartya { get; }
        public decimal Smartcard { get; }
        public decimal Gongyolegjegy { get; }
        public decimal Kupon { get; }
        public decimal Egyeb { get; }
    }
}
