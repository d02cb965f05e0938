/*
 * Adds no behaviour of its own: reading and importing are inherited from UniCreditCamImporter,
 * with the same constructor arguments.
 */
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using System;

namespace Konverter.Bank.Importers
{
    public class PolgariBankXmlImporter : UniCreditCamImporter
    {
        public PolgariBankXmlImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram)
        {
        }
    }
}
