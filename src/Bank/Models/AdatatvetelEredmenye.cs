using System.Collections.Generic;
using Konverter.Core.Models.Dbf;

namespace Konverter.Bank.Models
{
    /// <summary>
    /// Data read from the company's accounting files after a statement import.
    /// </summary>
    public class AdatatvetelEredmenye
    {
        public List<FokszamDbfRekord> FokszamDbfRekordok { get; set; }
        public List<GyujtoDbfRekord> GyujtoDbfRekordok { get; set; }
        public List<PartnerDbfRekord> VevoDbfRekordok { get; set; }
        public List<PartnerDbfRekord> SzallDbfRekordok { get; set; }
        public List<Szamla> NyitottKimenoSzamlak { get; set; }
        public List<Szamla> NyitottBejovoSzamlak { get; set; }
    }
}
