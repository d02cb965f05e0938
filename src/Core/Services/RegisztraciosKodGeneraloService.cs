using System;
using Konverter.Core.Services.Interfaces;

namespace Konverter.Core.Services
{
    public class RegisztraciosKodGeneraloService : IRegisztraciosKodGeneraloService
    {
        /// <summary>
        /// A valid code also sets the owner and the edition (Segedprogramok.CheckActivationCode).
        /// </summary>
        public bool AktivaloKodEllenorzese(string aktivaloKod) => Segedprogramok.CheckActivationCode(aktivaloKod);

        /// <summary>
        /// The registration data of this machine, marshalled and Base64-encoded.
        /// </summary>
        public string KodGeneralasa(string cegnev, string adoszam, string ev, ProgramVerzio programVerzio)
        {
            var adat = new RegisztraciosAdat
            {
                UniqueHWID = Segedprogramok.GetUniqueHwID(),
                Ev = ev,
                CegNev = cegnev,
                Adoszam = adoszam?.Replace("-", string.Empty),
                ProgramVersion = programVerzio
            };
            return Convert.ToBase64String(Segedprogramok.ConvertFromRegistrationDataToByte(adat));
        }
    }
}
