/*
 * Matches an invoice partner against a customer or supplier row from the accounting program's
 * tables and adds new partner rows. KimenoSzamlaFeldolgozas selects the table: VevoDbf for
 * outgoing-invoice processing and SzallDbf otherwise. ElteroAdoszamok and
 * PartnerMaganszemelykentKezelendo both read the "adoszam", "euadosz" and "adosz3o" columns of a
 * given row. The HozzaadPartnerekhez overloads only add rows to the in-memory DataTable and do not
 * save them anywhere.
 */
using System.Data;
using Konverter.Core;
using Konverter.Data.Entities;

namespace Konverter.Caldarel.Models;

public class PartnerKereseseModel : IPartnerKereseseModel
{
    public bool KimenoSzamlaFeldolgozas { get; }

    public Partner Partner { get; }

    public KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }

    public PartnerKereseseModel(Partner partner,
        KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok,
        bool kimenoSzamlaFeldolgozas = true)
    {
        Partner = partner;
        KonyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
        KimenoSzamlaFeldolgozas = kimenoSzamlaFeldolgozas;
    }

    public bool ElteroAdoszamok(DataRow partner)
    {
        // ToString on a DBNull cell gives an empty string, so missing columns count as blank in
        // the checks below.
        var adoszam = partner["adoszam"].ToString();
        var euadosz = partner["euadosz"].ToString();
        var adosz3O = partner["adosz3o"].ToString();

        // A private-person partner whose row carries no tax number of any kind is not treated as a
        // mismatch.
        if (Partner.Maganszemely &&
            string.IsNullOrWhiteSpace(adoszam) &&
            string.IsNullOrWhiteSpace(euadosz) &&
            string.IsNullOrWhiteSpace(adosz3O))
        {
            return false;
        }

        // A match on any one of the three number pairs is enough. For example, an equal EU number
        // counts as a match even if the domestic numbers differ.
        var akuk1 = Segedprogramok.AzonosAdoszam(Partner.Adoszam, adoszam, true);
        var akuk2 = Segedprogramok.AzonosAdoszam(Partner.KozossegiAdoszam, euadosz, false);
        var akuk3 = Segedprogramok.AzonosAdoszam(Partner.HarmadikOrszagbeliAdoazonosito, adosz3O, false);

        if (akuk1 || akuk2 || akuk3)
        {
            return false;
        }
        return true;
    }

    public void HozzaadPartnerekhez(string partnerkod, Partner partner)
    {
        if (KimenoSzamlaFeldolgozas)
        {
            // The full overload copies name, domestic, EU and third-country numbers into the new
            // row.
            var vevoUjPartner = KonyvelesbolAtvettAdatok.VevoDbf.NewRow();
            vevoUjPartner["vsz"] = partnerkod;
            vevoUjPartner["vsznev"] = partner.Nev;
            vevoUjPartner["adoszam"] = partner.Adoszam;
            vevoUjPartner["euadosz"] = partner.KozossegiAdoszam;
            vevoUjPartner["adosz3o"] = partner.HarmadikOrszagbeliAdoazonosito;
            KonyvelesbolAtvettAdatok.VevoDbf.Rows.Add(vevoUjPartner);
        }
        else
        {
            var szallUjPartner = KonyvelesbolAtvettAdatok.SzallDbf.NewRow();
            szallUjPartner["vsz"] = partnerkod;
            szallUjPartner["vsznev"] = partner.Nev;
            szallUjPartner["adoszam"] = partner.Adoszam;
            szallUjPartner["euadosz"] = partner.KozossegiAdoszam;
            szallUjPartner["adosz3o"] = partner.HarmadikOrszagbeliAdoazonosito;
            KonyvelesbolAtvettAdatok.SzallDbf.Rows.Add(szallUjPartner);
        }

    }

    /// <summary>
    /// Only the code and the name are set; the tax number columns of the new row stay unset.
    /// </summary>
    public void HozzaadPartnerekhez(string partnerkod, string nev)
    {
        if (KimenoSzamlaFeldolgozas)
        {
            var vevoUjPartner = KonyvelesbolAtvettAdatok.VevoDbf.NewRow();
            vevoUjPartner["vsz"] = partnerkod;
            vevoUjPartner["vsznev"] = nev;
            KonyvelesbolAtvettAdatok.VevoDbf.Rows.Add(vevoUjPartner);
        }
        else
        {
            var szallUjPartner = KonyvelesbolAtvettAdatok.SzallDbf.NewRow();
            szallUjPartner["vsz"] = partnerkod;
            szallUjPartner["vsznev"] = nev;
            KonyvelesbolAtvettAdatok.SzallDbf.Rows.Add(szallUjPartner);
        }
    }

    public bool PartnerMaganszemelykentKezelendo(DataRow partner)
    {
        var adoszam = partner["adoszam"].ToString();
        var euadosz = partner["euadosz"].ToString();
        var adosz3O = partner["adosz3o"].ToString();

        // This check reads Partner.Tipus, while ElteroAdoszamok reads the Maganszemely flag. It
        // returns true only when the row has all three tax number columns blank.
        if ((Partner.Tipus == PartnerTipus.Maganszemely) &&
            string.IsNullOrWhiteSpace(adoszam) &&
            string.IsNullOrWhiteSpace(euadosz) &&
            string.IsNullOrWhiteSpace(adosz3O))
            return true;

        return false;
    }
}
