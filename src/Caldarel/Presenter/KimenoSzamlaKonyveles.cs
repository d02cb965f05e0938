/*
 * Builds the two outputs of one outgoing invoice: a VAT analytics with one line per VAT rate key
 * in Osszesito, and a balanced ledger posting that debits the customer with the gross HUF total
 * and credits revenue and payable VAT per rate. Generalas is the only public entry point. It reads
 * the company settings, the invoice and the two switches fixed by the constructor, plus
 * AfaParametNelkulGeneralas, which is set before the call. The private helpers pick account
 * numbers and collector codes by customer, payment method, transaction direction and VAT rate,
 * with Kulcs mapping a rate key to one of four values. Both outputs close gross differences
 * strictly between -10 and 10 HUF as rounding.
 */
using System;
using System.Linq;
using Konverter.Caldarel.Models;
using Konverter.Core;
using Konverter.Data;
using Konverter.Data.Entities;

namespace Konverter.Caldarel.Presenter
{
    /// <summary>
    /// Builds the VAT analytics and the ledger posting of one outgoing invoice from its Osszesito
    /// rows and the company's revenue accounts, the counterpart of BejovoSzamlaKonyveles.
    /// </summary>
    public class KimenoSzamlaKonyveles
    {
        /// <summary>
        /// FA marks revenue lines and FF marks payable VAT lines, and each is written only when
        /// konyvelesbenJelolni is true.
        /// </summary>
        private const string afaIranyFA = "FA";
        private const string afaIranyFF = "FF";

        private readonly Ceg ceg;
        private readonly Szamla szamla;
        /// <summary>
        /// When true, the revenue account follows the payment method instead of the direction and
        /// rate, unless the customer's counter-account applies first.
        /// </summary>
        private readonly bool arbevetelBontvaFizetesiModSzerint;
        /// <summary>
        /// When true, the customer's own account and counter-account on szamla.Vevo take precedence
        /// over the company defaults, provided they are not blank.
        /// </summary>
        private readonly bool hasznalKonyvelesbolAtvettFokszam;

        public KimenoSzamlaKonyveles(Ceg ceg, Szamla szamla, bool arbevetelBontvaFizetesiModSzerint = false, bool hasznalKonyvelesbolAtvettFokszam = false)
        {
            this.ceg = ceg;
            this.szamla = szamla;
            this.arbevetelBontvaFizetesiModSzerint = arbevetelBontvaFizetesiModSzerint;
            this.hasznalKonyvelesbolAtvettFokszam = hasznalKonyvelesbolAtvettFokszam;
        }

        /// <summary>
        /// When set, no VAT direction, rate or collector code is written to either output.
        /// </summary>
        public bool AfaParametNelkulGeneralas { get; set; }

