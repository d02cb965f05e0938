/*
 * A plain settable pair: a Szamla string and a Fizossz decimal.
 */
namespace Konverter.Core.Models.Dbf
{
    public class PuszDbfRekord
    {
        public string Szamla { get; set; }
        public decimal Fizossz { get; set; }
    }
}
