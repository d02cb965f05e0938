/*
 * These classes map invoiceSummary. summaryNormal carries per-rate net and VAT totals plus the
 * invoice-level net and VAT totals. summarySimplified gives one gross entry per VAT rate, and
 * summaryGrossData gives the invoice gross total. Every amount appears in the invoice currency and
 * in HUF.
 */
using System.Xml.Serialization;

// NAV Online Számla v3 invoice data: invoice summary.
namespace Konverter.Semak.NavOnlineSzamlaSema3;

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class SummaryType
{
    public SummaryNormalType summaryNormal { get; set; }
    /// <summary>
    /// Like summaryByVatRate, each summarySimplified element sits directly under invoiceSummary and
    /// becomes one array item.
    /// </summary>
    [XmlElement("summarySimplified")]
    public SummarySimplifiedType[] summarySimplified { get; set; }
    public SummaryGrossDataType summaryGrossData { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class SummaryNormalType
{
    [XmlElement("summaryByVatRate")]
    public SummaryByVatRateType[] summaryByVatRate { get; set; }
    /// <summary>
    /// These decimals have no presence flag, so a missing total reads as 0.
    /// </summary>
    public decimal invoiceNetAmount { get; set; }
    public decimal invoiceNetAmountHUF { get; set; }
    public decimal invoiceVatAmount { get; set; }
    public decimal invoiceVatAmountHUF { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class SummaryByVatRateType
{
    public VatRateType vatRate { get; set; }
    public VatRateNetDataType vatRateNetData { get; set; }
    public VatRateVatDataType vatRateVatData { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class VatRateNetDataType
{
    public decimal vatRateNetAmount { get; set; }
    public decimal vatRateNetAmountHUF { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class VatRateVatDataType
{
    public decimal vatRateVatAmount { get; set; }
    public decimal vatRateVatAmountHUF { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class SummarySimplifiedType
{
    public VatRateType vatRate { get; set; }
    public decimal vatContentGrossAmount { get; set; }
    public decimal vatContentGrossAmountHUF { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class SummaryGrossDataType
{
    public decimal invoiceGrossAmount { get; set; }
    public decimal invoiceGrossAmountHUF { get; set; }
}
