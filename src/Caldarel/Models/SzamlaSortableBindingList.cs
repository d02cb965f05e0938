/*
 * Registers the sortable invoice grid columns: text with culture-sensitive comparison, issue date,
 * completion date with nulls first, and gross total.
 */
using System;

namespace Konverter.Caldarel.Models;

public class SzamlaSortableBindingList : SortableBindigList<Szamla>
{
    static SzamlaSortableBindingList()
    {
        AddSortableProperty(o => o.Sorszam, (x, y) => string.Compare(x.Sorszam, y.Sorszam, StringComparison.CurrentCulture));
        AddSortableProperty(o => o.Partnernev, (x, y) => string.Compare(x.Partnernev, y.Partnernev, StringComparison.CurrentCulture));
        AddSortableProperty(o => o.Partnerkod, (x, y) => string.Compare(x.Partnerkod, y.Partnerkod, StringComparison.CurrentCulture));
        AddSortableProperty(o => o.KibocsatasDatuma, (x, y) => DateTime.Compare(x.KibocsatasDatuma, y.KibocsatasDatuma));
        AddSortableProperty(o => o.TeljesitesDatuma, (x, y) => Nullable.Compare(x.TeljesitesDatuma, y.TeljesitesDatuma));
        AddSortableProperty(o => o.BruttoOsszesen, (x, y) => decimal.Compare(x.BruttoOsszesen, y.BruttoOsszesen));
    }
}
