/*
 * These classes describe the invoice head that XmlSerializer reads under invoiceHead: the
 * supplier, the customer and the invoice's details, each as a nested type in the 3.0 data
 * namespace. The customer's tax number extends TaxNumberType with a group member number. Payment
 * method and payment date carry presence flags. The other value-type members simply keep their
 * defaults when their element is missing.
 */
using System;
using System.Xml.Serialization;

// NAV Online Számla v3 invoice data: invoice head.
namespace Konverter.Semak.NavOnlineSzamlaSema3;

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class InvoiceHeadType
{
    public SupplierInfoType supplierInfo { get; set; }
    public CustomerInfoType customerInfo { get; set; }
    public InvoiceDetailType invoiceDetail { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class SupplierInfoType
{
    public TaxNumberType supplierTaxNumber { get; set; }
    public TaxNumberType groupMemberTaxNumber { get; set; }
    public string communityVatNumber { get; set; }
    public string supplierName { get; set; }
    public AddressType supplierAddress { get; set; }
    public string supplierBankAccountNumber { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class CustomerInfoType
{
    /// <summary>
    /// Enum elements are matched by member name. A missing element leaves DOMESTIC, the zero
    /// member, and an unknown text makes XmlSerializer throw.
    /// </summary>
    public CustomerVatStatusType customerVatStatus { get; set; }
    public CustomerVatDataType customerVatData { get; set; }
    public string customerName { get; set; }
    public AddressType customerAddress { get; set; }
    public string customerBankAccountNumber { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class CustomerVatDataType
{
    public CustomerTaxNumberType customerTaxNumber { get; set; }
    public string communityVatNumber { get; set; }
    public string thirdStateTaxId { get; set; }
}

/// <summary>
/// XmlSerializer writes and expects the inherited TaxNumberType members before
/// groupMemberTaxNumber.
/// </summary>
[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class CustomerTaxNumberType : TaxNumberType
{
    public TaxNumberType groupMemberTaxNumber { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class InvoiceDetailType
{
    public InvoiceCategoryType invoiceCategory { get; set; }
    [XmlElement(DataType = "date")]
    public DateTime invoiceDeliveryDate { get; set; }
    public bool smallBusinessIndicator { get; set; }
    public string currencyCode { get; set; }
    public decimal exchangeRate { get; set; }
    public PaymentMethodType paymentMethod { get; set; }
    /// <summary>
    /// XmlSerializer uses this XmlIgnore'd flag as the presence of paymentMethod. Reading sets it
    /// true only when the element exists, and writing skips the element while it is false.
    /// </summary>
    [XmlIgnore]
    public bool paymentMethodSpecified { get; set; }
    [XmlElement(DataType = "date")]
    public DateTime paymentDate { get; set; }
    [XmlIgnore]
    public bool paymentDateSpecified { get; set; }
    public bool cashAccountingIndicator { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public enum CustomerVatStatusType { DOMESTIC, OTHER, PRIVATE_PERSON }

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public enum InvoiceCategoryType { NORMAL, SIMPLIFIED, AGGREGATE }

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public enum PaymentMethodType { TRANSFER, CASH, CARD, VOUCHER, OTHER }
