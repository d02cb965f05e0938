/*
 * Declares only a constructor that forwards its arguments, so all reading and importing comes from
 * UniCreditCamImporter.
 */
using Konverter.Data;
using System;

namespace Konverter.Bank.Importers
{
    public class RaiffeisenXmlImporter : UniCreditCamImporter
    {
        public RaiffeisenXmlImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        { }
    }
}
