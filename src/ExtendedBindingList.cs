/*
 * Keeps every item in a private master list and shows in the BindingList base only those the
 * filter passes, in the same relative order. The overridden insert, remove, set and clear hooks
 * update both lists; Refresh rebuilds the visible part from the master list, and sorting reorders
 * the master list and then refreshes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Konverter
{
    /// <summary>
    /// BindingList with a row filter and sorting. The list itself (Count, indexer, enumeration,
    /// bound grids) holds only the items the Filter lets through; the rest are kept aside and
    /// come back when the filter changes or is cleared (null).
    /// </summary>
    public class ExtendedBindingList<T> : BindingList<T>
    {
        /// <summary>
        /// Master list of all items; after each Refresh the base list is its filtered subsequence.
        /// </summary>
        private readonly List<T> osszes = new List<T>();
        private Func<T, bool> filter;
        private PropertyDescriptor rendezoTulajdonsag;
        private ListSortDirection irany;

        public Func<T, bool> Filter
        {
            get => filter;
            set
            {
                filter = value;
                Refresh();
            }
        }

        /// <summary>
        /// Applies the filter again, e.g. after items were edited.
        /// </summary>
        public void Refresh()
        {
            // Events are off while rebuilding so a bound grid gets one reset instead of a change
            // per item; the earlier setting is restored, not forced to true.
            bool esemenyek = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            // The base calls bypass the overrides below, so the master list stays untouched.
            base.ClearItems();
            foreach (var elem in osszes.Where(Lathato))
                base.InsertItem(Count, elem);
            RaiseListChangedEvents = esemenyek;
            ResetBindings();
        }

        private bool Lathato(T elem) => filter == null || filter(elem);

        protected override void InsertItem(int index, T item)
        {
            // Visible index maps to a master position: with master [a,b,c], b hidden and visible
            // [a,c], inserting x at 1 finds c at master index 2, giving [a,b,x,c]; an index at or
            // past Count appends.
            osszes.Insert(index < Count ? osszes.IndexOf(this[index]) : osszes.Count, item);
            if (Lathato(item))
                base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // Remove matches by equality and takes the first equal entry in the master list.
            osszes.Remove(this[index]);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            osszes[osszes.IndexOf(this[index])] = item;
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            osszes.Clear();
            base.ClearItems();
        }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => rendezoTulajdonsag != null;
        protected override PropertyDescriptor SortPropertyCore => rendezoTulajdonsag;
        protected override ListSortDirection SortDirectionCore => irany;

        /// <summary>
        /// OrderBy is stable, so equal values keep their prior order; hidden items are sorted too
        /// and appear in place once the filter lets them through.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            var rendezett = direction == ListSortDirection.Ascending
                ? osszes.OrderBy(x => prop.GetValue(x)).ToList()
                : osszes.OrderByDescending(x => prop.GetValue(x)).ToList();
            osszes.Clear();
            osszes.AddRange(rendezett);
            rendezoTulajdonsag = prop;
            irany = direction;
            Refresh();
        }

        protected override void RemoveSortCore()
        {
            // Only the sort marker is cleared; the master list keeps the sorted order.
            rendezoTulajdonsag = null;
        }
    }
}