        /// <summary>
        /// Reads FizetesMod and PenzforgalmiElszamolas from szamla.Analitika, so that object must
        /// be set before the call. The posting always starts with the customer debit, followed by
        /// one revenue credit per rate and, where there is VAT, one payable VAT credit per rate.
        /// </summary>
        public (Analitika analitika, Kontirozas kontirozas) Generalas()
        {
            var analitika = new Analitika(szamla) { FizetesMod = szamla.Analitika.FizetesMod };
            // Collector codes go into the analytics only when VAT parameters are on, the company
            // is not subject-exempt, and at least one of cash-basis settlement, direction X,
            // ceg.UjegyszFelhasznalo or ceg.PenzforgalmiAfas holds.
            bool analitikabanJelolni = !AfaParametNelkulGeneralas && (szamla.Analitika.PenzforgalmiElszamolas || szamla.UgyletIrany == UgyletIrany.X || ceg.UjegyszFelhasznalo || ceg.PenzforgalmiAfas) && !ceg.AlanyiMentes;
            foreach (var osszesito in szamla.Osszesito)
            {
                // The sixth argument is always empty here, and the last one carries the VAT
                // collector or an empty string.
                analitika.HozzaadTetel(osszesito.Key, osszesito.Value.Netto, osszesito.Value.Afa, osszesito.Value.NettoHuf, osszesito.Value.AfaHuf, string.Empty, analitikabanJelolni ? AfaGyujto(osszesito.Key) : string.Empty);
            }

            // A gross difference under 10 HUF is kept as rounding, as for incoming invoices.
            var kulonbseg = szamla.BruttoHufOsszesen - analitika.BruttoHuf;
            // Both bounds are exclusive. For example, a gross total of 12 705 against an analytics
            // gross of 12 700 stores 5, while a difference of exactly 10 stores nothing.
            if (kulonbseg > -10 && kulonbseg < 10)
            {
                analitika.Kerekites = kulonbseg;
            }

            var kontirozas = new Kontirozas();
            // The whole gross amount goes on a single debit line, while the credits below are
            // split per rate, so the balance is zero only if the rate rows add up to the gross
            // total.
            kontirozas.TetelHozzaadasa(TK.Tartozik, VevoFokonyviSzamlaSzam(), szamla.BruttoHufOsszesen);
            // Unlike the analytics rule, AlanyiMentes turns marking on here, and
            // UjegyszFelhasznalo plays no part.
            bool konyvelesbenJelolni = !AfaParametNelkulGeneralas && (szamla.Analitika.PenzforgalmiElszamolas || szamla.UgyletIrany == UgyletIrany.X || ceg.AlanyiMentes || ceg.PenzforgalmiAfas);
            foreach (var osszesito in szamla.Osszesito)
            {
                var kulcs = osszesito.Key;
                var gyujto = AfaGyujto(kulcs);
                // A subject-exempt company, or generation without VAT parameters, books gross to
                // revenue and adds no VAT line. For example, net 10 000 with VAT 2 700 gives one
                // 12 700 revenue credit, and otherwise a 10 000 revenue credit plus a 2 700 VAT
                // credit.
                decimal osszeg = ceg.AlanyiMentes || AfaParametNelkulGeneralas ? osszesito.Value.BruttoHuf : osszesito.Value.NettoHuf;
                kontirozas.TetelHozzaadasa(TK.Kovetel, ArbevetelFokonyviSzamlaSzam(kulcs), osszeg,
                    konyvelesbenJelolni ? afaIranyFA : string.Empty, konyvelesbenJelolni ? kulcs : string.Empty, konyvelesbenJelolni ? gyujto : string.Empty);
                // Overwrites the collector of the revenue line just added with the revenue
                // collector. Last() depends on TetelHozzaadasa appending to Tetelek.
                kontirozas.Tetelek.Last().Gyujto = ArbevetelGyujto(kulcs);
                // Rates with zero HUF VAT get no payable VAT line.
                if (!ceg.AlanyiMentes && !AfaParametNelkulGeneralas && osszesito.Value.AfaHuf != 0)
                {
                    kontirozas.TetelHozzaadasa(TK.Kovetel, ceg.FizetendoAfaFokszam, osszesito.Value.AfaHuf,
                        konyvelesbenJelolni ? afaIranyFF : string.Empty, konyvelesbenJelolni ? kulcs : string.Empty, konyvelesbenJelolni ? gyujto : string.Empty);
                }
            }

            // A small imbalance is closed on the rounding account, on the credit side.
            if (kontirozas.Egyenleg != 0 && kontirozas.Egyenleg > -10 && kontirozas.Egyenleg < 10)
            {
                kontirozas.TetelHozzaadasa(TK.Kovetel, ceg.KerekitesiKulonbozetFokszam, kontirozas.Egyenleg);
            }

            // Set whether or not a rounding line was added.
            kontirozas.KerekitesFokszam = ceg.KerekitesiKulonbozetFokszam;
            return (analitika, kontirozas);
        }

        /// <summary>
        /// Direction X counts as domestic together with B when the customer account is chosen.
        /// </summary>
        private bool Belfoldi => szamla.UgyletIrany == UgyletIrany.B || szamla.UgyletIrany == UgyletIrany.X;

        /// <summary>
        /// Order of precedence: the cash-register account for cash-like HUF invoices when the
        /// company books them to the cash journal only, then the customer's own account, then the
        /// domestic or foreign customer account split by HUF versus another currency. For example,
        /// direction E in EUR gives KulfoldiVevokDevizabanFokszam.
        /// </summary>
        private string VevoFokonyviSzamlaSzam()
        {
            if (ceg.KpSzamlaKonyvelesMod == KpSzamlaKonyvelesMod.RogzitesCsakPenztarNaplora && szamla.Analitika.KeszpenzJellegu() && szamla.Devizanem == "HUF")
                return ceg.PenztarFokszam_KSz;
            if (hasznalKonyvelesbolAtvettFokszam && !string.IsNullOrWhiteSpace(szamla.Vevo.FokonyviSzamla))
                return szamla.Vevo.FokonyviSzamla;
            if (Belfoldi)
                return szamla.Devizanem == "HUF" ? ceg.BelfoldiVevokFokszam : ceg.BelfoldiVevokDevizabanFokszam;
            return szamla.Devizanem == "HUF" ? ceg.KulfoldiVevokForintbanFokszam : ceg.KulfoldiVevokDevizabanFokszam;
        }

