/*
 * Gives each test instance a fresh temporary folder that Dispose deletes with its contents, and
 * writes files into it. It also produces NAV Online Számla v3 invoice XML whose amounts follow
 * from the net amount, the exchange rate and a fixed 27% VAT rate. NavSzamla returns only the
 * inner elements of an invoice. A caller must wrap them in an element that declares the data
 * namespace as default and the base prefix, as NavInvoiceDataFajl does with the InvoiceData root.
 */
using System;
using System.IO;
using System.Text;

namespace Konverter.Tests.Invoice;

/// <summary>
/// Shared helpers of the invoice tests: a temporary folder, NAV v3 invoice XML, a company whose
/// books folder is inside it, and a reader of the written dBASE files.
/// </summary>
public abstract class InvoiceTestBase : IDisposable
{
    /// <summary>
    /// A GUID in the name keeps folders apart; xUnit builds a new instance for each test, so each
    /// test gets its own folder.
    /// </summary>
    protected readonly string mappa = Path.Combine(Path.GetTempPath(), "invoice-" + Guid.NewGuid().ToString("N"));

    protected InvoiceTestBase() => Directory.CreateDirectory(mappa);

    public void Dispose() => Directory.Delete(mappa, true);

    protected string Fajl(string nev, string tartalom, Encoding kodolas = null)
    {
        string utvonal = Path.Combine(mappa, nev);
        // Without an encoding the file is written as UTF-8 without a byte order mark.
        File.WriteAllText(utvonal, tartalom, kodolas ?? new UTF8Encoding(false));
        return utvonal;
    }

    protected const string DataNs = "http://schemas.nav.gov.hu/OSA/3.0/data", BaseNs = "http://schemas.nav.gov.hu/OSA/3.0/base";

    /// <summary>
    /// Given eredeti, the invoice carries an invoiceReference to that number with modification
    /// index 1, which makes it a modifying invoice; fizmod goes into paymentMethod.
    /// </summary>
    protected static string NavSzamla(string szam, string datum, string deviza, decimal arfolyam, decimal netto, string eredeti = null, string fizmod = "TRANSFER")
    {
        // Example: 100 EUR at rate 400 gives VAT 27.00, net HUF 40000, VAT HUF 10800.00, gross
        // 127.00 and gross HUF 50800.00. A negative net makes every amount negative.
        decimal afa = netto * 0.27m, nettoHuf = netto * arfolyam, afaHuf = afa * arfolyam;
        // Invariant formatting keeps a decimal point in the amounts whatever the current culture;
        // the same 0.27 rate appears on the line and in the summary.
        return FormattableString.Invariant($@"<invoiceNumber>{szam}</invoiceNumber><invoiceIssueDate>{datum}</invoiceIssueDate><invoiceMain><invoice>
{(eredeti == null ? "" : $"<invoiceReference><originalInvoiceNumber>{eredeti}</originalInvoiceNumber><modificationIndex>1</modificationIndex></invoiceReference>")}
<invoiceHead><supplierInfo><supplierTaxNumber><base:taxpayerId>11111111</base:taxpayerId><base:vatCode>2</base:vatCode><base:countyCode>41</base:countyCode></supplierTaxNumber>
<supplierName>Szállító Kft.</supplierName><supplierAddress><base:simpleAddress><base:countryCode>HU</base:countryCode><base:postalCode>1111</base:postalCode><base:city>Budapest</base:city>
<base:additionalAddressDetail>Fő utca 1.</base:additionalAddressDetail></base:simpleAddress></supplierAddress></supplierInfo>
<customerInfo><customerVatStatus>DOMESTIC</customerVatStatus><customerVatData><customerTaxNumber><base:taxpayerId>22222222</base:taxpayerId><base:vatCode>2</base:vatCode>
<base:countyCode>42</base:countyCode></customerTaxNumber></customerVatData><customerName>Vevő Kft.</customerName><customerAddress><base:simpleAddress><base:countryCode>HU</base:countryCode>
<base:postalCode>2222</base:postalCode><base:city>Vác</base:city><base:additionalAddressDetail>Út 2.</base:additionalAddressDetail></base:simpleAddress></customerAddress></customerInfo>
<invoiceDetail><invoiceCategory>NORMAL</invoiceCategory><invoiceDeliveryDate>{datum}</invoiceDeliveryDate><currencyCode>{deviza}</currencyCode><exchangeRate>{arfolyam}</exchangeRate>
<paymentMethod>{fizmod}</paymentMethod><paymentDate>{datum}</paymentDate></invoiceDetail></invoiceHead>
<invoiceLines><line><lineNumber>1</lineNumber><lineDescription>Áru</lineDescription><quantity>1</quantity><unitOfMeasure>PIECE</unitOfMeasure><unitPrice>{netto}</unitPrice>
<lineAmountsNormal><lineNetAmountData><lineNetAmount>{netto}</lineNetAmount><lineNetAmountHUF>{nettoHuf}</lineNetAmountHUF></lineNetAmountData>
<lineVatRate><vatPercentage>0.27</vatPercentage></lineVatRate></lineAmountsNormal></line></invoiceLines>
<invoiceSummary><summaryNormal><summaryByVatRate><vatRate><vatPercentage>0.27</vatPercentage></vatRate>
<vatRateNetData><vatRateNetAmount>{netto}</vatRateNetAmount><vatRateNetAmountHUF>{nettoHuf}</vatRateNetAmountHUF></vatRateNetData>
<vatRateVatData><vatRateVatAmount>{afa}</vatRateVatAmount><vatRateVatAmountHUF>{afaHuf}</vatRateVatAmountHUF></vatRateVatData></summaryByVatRate>
<invoiceNetAmount>{netto}</invoiceNetAmount><invoiceNetAmountHUF>{nettoHuf}</invoiceNetAmountHUF><invoiceVatAmount>{afa}</invoiceVatAmount><invoiceVatAmountHUF>{afaHuf}</invoiceVatAmountHUF></summaryNormal>
<summaryGrossData><invoiceGrossAmount>{netto + afa}</invoiceGrossAmount><invoiceGrossAmountHUF>{nettoHuf + afaHuf}</invoiceGrossAmountHUF></summaryGrossData></invoiceSummary></invoice></invoiceMain>");
    }

    /// <summary>
    /// Wraps the fragment in an InvoiceData root that declares both namespaces, writes it into the
    /// test folder and returns its path.
    /// </summary>
    protected string NavInvoiceDataFajl(string nev, string tartalom) =>
        Fajl(nev, $"<InvoiceData xmlns=\"{DataNs}\" xmlns:base=\"{BaseNs}\">{tartalom}</InvoiceData>");
}
