using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class modosito_szla_tipus
{
    public string eredeti_sorszam { get; set; }
}
