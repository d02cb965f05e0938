/*
 * Takes candidate partners as DataRow values for two yes-or-no tests, and offers two
 * HozzaadPartnerekhez overloads: a partnerkod with a full Partner, or a partnerkod with only a
 * name string.
 */
using System.Data;
namespace Konverter.Caldarel.Models
{
    public interface IPartnerKereseseModel
    {
        bool KimenoSzamlaFeldolgozas { get; }
        Partner Partner { get; }
        KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }
        bool ElteroAdoszamok(DataRow partner);
        void HozzaadPartnerekhez(string partnerkod, Partner partner);
        void HozzaadPartnerekhez(string partnerkod, string nev);
        bool PartnerMaganszemelykentKezelendo(DataRow partner);
    }
}
