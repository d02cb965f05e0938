using System;
using System.Xml.Serialization;

// Classes of the 23/2014. (VI.30.) NGM tax-authority audit export (szamlak).
namespace Konverter.Kibero.ViewModels;

[XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
public class nem_kotelezo_tipus
{
    [XmlElement(DataType = "date")]
    public DateTime fiz_hatarido { get; set; }
    [XmlIgnore]
    public bool fiz_hataridoSpecified { get; set; }
    public string fiz_mod { get; set; }
    public string penznem { get; set; }
}
