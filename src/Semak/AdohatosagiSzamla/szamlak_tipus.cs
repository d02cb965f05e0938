using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlRoot("szamlak", Namespace = "http://schemas.nav.gov.hu/2013/szamla", IsNullable = false)]
[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class szamlak_tipus
{
    public decimal export_szla_db { get; set; }

    [XmlElement("szamla")]
    public szamla_tipus[] szamla { get; set; }
}
