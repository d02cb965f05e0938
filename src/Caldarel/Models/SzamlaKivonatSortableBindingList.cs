/*
 * Registers the sortable columns of the download grid. Text columns use culture-sensitive
 * comparison, and nullable dates and amounts use Nullable.Compare, which puts nulls before any
 * value. The state sorts by its enum order, so states declared earlier come first.
 */
using System;

namespace Konverter.Caldarel.Models;

public class SzamlaKivonatSortableBindingList : SortableBindigList<SzamlaKivonat>
{
    static SzamlaKivonatSortableBindingList()
    {
        AddSortableProperty(o => o.SzamlaSorszam, (x, y) => string.Compare(x.SzamlaSorszam, y.SzamlaSorszam, StringComparison.CurrentCulture));
        AddSortableProperty(o => o.Partnernev, (x, y) => string.Compare(x.Partnernev, y.Partnernev, StringComparison.CurrentCulture));
        AddSortableProperty(o => o.Adotorzsszam, (x, y) => string.Compare(x.Adotorzsszam, y.Adotorzsszam, StringComparison.CurrentCulture));
        AddSortableProperty(o => o.KibocsatasDatuma, (x, y) => DateTime.Compare(x.KibocsatasDatuma, y.KibocsatasDatuma));
        AddSortableProperty(o => o.TeljesitesDatuma, (x, y) => Nullable.Compare(x.TeljesitesDatuma, y.TeljesitesDatuma));
        AddSortableProperty(o => o.BruttoVegosszeg, (x, y) => Nullable.Compare(x.BruttoVegosszeg, y.BruttoVegosszeg));
        AddSortableProperty(o => o.Allapot, (x, y) => x.Allapot.CompareTo(y.Allapot));
    }
}
