using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet
{
    partial class C1CollectionView
    {
        //-----------------------------------------------------------------------
        //
        //  Public Properties - ICollectionView
        //
        //-----------------------------------------------------------------------

        #region ICollectionView

        /// <summary>
        /// Gets the ordinal position of the current item in the view.
        /// </summary>
        public int CurrentPosition
        {
            get
            {
                return _currentPos;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current item is beyond the end of the view.
        /// </summary>
        public bool IsCurrentAfterLast
        {
            get
            {
                int count = CountCore;
                // An empty view counts as both before first and after last.
                return count == 0 || _currentPos >= count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current item is before the beginning of the view.
        /// </summary>
        public bool IsCurrentBeforeFirst
        {
            get
            {
                return _currentPos < 0 || CountCore == 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether more items can be loaded; always false.
        /// </summary>
        public bool HasMoreItems
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Incremental loading is not supported.
        /// </summary>
        /// <param name="count">The number of items to load.</param>
        /// <exception cref="NotSupportedException"/>
        public IAsyncOperation<LoadMoreItemsResult> LoadMoreItemsAsync(uint count)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the specified item to be the current item in the view.
        /// </summary>
        /// <param name="item">The item to set as the current item.</param>
        /// <returns>true if the resulting current item is within the view; otherwise, false.</returns>
        public bool MoveCurrentTo(object item)
        {
            // An item not in the view gives -1, which moves current before the first item.
            return MoveCurrentToPositionCore(IndexOf(item));
        }

        /// <summary>
        /// Sets the first item in the view as the current item.
        /// </summary>
        /// <returns>true if the resulting current item is within the view; otherwise, false.</returns>
        public bool MoveCurrentToFirst()
        {
            return MoveCurrentToPositionCore(0);
        }

        /// <summary>
        /// Sets the last item in the view as the current item.
        /// </summary>
        /// <returns>true if the resulting current item is within the view; otherwise, false.</returns>
        public bool MoveCurrentToLast()
        {
            // On an empty view this targets -1, that is, before the first item.
            return MoveCurrentToPositionCore(CountCore - 1);
        }

        /// <summary>
        /// Sets the item after the current item in the view as the current item.
        /// </summary>
        /// <returns>true if the resulting current item is within the view; otherwise, false.</returns>
        public bool MoveCurrentToNext()
        {
            int position = CurrentPosition + 1;
            // Stepping from the last item to count (after last) is allowed; stepping further
            // returns false without raising any event.
            return position <= CountCore && MoveCurrentToPositionCore(position);
        }

        /// <summary>
        /// Sets the item at the specified index to be the current item in the view.
        /// </summary>
        /// <param name="index">The index of the item to move to.</param>
        /// <returns>true if the resulting current item is within the view; otherwise, false.</returns>
        public bool MoveCurrentToPosition(int index)
        {
            return MoveCurrentToPositionCore(index);
        }

        /// <summary>
        /// Sets the item before the current item in the view as the current item.
        /// </summary>
        /// <returns>true if the resulting current item is within the view; otherwise, false.</returns>
        public bool MoveCurrentToPrevious()
        {
            int position = CurrentPosition - 1;
            // Stepping from the first item to -1 (before first) is allowed; stepping further
            // returns false without raising any event.
            return position >= -1 && MoveCurrentToPositionCore(position);
        }

        /// <summary>
        /// Gets a value indicating whether the view supports grouping.
        /// </summary>
        public bool CanGroup
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the view supports sorting.
        /// </summary>
        public bool CanSort
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the collection of System.Collections.ObjectModel.GroupDescription objects
        /// that describe how the items in the collection are grouped in the view.
        /// </summary>
        public ObservableCollection<GroupDescription> GroupDescriptions
        {
            get
            {
                return _groupDescriptions;
            }
        }

        /// <summary>
        /// Gets the collection of sort descriptions that describe how the items
        /// in the collection are sorted in the view.
        /// </summary>
        public SortDescriptionCollection SortDescriptions
        {
            get 
            {
                return _sortDescriptions;
            }
        }

        #endregion

    //-----------------------------------------------------------------------
    //
    //  Nested Types
    //
    //-----------------------------------------------------------------------

    #region Nested Types

    // class to support IDisposable for DeferRefresh()
    private class DeferNotifications : IDisposable
    {
        C1CollectionView _view;
        object _currentItem;

        internal DeferNotifications(C1CollectionView view)
        {
            _view = view;        
            // The item current at entry is looked up again after the deferred refresh; if it is
            // gone, MoveCurrentTo moves current before the first item.
            _currentItem = _view.CurrentItem;
            _view._refreshDeferred++;
        }

        public void Dispose()
        {
            _view._refreshDeferred--;
            // Only the outermost Dispose rebuilds, and only if a refresh was requested while
            // deferred.
            if (_view._refreshDeferred <= 0 && _view.NeedsRefresh)
            {
                _view.Refresh();
                if (_currentItem != null)
                {
                    _view.MoveCurrentTo(_currentItem);
                }
            }
        }
    }

    #endregion

    }
}
