/*
 * Reads an import file from a path and yields payment-mode and currency lookups plus Szamla items
 * in a date range. SzamlakLekerese takes dictionaries of exactly the types that the two getters
 * return.
 */
using System;
using System.Collections.Generic;
using Konverter.Data;
namespace Konverter.Caldarel.Services.Interfaces
{
    public interface ISzamlaImportFajlBeolvasoService
    {
        int FajlBeolvasasa(string utvonal);
        Dictionary<string, FizetesModTipus> FizetesiModokLekerese();
        Dictionary<string, string> DevizanemekLekerese();
        List<Szamla> SzamlakLekerese(DateTime tol, DateTime ig, Dictionary<string, FizetesModTipus> fizetesiModok, Dictionary<string, string> devizanemek);
    }
}
