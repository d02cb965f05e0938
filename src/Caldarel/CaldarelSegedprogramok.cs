/*
 * Turns stored NAV Online Számla v3 invoice XML into Szamla objects and answers the questions that
 * posting asks about them. GetSzamla with an ICaldarelAdat deserializes the stored bytes and
 * passes the InvoiceData to the mapping overload. That overload fills the header and partners,
 * adds the lines, builds a summary per VAT key, derives the totals and the transaction direction,
 * and finally attaches a new Analitika and Kontirozas. The booked-invoice checks search the
 * invoice number in DataTables taken from the books through Szerepel and Ertek, comparing trimmed
 * values case-insensitively. The correction marks combine the company's settings with the
 * invoice's modifying flag or a negative gross total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Konverter.Caldarel.Models;
using Konverter.Core;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel;

/// <summary>
/// Helpers of the invoice pipeline: NAV v3 invoice data to Szamla, correction marks, and the
/// checks against the invoices already in the books.
/// </summary>
public static class CaldarelSegedprogramok
{
    private const string Huf = "HUF";

    /// <summary>
    /// True only when AlanyiMentes is off and the invoice either references another invoice or has
    /// a negative gross total. For example, a plain invoice with a gross total of -1000 is marked.
    /// </summary>
    public static bool KorrekciotAnalitikabanKellJelolni(Ceg ceg, Szamla szamla)
    {
        return !ceg.AlanyiMentes && (szamla.ModositoVagyErvenytelenitoSzamla || szamla.BruttoOsszesen < 0);
    }

    public static bool KorrekciotKonyvelesbenKellJelolni(Ceg ceg, Szamla szamla)
    {
        // Adds one more condition to the analytics mark, so this one can only hold where the
        // analytics mark holds and UjegyszFelhasznalo is false.
        return KorrekciotAnalitikabanKellJelolni(ceg, szamla) && !ceg.UjegyszFelhasznalo;
    }

    /// <summary>
    /// The unit the MNB quotes the currency in (100 for JPY, KRW and IDR).
    /// </summary>
    public static int GetArfolyamEgyseg(string devizanem)
    {
        // The match is exact and case-sensitive, so "jpy" gets 1. Every other code, including
        // null, also gets 1.
        return devizanem == "JPY" || devizanem == "KRW" || devizanem == "IDR" ? 100 : 1;
    }

    /// <summary>
    /// An outgoing invoice is in the books when its number is a journal document number of a
    /// customer ("V") item or an identifier in the customer analytics.
    /// </summary>
    public static bool KonyveltKimenoSzamla(CalsaVelAzonosito konyveloprogram, KonyvelesbolAtvettAdatok adatok, KSzOsaAdat adat)
    {
        // A journal row counts only if its nfvsz starts with "V", so a supplier item with the same
        // document number is not a match. Matching any one of the three tables is enough.
        return Szerepel(adatok.NfDbf, "bizszam", adat.SzamlaSorszam, r => Ertek(r, "nfvsz").StartsWith("V"))
            || Szerepel(adatok.KiszDbf, "azon", adat.SzamlaSorszam) || Szerepel(adatok.KulkiszDbf, "azon", adat.SzamlaSorszam);
    }

    /// <summary>
    /// An incoming invoice is in the books when its number is a supplier invoice number in the
    /// supplier analytics or a journal document number of a supplier ("S") item.
    /// </summary>
    public static bool KonyveltBejovoSzamla(CalsaVelAzonosito konyveloprogram, KonyvelesbolAtvettAdatok adatok, BSzOdaAdat adat)
    {
        // Mirrors the outgoing check. The analytics tables are matched on szallszam, and journal
        // rows need an nfvsz starting with "S".
        return Szerepel(adatok.BeszDbf, "szallszam", adat.SzamlaSorszam) || Szerepel(adatok.KulbeszDbf, "szallszam", adat.SzamlaSorszam)
            || Szerepel(adatok.NfDbf, "bizszam", adat.SzamlaSorszam, r => Ertek(r, "nfvsz").StartsWith("S"));
    }

    /// <summary>
    /// A missing table, a missing column or a blank number returns false, so an absent DBF never
    /// marks an invoice as booked. The cell is trimmed by Ertek and the searched value here, so "
    /// 123" in the table matches "123 ". The optional condition applies only to rows whose value
    /// already matched.
    /// </summary>
    private static bool Szerepel(DataTable tabla, string oszlop, string ertek, Func<DataRow, bool> feltetel = null)
    {
        if (tabla == null || !tabla.Columns.Contains(oszlop) || string.IsNullOrWhiteSpace(ertek))
            return false;
        return tabla.AsEnumerable().Any(r => string.Equals(Ertek(r, oszlop), ertek.Trim(), StringComparison.OrdinalIgnoreCase) && (feltetel == null || feltetel(r)));
    }

    private static string Ertek(DataRow sor, string oszlop)
    {
        // A missing column reads as empty, so the StartsWith checks return false instead of
        // throwing. A DBNull or non-string cell is compared by its ToString text, which is empty
        // for DBNull.
        return sor.Table.Columns.Contains(oszlop) ? (sor[oszlop] as string ?? sor[oszlop].ToString()).Trim() : string.Empty;
    }

    /// <summary>
    /// Builds the invoice from a stored NAV row. A row opened only for viewing is not linked to
    /// the invoice, so posting never changes its state.
    /// </summary>
    public static Szamla GetSzamla(ICaldarelAdat adat, bool kimeno, bool csakMegtekintes)
    {
        // Anything that is not a KSzOsaAdat is cast to BSzOdaAdat, so any other ICaldarelAdat type
        // throws InvalidCastException here.
        byte[] xml = adat is KSzOsaAdat kimenoAdat ? kimenoAdat.Xml : ((BSzOdaAdat)adat).Xml;
        InvoiceData invoiceData;
        using (var stream = new MemoryStream(xml))
        {
            // Malformed XML or a wrong root element makes Deserialize throw
            // InvalidOperationException, which leaves this method.
            invoiceData = (InvoiceData)new XmlSerializer(typeof(InvoiceData)).Deserialize(stream);
        }
        // No override dictionaries are passed, so the payment method and the currency come
        // straight from the stored data.
        var szamla = GetSzamla(invoiceData, kimeno);
        if (!csakMegtekintes)
            szamla.CaldarelAdat = adat;
        return szamla;
    }

    public static FizetesModTipus FizetesModTipusa(PaymentMethodType? paymentMethod)
    {
        // An unspecified method (null) and TRANSFER both fall to the default, UTALAS.
        switch (paymentMethod)
        {
            case PaymentMethodType.CASH: return FizetesModTipus.KESZPENZ;
            case PaymentMethodType.CARD: return FizetesModTipus.KARTYA;
            case PaymentMethodType.VOUCHER: return FizetesModTipus.UTALVANY;
            case PaymentMethodType.OTHER: return FizetesModTipus.EGYEB;
            default: return FizetesModTipus.UTALAS;
        }
    }

    /// <summary>
    /// Maps NAV v3 invoice data to an invoice. The optional dictionaries replace the payment
    /// method (keyed by the NAV code) and the currency, as the file reader's dialogs set them.
    /// </summary>
    public static Szamla GetSzamla(InvoiceData invoiceData, bool kimeno, Dictionary<string, FizetesModTipus> fizetesiModok = null, Dictionary<string, string> devizanemek = null)
    {
        var invoice = invoiceData.invoiceMain.invoice;
        var fej = invoice.invoiceHead;
        var reszletek = fej.invoiceDetail;
        // Turning an unspecified paymentMethod into null stops the enum's default value, left by
        // the serializer, from being read as a real method.
        var fizetesiMod = reszletek.paymentMethodSpecified ? reszletek.paymentMethod : (PaymentMethodType?)null;
        // A blank code means HUF. The override dictionary is looked up after this substitution, so
        // a mapping for "HUF" also covers blank codes.
        string devizanem = string.IsNullOrWhiteSpace(reszletek.currencyCode) ? Huf : reszletek.currencyCode;
        if (devizanemek != null && devizanemek.TryGetValue(devizanem, out var beallitottDevizanem))
            devizanem = beallitottDevizanem;

        // A delivery date equal to default(DateTime) counts as absent. When fizetesiModok is given
        // it is indexed by the enum name, with TRANSFER used for a missing method, so a name
        // absent from the dictionary throws KeyNotFoundException.
        var szamla = new Szamla(kimeno)
        {
            Sorszam = invoiceData.invoiceNumber,
            KibocsatasDatuma = invoiceData.invoiceIssueDate,
            TeljesitesDatuma = reszletek.invoiceDeliveryDate == default ? (DateTime?)null : reszletek.invoiceDeliveryDate,
            FizetesiHatarido = reszletek.paymentDateSpecified ? reszletek.paymentDate : (DateTime?)null,
            Devizanem = devizanem,
            FizetesiMod = fizetesiModok != null ? fizetesiModok[(fizetesiMod ?? PaymentMethodType.TRANSFER).ToString()] : FizetesModTipusa(fizetesiMod),
            PenzforgalmiElszamolas = reszletek.cashAccountingIndicator,
            SzamlaTipus = reszletek.invoiceCategory == InvoiceCategoryType.SIMPLIFIED ? SzamlaTipus.Egyszerusitett : reszletek.invoiceCategory == InvoiceCategoryType.AGGREGATE ? SzamlaTipus.Gyujto : SzamlaTipus.Normal,
            Kontirozhato = true,
            Feldolgozhato = true,
            Szallito = SzallitoLetrehozasa(fej.supplierInfo),
            Vevo = VevoLetrehozasa(fej.customerInfo),
        };
        // The rate is 1 for HUF (after any override) or when the data carries 0. Otherwise NAV's
        // own rate is used, so a EUR invoice at 395.5 keeps 395.5.
        szamla.Arfolyam = szamla.Devizanem == Huf || reszletek.exchangeRate == 0 ? 1M : reszletek.exchangeRate;

        // Any invoiceReference marks the invoice as modifying or cancelling, which
        // KorrekciotAnalitikabanKellJelolni then reads.
        if (invoice.invoiceReference != null)
        {
            szamla.ModositoVagyErvenytelenitoSzamla = true;
            szamla.ElozmenySzamlaSorszama = invoice.invoiceReference.originalInvoiceNumber;
        }

        // A missing line list gives no items. Normal lines take their net amount and simplified
        // lines their gross amount, falling back to 0. An own unit of measure wins over the coded
        // one.
        foreach (var sor in invoice.invoiceLines?.line ?? new LineType[0])
        {
            szamla.Tetelek.Add(new SzamlaTetel
            {
                Megnevezes = sor.lineDescription,
                Eloleg = sor.advanceData != null && sor.advanceData.advanceIndicator,
                Mennyiseg = sor.quantity,
                Mertekegyseg = sor.unitOfMeasureOwn ?? sor.unitOfMeasure,
                Egysegar = sor.unitPrice,
                Osszeg = sor.lineAmountsNormal?.lineNetAmountData?.lineNetAmount ?? sor.lineAmountsSimplified?.lineGrossAmountSimplified ?? 0,
                Adomertek = AfaKulcs(sor.lineAmountsNormal?.lineVatRate ?? sor.lineAmountsSimplified?.lineVatRate)
            });
        }

        var osszesites = invoice.invoiceSummary;
        // Normal summaries carry NAV's own net and VAT figures. A missing VAT block counts as zero
        // VAT.
        foreach (var afaSor in osszesites.summaryNormal?.summaryByVatRate ?? new SummaryByVatRateType[0])
        {
            HozzaadOsszesitohoz(szamla, AfaKulcs(afaSor.vatRate), afaSor.vatRateNetData.vatRateNetAmount, afaSor.vatRateNetData.vatRateNetAmountHUF,
                afaSor.vatRateVatData?.vatRateVatAmount ?? 0, afaSor.vatRateVatData?.vatRateVatAmountHUF ?? 0);
        }
        foreach (var afaSor in osszesites.summarySimplified ?? new SummarySimplifiedType[0])
        {
            // Simplified summaries carry only the gross amount and the VAT-content fraction. VAT
            // is gross × fraction, rounded to 2 decimals (HUF to whole units). For example, gross
            // 1270 at 0.2126 gives 270.00 VAT and 1000.00 net.
            decimal afa = Math.Round(afaSor.vatContentGrossAmount * afaSor.vatRate.vatContent, 2, MidpointRounding.AwayFromZero);
            decimal afaHuf = Math.Round(afaSor.vatContentGrossAmountHUF * afaSor.vatRate.vatContent, MidpointRounding.AwayFromZero);
            HozzaadOsszesitohoz(szamla, AfaKulcs(afaSor.vatRate), afaSor.vatContentGrossAmount - afa, afaSor.vatContentGrossAmountHUF - afaHuf, afa, afaHuf);
        }

        // Net and VAT totals are summed from the summary, not from the lines, so an invoice
        // without summary rows totals zero. Gross prefers NAV's own gross figure and otherwise
        // falls back to net + VAT.
        szamla.NettoOsszesen = szamla.Osszesito.Values.Sum(o => o.Netto);
        szamla.NettoHufOsszesen = szamla.Osszesito.Values.Sum(o => o.NettoHuf);
        szamla.AfaOsszesen = szamla.Osszesito.Values.Sum(o => o.Afa);
        szamla.AfaHufOsszesen = szamla.Osszesito.Values.Sum(o => o.AfaHuf);
        szamla.BruttoOsszesen = osszesites.summaryGrossData?.invoiceGrossAmount ?? szamla.NettoOsszesen + szamla.AfaOsszesen;
        szamla.BruttoHufOsszesen = osszesites.summaryGrossData?.invoiceGrossAmountHUF ?? szamla.NettoHufOsszesen + szamla.AfaHufOsszesen;

        // The partner is the customer for outgoing invoices and the supplier for incoming ones.
        // The supplier is always typed as domestic, so incoming invoices only ever get B for HUF
        // or X for any other currency.
        var partner = kimeno ? (Partner)szamla.Vevo : szamla.Szallito;
        szamla.UgyletIrany = partner.Tipus == PartnerTipus.EUAdoalany ? UgyletIrany.E
            : partner.Tipus == PartnerTipus.HarmadikOrszagbeliAdoalany ? UgyletIrany.I
            : szamla.Devizanem == Huf ? UgyletIrany.B : UgyletIrany.X;
        // Built after the payment fields and dates are set, because the Analitika constructor
        // reads them from the invoice when there is no earlier analytics.
        szamla.Analitika = new Analitika(szamla);
        szamla.Kontirozas = new Kontirozas();
        return szamla;
    }

    /// <summary>
    /// Creates the row the first time a key is seen, then adds to it. Every source that maps to the
    /// same key, such as exempt and out-of-scope rates sharing the 0 key, is summed into one row,
    /// with gross derived as net + VAT in both currencies.
    /// </summary>
    private static void HozzaadOsszesitohoz(Szamla szamla, string kulcs, decimal netto, decimal nettoHuf, decimal afa, decimal afaHuf)
    {
        if (!szamla.Osszesito.TryGetValue(kulcs, out var sor))
            szamla.Osszesito.Add(kulcs, sor = new Szamla.OsszesitoSor());
        sor.Netto += netto;
        sor.NettoHuf += nettoHuf;
        sor.Afa += afa;
        sor.AfaHuf += afaHuf;
        sor.Brutto += netto + afa;
        sor.BruttoHuf += nettoHuf + afaHuf;
    }

    /// <summary>
    /// The VAT rate key of the summary ("27", "18", "05", "FA"...); exempt and out-of-scope
    /// rates share the 0 % key.
    /// </summary>
    private static string AfaKulcs(VatRateType vatRate)
    {
        // A missing rate gives the 0 key. Domestic reverse charge takes precedence over any
        // percentage.
        if (vatRate == null)
            return Configurations.AFA_KULCS_0;
        if (vatRate.vatDomesticReverseCharge)
            return Configurations.AFA_KULCS_FA;
        // vatPercentage is a fraction (0.27 gives 27). vatContent is the VAT share of the gross
        // amount and is converted back to a rate: 0.2126 × 100 / 0.7874 ≈ 27. Any unlisted result,
        // including 0 when neither value is given, falls to the 0 key.
        decimal szazalek = vatRate.vatPercentageSpecified ? Math.Round(vatRate.vatPercentage * 100) : vatRate.vatContentSpecified ? Math.Round(vatRate.vatContent * 100 / (1 - vatRate.vatContent)) : 0;
        switch ((int)szazalek)
        {
            case 27: return Configurations.AFA_KULCS_27;
            case 18: return Configurations.AFA_KULCS_18;
            case 5: return Configurations.AFA_KULCS_05;
            case 7: return Configurations.AFA_KULCS_07;
            case 12: return Configurations.AFA_KULCS_12;
            case 20: return Configurations.AFA_KULCS_20;
            case 25: return Configurations.AFA_KULCS_25;
            default: return Configurations.AFA_KULCS_0;
        }
    }

    private static string Adoszam(TaxNumberType adoszam)
    {
        if (adoszam == null)
            return null;
        // Without a vatCode only taxpayerId is kept. Otherwise the result is
        // taxpayerId-vatCode-countyCode.
        return string.IsNullOrEmpty(adoszam.vatCode) ? adoszam.taxpayerId : $"{adoszam.taxpayerId}-{adoszam.vatCode}-{adoszam.countyCode}";
    }

    private static Cim CimLetrehozasa(AddressType cim)
    {
        // A detailed address takes precedence. Otherwise the simple address is used, and a null
        // address still yields a Cim whose fields are all null.
        if (cim?.detailedAddress is DetailedAddressType r)
            return new Cim { OrszagKod = r.countryCode, Iranyitoszam = r.postalCode, Helyseg = r.city, KozteruletNev = r.streetName, KozteruletJelleg = r.publicPlaceCategory, Hazszam = r.number, Epulet = r.building, Lepcsohaz = r.staircase, Emelet = r.floor, Ajto = r.door };
        var s = cim?.simpleAddress;
        return new Cim { OrszagKod = s?.countryCode, Iranyitoszam = s?.postalCode, Helyseg = s?.city, TovabbiCimAdatok = s?.additionalAddressDetail };
    }

    private static Szallito SzallitoLetrehozasa(SupplierInfoType szallito)
    {
        // The supplier is always typed BelfoldiAdoalany. The group member's tax number goes into
        // Csoportazonosito.
        return new Szallito
        {
            Tipus = PartnerTipus.BelfoldiAdoalany,
            Nev = szallito.supplierName,
            Adoszam = Adoszam(szallito.supplierTaxNumber),
            KozossegiAdoszam = szallito.communityVatNumber,
            Csoportazonosito = Adoszam(szallito.groupMemberTaxNumber),
            Bankszamlaszam = szallito.supplierBankAccountNumber,
            Cim = CimLetrehozasa(szallito.supplierAddress)
        };
    }

    private static Vevo VevoLetrehozasa(CustomerInfoType vevo)
    {
        var adatok = vevo?.customerVatData;
        // A null customer or PRIVATE_PERSON gives Maganszemely, and DOMESTIC gives
        // BelfoldiAdoalany. Otherwise a non-blank community VAT number means an EU taxpayer and
        // its absence a third-country one.
        var tipus = vevo == null || vevo.customerVatStatus == CustomerVatStatusType.PRIVATE_PERSON ? PartnerTipus.Maganszemely
            : vevo.customerVatStatus == CustomerVatStatusType.DOMESTIC ? PartnerTipus.BelfoldiAdoalany
            : !string.IsNullOrWhiteSpace(adatok?.communityVatNumber) ? PartnerTipus.EUAdoalany : PartnerTipus.HarmadikOrszagbeliAdoalany;
        return new Vevo
        {
            Tipus = tipus,
            Nev = vevo?.customerName,
            Adoszam = Adoszam(adatok?.customerTaxNumber),
            KozossegiAdoszam = adatok?.communityVatNumber,
            HarmadikOrszagbeliAdoazonosito = adatok?.thirdStateTaxId,
            Cim = CimLetrehozasa(vevo?.customerAddress)
        };
    }
}
