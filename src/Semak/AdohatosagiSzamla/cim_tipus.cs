/*
 * Partner address in the szamlak export, one string per element. XmlSerializer writes the elements
 * in declaration order and leaves out any property that is null.
 */
using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class cim_tipus
{
    public string iranyitoszam { get; set; }
    public string telepules { get; set; }
    public string kozterulet_neve { get; set; }
    public string kozterulet_jellege { get; set; }
    public string hazszam { get; set; }
    public string epulet { get; set; }
    public string lepcsohaz { get; set; }
    public string szint { get; set; }
    public string ajto { get; set; }
}
