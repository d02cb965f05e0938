/*
 * One invoice of the export, written in property declaration order. The two partner_tipus
 * properties share a type but become the szamlakibocsato and vevo elements.
 */
using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class szamla_tipus
{
    public fejlec_tipus fejlec { get; set; }
    public partner_tipus szamlakibocsato { get; set; }
    public partner_tipus vevo { get; set; }

    /// <summary>
    /// XmlElement on an array writes each item as a repeated element with no wrapping element; a
    /// null array writes nothing.
    /// </summary>
    [XmlElement("modosito_szla")]
    public modosito_szla_tipus[] modosito_szla { get; set; }

    [XmlElement("termek_szolgaltatas_tetelek")]
    public termek_szolgaltatas_tetelek_tipus[] termek_szolgaltatas_tetelek { get; set; }

    public nem_kotelezo_tipus nem_kotelezo { get; set; }
    public osszesites_tipus osszesites { get; set; }
}
