/*
 * Joins taxpayerId, vatCode and countyCode with no separator and skips null parts: "12345678", "2"
 * and "41" give "12345678241". A null taxpayerId counts as empty, and if all three parts are null
 * the result is null.
 */
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel;

public class CaldarelUtilities
{
    public static string TaxNumberTypeToString(TaxNumberType taxNumber)
    {
        string result = taxNumber.taxpayerId;
        if (taxNumber.vatCode != null)
        {
            result += taxNumber.vatCode;
        }

        if (taxNumber.countyCode != null)
        {
            result += taxNumber.countyCode;
        }

        return result;
    }
}
