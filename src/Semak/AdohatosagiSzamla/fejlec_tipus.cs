/*
 * Invoice header with number, type and two dates. The date data type makes XmlSerializer write
 * only yyyy-MM-dd, so any time part of szladatum or teljdatum is dropped.
 */
using System;
using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class fejlec_tipus
{
    public string szlasorszam { get; set; }
    public szlatipus_tipus szlatipus { get; set; }
    [XmlElement(DataType = "date")]
    public DateTime szladatum { get; set; }
    [XmlElement(DataType = "date")]
    public DateTime teljdatum { get; set; }
}
