/*
 * Invoice totals. Each of the three amounts is written only when its Specified flag is true, so
 * setting an amount without also setting its flag leaves it out.
 */
using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class vegosszeg_tipus
{
    public decimal nettoarossz { get; set; }
    [XmlIgnore]
    public bool nettoarosszSpecified { get; set; }
    public decimal afaertekossz { get; set; }
    [XmlIgnore]
    public bool afaertekosszSpecified { get; set; }
    public decimal bruttoarossz { get; set; }
    [XmlIgnore]
    public bool bruttoarosszSpecified { get; set; }
}
