/*
 * Holds two ICaldarelAdat lists, the downloaded one and the one to process, plus a settable
 * predicate. It offers adding to and removing from the second list, setting a CaldarelAdatAllapot
 * on a list, deleting, reloading, and saving a list to CSV or XML at a path.
 */
using System;
using System.Collections.Generic;
using Konverter.Data;
using Konverter.Data.Entities;
namespace Konverter.Caldarel.Models
{
    public interface ICaldarelAdatokKezeleseModel
    {
        bool KimenoSzamlaFeldolgozas { get; }
        Ceg Ceg { get; }
        KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }
        CaldarelAdatSortableBindingList LetoltottCaldarelAdatok { get; }
        CaldarelAdatSortableBindingList FeldolgozandoCaldarelAdatok { get; }
        Func<ICaldarelAdat, bool> SzuresiFeltetel { get; set; }
        (bool, List<ICaldarelAdat>) HozzaadFeldolgozandoCaldarelAdatokhoz(List<ICaldarelAdat> caldarelAdat);
        void EltavolitFeldolgozandoCaldarelAdatokbol(List<ICaldarelAdat> caldarelAdat);
        void FrissitLetoltottCaldarelAdatok();
        void TorolCaldarelAdatok();
        void ModositAllapot(List<ICaldarelAdat> caldarelAdatok, CaldarelAdatAllapot allapot);
        void MentCsvFormatumban(List<ICaldarelAdat> caldarelAdatok, string utvonal);
        void MentXmlFormatumban(List<ICaldarelAdat> caldarelAdatok, string utvonal);
        void UjratoltFeldolgozatlanAllaputCaldarelAdatok();
    }
}
