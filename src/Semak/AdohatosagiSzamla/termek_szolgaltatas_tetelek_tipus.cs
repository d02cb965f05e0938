/*
 * One line item of an invoice. Each value property paired with a Specified flag is written only
 * when that flag is true, so nettoar, nettoegysar, adokulcs and eloleg are optional, while menny
 * is always written.
 */
using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class termek_szolgaltatas_tetelek_tipus
{
    public string termeknev { get; set; }
    public decimal menny { get; set; }
    public string mertekegys { get; set; }
    public decimal nettoar { get; set; }
    /// <summary>
    /// Left false, nettoar is omitted from the XML even when it holds a nonzero value.
    /// </summary>
    [XmlIgnore]
    public bool nettoarSpecified { get; set; }
    public decimal nettoegysar { get; set; }
    [XmlIgnore]
    public bool nettoegysarSpecified { get; set; }
    public decimal adokulcs { get; set; }
    [XmlIgnore]
    public bool adokulcsSpecified { get; set; }
    public eloleg_tipus eloleg { get; set; }
    [XmlIgnore]
    public bool elolegSpecified { get; set; }
}
