/*
 * Pairs the value accessor for one grouping level with the equality comparer for that level; the
 * group tree reads group names through the accessor and keys its per-level group hash table with
 * the comparer.
 */
using System.Collections;

namespace C1.Xaml.SpreadSheet
{
    internal class GroupDataAccessInfo
    {
        readonly ValueAccessorBase _valueAccessor;
        readonly IEqualityComparer _equalityComparer;

        public GroupDataAccessInfo(ValueAccessorBase valueAccessor, IEqualityComparer equalityComparer)
        {
            _valueAccessor = valueAccessor;
            _equalityComparer = equalityComparer;
        }

        public ValueAccessorBase ValueAccessor
        {
            get { return _valueAccessor; }
        }

        public IEqualityComparer EqualityComparer
        {
            get { return _equalityComparer; }
        }
    }
}
