using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public enum eloleg_tipus
{
    [XmlEnum("0")] Item0,
    [XmlEnum("1")] Item1
}
