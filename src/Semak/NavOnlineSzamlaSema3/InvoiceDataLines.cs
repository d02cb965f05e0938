/*
 * These classes map the invoice lines. LinesType holds the repeated line elements. Each LineType
 * has members for normal amounts (net, VAT rate, VAT) and for simplified amounts (VAT rate,
 * gross), each in the invoice currency and in HUF, and the XML decides which is filled.
 * VatRateType states a rate as a percentage, a VAT content, an exemption or out-of-scope reason,
 * or a flag.
 */
using System.Xml.Serialization;

// NAV Online Számla v3 invoice data: invoice lines and VAT rates.
namespace Konverter.Semak.NavOnlineSzamlaSema3;

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class LinesType
{
    /// <summary>
    /// Each line element sits directly under invoiceLines, with no extra wrapper element around the
    /// array.
    /// </summary>
    [XmlElement("line")]
    public LineType[] line { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class LineType
{
    public int lineNumber { get; set; }
    public AdvanceDataType advanceData { get; set; }
    public string lineDescription { get; set; }
    public decimal quantity { get; set; }
    /// <summary>
    /// This is the presence flag for quantity. An absent quantity leaves 0 with the flag false, so
    /// it can be told apart from an explicit 0.
    /// </summary>
    [XmlIgnore]
    public bool quantitySpecified { get; set; }
    public string unitOfMeasure { get; set; }
    public string unitOfMeasureOwn { get; set; }
    public decimal unitPrice { get; set; }
    [XmlIgnore]
    public bool unitPriceSpecified { get; set; }
    public LineAmountsNormalType lineAmountsNormal { get; set; }
    public LineAmountsSimplifiedType lineAmountsSimplified { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class AdvanceDataType
{
    public bool advanceIndicator { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class LineAmountsNormalType
{
    public LineNetAmountDataType lineNetAmountData { get; set; }
    public VatRateType lineVatRate { get; set; }
    public LineVatDataType lineVatData { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class LineNetAmountDataType
{
    public decimal lineNetAmount { get; set; }
    public decimal lineNetAmountHUF { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class LineVatDataType
{
    public decimal lineVatAmount { get; set; }
    public decimal lineVatAmountHUF { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class LineAmountsSimplifiedType
{
    public VatRateType lineVatRate { get; set; }
    public decimal lineGrossAmountSimplified { get; set; }
    public decimal lineGrossAmountSimplifiedHUF { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class VatRateType
{
    public decimal vatPercentage { get; set; }
    /// <summary>
    /// The same flag pattern for vatPercentage and vatContent lets a stated rate of 0 be told apart
    /// from a rate given in another form.
    /// </summary>
    [XmlIgnore]
    public bool vatPercentageSpecified { get; set; }
    public decimal vatContent { get; set; }
    [XmlIgnore]
    public bool vatContentSpecified { get; set; }
    public DetailedReasonType vatExemption { get; set; }
    public DetailedReasonType vatOutOfScope { get; set; }
    /// <summary>
    /// These bools have no flag, so an absent element and an explicit false read alike.
    /// </summary>
    public bool vatDomesticReverseCharge { get; set; }
    public string marginSchemeIndicator { get; set; }
    public bool noVatCharge { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class DetailedReasonType
{
    [XmlElement("case")]
    public string @case { get; set; }
    public string reason { get; set; }
}
