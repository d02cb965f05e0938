using Konverter.Core.Dbf;

namespace Konverter.Core
{
    /// <summary>
    /// A felnt.dbf posting line as the cash-register posting builds it; written by DbfGeneralo.
    /// </summary>
    public class NtElem : Felnt
    {
        public NtElem(string naplo, string sorszam, string tk, string fokszam, decimal osszeg)
        {
            Naplo = naplo;
            Sorszam = sorszam;
            TK = tk;
            Fokszam = fokszam;
            Ossz = osszeg;
        }
    }
}
