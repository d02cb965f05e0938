/*
 * Holds the two conversions shared by both import readers. One turns a payment-method string into
 * FizetesModTipus; the other picks a PartnerTipus for an invoice from its tax numbers and HUF VAT
 * total.
 */
using Konverter.Data;
using Konverter.Caldarel.Models;

namespace Konverter.Caldarel.Services
{
    public abstract class ImportFajlBeolvasoService
    {
        /// <summary>
        /// Upper-cases with the current culture, so "Készpénz" matches "KÉSZPÉNZ" and gives
        /// KESZPENZ. Any unlisted text falls back to UTALAS. A null argument throws, so callers
        /// filter out nulls first.
        /// </summary>
        protected FizetesModTipus FizetesiModTipusraKonvertalas(string fizetesModMegnevezese)
        {
            switch (fizetesModMegnevezese.ToUpper())
            {
                case "ÁTUTALÁS":
                    return FizetesModTipus.UTALAS;
                case "KÉSZPÉNZ":
                    return FizetesModTipus.KESZPENZ;
                case "BANKKÁRTYA":
                    return FizetesModTipus.KARTYA;
                case "OTP SIMPLE":
                case "CSEKK":
                case "UTÁNVÉT":
                case "PAYPAL":
                case "SZÉP KÁRTYA":
                    return FizetesModTipus.EGYEB;
                default:
                    return FizetesModTipus.UTALAS;
            }
        }

        /// <summary>
        /// Tests in order and the first match wins: tax number, then community tax number, then a
        /// HUF VAT total of exactly 0, otherwise Maganszemely. The totals must be set before the
        /// call.
        /// </summary>
        protected PartnerTipus PartnerTipusMeghatarozasa(Szamla szamla)
        {
            if (!string.IsNullOrWhiteSpace(szamla.Adoszam))
            {
                return PartnerTipus.BelfoldiAdoalany;
            }

            if (!string.IsNullOrWhiteSpace(szamla.KozossegiAdoszam))
            {
                return PartnerTipus.EUAdoalany;
            }

            if (szamla.AfaHufOsszesen == 0)
            {
                return PartnerTipus.HarmadikOrszagbeliAdoalany;
            }

            return PartnerTipus.Maganszemely;
        }
    }
}
