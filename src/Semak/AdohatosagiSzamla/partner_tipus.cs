using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class partner_tipus
{
    public string adoszam { get; set; }
    public string kozadoszam { get; set; }
    public string nev { get; set; }
    public cim_tipus cim { get; set; }
}
