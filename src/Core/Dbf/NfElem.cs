using Konverter.Core.Dbf;

namespace Konverter.Core
{
    /// <summary>
    /// A felnf.dbf voucher header as the cash-register posting builds it; written by DbfGeneralo.
    /// </summary>
    public class NfElem : Felnf
    {
        public NfElem(string naplo, string sorszam)
        {
            Naplo = naplo;
            Sorszam = sorszam;
        }
    }
}
