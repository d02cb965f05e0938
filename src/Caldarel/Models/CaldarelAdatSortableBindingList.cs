/*
 * The static constructor runs once for the type and pairs each of seven ICaldarelAdat property
 * selectors with a comparison delegate through AddSortableProperty of the SortableBindigList base.
 */
using System;
using Konverter.Data;

namespace Konverter.Caldarel.Models;

public class CaldarelAdatSortableBindingList
    : SortableBindigList<ICaldarelAdat>
{
    static CaldarelAdatSortableBindingList()
    {
        // String columns compare with CurrentCulture, so their order follows the running thread's
        // culture and can differ between machines with different culture settings.
        AddSortableProperty(o => o.SzamlaSorszam, delegate(ICaldarelAdat x, ICaldarelAdat y) { return string.Compare(x.SzamlaSorszam, y.SzamlaSorszam, StringComparison.CurrentCulture); });
        AddSortableProperty(o => o.PartnerAdoszam, delegate(ICaldarelAdat x, ICaldarelAdat y)
        {
            return string.Compare(x.PartnerAdoszam, y.PartnerAdoszam, StringComparison.CurrentCulture);
        });
        AddSortableProperty(o => o.Partnernev,
            delegate(ICaldarelAdat x, ICaldarelAdat y) { return string.Compare(x.Partnernev, y.Partnernev, StringComparison.CurrentCulture); });
        AddSortableProperty(o => o.TeljesitesDatuma, delegate(ICaldarelAdat x, ICaldarelAdat y)
        {
            // Nullable.Compare places rows with no TeljesitesDatuma before any row that has one.
            return Nullable.Compare(x.TeljesitesDatuma, y.TeljesitesDatuma);
        });
        AddSortableProperty(o => o.KibocsatasDatuma,
            delegate(ICaldarelAdat x, ICaldarelAdat y) { return DateTime.Compare(x.KibocsatasDatuma, y.KibocsatasDatuma); });
        AddSortableProperty(o => o.BruttoVegosszeg,
            delegate(ICaldarelAdat x, ICaldarelAdat y) { return decimal.Compare(x.BruttoVegosszeg, y.BruttoVegosszeg); });
        AddSortableProperty(o => o.Devizanem,
            delegate(ICaldarelAdat x, ICaldarelAdat y) { return string.Compare(x.Devizanem, y.Devizanem, StringComparison.CurrentCulture); });
    }
}
