/*
 * Holds four strings passed to its public constructor. Its getter-only properties keep those
 * values for the object's lifetime, and the class has no validation or other logic.
 */
namespace Konverter.Core.Models.Dbf
{
    public class SorszamDbfRekord
    {
        public SorszamDbfRekord(string szamlaTartkezd, string szamlaTartvege, string kszamlaTartkezd, string kszamlaTartvege)
        {
            SzamlaTartkezd = szamlaTartkezd;
            SzamlaTartvege = szamlaTartvege;
            KSzamlaTartkezd = kszamlaTartkezd;
            KSzamlaTartvege = kszamlaTartvege;
        }

        public string SzamlaTartkezd { get; }
        public string SzamlaTartvege { get; }
        public string KSzamlaTartkezd { get; }
        public string KSzamlaTartvege { get; }
    }
}
