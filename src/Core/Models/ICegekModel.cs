/*
 * Describes the company model. Each setter switches one kind of automatic download on or off for a
 * whole list of Ceg entries, alongside status getters.
 */
using Konverter.Data.Entities;
using System.Collections.Generic;

namespace Konverter.Core.Models
{
    public interface ICegekModel
    {
        bool AutomataLetoltesWorkerFut { get; }
        List<string> ProblemasCegek { get; }
        void AutomataPenztargepAdatLetoltesBeallitasa(List<Ceg> selectedCompanies, bool value);
        void AutomataBejovoSzamlaLetoltesBeallitasa(List<Ceg> selectedCompanies, bool value);
        void AutomataKimenoSzamlaLetoltesBeallitasa(List<Ceg> selectedCompanies, bool value);
    }
}
