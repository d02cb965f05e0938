/*
 * Lets a grid sort a binding list by named properties. Subclasses register one comparer per
 * property in their static constructors. Because the dictionary is a static field of a generic
 * class, each element type T has its own set. ApplySortCore reorders the items in place with the
 * chosen comparer and raises one Reset notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Konverter.Caldarel.Models;

/// <summary>
/// A binding list a grid can sort by the properties registered with AddSortableProperty.
/// </summary>
public class SortableBindigList<T> : BindingList<T>
{
    private static readonly Dictionary<string, Comparison<T>> rendezok = new Dictionary<string, Comparison<T>>();
    private bool rendezett;
    private ListSortDirection irany;
    private PropertyDescriptor rendezoTulajdonsag;

    protected static void AddSortableProperty<TProp>(Expression<Func<T, TProp>> property, Comparison<T> comparer)
    {
        // A property access wrapped in a conversion arrives as a unary expression, so its operand
        // is unwrapped to reach the member name.
        var member = property.Body as MemberExpression ?? (MemberExpression)((UnaryExpression)property.Body).Operand;
        rendezok[member.Member.Name] = comparer;
    }

    protected override bool SupportsSortingCore => true;
    protected override bool IsSortedCore => rendezett;
    protected override ListSortDirection SortDirectionCore => irany;
    protected override PropertyDescriptor SortPropertyCore => rendezoTulajdonsag;

    protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
    {
        // Properties with no registered comparer are ignored, and the list and its sort state stay
        // as they were.
        if (!rendezok.TryGetValue(prop.Name, out var rendezo))
            return;
        var lista = Items.ToList();
        // Descending order swaps the comparer's arguments. List.Sort is not stable, so items that
        // compare equal may change places.
        lista.Sort(direction == ListSortDirection.Ascending ? rendezo : (x, y) => rendezo(y, x));
        // Change events are muted while the items are rebuilt one by one, and a single Reset is
        // raised at the end.
        RaiseListChangedEvents = false;
        Items.Clear();
        lista.ForEach(Items.Add);
        RaiseListChangedEvents = true;
        rendezett = true;
        irany = direction;
        rendezoTulajdonsag = prop;
        OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
    }

    protected override void RemoveSortCore()
    {
        // Only the sort state is cleared; the items keep their sorted order.
        rendezett = false;
        rendezoTulajdonsag = null;
    }
}
