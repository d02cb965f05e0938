/*
 * Keeps forint and foreign-currency invoice counts, starting serials and journal names apart. Each
 * of the two modes, Egyszeres and Kettos, has one method named for generating and one named for
 * creating files. All four take the same FeladasBeallitas.
 */
using Konverter.Core.Models;
using Konverter.Data.Entities;
namespace Konverter.Caldarel.Models
{
    public interface ISzamlaFeladasModel : IBaseModel
    {
        Ceg Ceg { get; }
        bool FeladasCsakAnalitikaba { get; }
        int FeladandoForintosSzamlakSzama { get; }
        int FeladandoDevizasSzamlakSzama { get; }
        bool KimenoSzamlaFeladas { get; }
        FeladasEredmenye FeladasEredmenye { get; }
        string GetForintosKezdoSzamlasorszam();
        string GetDevizasKezdoSzamlaSorszam();
        string GetPartnerNaplo();
        string GetPenztarNaplo();
        string GetDevizasPartnerNaplo();
        void BeallitSzamlakAllapotatFeldolgozottra();
        void MentBeallitasok(FeladasBeallitas feladasBeallitas);
        /// <summary>
        /// The getters return start serials as strings, but the collision checks take int, so a
        /// caller must parse a serial first.
        /// </summary>
        bool ForintosSzamlaSorszamTartomanyUtkozesEllenorzese(int kezdoSorszam);
        bool DevizasSzamlaSorszamTartomanyUtkozesEllenorzese(int kezdoSorszam);
        void KettosKonyvelesFeladasGeneralasa(FeladasBeallitas feladasBeallitas);
        void EgyszeresKonyvelesFeladasGeneralasa(FeladasBeallitas feladasBeallitas);
        void EgyszeresKonyvelesFeladasiFajlokLetrehozasa(FeladasBeallitas feladasBeallitas);
        void KettosKonyvelesFeladasiFajlokLetrehozasa(FeladasBeallitas feladasBeallitas);
    }
}
