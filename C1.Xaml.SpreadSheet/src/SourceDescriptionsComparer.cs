/*
 * Orders items by the view's sort descriptions, one value accessor per description, and compares
 * those values with the default object comparer. The first description whose values differ
 * decides, and a descending direction flips the sign. Each item's values are read once and cached
 * until UncachedMode is called.
 */
using System.Collections;
using System.Collections.Generic;

namespace C1.Xaml.SpreadSheet
{
    class SourceDescriptionsComparer : IComparer<object>
    {
        readonly IComparer _comparer;
        readonly SortDescriptionCollection _sortDescriptions;
        readonly ValueAccessorBase[] _valueAccessors;

        /// <summary>
        /// Keyed by the item itself, so the key lookups use the item's own equality.
        /// </summary>
        Dictionary<object, object[]> _valueCache = new Dictionary<object, object[]>();

        public SourceDescriptionsComparer(C1CollectionView view)
        {
            _comparer = Comparer<object>.Default;
            _sortDescriptions = view.SortDescriptions;

            _valueAccessors = new ValueAccessorBase[_sortDescriptions.Count];
            for (int ii = 0; ii < _valueAccessors.Length; ii++)
            {
                string propertyName = _sortDescriptions[ii].PropertyName;
                _valueAccessors[ii] = ValueAccessorBase.GetValueAccessor(propertyName);
            }
        }

        /// <summary>
        /// After this, GetValues reads every value anew on each call and stores nothing.
        /// </summary>
        public void UncachedMode()
        {
            _valueCache.Clear();
            _valueCache = null;
        }

        public int Compare(object x, object y)
        {
            int result = 0;
            int count = _valueAccessors.Length;
            var vals1 = GetValues(x);
            var vals2 = GetValues(y);
            for (int ii = 0; ii < count; ii++)
            {
                result = _comparer.Compare(vals1[ii], vals2[ii]); 
                if (result != 0)
                {
                    // For a descending key with values 3 and 5, the default comparer gives a
                    // negative result, which becomes positive, so 5 sorts before 3.
                    return _sortDescriptions[ii].Direction == ListSortDirection.Descending ? -result : result;
                }
            }

            return 0;
        }

        object[] GetValues(object item)
        {
            if (item == null)
            {
                // A null item gets an array of nulls and is never cached, because a dictionary key
                // cannot be null.
                return new object[_valueAccessors.Length];
            }
            object[] result;
            if (_valueCache == null || !_valueCache.TryGetValue(item, out result))
            {
                int count = _valueAccessors.Length;
                result = new object[count];
                for (int ii = 0; ii < count; ii++)
                {
                    result[ii] = _valueAccessors[ii].ReadValue(item);
                }
                if (_valueCache != null)
                {
                    _valueCache[item] = result;
                }
            }
            return result;
        }
    }
}
