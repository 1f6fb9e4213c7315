/*
 * Tracks which container element belongs to each entry of the items control's Items, using a list
 * with one slot per item that stays null until a container is produced. A panel sets a cursor with
 * StartAt, then calls GenerateNext to get or create containers one index at a time, and then
 * PrepareItemContainer to bind each one to its item. Remove and RemoveAll hand containers back
 * through ClearContainerForItem. The two change handlers shift, insert or empty slots so that slot
 * positions keep matching item positions, and a Reset drops the list so that the next access
 * rebuilds it from the current item count.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace C1.Xaml.SpreadSheet
{
    public class C1ItemContainerGenerator
    {
        #region ctor
        /// <summary>
        /// The slot list is not built here; it is created on first use of Cache, so building the
        /// generator early costs nothing.
        /// </summary>
        public C1ItemContainerGenerator(C1ItemsControl itemsControl)
        {
            _itemsControl = itemsControl;
        }
        #endregion

        #region private

        /// <summary>
        /// Builds the list lazily with one null slot per item. Its length is fixed at the Items
        /// count at that moment and after that changes only through the two change handlers.
        /// </summary>
        List<DependencyObject> Cache
        {
            get
            {
                if(_cache == null)
                {
                    _cache = new List<DependencyObject>();
                    for(int i =0; i < _itemsControl.Items.Count; i++)
                    {
                        _cache.Add(null);
                    }
                }
                return _cache;
            }
        }
        #endregion

        #region public
        /// <summary>
        /// Reads _cache directly, so it never builds the list. It returns null before the first
        /// build and for any index outside the list.
        /// </summary>
        public DependencyObject ContainerFromIndex(int index)
        {
            if (_cache != null && index >= 0 && index < _cache.Count)
            {
                return _cache[index];
            }
            return null;
        }

        public DependencyObject ContainerFromItem(object item)
        {
            if(item == null)
            {
                return null;
            }
            // IndexOf finds the first equal entry, so when an item appears twice only the
            // container at its first position is returned.
            int index = _itemsControl.Items.IndexOf(item);
            if (index >= 0 && index < Cache.Count)
            {
                return Cache[index];
            }
            return null;
        }

        /// <summary>
        /// Matches by reference in a linear scan, and returns -1 when the element is not cached or
        /// is null while no slot holds null.
        /// </summary>
        public int IndexFromContainer(DependencyObject child)
        {
            for (int i = 0; i < Cache.Count; i++)
            {
                var element = Cache[i];
                if (element == child)
                {
                    return i;
                }
            }
            return -1;
        }
        
        public object ItemFromContainer(DependencyObject child)
        {
            int index = IndexFromContainer(child);
            if(index >= 0 && index < _itemsControl.Items.Count)
            {
                return _itemsControl.Items[index];
            }
            return null;
        }
        /// <summary>
        /// The shared cursor. StartAt sets it, and each successful GenerateNext call moves it
        /// forward by one index.
        /// </summary>
        GeneratorPosition _start;
        GeneratorDirection _generatorDirection;
        
        public GeneratorPosition GeneratorPositionFromIndex(int index)
        {
            if (index >= 0)
            {
                // The offset is always 0 and a negative index maps to position 0, so this converts
                // an index to a position and nothing more.
                return new GeneratorPosition(index, 0);
            }
            return new GeneratorPosition(0, 0);
        }
        
        /// <summary>
        /// Only records the cursor and direction. The returned object's Dispose does nothing, so
        /// disposing it does not reset the cursor.
        /// </summary>
        public IDisposable StartAt(GeneratorPosition start, GeneratorDirection generatorDirection, Boolean p)
        {
            _start = start;
            _generatorDirection = generatorDirection;
            return new Generator();
        }

        class Generator : IDisposable
        {
            public void Dispose()
            {
            }
        }
        
        public DependencyObject GenerateNext(out bool isNewlyRealized)
        {
            // Example: after StartAt at index 3, the first call returns the container for slot 3
            // and the next call returns the one for slot 4.
            var index = _start.Index;
            if (index >= 0 && index < _itemsControl.Items.Count)
            {
                // The cursor moves on before any of the three branches returns, so every branch
                // leaves it ready for the next index.
                _start = new GeneratorPosition(index + 1, 0);
                if (Cache[index] != null)
                {
                    isNewlyRealized = false;
                    return _cache[index];
                }
                else
                {
                    var item = _itemsControl.Items[index];
                    // An item that is its own container is cached as itself and reported as not
                    // newly realized, so the caller knows not to prepare a fresh element.
                    if (_itemsControl.IsItemItsOwnContainer(item))
                    {
                        isNewlyRealized = false;
                        _cache[index] = item as DependencyObject;
                        return item as DependencyObject;
                    }
                }
                // Only this path creates an element, and only this path sets isNewlyRealized to
                // true.
                var element = _itemsControl.GetContainerForItem();
                isNewlyRealized = true;
                Cache[index] = element;
                return element;
            }
            // Running past the last item ends a generation run with an exception instead of
            // returning null.
            throw new IndexOutOfRangeException();
        }
        
        public void PrepareItemContainer(DependencyObject child)
        {
            object item = null;
            // Looks up the element by reference. If it is not cached, item stays null and
            // PrepareContainerForItem still receives the element with a null item.
            for (int i = 0; i < Cache.Count; i ++)
            {
                var element = Cache[i];
                if (element == child)
                {
                    item = _itemsControl.Items[i];
                    break;
                }
            }
            _itemsControl.PrepareContainerForItem(child, item);
        }
        
        /// <summary>
        /// Clears the container at that position and empties its cache slot. The count argument is
        /// ignored.
        /// </summary>
        public void Remove(GeneratorPosition generatorPosition, int p)
        {
            // When the slot is empty or the index is out of range, both values are null and
            // ClearContainerForItem receives nulls.
            var element = ContainerFromIndex(generatorPosition.Index);
            var item = ItemFromContainer(element);
            _itemsControl.ClearContainerForItem(element, item);
            if (element != null)
            {
                // The slot is set to null rather than removed, so the indexes of later slots still
                // line up with Items.
                _cache[generatorPosition.Index] = null;
            }
        }

        public void RemoveAll()
        {
            if (_cache != null)
            {
                foreach (var element in _cache)
                {
                    if(element != null)
                    {
                        var item = ItemFromContainer(element);
                        _itemsControl.ClearContainerForItem(element, item);
                    }
                }
                // Dropping the list means the next access to Cache rebuilds it with empty slots
                // sized to the current item count.
                _cache = null;
            }
        }
        #endregion
        #region fields

        C1ItemsControl _itemsControl;
        List<DependencyObject> _cache;
        #endregion

        #region internal
        /// <summary>
        /// Called for changes coming from the panel. Each action moves one slot per changed item, so
        /// the cache stays in step with Items. Replace empties the slots so new containers are
        /// generated.
        /// </summary>
        internal void NotifyItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (_cache != null && e.NewStartingIndex >= 0 && e.NewStartingIndex <= _cache.Count)
                    {
                        // Example: with 5 slots and 3 items added at index 2, three null slots
                        // fill positions 2 to 4 and the old slot 2 moves to position 5.
                        _cache.InsertRange(e.NewStartingIndex, new DependencyObject[e.NewItems.Count]);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    if (_cache != null && e.OldStartingIndex >= 0 && e.OldStartingIndex < _cache.Count)
                    {
                        // Example: with 5 slots and 4 items removed from index 3, Math.Min(4, 2)
                        // removes just the last 2 slots.
                        _cache.RemoveRange(e.OldStartingIndex, Math.Min(e.OldItems.Count, _cache.Count - e.OldStartingIndex));
                    }
                    break;

                case NotifyCollectionChangedAction.Replace:
                    if (_cache != null && e.NewStartingIndex >= 0 && e.NewStartingIndex < _cache.Count)
                    {
                        for (int i = 0; i < e.NewItems.Count && e.NewStartingIndex + i < _cache.Count; i++)
                        {
                            _cache[e.NewStartingIndex + i] = null;
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Reset:
                    _cache = null;
                    break;
                // Move leaves the slots as they are.
                case NotifyCollectionChangedAction.Move:
                default:
                    break;
            }
        }

        /// <summary>
        /// Like NotifyItemsChanged, this inserts one slot per new item, but it keeps items that are
        /// DependencyObjects as their cached entry.
        /// </summary>
        internal void ItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (_cache != null && e.NewStartingIndex >= 0 && e.NewStartingIndex <= _cache.Count)
                    {
                        for (int i = 0; i < e.NewItems.Count; i++)
                        {
                            // An item that is not a DependencyObject is stored as null because of
                            // the as cast, and so gets a container generated later.
                            _cache.Insert(e.NewStartingIndex + i, e.NewItems[i] as DependencyObject);
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    if (_cache != null && e.OldStartingIndex >= 0 && e.OldStartingIndex < _cache.Count)
                    {
                        for (int i = 0; i < e.OldItems.Count && e.OldStartingIndex < _cache.Count; i++)
                        {
                            // Removes at the same index each pass because the later slots shift
                            // down, and it stops early if the list runs out.
                            _cache.RemoveAt(e.OldStartingIndex);
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Reset:
                    _cache = null;
                    break;
                // Unlike NotifyItemsChanged, Replace leaves the slots untouched here, so a
                // replaced item's old container stays cached at that index.
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                default:
                    break;
            }
        }
        #endregion
    }
}
