/*
 * Handles outgoing invoices in the invoice-download flow by specialising SzamlaLetoltesModel in
 * three steps. KonvertalSzamlaKivonatTipusra fills the customer name and tax numbers into each
 * digest. FrissitSzamlaKivonatAllapot marks a digest as already downloaded or still to download by
 * finding its serial number among the company's CaldarelAdatok. MentCaldarelAdat turns a digest
 * into a KSzOsaAdat entity, upgrades its state to booked when the accounting data already holds
 * the invoice, and saves it through KonverterDbContext.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Konverter.Core;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Caldarel.Views;
using Konverter.Semak.NavOnlineSzamlaSema3;
using log4net;

namespace Konverter.Caldarel.Models;

public class KimenoSzamlakLetolteseModel : SzamlaLetoltesModel
{
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    public KimenoSzamlakLetolteseModel(ICaldarelHttpClient kliens, Ceg ceg,
        KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok) : base(kliens, ceg, konyvelesbolAtvettAdatok, true)
    {
    }
     
    protected override SzamlaKivonat KonvertalSzamlaKivonatTipusra(InvoiceDigestType invoiceDigest)
    {
        // The base conversion fills the common fields; only the customer-side partner fields are
        // added here.
        var szamlaKivonat = base.KonvertalSzamlaKivonatTipusra(invoiceDigest);
        szamlaKivonat.Partnernev = invoiceDigest.customerName;
        // With a group member tax number, Adotorzsszam takes the first 8 characters of that number
        // and the customer's own number goes to CsoporttagAdotorzsszam; for example
        // "12345678-2-41" yields "12345678".
        if (string.IsNullOrWhiteSpace(invoiceDigest.customerGroupMemberTaxNumber))
        {
            szamlaKivonat.Adotorzsszam = invoiceDigest.customerTaxNumber?.Substring(0, 8);
        }
        else
        {
            szamlaKivonat.Adotorzsszam = invoiceDigest.customerGroupMemberTaxNumber?.Substring(0, 8);
            szamlaKivonat.CsoporttagAdotorzsszam = invoiceDigest.customerTaxNumber?.Substring(0, 8);
        }
        return szamlaKivonat;
    }
    

    public override void FrissitSzamlaKivonatAllapot(SzamlaKivonat szamlaKivonat)
    {
        try
        {
            // SingleOrDefault returns null when no stored record matches and throws when more than
            // one does, so duplicates end up in the catch block.
            if (ceg.CaldarelAdatok.SingleOrDefault(GenerateCompatePredicate(szamlaKivonat)) == null)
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
            log.Error(e);
            szamlaKivonat.Letoltendo = false;
            szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letoltott;
            szamlaKivonat.Uzenet = "A számla többször szerepel az adatbázisban!";
        }
    }

    /// <summary>
    /// Serial numbers are compared ordinally and case-insensitively, so "abc-1" matches a stored
    /// "ABC-1".
    /// </summary>
    private static Func<KSzOsaAdat, bool> GenerateCompatePredicate(SzamlaKivonat szamlaKivonat)
    {
        return x => x.SzamlaSorszam.Equals(szamlaKivonat.SzamlaSorszam, StringComparison.OrdinalIgnoreCase);
    }
    
    
    protected override void MentCaldarelAdat(SzamlaKivonat szamlaKivonat)
    {
        // A missing gross total is stored as 0 and a missing transaction id as an empty string;
        // the XML text is stored as UTF-8 bytes tagged as NAV 3.0.
        var caldarelAdat = new KSzOsaAdat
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
            Ceg = ceg,
        };

        // The record starts as Letoltott and becomes Konyvelt only when the accounting program's
        // data already contains this outgoing invoice.
        if (CaldarelSegedprogramok.KonyveltKimenoSzamla(ceg.Konyveloprogram, konyvelesbolAtvettAdatok, caldarelAdat))
        {
            caldarelAdat.Allapot = CaldarelAdatAllapot.Konyvelt;
        }

        KonverterDbContext.GetDb().CaldarelAdatok.Add(caldarelAdat);
        KonverterDbContext.GetDb().SaveChanges();
    }
}
