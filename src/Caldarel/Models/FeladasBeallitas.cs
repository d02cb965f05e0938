/*
 * Settings holder with one bool, two ints and three strings; nothing checks ranges or nulls.
 */
namespace Konverter.Caldarel.Models;

public class FeladasBeallitas
{
    public bool HasznalvaKonyvelesbolAtvettNev { get; set; }
    public int ForintosKezdoSzamlasorszam { get; set; }
    public int DevizasKezdoSzamlasorszam { get; set; }
    public string PartnerNaplo { get; set; }
    public string PenztarNaplo { get; set; }
    public string DevizasPartnerNaplo { get; set; }
}
