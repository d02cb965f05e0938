/*
 * Answers to the digest and data queries plus the general error answer, read with XmlSerializer.
 * All share header and result from BasicOnlineInvoiceResponseType, both in the common namespace.
 * Each XmlRoot uses its class name, so a serializer built for one answer type rejects a document
 * whose root is another, such as GeneralErrorResponse.
 */
using System;
using System.Xml.Serialization;

namespace Konverter.Semak.NavOnlineSzamlaSema3;

// NAV Online Számla v3 API (invoiceApi.xsd): the answers to the queries and the general error answer.

[XmlType(Namespace = ApiNevterek.Api)]
public abstract class BasicOnlineInvoiceResponseType
{
    [XmlElement(Namespace = ApiNevterek.Common)]
    public BasicHeaderType header;
    [XmlElement(Namespace = ApiNevterek.Common)]
    public BasicResultType result;
}

[XmlType(Namespace = ApiNevterek.Api)]
[XmlRoot(Namespace = ApiNevterek.Api)]
public class GeneralErrorResponse : BasicOnlineInvoiceResponseType
{
    /// <summary>
    /// Each message is a repeated technicalValidationMessages element with no wrapper; when none
    /// are present the array stays null.
    /// </summary>
    [XmlElement("technicalValidationMessages")]
    public TechnicalValidationResultType[] technicalValidationMessages;
}

[XmlType(Namespace = ApiNevterek.Api)]
[XmlRoot(Namespace = ApiNevterek.Api)]
public class QueryInvoiceDigestResponse : BasicOnlineInvoiceResponseType
{
    public InvoiceDigestResultType invoiceDigestResult;
}

[XmlType(Namespace = ApiNevterek.Api)]
public class InvoiceDigestResultType
{
    public int currentPage;
    public int availablePage;
    [XmlElement("invoiceDigest")]
    public InvoiceDigestType[] invoiceDigest;
}

/// <summary>
/// One invoice of a digest answer. Enumerated values (operation, category, payment method) stay text.
/// </summary>
[XmlType(Namespace = ApiNevterek.Api)]
public class InvoiceDigestType
{
    public string invoiceNumber;
    public string invoiceOperation;
    public string invoiceCategory;
    /// <summary>
    /// Read as a date only, so the time part is midnight.
    /// </summary>
    [XmlElement(DataType = "date")]
    public DateTime invoiceIssueDate;
    public string supplierTaxNumber;
    public string supplierGroupMemberTaxNumber;
    public string supplierName;
    public string customerTaxNumber;
    public string customerGroupMemberTaxNumber;
    public string customerName;
    public string paymentMethod;
    [XmlElement(DataType = "date")]
    public DateTime invoiceDeliveryDate;
    /// <summary>
    /// When reading, XmlSerializer sets this to true only if the invoiceDeliveryDate element was
    /// present; otherwise invoiceDeliveryDate keeps its default value.
    /// </summary>
    [XmlIgnore]
    public bool invoiceDeliveryDateSpecified;
    public string currency;
    /// <summary>
    /// Nullable amounts stay null when their element is absent.
    /// </summary>
    public decimal? invoiceNetAmount;
    public decimal? invoiceVatAmount;
    public string transactionId;
}

[XmlType(Namespace = ApiNevterek.Api)]
[XmlRoot(Namespace = ApiNevterek.Api)]
public class QueryInvoiceDataResponse : BasicOnlineInvoiceResponseType
{
    public InvoiceDataResultType invoiceDataResult;
}

[XmlType(Namespace = ApiNevterek.Api)]
public class InvoiceDataResultType
{
    /// <summary>
    /// The base64 element text is decoded into these bytes as received; nothing in this class
    /// decompresses them.
    /// </summary>
    [XmlElement(DataType = "base64Binary")]
    public byte[] invoiceData;
    public bool compressedContentIndicator;
}
