/*
 * Query requests of the NAV Online Számla v3 API as XmlSerializer classes. Each root request
 * inherits header, user and software from BasicOnlineInvoiceRequestType, and XmlSerializer writes
 * base-class members before the derived class's own fields. header and user are placed in the
 * common namespace while the rest stay in the api namespace.
 */
using System;
using System.Xml.Serialization;

namespace Konverter.Semak.NavOnlineSzamlaSema3;

// NAV Online Számla v3 API (invoiceApi.xsd): the query requests. Members are in schema order.

[XmlType(Namespace = ApiNevterek.Api)]
public abstract class BasicOnlineInvoiceRequestType
{
    /// <summary>
    /// Without this namespace override the element would take the api namespace of the enclosing
    /// type.
    /// </summary>
    [XmlElement(Namespace = ApiNevterek.Common)]
    public BasicHeaderType header;
    [XmlElement(Namespace = ApiNevterek.Common)]
    public UserHeaderType user;
    public SoftwareType software;
}

[XmlType(Namespace = ApiNevterek.Api)]
public class SoftwareType
{
    public string softwareId;
    public string softwareName;
    public string softwareOperation;
    public string softwareMainVersion;
    public string softwareDevName;
    public string softwareDevContact;
}

/// <summary>
/// XmlRoot without a name uses the class name as the root element name.
/// </summary>
[XmlType(Namespace = ApiNevterek.Api)]
[XmlRoot(Namespace = ApiNevterek.Api)]
public class QueryInvoiceDigestRequest : BasicOnlineInvoiceRequestType
{
    public int page;
    public string invoiceDirection;
    public InvoiceQueryParamsType invoiceQueryParams;
}

[XmlType(Namespace = ApiNevterek.Api)]
public class InvoiceQueryParamsType
{
    public MandatoryQueryParamsType mandatoryQueryParams;
}

[XmlType(Namespace = ApiNevterek.Api)]
public class MandatoryQueryParamsType
{
    public DateIntervalParamType invoiceIssueDate;
}

[XmlType(Namespace = ApiNevterek.Api)]
public class DateIntervalParamType
{
    /// <summary>
    /// The date data type writes only the date part, so any time of day in dateFrom or dateTo is
    /// dropped.
    /// </summary>
    [XmlElement(DataType = "date")]
    public DateTime dateFrom;
    [XmlElement(DataType = "date")]
    public DateTime dateTo;
}

[XmlType(Namespace = ApiNevterek.Api)]
[XmlRoot(Namespace = ApiNevterek.Api)]
public class QueryInvoiceDataRequest : BasicOnlineInvoiceRequestType
{
    public InvoiceNumberQueryType invoiceNumberQuery;
}

[XmlType(Namespace = ApiNevterek.Api)]
public class InvoiceNumberQueryType
{
    public string invoiceNumber;
    public string invoiceDirection;
    public string supplierTaxNumber;
}