        private string ArbevetelFokonyviSzamlaSzam(string kulcs)
        {
            if (hasznalKonyvelesbolAtvettFokszam && !string.IsNullOrWhiteSpace(szamla.Vevo.Ellenszamla))
                return szamla.Vevo.Ellenszamla;
            if (arbevetelBontvaFizetesiModSzerint)
                return FizetesModArbevetelFokszam(szamla.Analitika.FizetesMod);
            switch (szamla.UgyletIrany)
            {
                case UgyletIrany.E: return ceg.EUErtekesitesNettoArbevetelFokszam;
                case UgyletIrany.S: return ceg.EUSzolgaltatasNyujtasNettoArbevetelFokszam;
                case UgyletIrany.I: return ceg.ExportErtekesitesNettoArbevetelFokszam;
                case UgyletIrany.J: return ceg.ExportSzolgaltatasNyujtasNettoArbevetelFokszam;
            }
            return Kulcs(kulcs, ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam, ceg.BelfoldiErtekesitesNettoArbevetele18Fokszam, ceg.BelfoldiErtekesitesNettoArbevetele5Fokszam, ceg.BelfoldiErtekesitesNettoArbevetele0Fokszam);
        }

        /// <summary>
        /// Unlike the revenue account, the revenue collector ignores the payment method and the
        /// customer's counter-account.
        /// </summary>
        private string ArbevetelGyujto(string kulcs)
        {
            switch (szamla.UgyletIrany)
            {
                case UgyletIrany.E: return ceg.EUErtekesitesArbevetelGyujto;
                case UgyletIrany.S: return ceg.EUSzolgaltatasNyujtasArbevetelGyujto;
                case UgyletIrany.I: return ceg.ExportErtekesitesArbevetelGyujto;
                case UgyletIrany.J: return ceg.ExportSzolgaltatasNyujtasArbevetelGyujto;
            }
            return Kulcs(kulcs, ceg.BelfoldiErtekesites27ArbevetelGyujto, ceg.BelfoldiErtekesites18ArbevetelGyujto, ceg.BelfoldiErtekesites5ArbevetelGyujto, ceg.BelfoldiErtekesites0ArbevetelGyujto);
        }

        /// <summary>
        /// Uses the same direction-then-rate rule as ArbevetelGyujto, but picks the VAT collector
        /// codes.
        /// </summary>
        private string AfaGyujto(string kulcs)
        {
            switch (szamla.UgyletIrany)
            {
                case UgyletIrany.E: return ceg.EUErtekesitesAfaGyujtoKod;
                case UgyletIrany.S: return ceg.EUSzolgaltatasNyujtasAfaGyujtoKod;
                case UgyletIrany.I: return ceg.ExportErtekesitesAfaGyujtoKod;
                case UgyletIrany.J: return ceg.ExportSzolgaltatasNyujtasAfaGyujtoKod;
            }
            return Kulcs(kulcs, ceg.BelfoldiErtekesites27AfaGyujtoKod, ceg.BelfoldiErtekesites18AfaGyujtoKod, ceg.BelfoldiErtekesites5AfaGyujtoKod, ceg.BelfoldiErtekesites0AfaGyujtoKod);
        }

        /// <summary>
        /// Any key that matches none of the 27, 18 and 05 constants, including null or an unlisted
        /// rate, falls through to the 0 value.
        /// </summary>
        private static string Kulcs(string kulcs, string ertek27, string ertek18, string ertek5, string ertek0)
        {
            return kulcs == Configurations.AFA_KULCS_27 ? ertek27 : kulcs == Configurations.AFA_KULCS_18 ? ertek18 : kulcs == Configurations.AFA_KULCS_05 ? ertek5 : ertek0;
        }

        /// <summary>
        /// The default branch gives the transfer account to Atutalas and to any method not listed.
        /// </summary>
        private string FizetesModArbevetelFokszam(FizetesModok fizetesMod)
        {
            switch (fizetesMod)
            {
                case FizetesModok.Inkasszo: return ceg.InkasszoArbevetelFokszam;
                case FizetesModok.Csekk: return ceg.CsekkArbevetelFokszam;
                case FizetesModok.Keszpenz: return ceg.KeszpenzArbevetelFokszam;
                case FizetesModok.Utanvet: return ceg.UtanvetArbevetelFokszam;
                case FizetesModok.Hitelkartya: return ceg.HitelkartyaArbevetelFokszam;
                case FizetesModok.Kompenzacio: return ceg.KompenzacioArbevetelFokszam;
                case FizetesModok.Egyeb: return ceg.EgyebArbevetelFokszam;
                case FizetesModok.Bankkartya: return ceg.BankkartyaArbevetelFokszam;
                case FizetesModok.HalasztottKeszpenz: return ceg.HalasztottKpArbevetelFokszam;
                case FizetesModok.PayPal: return ceg.PayPalArbevetelFokszam;
                case FizetesModok.SzepKartya: return ceg.SzepKartyaArbevetelFokszam;
                case FizetesModok.Utalvany: return ceg.UtalvanyArbevetelFokszam;
                case FizetesModok.Barion: return ceg.BarionArbevetelFokszam;
                case FizetesModok.Barter: return ceg.BarterArbevetelFokszam;
                default: return ceg.AtutalasArbevetelFokszam;
            }
        }
    }
}
