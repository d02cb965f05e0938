/*
 * Four invoice data sources, numbered 0 to 3 by position; the import service factory chooses by
 * them.
 */
namespace Konverter.Caldarel.Models
{
    public enum AdatszolgaltatasForrasa
    {
        AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl,
        SzamlazzHuCsvFajl,
        NavOnlineSzamlaXmlFajl,
        NavOnlineSzamlaRendszer
    }
}
