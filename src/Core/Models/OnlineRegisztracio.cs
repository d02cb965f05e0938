/*
 * Two data shapes for online registration with no logic. The request carries the code generation
 * time, the registration code, company details, a password, and details of the machine and the
 * program. The response carries back one AktivaloKod string.
 */
namespace Konverter.Core.Models
{
    using System;

    public class OnlineRegisztracioRequest
    {
        public DateTime KodGeneralasIdopontja { get; set; }

        public string RegisztraciosKod { get; set; }

        public string Cegnev { get; set; }

        public string Adotorzsszam { get; set; }

        public string Jelszo { get; set; }

        public string OsVerzio { get; set; }

        public string OsFelhasznalonev { get; set; }

        public string Gepnev { get; set; }

        public string KijelzoMeret { get; set; }

        public string ProgramVerzioszam { get; set; }

    }

    public class OnlineRegisztracioResponse
    {
        public string AktivaloKod { get; set; }
    }
}
