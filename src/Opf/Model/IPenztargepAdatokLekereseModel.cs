/*
 * Holds Penztargep, Naploallomany and Bizonylat binding lists and queries log files by apSzam,
 * starting from a given first file number. It saves XML files in three ways: for all files, for a
 * chosen IList<Naploallomany>, or for a chosen List<Bizonylat>.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace Konverter.Opf.Model
{
    public interface IPenztargepAdatokLekereseModel
    {
        BindingList<Penztargep> Penztargepek { get; }
        BindingList<Naploallomany> Naploallomanyok { get; }
        BindingList<Bizonylat> Bizonylatok { get; }
        void PenztargepekLekerese();
        void LekerNaploallomanyok(string apSzam, int elsoAllomanySorszama);
        List<string> BizonylatokOsszegyujtese();
        void BizonylatokMentese();
        void XmlFajlokMentese(string utvonal);
        void XmlFajlokMentese(IList<Naploallomany> naploallomanyok, string utvonal);
        void XmlFajlokMentese(List<Bizonylat> bizonylatok, string path);
        List<string> P7bFajlokBeolvasasa(List<string> fajlok);
    }
}
