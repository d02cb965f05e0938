/*
 * Holds seven settable strings. The DataRow constructor fills only Vsz and Fokszam, through
 * ToString, so a DBNull column gives an empty string, and the other five properties stay null.
 */
using System.Data;

namespace Konverter.Core.Models.Dbf
{
    public class PartnerDbfRekord
    {
        public PartnerDbfRekord()
        {
        }

        public PartnerDbfRekord(DataRow dataRow)
        {
            Vsz = dataRow["vsz"].ToString();
            Fokszam = dataRow["fokszam"].ToString();
        }

        public string Vsz { get; set; }
        public string Vsznev { get; set; }
        public string Fokszam { get; set; }
        public string Adoszam { get; set; }
        public string Euadosz { get; set; }
        public string Adosz3o { get; set; }
        public string Banksz95 { get; set; }
    }
}
