using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class osszesites_tipus
{
    [XmlElement("afarovat")]
    public afarovat_tipus[] afarovat { get; set; }
    public vegosszeg_tipus vegosszeg { get; set; }
}
