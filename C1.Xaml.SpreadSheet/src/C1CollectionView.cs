using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Data;
using System.Globalization;
using Windows.UI.Xaml;


namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Defines CollectionView class.
    /// </summary>
    public partial class C1CollectionView : IObservableVector<object>, IEditableCollectionView, IList<object>, ICollection<object>, IEnumerable<object>, IEnumerable, INotifyPropertyChanged
    {
        //-----------------------------------------------------------------------
        //
        //  Public Methods
        //
        //-----------------------------------------------------------------------

        #region Public Methods

        /// <summary>
        /// Enters a defer cycle that you can use to merge changes to the view and delay automatic refresh.
        /// </summary>
        /// <returns>
        /// An System.IDisposable object that you can use to dispose of the calling object.
        /// </returns>
        public IDisposable DeferRefresh()
        {
            // Each returned object raises the defer count by one, and disposing it lowers the
            // count again. Nested calls therefore merge into a single rebuild, which happens only
            // when the outermost one is disposed and a refresh was requested in the meantime.
            return new DeferNotifications(this);
        }

        /// <summary>
        /// Re-creates the view.
        /// </summary>
        public void Refresh()
        {
            // This rebuilds at once even inside a defer cycle, and it clears the pending-refresh
            // flag, so the later Dispose does not rebuild a second time.
            RefreshInternal();
        }

        #endregion

        #region IEditableCollectionView Members

        /// <summary>
        /// Gets a value indicating whether a new item can be added to the collection.
        /// </summary>
        public bool CanAddNew
        {
            get
            {
                // AddNew needs both a writable, resizable source list and an item type with a
                // parameterless constructor, because the new item is created through Activator.
                return IsEditableSource && GetItemType() != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an item can be removed from the collection.
        /// </summary>
        public bool CanRemove
        {
            get
            {
                return IsEditableSource;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an add transaction is in progress.
        /// </summary>
        public bool IsAddingNew
        {
            get
            {
                return _addingItem != null;
            }
        }

        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        /// <returns>The new item.</returns>
        public object AddNew()
        {
            return AddNewCore();
        }

        /// <summary>
        /// Ends the add transaction and discards the pending new item.
        /// </summary>
        public void CancelNew()
        {
            // Cancelling removes the pending item from the source; RemoveAtCore clears _addingItem
            // once it finds the item in the source list.
            if (_addingItem != null)
            {
                RemoveCore(_addingItem);
            }
        }

        /// <summary>
        /// Ends the add transaction and saves the pending new item.
        /// </summary>
        public void CommitNew()
        {
            FinalizeNewOrEdit(false, false);
        }

        /// <summary>
        /// Begins an edit transaction of the specified item.
        /// </summary>
        /// <param name="item">The item to edit.</param>
        public void EditItem(object item)
        {
            // Calling this again for the item already under an add or edit transaction is ignored,
            // so that transaction is not committed by the call below.
            if (item == null || item == (_addingItem ?? _editingItem))
            {
                return;
            }

            CheckCanEdit();

            // Committing first keeps at most one add or edit transaction open, and the earlier
            // item ends its edit before this one begins.
            CommitPendingChanges();   // commit any open AddNew or EditItem positions

            _editingItem = item;
            var editable = item as IEditableObject;
            if (editable != null)
            {
                editable.BeginEdit();
            }
        }

        /// <summary>
        /// Ends the edit transaction and saves the pending changes.
        /// </summary>
        public void CommitEdit()
        {
            FinalizeNewOrEdit(true, false);
        }

        /// <summary>
        /// Ends the edit transaction and, if possible, restores the original value to the item.
        /// </summary>
        public void CancelEdit()
        {
            FinalizeNewOrEdit(true, true);
        }

        /// <summary>
        /// Gets a value indicating whether the collection view can discard pending changes.
        /// </summary>
        public bool CanCancelEdit
        {
            get
            {
                // Only IEditableObject items can restore their values; for other items CancelEdit
                // just ends the transaction and leaves the changes in place.
                return _editingItem is IEditableObject;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an edit transaction is in progress.
        /// </summary>
        public bool IsEditingItem
        {
            get
            {
                return _editingItem != null;
            }
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  Public Properties
        //
        //-----------------------------------------------------------------------

        #region Public Properties

        /// <summary>
        /// Gets or sets culture info associated with the view.
        /// </summary>
        public System.Globalization.CultureInfo Culture
        {
            get
            {
                // With no explicit culture, the view follows the current culture each time this is
                // read.
                return _culture ?? System.Globalization.CultureInfo.CurrentCulture;
            }

            set
            {
                if (_culture != value)
                {
                    _culture = value;
                    // Culture only affects sorting and grouping, so a view without either skips
                    // the rebuild.
                    if (NeedsRowsetTransformation || IsGrouping)
                    {
                        RefreshOrDefer();  // local sort uses Culture
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether filtering of items in the collection is supported.
        /// </summary>
        public bool CanFilter
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the Predicate delegate to execute on items in the underlying source collection.
        /// </summary>
        public Predicate<object> Filter
        {
            get
            {
                return _filter;
            }

            set
            {
                // Delegate equality is used here, so assigning an equal delegate (same method and
                // target) does not trigger a refresh.
                if (_filter != value)
                {
                    _filter = value;
                    RefreshOrDefer();
                }
            }
        }

        // return true if item passes the filter (always true if there is no filter)
        ///<summary>
        /// Determines whether a specified item belongs to the collection view.
        ///</summary>
        ///<returns>
        /// true if the collection contains the specified item; false otherwise.
        ///</returns>
        ///<param name="item">The item.</param>
        public bool PassesFilter(object item)
        {
            // CanFilter is always true here, so the result depends only on whether a filter is set
            // and what it returns.
            return !CanFilter || Filter == null || Filter(item);
        }

        /// <summary>
        /// Gets or sets the System.Collections.IComparer to use for sorting.
        /// </summary>
        public IComparer<object> CustomSort
        {
            get
            {
                return _customSort;
            }

            set
            {
                if (_customSort != value)
                {
                    _customSort = value;
                    // A custom comparer and sort descriptions exclude each other. Clearing the
                    // descriptions raises their change handler, which refreshes, so only one
                    // rebuild is done.
                    if (_customSort != null)
                    {
                        if (SortDescriptions.Count > 0)
                        {
                            // can't have both custom sort and sort descriptions
                            SortDescriptions.Clear();
                            // no need to refresh, SortDescriptions.Clear above causes refresh.
                        }
                        else
                        {
                            RefreshOrDefer();
                        }
                    }
                    else
                    {
                        // switching off custom sort
                        RefreshOrDefer();
                    }
                }
            }
        }

        IList ActualSourceList
        {
            get
            {
                return _actualSourceList;
            }
        }

        internal IList ExposedList
        {
            get
            {
                return _exposedList;
            }
        }

        List<object> ExposedCache
        {
            get
            {
                // This is only valid while a filter or sort is active; otherwise _exposedCache is
                // null and the exposed list is the source list itself.
                Debug.Assert(_exposedCache != null);
                return _exposedCache;
            }
        }

        SourceCollectionKind SourceKind
        {
            get
            {
                return _sourceKind;
            }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the collection.
        /// </summary>
        protected object SyncRoot
        {
            get
            {
                // The source's own sync object is used when the source is an ICollection, so
                // callers share its lock; otherwise the source object itself serves as the lock.
                ICollection col = SourceCollection as ICollection;
                if (col != null)
                {
                    return col.SyncRoot;
                }
                else
                {
                    return SourceCollection;
                }
            }
        }

        // true if the two layers are different
        bool NeedsRowsetTransformation
        {
            get
            {
                // When this is false, the exposed list is the same object as the live source list
                // and no copy is kept.
                return HasLocalSort || HasLocalFilter;
            }
        }

        // items in the exposed list are not in the same order as in the source list
        bool IsReordered
        {
            get
            {
                // Grouping also reorders, because items are exposed group by group, so source
                // indexes cannot be passed through unchanged.
                return NeedsRowsetTransformation || IsGrouping;
            }
        }

        // true if Refresh needs to be called
        bool NeedsRefresh
        {
            get
            {
                return GetFlag(Flags.NeedsRefresh);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the view contains no items.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // CountCore includes a pending new item, so a view that holds only an AddNew item
                // is not empty.
                return CountCore == 0;
            }
        }

        // true if refreshes are being deferred
        bool IsRefreshDeferred
        {
            get
            {
                return _refreshDeferred > 0;
            }
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  Refresh Methods
        //
        //-----------------------------------------------------------------------

        #region Refresh Methods

        /// <summary>
        /// Refresh view unless refreshes are being deferred.
        /// </summary>
        protected void RefreshOrDefer()
        {
            // Inside a defer cycle only a flag is set; DeferNotifications.Dispose performs the
            // rebuild once the count drops to zero.
            if (IsRefreshDeferred)
            {
                SetFlag(Flags.NeedsRefresh, true);
            }
            else
            {
                RefreshInternal();
            }
        }

        internal void RefreshInternal()
        {
            // The flag is cleared only after the rebuild, so a refresh that throws leaves it
            // pending.
            RefreshOverride();
            SetFlag(Flags.NeedsRefresh, false);
        }

        ///<summary>
        /// Refreshes the view deferring is not allowed.
        ///</summary>
        protected void RefreshOverride()
        {
            // The old comparer is dropped first so a stale one is never used when no sort remains;
            // GetTransformedList sets a new one when sorting.
            _actualComparer = null;

            // Currency is captured before the rebuild so the property notifications at the end
            // compare against the old state.
            var oldState = new ViewCurrencyState(this);
            // Only non-cancellable CurrentChanging required for refresh.
            var args = _nonCancellableCurrentChangingArgs;
            // The shared args are non-cancellable, so a handler cannot veto a refresh.
            OnCurrentChanging(args);

            // if the source is not a list, re-create the source cache
            if (GetFlag(Flags.NeedsSourceCache))
            {
                // A non-list source cannot be tracked item by item, so it is enumerated again on
                // every refresh.
                _sourceCache = CreateList(SourceCollection);
            }

            // get the correct live source list
            if (GetFlag(Flags.ActualSourceIsCache))
            {
                _actualSourceList = _sourceCache;
            }
            else
            {
                _actualSourceList = _list;
            }

            if (NeedsRowsetTransformation)
            {
                // A new filtered and/or sorted copy is built on each refresh, and ExposedList then
                // points at it rather than at the source.
                _exposedCache = GetTransformedList(_actualSourceList);
                _exposedList = _exposedCache;
            }
            else
            {
                _exposedCache = null;
                _exposedList = _actualSourceList;
            }

            // (re)build the groups
            PerformGrouping();

            // set the current item and position
            if (oldState.IsCurrentBeforeFirst || IsEmpty)
            {
                // An empty view, or one whose current was before the first item, keeps position -1
                // with no current item.
                SetCurrent(null, -1);
            }
            else if (oldState.IsCurrentAfterLast)
            {
                // A current position past the end stays past the new end; for example, with 5
                // items the position becomes 5.
                SetCurrent(null, ExposedList.Count);
            }
            else
            {
                // The lookup passes false, so a plain search is used instead of a binary search in
                // the sorted cache.
                int i = (oldState.CurrentItem != null)
                    ? IndexOfCore(oldState.CurrentItem, false)   // don't optimize
                    : -1;

                if (i >= 0)
                {
                    SetCurrent(oldState.CurrentItem, i);
                }
                else if (!IsEmpty)
                {
                    // can't find the current item - set to first
                    SetCurrent(GetItemAtCore(0), 0);
                }
                else
                {
                    SetCurrent(null, -1);
                }
            }

            // Listeners get one Reset, then Count, then CurrentChanged; currency property
            // notifications follow, based on the earlier snapshot.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            OnPropertyChanged("Count");
            OnCurrentChanged();

            // False is passed because CurrentChanging and CurrentChanged were already raised
            // above; only property notifications remain.
            RaiseCurrencyPropertiesChanged(oldState, false);
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  Collection Changed Methods
        //
        //-----------------------------------------------------------------------

        #region Collection Changed Methods

        /// <summary>
        /// React to a change in the source collection; update the SourceList
        /// and notify listeners or schedule a refresh.
        /// </summary>
        ///<param name="args">The System.Collections.Specialized.NotifyCollectionChangedEventArgs object that contains the event data.</param>
        protected void ProcessCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // check the kind of operation being performed on the source
            var oldState = new ViewCurrencyState(this);
            // These are read once so every branch below works from the same shaping state.
            bool needsRowsetTransformation = NeedsRowsetTransformation;
            bool isGrouping = IsGrouping;

            // maintain the source cache (it is always up-to-date)
            if ((args.Action != NotifyCollectionChangedAction.Reset) && GetFlag(Flags.NeedsSourceCache))
            {
                // The cache mirrors the source change by change. A Reset instead goes to the
                // default branch, whose refresh enumerates the source again.
                UpdateNonFilteredCache(_sourceCache, args);
            }

            NotifyCollectionChangedEventArgs exposedArgs = null;
            NotifyCollectionChangedEventArgs exposedArgs2 = null;

            // check whether the event applies to the exposed list (i.e. passes the filter)
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first item of a change is handled; multi-item Add, Remove, Replace
                    // and Move events are treated as single-item changes.
                    var singleAdd = args.NewItems[0];
                    // The AddNew item is reported at the last position, where GetItemAtCore places
                    // it, regardless of filter or sort.
                    if (_addingItem != null && _addingItem == singleAdd)
                    {
                        // contrary to what the spec (reasonably) says, we
                        // do report the addition of the new item even though
                        // it isn't in the external source
                        exposedArgs = new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Add, _addingItem, CountCore - 1);
                    }
                    else
                    {
                        // An index of -1 means no index was computed, and the source args are
                        // forwarded as they are, which holds only when the view is not reordered.
                        int insertIdx = -1;
                        if (PassesFilter(singleAdd))
                        {
                            if (needsRowsetTransformation)
                            {
                                insertIdx = AddExposedItem(singleAdd, args);
                            }
                            if (isGrouping)
                            {
                                // Without a local filter or sort, the group tree gets the source
                                // index; otherwise it gets the index in the transformed list.
                                insertIdx = AddToGroupTree(singleAdd, needsRowsetTransformation ? insertIdx : args.NewStartingIndex);
                            }
                            exposedArgs = (insertIdx >= 0) ?
                                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, singleAdd, insertIdx) :
                                args;

                            // update current position for pre-existing currentItem
                            UpdateCurrentAfterAddition(singleAdd, exposedArgs.NewStartingIndex);
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    var singleRemove = args.OldItems[0];
                    // In a reordered view the pending item sits only in the extra last slot.
                    // CountCore - 1 is read before _addingItem is cleared, so it is that slot.
                    if (_addingItem != null && _addingItem == singleRemove && IsReordered)
                    {
                        exposedArgs = new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Remove, singleRemove, CountCore - 1);
                        _addingItem = null;
                    }
                    else
                    {
                        // A value of -2 means neither shaping step ran, and the source args pass
                        // through unchanged. A value of -1 means the item was not in the view, and
                        // nothing is reported.
                        int removeIdx = -2;
                        if (needsRowsetTransformation)
                        {
                            removeIdx = RemoveExposedItem(singleRemove, args);
                        }
                        if (isGrouping)
                        {
                            // When grouping, the group tree's index replaces the transformed-list
                            // index, because items are exposed in group order.
                            removeIdx = RemoveFromGroupTree(singleRemove);
                        }
                        if (removeIdx != -1)
                        {
                            exposedArgs = (removeIdx >= 0) ?
                                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, singleRemove, removeIdx) :
                                args;
                            UpdateCurrentAfterRemoval(exposedArgs.OldStartingIndex);
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    var oldItem = args.OldItems[0];
                    var newItem = args.NewItems[0];

                    // Changes to the item under an add or edit transaction are skipped here;
                    // FinalizeNewOrEdit reports that item once its transaction ends.
                    var editOrAddItem = _addingItem ?? _editingItem;
                    if (editOrAddItem != oldItem && editOrAddItem != newItem)
                    {
                        int removeIdx = -2;
                        if (needsRowsetTransformation)
                            removeIdx = RemoveExposedItem(oldItem, new NotifyCollectionChangedEventArgs(
                                    NotifyCollectionChangedAction.Remove, args.OldItems[0], args.OldStartingIndex));
                        if (isGrouping)
                            removeIdx = RemoveFromGroupTree (oldItem);
                        // With no shaping, a Move keeps its source indexes, since these equal the
                        // view indexes.
                        if (args.Action == NotifyCollectionChangedAction.Move && !needsRowsetTransformation && !isGrouping)
                            removeIdx = args.OldStartingIndex;

                        int addIdx = -2;
                        if (PassesFilter(newItem))
                        {
                            if (needsRowsetTransformation)
                                addIdx = AddExposedItem(newItem, new NotifyCollectionChangedEventArgs(
                                        NotifyCollectionChangedAction.Add, newItem, args.NewStartingIndex));
                            if (isGrouping)
                                addIdx = AddToGroupTree(newItem, needsRowsetTransformation ? addIdx : args.NewStartingIndex);
                            if (args.Action == NotifyCollectionChangedAction.Move && !needsRowsetTransformation && !isGrouping)
                                addIdx = args.NewStartingIndex;
                        }
                        else
                        {
                            // An item that fails the filter is treated as gone from the view.
                            addIdx = -1;
                        }
                        // When both indexes match, a Replace is reported only if the item differs
                        // or the view is grouped. The same ungrouped item staying in place raises
                        // nothing, and -1 on both sides means the item was not in the view and
                        // still is not.
                        bool isSameItem = (oldItem == newItem);

                        // combine the removeIdx and addIdx to get the right event args
                        if (removeIdx == addIdx)
                        {
                            // correction (also covers the case when both are -1)
                            if (removeIdx != -1 && (isGrouping || !isSameItem))
                            {
                                exposedArgs = (removeIdx >= 0) ?
                                    new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace,
                                        args.NewItems[0], args.OldItems[0], removeIdx) :
                                    args;
                                // If the current slot was replaced, the current item follows the
                                // replacement at the same position.
                                if (CurrentPosition == exposedArgs.OldStartingIndex)
                                {
                                    SetCurrent(exposedArgs.NewItems[0], CurrentPosition);
                                }
                            }
                        }
                        else
                        {
                            bool removed = (removeIdx >= 0);
                            bool added = (addIdx >= 0);
                            // The same item leaving one slot and entering another becomes one
                            // Move. Anything else becomes a Remove, an Add, or both, and both
                            // means two events.
                            if (isSameItem && removed && added)
                            {
                                exposedArgs = new NotifyCollectionChangedEventArgs(
                                    NotifyCollectionChangedAction.Move,
                                    newItem,
                                    addIdx,
                                    removeIdx);
                            }
                            else
                            {
                                if (removed)
                                {
                                    exposedArgs = new NotifyCollectionChangedEventArgs(
                                        NotifyCollectionChangedAction.Remove,
                                        args.OldItems[0],
                                        removeIdx);
                                }

                                if (added)
                                {
                                    var add = new NotifyCollectionChangedEventArgs(
                                        NotifyCollectionChangedAction.Add,
                                        args.NewItems[0],
                                        addIdx);
                                    if (exposedArgs != null)
                                    {
                                        exposedArgs2 = add;
                                    }
                                    else
                                    {
                                        exposedArgs = add;
                                    }
                                }
                            }

                            // update current position for pre-existing currentItem
                            if (removed)
                            {
                                if (added)
                                {
                                    // Current shifts only when the item crosses it. Example:
                                    // current is 3 and an item moves from 1 to 5, so current
                                    // becomes 2.
                                    if (removeIdx <= CurrentPosition && addIdx > CurrentPosition)
                                    {
                                        // move current backward
                                        UpdateCurrentAfterRemoval(removeIdx);
                                    }
                                    else if (addIdx <= CurrentPosition && removeIdx > CurrentPosition)
                                    {
                                        // move current forward
                                        UpdateCurrentAfterAddition(newItem, addIdx);
                                    }
                                }
                                else
                                {
                                    UpdateCurrentAfterRemoval(removeIdx);
                                }
                            }
                            else
                            {
                                Debug.Assert(added);
                                UpdateCurrentAfterAddition(newItem, addIdx);
                            }
                        }
                    }
                    break;

                // full refresh
                default:
                    // Reset and any other action rebuild the whole view, or mark it for a rebuild
                    // when deferred; RefreshOverride then raises all notifications itself.
                    RefreshOrDefer();
                    return;
            }

            // notify listeners if a collection change has been implied by the
            // change to the source list
            if (exposedArgs != null)
            {
                // Events are raised only after the caches, group tree and current position are
                // updated, so handlers see a consistent view.
                OnCollectionChanged(exposedArgs);
                // in Replace/Move+Add case additional argument might be specified -
                // we need to raise an additional CollectionChanged event/.
                if (exposedArgs2 != null)
                {
                    OnCollectionChanged(exposedArgs2);
                }

                // Replace and Move leave the count unchanged, so Count is not announced for them.
                if (exposedArgs.Action != NotifyCollectionChangedAction.Replace && 
                    exposedArgs.Action != NotifyCollectionChangedAction.Move)
                {
                    OnPropertyChanged("Count");
                }
            }

            // True is passed because nothing above raised CurrentChanging or CurrentChanged, so
            // they are raised here if currency moved.
            RaiseCurrencyPropertiesChanged(oldState, true);
        }

        void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            if (VectorChanged != null)
            {
                // Collection changes reach listeners only as vector changes; MiscHelpers converts
                // the args.
                VectorChanged(this, MiscHelpers.AsVectorChanged(args));
            }
        }

        // respond to a change in the source collection
        ///<summary>
        ///Processes the SourceCollectionChanged event of the underlying source collection and update the view accordingly.
        ///</summary>
        ///<param name="sender">The source collection.</param>
        ///<param name="args">The System.Collections.Specialized.NotifyCollectionChangedEventArgs object that contains the event data.</param>
        protected void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            ProcessCollectionChanged(args);
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  Events/Delegates
        //
        //-----------------------------------------------------------------------

        #region Events/Delegates

        /// <summary>
        /// Occurs after the current item has changed.
        /// </summary>
        public event EventHandler<object> CurrentChanged;

        /// <summary>
        /// Occurs before the current item changes.
        /// </summary>
        public event CurrentChangingEventHandler CurrentChanging;

        /// <summary>
        /// Occurs when the view changes.
        /// </summary>
        public event VectorChangedEventHandler<object> VectorChanged;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This returns false when a handler set Cancel; callers then leave currency unchanged.
        /// </summary>
        bool OnCurrentChanging(CurrentChangingEventArgs args)
        {
            if (CurrentChanging != null)
            {
                CurrentChanging(this, args);
            }
            return !args.Cancel;
        }

        void OnCurrentChanged()
        {
            if (CurrentChanged != null)
            {
                // The same shared object is passed as event data every time.
                CurrentChanged(this, _argsObject);
            }
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  Private Methods
        //
        //-----------------------------------------------------------------------

        #region Private Methods

        // return a new list, the result of "sortAndFilter" on the given source.
        List<object> GetTransformedList(IList sourceList)
        {
            List<object> newList;

            // filter
            if (HasLocalFilter)
            {
                // Filtering keeps source order, and the sort below reorders the result.
                newList = new List<object>();
                foreach (var item in sourceList)
                {
                    if (PassesFilter(item))
                    {
                        newList.Add(item);
                    }
                }
            }
            else
            {
                // A copy is made even without a filter, so the sort below never reorders the
                // source itself.
                newList = C1CollectionView.CreateList(sourceList);
            }

            // sort
            if (HasLocalSort)
            {
                bool custom = (CustomSort != null);
                if (custom)
                {
                    // The comparer is kept in _actualComparer so later single-item inserts and
                    // lookups use the same order as this sort.
                    _actualComparer = CustomSort;
                }
                else
                {
                    _actualComparer = new SourceDescriptionsComparer(this);
                }

                // List.Sort is not stable, so items that compare equal may come out in any order.
                newList.Sort(_actualComparer);

                // After the bulk sort, a description comparer is switched with UncachedMode before
                // it is reused for single-item lookups.
                if (!custom)
                {
                    ((SourceDescriptionsComparer)_actualComparer).UncachedMode();
                }
            }
            else
            {
                _actualComparer = null;
            }

            return newList;
        }

        // create or clear the group tree
        void PerformGrouping()
        {
            if (IsGrouping)
            {
                _groupRoot.BuildGroups();
            }
            else
            {
                _groupRoot.Reset();
            }
        }

        internal bool HasLocalFilter
        {
            get
            {
                return CanFilter && Filter != null;
            }
        }

        internal bool HasLocalSort
        {
            get
            {
                return CanSort && (CustomSort != null || SortDescriptions.Count > 0);
            }
        }

        bool IsGrouping
        {
            get
            {
                return GroupDescriptions.Count > 0;
            }
        }

        bool IsGroupingAvailable
        { 
            get 
            {
                // Group descriptions can exist while the tree is not yet built; until it is, item
                // access and counts go through the flat exposed list.
                return IsGrouping && _groupRoot.IsBuilt;
            }
        }

        // get the i-th item
        object GetItemAtCore(int index)
        {
            // handle AddNew placeholder
            if (_addingItem != null && index == CountCore - 1)
                return _addingItem;

            // Once past the placeholder check, the index maps straight into the exposed list, or
            // into the group tree when it is built.
            if (!IsGroupingAvailable)
            {
                return ExposedList[index];
            }
            else
            {
                return _groupRoot.GetItemAt(index);
            }
        }

        // get the index of the given item
        int IndexOfCore(object item, bool canOptimize)
        {
            // handle AddNew placeholder
            if (_addingItem != null && item == _addingItem)
                return CountCore - 1;

            int index;
            if (IsGroupingAvailable)
            {
                index = _groupRoot.IndexOfItem(item, canOptimize);
            }
            else if (canOptimize && HasLocalSort)
            {
                // A binary search needs canOptimize, an active sort and the exposed cache. Callers
                // that pass false get a linear search that does not rely on the item still being
                // in sorted position.
                index = FindInSortedList(ExposedCache, item, ActualComparer);
            }
            else
            {
                index = ExposedList.IndexOf(item);
            }

            // Every negative result, including a complement from FindInSortedList, is reported as
            // -1.
            if (index >= 0)
            {
                return index;
            }

            return -1;
        }

        int CountCore
        {
            get
            {
                int count = IsGroupingAvailable ? _groupRoot.ItemCount : ExposedList.Count;

                // In a reordered view the new item is kept out of the exposed list, so one extra
                // slot is counted for it; otherwise it is already in the list.
                if (_addingItem != null && IsReordered)
                {
                    count += 1;
                }

                return count;
            }
        }

        internal IComparer<object> ActualComparer
        {
            get
            {
                return _actualComparer;
            }
        }

        // Insert the given item into ExposedList to the right of
        // addArgs.NewStartingIndex.  Return the index of the insertion.
        // (only called if NeedsRowsetTransformation)
        int AddExposedItem(object item, NotifyCollectionChangedEventArgs addArgs)
        {
            if (NeedsRowsetTransformation)
            {
                int index;
                if (HasLocalSort)
                {
                    // On a match, the item goes right after the equal item; on a miss, it goes at
                    // the complement. Example: in [1,3,5], searching for 4 gives ~2, so it is
                    // inserted at 2, while searching for 3 gives 1, so it is inserted at 2.
                    index = ExposedCache.BinarySearch(addArgs.NewItems[0], ActualComparer);
                }
                else
                {
                    // Without a sort, the filtered position is worked out from the item's
                    // neighbours in the source list.
                    index = GetIndexInFilteredList(ExposedList, ActualSourceList, addArgs.NewStartingIndex, addArgs);
                }

                if (index < 0)
                {
                    index = ~index;
                }
                else
                {
                    index += 1;
                }

                // Here ExposedList is the cache itself, so inserting keeps it in step with the
                // source.
                ExposedList.Insert(index, addArgs.NewItems[0]);
                return index;
            }
            else
            {
                return addArgs.NewStartingIndex;
            }
        }

        // Remove the given item (which was located at oldIndex) from ExposedList.
        // Return the index of the item, or -1 if it isn't present (because it doesn't
        // pass the filter).
        // (only called if NeedsRowsetTransformation)
        int RemoveExposedItem(object item, NotifyCollectionChangedEventArgs removeArgs)
        {
            if (NeedsRowsetTransformation)
            {
                int index;
                if (HasLocalSort)
                {
                    // A linear search by Equals is used, because the item's sort key may have
                    // changed since it was placed.
                    index = ExposedCache.IndexOf(removeArgs.OldItems[0]);
                }
                else
                {
                    index = GetIndexInFilteredList(ExposedList, ActualSourceList, removeArgs.OldStartingIndex, removeArgs);
                }

                if (index >= 0)
                {
                    ExposedList.RemoveAt(index);
                    return index;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        // return the index of "item" in "list", which is sorted in accordance
        // with "comparer".  If "item" is not present, return the bitwise
        // complement of the position after the run of items that compare
        // equal to it.
        internal static int FindInSortedList(List<object> list, object item, IComparer<object> comparer)
        {
            // this initial search won't necessarily bring us to the first of
            // multiple matches, so we'll need to search forwards afterwards.
            int index = list.BinarySearch(item, comparer);

            if (index >= 0)
            {
                // search forwards from index to find an actual match
                int savedIndex = index;
                int count = list.Count;
                bool match = true;    // true while "item" has not been found

                do
                {
                    // BinarySearch only lands on some item that compares equal; Equals picks the
                    // actual instance from the run of equal items.
                    if (item.Equals(list[index]))
                    {
                        // found an actual match
                        match = false;
                        break;
                    }
                }
                while (++index < count && (comparer.Compare(item, list[index]) == 0));

                if (match)
                {
                    // search backwards from index.  This time only searching
                    // for an actual Equals() match is necessary.
                    for (int i = savedIndex - 1; i >= 0 && comparer.Compare(item, list[i]) == 0; --i)
                    {
                        if (item.Equals(list[i]))
                        {
                            match = false;
                            index = i;
                            break;
                        }
                    }
                }

                // A complement is produced only when the run holds no Equals match; a BinarySearch
                // miss is already a complement and is returned as is.
                if (match)
                {
                    index = ~index; // insertion point is after the last occurrence of item
                }
            }

            return index;
        }

        // add an item to the group tree if grouping is in use
        // return the exposed list index of the new item, or -1 if it didn't pass
        // the filter and isn't actually present.
        int AddToGroupTree(object item, int exposedListIdx)
        {
            int newIdx;
            _groupRoot.AddItem(item, false, out newIdx, exposedListIdx);
            return newIdx;
        }

        // remove an item from the group tree if grouping is in use
        // return the exposed list index of the removed item, or -1 if it
        // didn't pass the filter and isn't actually present.
        int RemoveFromGroupTree(object item)
        {
            return _groupRoot.RemoveItem(item);
        }

        // apply a change from the source collection to _sourceCache - i.e.
        // to the unfiltered data.
        void UpdateNonFilteredCache(IList cacheList, NotifyCollectionChangedEventArgs changeArgs)
        {
            switch (changeArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first item of each change is applied, matching the single-item
                    // handling in ProcessCollectionChanged.
                    cacheList.Insert(changeArgs.NewStartingIndex, changeArgs.NewItems[0]);
                    break;

                case NotifyCollectionChangedAction.Move:
                    // Move is applied as a remove followed by an insert, so NewStartingIndex
                    // refers to the list after the removal.
                    cacheList.RemoveAt(changeArgs.OldStartingIndex);
                    cacheList.Insert(changeArgs.NewStartingIndex, changeArgs.NewItems[0]);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    cacheList.RemoveAt(changeArgs.OldStartingIndex);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    cacheList[changeArgs.OldStartingIndex] = changeArgs.NewItems[0];
                    break;

                // this case is dealt with elsewhere
                case NotifyCollectionChangedAction.Reset:
                    break;
            } // switch action
        }

        // update currency info (only index) after the given item was added to the source.
        void UpdateCurrentAfterAddition(object addedItem, int index)
        {
            // An insert at or before current pushes current right. Example: with current at 2, an
            // insert at 1 or 2 makes it 3.
            if (index <= CurrentPosition)
            {
                // the current item has moved one position to the right;
                // if it was after the last item, it stays there.
                int newPos = CurrentPosition + 1;
                // CountCore already includes the new item. Example: current after last at 4 of 4
                // items, then an add gives a count of 5, and current stays after last at 5.
                int count = CountCore;
                if (newPos < count)
                {
                    SetCurrent(CurrentItem, newPos);
                }
                else
                {
                    SetCurrent(null, count);
                }
            }
        }

        // update currency info (item and/or index) after the item the given index
        // was removed from the source.
        void UpdateCurrentAfterRemoval(int index)
        {
            // Removing before current shifts it left by one; removing after current changes
            // nothing.
            if (index < CurrentPosition)
            {
                SetCurrent(CurrentItem, CurrentPosition - 1);
            }
            else if (index == CurrentPosition)
            {
                // after deleting CurrentItem, move current to the left (if possible)
                int newPos = Math.Min(index, CountCore - 1);
                // Removing the current item selects the item now at that index, or the new last
                // item if it was last. Example: 3 items with current 2 removed gives a new current
                // of 1.
                if (newPos >= 0)
                {
                    SetCurrent(GetItemAtCore(newPos), newPos);
                }
                else
                {
                    SetCurrent(null, -1);
                }
            }
        }

        // update currency after the item called "movedItem" at "oldIndex" has
        // moved to "newIndex".
        void UpdateCurrentAfterMove(object movedItem, int oldIndex, int newIndex)
        {
            if (oldIndex == CurrentPosition)
            {
                SetCurrent(movedItem, newIndex);
            }
            else if (oldIndex < CurrentPosition && newIndex >= CurrentPosition)
            {
                SetCurrent(CurrentItem, CurrentPosition - 1);
            }
            else if (newIndex <= CurrentPosition && oldIndex > CurrentPosition)
            {
                SetCurrent(CurrentItem, CurrentPosition + 1);
            }
        }

        // this is called when an change occurs to a non-filtered list. It
        // maps over to the state that the filtered list should be in, and returns the
        // index in the filtered list that should be used.
        // *** Assumption: At any given time, only one item in either list can
        // have been changed, added, or removed from what it "should" be in
        // relation to the other list at that time.
        static int GetIndexInFilteredList(IList filteredList, IList nonFilteredList, int nonFilteredIndex,
            NotifyCollectionChangedEventArgs nonFilteredCorrection)
        {
            // first decide if the target is in the 1st or 2nd half of the nonfiltered list
            int nonFilteredCount = nonFilteredList.Count;
            // Scanning starts from the nearer end: forward when the index is in the first half,
            // backward otherwise. Example: index 3 of 10 scans forward.
            bool fStart = (nonFilteredIndex <= nonFilteredCount / 2);
            int fcorr, ncorr;
            object corrItem;

            // determine which correction is required if one is needed to
            // compensate for an change that has occured on either list.
            fcorr = ncorr = -2;
            corrItem = null;
            // A value of -2 means no correction. ncorr is a source slot to skip because it holds
            // the item just inserted; fcorr is where the removed or moved item is read back in.
            // Together they make the source be compared as it stood before the change.
            if (nonFilteredCorrection != null)
            {
                switch (nonFilteredCorrection.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        ncorr = nonFilteredCorrection.NewStartingIndex;
                        break;

                    case NotifyCollectionChangedAction.Move:
                        if (nonFilteredCorrection.NewStartingIndex != nonFilteredCorrection.OldStartingIndex)
                        {
                            ncorr = nonFilteredCorrection.NewStartingIndex;
                            fcorr = nonFilteredCorrection.OldStartingIndex;
                            corrItem = nonFilteredCorrection.NewItems[0];
                            // Moving toward the front shifts the items in between one place right.
                            // Example: a move from 5 to 2 gives fcorr 6.
                            if (ncorr < fcorr)
                            {
                                fcorr += 1;
                            }
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        fcorr = nonFilteredCorrection.OldStartingIndex;
                        corrItem = nonFilteredCorrection.OldItems[0];
                        break;
                }
            }

            // assign loop limits and step (see below)
            int filteredStep, filteredStart, filteredEnd, nonFilteredEnd;
            int findex, nindex;
            if (fStart)
            {
                filteredStep = 1;
                filteredStart = 0;
                filteredEnd = filteredList.Count;
                nonFilteredEnd = 0;
                // The end bound is exclusive, and this adjustment makes the target slot itself get
                // examined in either direction.
                nonFilteredIndex += 1;
            }
            else
            {
                filteredStep = -1;
                filteredStart = filteredList.Count - 1;
                filteredEnd = -1;
                nonFilteredEnd = nonFilteredList.Count - 1;
                nonFilteredIndex -= 1;
            }

            // loop until we have either iterated over the entire filtered list,
            // or iterated to the target in the non-filtered list
            bool match = false;
            bool containsValue = false;
            bool corrApplied = true; // true if the correction has been applied

            findex = filteredStart;
            nindex = nonFilteredEnd;
            // Both lists are walked in step, with each filtered item matched against source items
            // until Equals hits. This relies on the filtered list keeping source order, which
            // holds because this is only called without a local sort.
            while ((findex != filteredEnd) && nindex != nonFilteredIndex)
            {
                var filteredItem = filteredList[findex];
                match = false;
                while ((nindex != nonFilteredIndex) && !match)
                {
                    // get the next thing from the corrected nonfiltered list.
                    // When the nonfiltered index runs into the correction, skip it;
                    // when the index gets past it, start using the correction item.
                    object nonFilteredItem;

                    if (nindex == fcorr)
                    {
                        // In a forward scan the substitute item is read first and the real slot on
                        // the next pass; in a backward scan the order is reversed.
                        if (corrApplied == fStart)
                            nonFilteredItem = corrItem;
                        else
                            nonFilteredItem = nonFilteredList[nindex];

                        if (corrApplied)
                        {
                            // Stepping back revisits the same slot, and the end bound moves with
                            // it to make room for the extra virtual item.
                            nindex -= filteredStep;
                            nonFilteredIndex -= filteredStep;
                        }
                        corrApplied = false;
                    }
                    else
                    {
                        nonFilteredItem = nonFilteredList[nindex];
                    }

                    // The inserted item is skipped and the end bound is extended, so that item
                    // does not count toward the target.
                    if (nindex == ncorr)
                    {
                        // when the nonfiltered index runs into the correction item,
                        // it should be skipped on the next iteration to get the current
                        // (corrected) value for nonFilteredIndex.
                        nonFilteredIndex += filteredStep;
                    }
                    else
                    {
                        // no correction here
                        match = filteredItem.Equals(nonFilteredItem);
                        containsValue = containsValue || match;
                    }
                    nindex += filteredStep;
                }
                findex += filteredStep;
            }

            // if a target is not found in the filtered list, return the negation
            // of the bitwise complement, where the bitwise complement is in the
            // range [0,filteredList.Count], and is where an insertion in the filteredList
            // should take place.
            if (match)
                return (findex - filteredStep);   // match on the item

            // Without a match the result is a bitwise complement of an insertion slot.
            // AddExposedItem flips it back with ~, and RemoveExposedItem treats it as not present.
            if (findex == filteredEnd)
            {
                if (containsValue) // may be in replacedValues
                    return ~(findex - filteredStep);

                // past the end of the filtered list
                return ~((fStart) ? filteredStart : filteredStart + 1);
            }

            return ~((fStart) ? (findex - 1) : findex + 2);   // not found
        }

        // This is called when the state of "current" may have changed owing to a
        // modification of the list.
        void RaiseCurrencyPropertiesChanged(ViewCurrencyState prevState, bool raiseCurrentChangeEvents)
        {
            bool itemChanged = (CurrentPosition != prevState.CurrentPosition);
            bool positionChanged = (CurrentItem != prevState.CurrentItem);

            // raise CurrentChange events
            if (raiseCurrentChangeEvents && (itemChanged || positionChanged))
            {
                // These args are non-cancellable because the list has already changed, so a
                // handler cannot keep the old currency.
                var args = _nonCancellableCurrentChangingArgs;
                OnCurrentChanging(args);
                OnCurrentChanged();
            }

            // Each property is announced only when its value actually changed.
            if (IsCurrentAfterLast != prevState.IsCurrentAfterLast)
            {
                OnPropertyChanged("IsCurrentAfterLast");
            }

            if (IsCurrentBeforeFirst != prevState.IsCurrentBeforeFirst)
            {
                OnPropertyChanged("IsCurrentBeforeFirst");
            }

            if (itemChanged)
            {
                OnPropertyChanged("CurrentPosition");
            }

            if (positionChanged)
            {
                OnPropertyChanged("CurrentItem");
            }
        }

        // notification from INotifyPropertyChanged 
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        bool MoveCurrentToPositionCore(int position)
        {
            var count = CountCore;
            // Both -1 (before first) and count (after last) are valid targets; anything outside
            // them throws.
            if (position < -1 || position > count)
            {
                throw new ArgumentOutOfRangeException("Invalid position");
            }

            // Fresh, cancellable args are used here. If a handler cancels, nothing changes and the
            // return value reflects the unchanged position.
            if (position != CurrentPosition && OnCurrentChanging(new CurrentChangingEventArgs()))
            {
                bool oldIsCurrentAfterLast = IsCurrentAfterLast;
                bool oldIsCurrentBeforeFirst = IsCurrentBeforeFirst;

                if (position < 0)
                {
                    SetCurrent(null, -1);
                }
                else if (position >= count)
                {
                    SetCurrent(null, count);
                }
                else
                {
                    SetCurrent(GetItemAtCore(position), position);
                }

                OnCurrentChanged();

                if (IsCurrentAfterLast != oldIsCurrentAfterLast)
                {
                    OnPropertyChanged("IsCurrentAfterLast");
                }

                if (IsCurrentBeforeFirst != oldIsCurrentBeforeFirst)
                {
                    OnPropertyChanged("IsCurrentBeforeFirst");
                }

                OnPropertyChanged("CurrentPosition");
                OnPropertyChanged("CurrentItem");
            }

            // This is true only when current lands on a real item, not on either boundary.
            return (CurrentPosition >= 0 && CurrentPosition < count);
        }

        // change the current item, but force this state to be
        // internally consistent: if the collection is empty, position = -1.
        void SetCurrent(object newItem, int newPosition)
        {
            // This reads CountCore, so callers must update the exposed list and group tree first.
            // Example: in an empty view, a newPosition of 0 is stored as -1.
            _currentPos = (CountCore == 0) ? -1 : newPosition;
            _currentItem = newItem;
        }

        // Raised when the sort descriptions change.
        void SomeSortDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The field is cleared directly rather than through the CustomSort setter, so only the
            // single refresh below follows.
            if (SortDescriptions.Count > 0)
            {
                // can't have both custom sort and sort descriptions
                _customSort = null;
            }
            RefreshOrDefer();
        }

        void GroupDescriptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // GroupDescriptions is announced only when the refresh switches the tree between built
            // and not built; a deferred refresh changes nothing here.
            bool toggled = _groupRoot.IsBuilt;
            RefreshOrDefer();

            // if groupDescriptions switched from on to off, GroupBy was altered.
            if (toggled != _groupRoot.IsBuilt)
            {
                OnPropertyChanged("GroupDescriptions");
            }
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  Editing Methods
        //
        //-----------------------------------------------------------------------

        #region Editing Methods

        // insert an item into the source; a reordered view always appends it.
        void InsertCore(int index, object item)
        {
            CheckCanAdd();

            // A shaped view decides positions itself, so the requested index is dropped and the
            // item is appended to the source.
            if (IsReordered)
            {
                index = -1;
            }

            if (index < 0)
            {
                // IList.Add returns the index where the item was placed.
                index = ActualSourceList.Add(item);
            }
            else
            {
                ActualSourceList.Insert(index, item);
            }

            // Sources that raise their own notifications reach ProcessCollectionChanged through
            // OnSourceCollectionChanged; this only simulates the event for plain lists.
            if (!GetFlag(Flags.SourceChangeNotifications))
            {
                var sourceIndex = index;
                // The list may have placed the item somewhere other than the requested index, so
                // it is searched for; if it is not found, no event is raised.
                if (ActualSourceList[index] != item)
                {
                    sourceIndex = ActualSourceList.IndexOf(item);
                }
                if (sourceIndex >= 0)
                {
                    ProcessCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, sourceIndex));
                }
            }
        }

        object AddNewCore()
        {
            CheckCanAddNew();

            // Open transactions are committed first, so at most one add or edit is pending.
            CommitPendingChanges();

            // CheckCanAddNew has already confirmed that GetItemType found a type with a
            // parameterless constructor.
            _addingItem = Activator.CreateInstance(GetItemType());
            // _addingItem is set before the insert, so the resulting Add notification is
            // recognised as the new item and reported at the last slot.
            InsertCore(-1, _addingItem);

            var editable = _addingItem as IEditableObject;
            if (editable != null)
            {
                // BeginEdit runs after the item is in the list, so the Add notification comes
                // before editing starts.
                editable.BeginEdit();
            }

            return _addingItem;
        }

        void RemoveAtCore(int index)
        {
            CheckCanRemove();

            // The view index is mapped to the item and then to its source index, because the view
            // may be filtered, sorted or grouped.
            object item = GetItemAtCore(index);
            // An open edit on the removed item is dropped without calling EndEdit or CancelEdit.
            if (_editingItem == item)
            {
                _editingItem = null;
            }

            int sourceIndex = ActualSourceList.IndexOf(item);
            if (sourceIndex >= 0)
            {
                ActualSourceList.RemoveAt(sourceIndex);
                if (!GetFlag(Flags.SourceChangeNotifications))
                {
                    ProcessCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, sourceIndex));
                }
                // Removing the pending new item through here ends the add transaction.
                if (_addingItem == item)
                {
                    _addingItem = null;
                }
            }
        }

        bool RemoveCore(object item)
        {
            // The index is a view index, not a source index.
            int index = IndexOf(item);
            if (index >= 0)
            {
                RemoveAtCore(index);
                return true;
            }
            return false;
        }

        // end the pending edit (isEdit) or add transaction
        void FinalizeNewOrEdit(bool isEdit, bool isCancel)
        {
            object item;
            if (isEdit)
            {
                if (_editingItem == null)
                {
                    return;
                }
                item = _editingItem;
            }
            else
            {
                if (_addingItem == null)
                {
                    return;
                }
                item = _addingItem;
            }

            if (isEdit)
            {
                var editable = item as IEditableObject;
                if (editable != null)
                {
                    if (isCancel)
                    {
                        editable.CancelEdit();
                    }
                    else
                    {
                        editable.EndEdit();
                    }
                }

                int index = ActualSourceList.IndexOf(item);
                // The item is cleared before the notifications, so ProcessCollectionChanged does
                // not skip it as still being edited.
                _editingItem = null;
                // In an unshaped view a Replace in place is enough; otherwise a Remove followed by
                // an Add lets the item be filtered, sorted and grouped again.
                if (!IsReordered)
                {
                    ProcessCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, item, index));
                }
                else
                {
                    // the edited item may have to move to a new position
                    ProcessCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
                    ProcessCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
                }
                return;
            }

            var editableNew = item as IEditableObject;
            if (editableNew != null)
            {
                editableNew.EndEdit();
            }

            if (IsReordered)
            {
                int index = ActualSourceList.IndexOf(item);
                // The Remove is processed while _addingItem is still set, so it takes the
                // placeholder branch and frees the last slot. Clearing the field before the Add
                // lets the item be filtered and sorted into its real place.
                ProcessCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
                _addingItem = null;
                ProcessCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            }
            else
            {
                // In an unshaped view the item already sits at its source position, so only the
                // transaction ends and no event is raised.
                _addingItem = null;
            }
        }

        void CheckCanAdd()
        {
            if (!CanAdd)
            {
                throw new InvalidOperationException("Can't Add.");
            }
        }

        void CheckCanAddNew()
        {
            CheckCanAdd();
            if (!CanAddNew)
            {
                throw new InvalidOperationException("Can't AddNew.");
            }
        }

        void CheckCanRemove()
        {
            if (!CanRemove)
            {
                throw new InvalidOperationException("Can't remove item.");
            }
        }

        void CheckCanEdit()
        {
            if (!CanEdit)
            {
                throw new InvalidOperationException("Can't edit item.");
            }
        }

        void CommitPendingChanges()
        {
            // The add is committed before the edit; each call returns early when nothing of its
            // kind is pending.
            CommitNew();
            CommitEdit();
        }

        void CancelPendingChanges()
        {
            CancelNew();
            CancelEdit();
        }

        NotifyCollectionChangedEventArgs GetMoveOrReplaceArgs(object item, object oldItem, int newIdx, int oldIdx)
        {
            // A value that stays at the same index is a Replace of the old item; otherwise it is a Move.
            if (oldIdx == newIdx)
            {
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, oldIdx);
            }
            return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, newIdx, oldIdx);
        }

        // the source is a list that can be modified
        bool IsEditableSource
        {
            get
            {
                // A cached copy of an enumerable is never edited, since changes would not reach
                // the real source.
                return !GetFlag(Flags.NeedsSourceCache) && !ActualSourceList.IsReadOnly && !ActualSourceList.IsFixedSize;
            }
        }

        bool CanAdd
        {
            get
            {
                return IsEditableSource;
            }
        }

        bool CanEdit
        {
            get
            {
                return IsEditableSource;
            }
        }

        // get the type of the items, or null if it has no parameterless constructor
        Type GetItemType()
        {
            Type itemType = null;
            if (ActualSourceList != null)
            {
                // A generic list with one type argument gives the declared item type; otherwise
                // the first item's runtime type is used, and an empty non-generic list gives null.
                var genericArguments = ActualSourceList.GetType().GenericTypeArguments;
                if (genericArguments.Length == 1)
                {
                    itemType = genericArguments[0];
                }
                else if (ActualSourceList.Count > 0)
                {
                    itemType = ActualSourceList[0].GetType();
                }

                if (itemType != null)
                {
                    var constructors = itemType.GetTypeInfo().DeclaredConstructors;
                    // Only a constructor with no parameters qualifies; a type without one gives
                    // null, which disables AddNew.
                    if (!constructors.Any(ci => ci.GetParameters().Length == 0))
                    {
                        itemType = null;
                    }
                }
            }
            return itemType;
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  IList Implementation
        //
        //-----------------------------------------------------------------------

        #region IList Implementation

        bool ICollection<object>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>
        /// The element at the specified index.
        /// </returns>
        public object this[int index]
        {
            get
            {
                return GetItemAtCore(index);
            }

            set
            {
                CheckCanEdit();

                object item = GetItemAtCore(index);
                // Replacing the item under an add or edit transaction throws.
                if (item == _addingItem || item == _editingItem)
                {
                    throw new InvalidOperationException("Replacement of editing or adding item.");
                }
                // The view index is mapped to a source index, because the view may be filtered,
                // sorted or grouped.
                int internalIndex = ActualSourceList.IndexOf(item);
                ActualSourceList[internalIndex] = value;
                
                if (!GetFlag(Flags.SourceChangeNotifications))
                {
                    var newIndex = internalIndex;
                    // The list may have placed the value at another index, in which case the
                    // change is reported as a Move.
                    if (ActualSourceList[newIndex] != value)
                    {
                        newIndex = ActualSourceList.IndexOf(value);
                    }
                    ProcessCollectionChanged(GetMoveOrReplaceArgs(value, item, newIndex, internalIndex));
                }
            }
        }

        /// <summary>
        /// Determines the index of a specific item in the System.Collections.IList.
        /// </summary>
        /// <param name="item">The object to locate in the System.Collections.IList.</param>
        /// <returns>
        /// The index of value if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(object item)
        {
            return IndexOfCore(item, true);
        }

        /// <summary>
        /// Inserts an item to the System.Collections.IList at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert into the System.Collections.IList.</param>
        /// <exception cref="InvalidOperationException"/>
        public void Insert(int index, object item)
        {
            InsertCore(index, item);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="InvalidOperationException"/>
        public void RemoveAt(int index)
        {
            RemoveAtCore(index);
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  ICollection Implementation
        //
        //-----------------------------------------------------------------------

        #region ICollection Implementation

        /// <summary>
        /// Gets the number of elements actually contained in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return CountCore;
            }
        }

        /// <summary>
        /// Determines whether the collection contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the collection.</param>
        /// <returns>
        /// true if the object is found in the collection; otherwise, false.
        /// </returns>
        public bool Contains(object item)
        {
            return IndexOf(item) >= 0;
        }

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The object to add to the collection.</param>
        /// <exception cref="InvalidOperationException"/>
        public void Add(object item)
        {
            InsertCore(-1, item);
        }

        /// <summary>
        ///  Remove all items from the collection.
        /// </summary>
        /// <exception cref="InvalidOperationException"/>
        public void Clear()
        {
            CheckCanRemove();

            // This empties the source itself, not only the items visible through the filter.
            ActualSourceList.Clear();

            if (!GetFlag(Flags.SourceChangeNotifications))
            {
                // A Reset leads to a full refresh.
                ProcessCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Copies the elements of the collection to an System.Array, starting at a particular System.Array index.
        /// </summary>
        /// <param name="array">The one-dimensional System.Array that is the destination of the elements copied from the collection. The System.Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(object[] array, int arrayIndex)
        {
            var enumerator = GetEnumerator();
            var length = array.Length;
            // Copying stops at the end of the array instead of throwing; items that do not fit are
            // skipped.
            for (var i = arrayIndex; enumerator.MoveNext() && i < length; ++i)
            {
                array[i] = enumerator.Current;
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the collection.
        /// </summary>
        /// <param name="item">The object to remove from the System.Collections.IList.</param>
        /// <returns>
        /// true if item was successfully removed from the collection; otherwise, false. This method also returns false if item is not found in the original collection.
        /// </returns>
        public bool Remove(object item)
        {
            return RemoveCore(item);
        }

        #endregion

        //-----------------------------------------------------------------------
        //
        //  IEnumerable Implementation
        //
        //-----------------------------------------------------------------------

        #region IEnumerable Implementation

        ///<summary>
        /// Returns an enumerator for the collection.
        ///</summary>
        ///<returns>
        ///  An IEnumerator for the collection.
        ///</returns>
        public IEnumerator<object> GetEnumerator()
        {
            if (IsGroupingAvailable)
            {
                // A grouped view is enumerated in group order, and an ungrouped one in
                // exposed-list order.
                return new ItemsInGroupTreeEnumerator(_groupRoot.Items, true, ItemsInGroupTreeEnumerator.EnumerationMode.All);
            }
            else
            {
                return ExposedList.Cast<object>().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        //-----------------------------------------------------------------------
        //
        //  IObservableVector
        //
        //-----------------------------------------------------------------------

        #region IObservableVector

        ///<summary>
        ///Gets the collection groups as IObservableVector&lt;object&gt;.
        ///</summary>
        ///<remarks>
        ///Returns null if there are no groups.
        ///</remarks>
        public IObservableVector<object> CollectionGroups
        {
            get
            {
                // This is null whenever there are no group descriptions, even if the tree still
                // holds old groups.
                return IsGrouping ? _groupRoot.GroupItems : null;
            }
        }

        #endregion
    }
}
