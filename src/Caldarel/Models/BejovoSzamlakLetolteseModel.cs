/*
 * Turns the NAV 3.0 online-invoice digests of incoming invoices into SzamlaKivonat rows keyed by
 * the supplier's first eight tax-number digits, and stores downloaded invoices in the database.
 * FeltoltSzamlaKivonatok rebuilds the list from InvoiceDigests through
 * KonvertalSzamlaKivonatTipusra. FrissitSzamlaKivonatAllapot marks each row by looking it up in
 * ceg.BejovoSzamlak, and MentCaldarelAdat saves a row's XML as a new record. All three methods
 * rely on the eight-digit Adotorzsszam set during conversion: it is the key for duplicates, for
 * lookups and for the saved PartnerAdoszam.
 */
using Konverter.Client;
using Konverter.Core.Models;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Caldarel.Views;
using Konverter.Semak.NavOnlineSzamlaSema3;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Konverter.Caldarel.Models
{
    public class BejovoSzamlakLetolteseModel : SzamlaLetoltesModel
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public BejovoSzamlakLetolteseModel(ICaldarelHttpClient kliens, Ceg ceg, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok)
            : base(kliens, ceg, konyvelesbolAtvettAdatok, false)
        {
        }

        /// <summary>
        /// For a group member, the member tax number becomes Adotorzsszam and the supplier's own
        /// number moves to CsoporttagAdotorzsszam. Otherwise the supplier's number is used and the
        /// member field is cleared. Substring(0, 8) keeps the first eight characters, so
        /// "12345678-2-41" gives "12345678", and it throws on a shorter value.
        /// </summary>
        protected override SzamlaKivonat KonvertalSzamlaKivonatTipusra(InvoiceDigestType invoiceDigest)
        {
            var szamlaKivonat = base.KonvertalSzamlaKivonatTipusra(invoiceDigest);
            szamlaKivonat.Partnernev = invoiceDigest.supplierName;

            if (String.IsNullOrWhiteSpace(invoiceDigest.supplierGroupMemberTaxNumber))
            {
                szamlaKivonat.Adotorzsszam = invoiceDigest.supplierTaxNumber.Substring(0, 8);
                szamlaKivonat.CsoporttagAdotorzsszam = null;
            }
            else
            {
                szamlaKivonat.Adotorzsszam = invoiceDigest.supplierGroupMemberTaxNumber.Substring(0, 8);
                szamlaKivonat.CsoporttagAdotorzsszam = invoiceDigest.supplierTaxNumber.Substring(0, 8);
            }

            return szamlaKivonat;
        }

        public override void FrissitSzamlaKivonatAllapot(SzamlaKivonat szamlaKivonat)
        {
            try
            {
                // Compares the invoice number ignoring case, and compares the stored partner tax
                // number's first eight characters with either prefix. A null
                // CsoporttagAdotorzsszam never matches.
                Func<ICaldarelAdat, bool> datumFuggoFeltel = x =>
                    x.SzamlaSorszam.Equals(szamlaKivonat.SzamlaSorszam, StringComparison.OrdinalIgnoreCase) &&
                    ((x.PartnerAdoszam.Substring(0, 8) == szamlaKivonat.Adotorzsszam) ||
                        (x.PartnerAdoszam.Substring(0, 8) == szamlaKivonat.CsoporttagAdotorzsszam));

                var adat = ceg.BejovoSzamlak.FirstOrDefault(datumFuggoFeltel);
                // When no invoice is stored, the row still needs downloading; a match marks it as
                // already downloaded.
                if (adat == null)
                {
                    szamlaKivonat.Letoltendo = true;
                    szamlaKivonat.Letoltve = false;
                    szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letoltendo;
                }
                else
                {
                    szamlaKivonat.Letoltendo = false;
                    szamlaKivonat.Letoltve = true;
                    szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letoltott;
                }
            }
            catch (Exception e)
            {
                // Any exception during the lookup is logged, and the row is shown as not to be
                // downloaded, with a message; Letoltve keeps its earlier value.
                log.Error(e);
                szamlaKivonat.Letoltendo = false;
                szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letoltott;
                szamlaKivonat.Uzenet = "A számla többször szerepel az adatbázisban!";
            }
        }

        protected override void MentCaldarelAdat(SzamlaKivonat szamlaKivonat)
        {
            // PartnerAdoszam gets the eight-digit Adotorzsszam, the same form
            // FrissitSzamlaKivonatAllapot compares against. A null gross total is saved as 0, a
            // null transaction id as an empty string, and the XML as UTF-8 bytes.
            var szamla = new BSzOdaAdat
            {
                SzamlaSorszam = szamlaKivonat.SzamlaSorszam,
                PartnerAdoszam = szamlaKivonat.Adotorzsszam,
                Partnernev = szamlaKivonat.Partnernev,
                TeljesitesDatuma = szamlaKivonat.TeljesitesDatuma,
                KibocsatasDatuma = szamlaKivonat.KibocsatasDatuma,
                BruttoVegosszeg = szamlaKivonat.BruttoVegosszeg.GetValueOrDefault(),
                Devizanem = szamlaKivonat.Devizanem,
                Xml = Encoding.UTF8.GetBytes(szamlaKivonat.Xml),
                XmlVerzio = XmlVerzio.Nav_3_0,
                Allapot = CaldarelAdatAllapot.Letoltott,
                MuveletTipus = CaldarelMuveletTipus.Eredeti,
                CaldarelSzamlaTipus = CaldarelSzamlaTipus.Normal,
                FizetiMod = szamlaKivonat.FizesetiModTipus,
                TranzakcioAzonosito = szamlaKivonat.TranzakcioAzonosito ?? string.Empty,
                Ceg = ceg
            };

            // The record starts as Letoltott and becomes Konyvelt when the accounting data already
            // holds this invoice.
            if (CaldarelSegedprogramok.KonyveltBejovoSzamla(ceg.Konyveloprogram, konyvelesbolAtvettAdatok, szamla))
            {
                szamla.Allapot = CaldarelAdatAllapot.Konyvelt;
            }

            // Adds the record and saves at once, so each call commits one invoice.
            KonverterDbContext.GetDb().BejovoSzamlaCaldarelAdatok.Add(szamla);
            KonverterDbContext.GetDb().SaveChanges();
        }

        public override void FeltoltSzamlaKivonatok(bool osszesBetoltendo)
        {
            // The list is rebuilt from scratch on each call.
            SzamlaKivonatok.Clear();

            foreach (InvoiceDigestType invoiceDigest in InvoiceDigests)
            {
                var szamlaKivonat = KonvertalSzamlaKivonatTipusra(invoiceDigest);
                if (osszesBetoltendo)
                {
                    SzamlaKivonatok.Add(szamlaKivonat);
                }
                else
                {
                    // Uses the same key as the conversion. Without osszesBetoltendo, a digest
                    // whose invoice number and key are already in the list is dropped, so the
                    // first one is kept. Invoice numbers are compared case-sensitively here.
                    var adotorzsszam = String.IsNullOrWhiteSpace(invoiceDigest.supplierGroupMemberTaxNumber)
                        ? invoiceDigest.supplierTaxNumber.Substring(0, 8)
                        : invoiceDigest.supplierGroupMemberTaxNumber.Substring(0, 8);


                    if (!SzamlaKivonatok.Any(x => (x.SzamlaSorszam == invoiceDigest.invoiceNumber) && (x.Adotorzsszam == adotorzsszam)))
                    {
                        SzamlaKivonatok.Add(szamlaKivonat);
                    }
                }
            }
        }
    }
}
