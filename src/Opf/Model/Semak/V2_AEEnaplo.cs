// Hand-written subset of the AEE journal ("AEE napló") schema, version 2: the root, its record
// choice and the record types the program reads (fields in AeeNaploRekordok.cs). The root
// namespace tells V2 files from V1 files.
using System.Xml.Serialization;

namespace Konverter.Opf.Model.V2_AEEnaplo
{
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType { NYN, NFN, PJN }

    [XmlRoot("ROWS", Namespace = ROWS.Nevter), XmlType(Namespace = ROWS.Nevter)]
    public class ROWS
    {
        public const string Nevter = "urn:aee-naplo:2";

        [XmlElement("NYN", typeof(P10)), XmlElement("NFN", typeof(P11)), XmlElement("PJN", typeof(P12))]
        [XmlChoiceIdentifier(nameof(ItemsElementName))]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }

    [XmlType(Namespace = ROWS.Nevter)]
    public class P10 : NyugtaRekord { }

    [XmlType(Namespace = ROWS.Nevter)]
    public class P11 : NapiZarasRekord { }

    [XmlType(Namespace = ROWS.Nevter)]
    public class P12 : PenztarjelentesRekord { }
}
