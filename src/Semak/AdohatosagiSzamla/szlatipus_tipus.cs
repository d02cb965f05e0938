using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public enum szlatipus_tipus
{
    [XmlEnum("1")] Item1,
    [XmlEnum("2")] Item2,
    [XmlEnum("3")] Item3,
    [XmlEnum("4")] Item4,
    [XmlEnum("5")] Item5,
    [XmlEnum("6")] Item6
}
