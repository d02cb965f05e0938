/*
 * Proposes and checks five-digit partner codes for a partner to be recorded as new. The next code
 * is taken from the last assigned one, and HasznaltPartnerKod checks whether a code already
 * appears in the customer or supplier table.
 */
using System.Data;
using System.Linq;
using Konverter.Core;
using Konverter.Data.Entities;

namespace Konverter.Caldarel.Models;

public class RogzitesUjPartnerkentModel : IRogzitesUjPartnerkentModel
{
    private readonly bool kimenoSzamlaFeldolgozas;

    public Partner Partner { get; }

    public KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }

    public RogzitesUjPartnerkentModel(Partner partner,
        KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok,
        bool kimenoSzamlaFeldolgozas)
    {
        Partner = partner;
        KonyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
        this.kimenoSzamlaFeldolgozas = kimenoSzamlaFeldolgozas;
    }

    public string GetPartnerKod()
    {
        // The counter wraps after 99999: a last code of 99999 gives 100000, which becomes 1.
        var ujPartnerKod = KonyvelesbolAtvettAdatok.UtoljaraKiosztottPartnerKod + 1;
        if ((ujPartnerKod) > 99999)
            ujPartnerKod = 1;

        // No check for an existing code happens here; HasznaltPartnerKod answers that.
        return Segedprogramok.FillWithZerosFromLeftTo5CharactersLong(ujPartnerKod);
    }

    public bool HasznaltPartnerKod(string partnerKod)
    {
        if (kimenoSzamlaFeldolgozas)
        {
            // The "vsz" codes are compared exactly and case-sensitively.
            return KonyvelesbolAtvettAdatok.VevoDbf.AsEnumerable().Any(x => x.Field<string>("vsz") == partnerKod);
        }

        return KonyvelesbolAtvettAdatok.SzallDbf.AsEnumerable().Any(x => x.Field<string>("vsz") == partnerKod);
    }
}
