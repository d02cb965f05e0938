using Konverter.Core.Dbf;
using Konverter.Data;
using System.Collections.Generic;
using System.Linq;

namespace Konverter.Core
{
    /// <summary>
    /// The cash-register posting's name for the transfer file writer; hands its lists on to DbfFajlGeneralo.
    /// </summary>
    public class DbfGeneralo
    {
        private readonly DbfFajlGeneralo _generalo;

        public DbfGeneralo(CalsaVelAzonosito konyveloprogram)
        {
            _generalo = new DbfFajlGeneralo(konyveloprogram);
        }

        public void GeneralFelnfDbfFajl(string utvonal, List<NfElem> elemek) => _generalo.GeneralFelnfDbf(utvonal, elemek.Cast<Felnf>().ToList());

        public void GeneralFelntDbFajl(string utvonal, List<NtElem> elemek) => _generalo.GeneralFelntDbf(utvonal, elemek.Cast<Felnt>().ToList());
    }
}
