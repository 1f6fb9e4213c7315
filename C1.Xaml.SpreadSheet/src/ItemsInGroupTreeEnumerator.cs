/*
 * Walks a tree of collection view groups depth first and yields the leaf items in order, either
 * all of them or, in FirstInGroupItems mode, only the first item of each leaf group. Each level
 * holds one nested enumerator for its current child group and moves to the next non-empty child
 * when that one runs out. While it walks, FillCurrentGroupIndexes can report the path of child
 * indexes that leads to the current item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.Xaml.SpreadSheet
{
    internal class ItemsInGroupTreeEnumerator : IEnumerator<object>
    {
        public enum EnumerationMode
        {
            All, FirstInGroupItems
        }

        readonly IList _items;
        readonly bool _itemsAreGroups;
        readonly EnumerationMode _enumerationMode;

        /// <summary>
        /// Null at the leaf level, where _items holds plain items and _curChildIdx indexes them;
        /// above it, _curChildIdx indexes the child group this enumerator walks.
        /// </summary>
        ItemsInGroupTreeEnumerator _curChildGroupsEnumerator;
        int _curChildIdx = -1;
        object _current;

        EnumerationState _enumerationState;
        
        public ItemsInGroupTreeEnumerator(IList items, bool itemsAreGroups, EnumerationMode enumerationMode)
        {
            _items = items;
            _itemsAreGroups = itemsAreGroups;
            _enumerationMode = enumerationMode;
        }

        public object Current
        {
            get { return _current; }
        }

        public bool MoveNext()
        {
            // On the first call over groups, MoveToNextEnumerator already sets Current to the
            // first item of the first non-empty group, so this call returns at once; if there is
            // no such group, enumeration ends with false.
            if (_enumerationState == EnumerationState.NotStarted)     //only the time at start
            {
                _enumerationState = EnumerationState.Started;

                if (_itemsAreGroups)       //check the groups have subitems as they surely can be empty groups
                {
                    MoveToNextEnumerator();
                    if (_curChildGroupsEnumerator == null)
                    {
                        _enumerationState = EnumerationState.Finished;
                        return false;
                    }
                    return true;
                }
            }

            // When the current child group runs out, the next non-empty group is found, and that
            // group's first item is already in Current.
            if (_curChildGroupsEnumerator != null)
            {
                if (_curChildGroupsEnumerator.MoveNext())
                {
                    _current = _curChildGroupsEnumerator.Current;
                }
                else
                {
                    MoveToNextEnumerator();
                    if (_curChildGroupsEnumerator == null)
                    {
                        _enumerationState = EnumerationState.Finished;
                    }
                }
            }
            else
            {
                _curChildIdx++;
                // FirstInGroupItems caps the leaf count at one: a leaf group of 3 items yields
                // only index 0, and an empty list finishes at once.
                var itemCount = _enumerationMode == EnumerationMode.FirstInGroupItems ? Math.Min(1, _items.Count) : _items.Count;
                if (_curChildIdx < itemCount)
                {
                    _current = _items[_curChildIdx];
                }
                else
                {
                    _current = null;
                    _enumerationState = EnumerationState.Finished;
                }
            }

            // True only while items remain; once finished, further calls keep returning false.
            return _enumerationState == EnumerationState.Started;
        }

        public void Reset()
        {
            _curChildGroupsEnumerator = null;
            _curChildIdx = -1;
            _current = null;

            _enumerationState = EnumerationState.NotStarted;
        }

        /// <summary>
        /// Appends the child group index at each level, top level first, and stops at the leaf
        /// level, which has no child enumerator. For an item in the third top group and its first
        /// subgroup the list gets [2, 0].
        /// </summary>
        public void FillCurrentGroupIndexes(IList<int> indexList)
        {
            if (_curChildGroupsEnumerator != null)
            {
                indexList.Add(_curChildIdx);
                _curChildGroupsEnumerator.FillCurrentGroupIndexes(indexList);
            }
        }

        void IDisposable.Dispose()
        {
            Reset();
        }

        /// <summary>
        /// Skips entries that are not groups, groups with no items, and groups whose nested
        /// enumerator yields nothing. Each nested enumerator treats its items as groups unless its
        /// group is bottom level, and it keeps the same mode.
        /// </summary>
        void MoveToNextEnumerator()
        {
            _curChildIdx++;
            while (_curChildIdx < _items.Count)
            {
                _curChildGroupsEnumerator = null;
                var group = _items[_curChildIdx] as CollectionViewGroup;
                if (group != null && group.ItemCount > 0)
                {
                    _curChildGroupsEnumerator = new ItemsInGroupTreeEnumerator(group.Items, !group.IsBottomLevel, _enumerationMode);
                    if (_curChildGroupsEnumerator.MoveNext())
                    {
                        _current = _curChildGroupsEnumerator.Current;
                        return;
                    }
                }
                _curChildIdx++;
            }

            _curChildGroupsEnumerator = null;
            _current = null;
        }
    }
}
