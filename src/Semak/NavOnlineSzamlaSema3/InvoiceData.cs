/*
 * XmlSerializer maps an InvoiceData document onto these classes. The root carries the invoice
 * number, issue date and completeness flag. Through invoiceMain and invoice it leads to the
 * reference (modified invoice, index), head, lines and summary types, all qualified with the 3.0
 * data namespace.
 */
using System;
using System.Xml.Serialization;

// NAV Online Számla v3 invoice data (invoiceData.xsd), the members the readers map.
namespace Konverter.Semak.NavOnlineSzamlaSema3;

[XmlRoot("InvoiceData", Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data", IsNullable = false)]
[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class InvoiceData
{
    public string invoiceNumber { get; set; }
    /// <summary>
    /// DataType date makes XmlSerializer read and write xs:date (yyyy-MM-dd), so any time part of
    /// the value is dropped.
    /// </summary>
    [XmlElement(DataType = "date")]
    public DateTime invoiceIssueDate { get; set; }
    public bool completenessIndicator { get; set; }
    public InvoiceMainType invoiceMain { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class InvoiceMainType
{
    public InvoiceType invoice { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class InvoiceType
{
    public InvoiceReferenceType invoiceReference { get; set; }
    public InvoiceHeadType invoiceHead { get; set; }
    public LinesType invoiceLines { get; set; }
    public SummaryType invoiceSummary { get; set; }
}

[XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
public class InvoiceReferenceType
{
    public string originalInvoiceNumber { get; set; }
    public bool modifyWithoutMaster { get; set; }
    public int modificationIndex { get; set; }
}
