using System.Text;
using Konverter.Data;

namespace Konverter.Bank.Models
{
    /// <summary>
    /// A statement format offered on the import screen with its file extension, help link,
    /// default item order and the encoding handed to the importer (UTF-8 unless set).
    /// </summary>
    public class BankImportTipus
    {
        public BankImportTipus(BankImportFormatum importFormatum, string fajlKiterjesztese, string link, TetelSorrend tetelSorrend)
        {
            ImportFormatum = importFormatum;
            FajlKiterjesztese = fajlKiterjesztese;
            Link = link;
            TetelSorrend = tetelSorrend;
        }

        public BankImportFormatum ImportFormatum { get; }
        public string FajlKiterjesztese { get; }
        public string Link { get; }
        public TetelSorrend TetelSorrend { get; }
        public Encoding Karakterkodolas { get; set; } = Encoding.UTF8;
    }
}
