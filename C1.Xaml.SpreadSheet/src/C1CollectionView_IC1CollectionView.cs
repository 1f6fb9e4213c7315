/*
 * Connects the view to its data source and builds the initial view. The constructor wires the sort
 * and group description collections to refresh handlers and creates the group root. It then calls
 * InitDataSource, which also runs whenever SourceCollection is set to a different object.
 * InitDataSource detaches from the old source and resets all state. It then chooses the live
 * source list: an IList is used directly, and any other enumerable is copied into a cache. Finally
 * it subscribes to change notifications and refreshes. The flag helpers keep the per-source state
 * in a single bit set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Data;

namespace C1.Xaml.SpreadSheet
{
    partial class C1CollectionView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the C1CollectionView class with no source.
        /// </summary>
        public C1CollectionView()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the C1CollectionView class over the given source.
        /// </summary>
        /// <param name="source">The source collection.</param>
        public C1CollectionView(IEnumerable source)
        {
            // Both handlers and the group root are created before InitDataSource because its
            // refresh clears or rebuilds the group tree through _groupRoot.
            _groupDescriptions = new ObservableCollection<GroupDescription>();
            _groupDescriptions.CollectionChanged += GroupDescriptions_CollectionChanged;
            _sortDescriptions = new SortDescriptionCollection();
            ((INotifyCollectionChanged)_sortDescriptions).CollectionChanged += SomeSortDescriptionsChanged;
            _groupRoot = new C1CollectionViewGroupRoot(this);
            InitDataSource(source);
        }

        #endregion

        #region Public Properties - IC1CollectionView

        /// <summary>
        /// Gets or sets underlying source.
        /// </summary>
        public IEnumerable SourceCollection
        {
            get
            {
                return _sourceCollection;
            }

            set
            {
                // Reassigning the same instance is ignored, so current position and pending edits
                // survive; any other value, null included, fully resets the view.
                if (_sourceCollection != value)
                {
                    InitDataSource(value);
                }
            }
        }

        /// <summary>
        /// Gets the item that is being added during the current add transaction.
        /// </summary>
        public object CurrentAddItem
        {
            get
            {
                return _addingItem;
            }
        }

        /// <summary>
        /// Gets the object that is being edited
        /// </summary>
        public object CurrentEditItem
        {
            get
            {
                return _editingItem;
            }
        }

        /// <summary>
        /// Gets the object that is the current item
        /// </summary>
        public object CurrentItem
        {
            get
            {
                return _currentItem;
            }
        }

        #endregion

        private void InitDataSource(IEnumerable source)
        {
            // This must run before _sourceCollection is overwritten, since it detaches the handler
            // from the old source.
            if (_sourceCollection is INotifyCollectionChanged)
            {
                (_sourceCollection as INotifyCollectionChanged).CollectionChanged -= OnSourceCollectionChanged;
            }

            // Clearing the flags also drops any pending NeedsRefresh and the
            // SourceChangeNotifications bit of the previous source.
            _flags = 0;
            _sourceKind = SourceCollectionKind.Enumerable;
            _list = null;
            _collectionView = null;
            _sourceCache = null;
            _actualSourceList = null;
            _exposedCache = null;
            _exposedList = null;
            _actualComparer = null;
            // With the defer count zeroed, the RefreshOrDefer call at the end always refreshes
            // immediately.
            _refreshDeferred = 0;
            _currentPos = -1;
            _currentItem = null;
            _addingItem = null;
            _editingItem = null;

            // set new internal data members here
            _sourceCollection = source;
            // Only the local variable is replaced, so a null source yields an empty live list
            // while SourceCollection still returns null.
            if (source == null)
            {
                source = new List<object>();
            }
            _list = source as IList;
            if (_list != null || _collectionView != null)
            {
                _sourceKind = SourceCollectionKind.List;
            }
            if (_sourceKind == SourceCollectionKind.Enumerable)
            {
                // RefreshOverride rebuilds _sourceCache from SourceCollection whenever this flag
                // is set, so the cache is a snapshot taken at each refresh.
                SetFlag(Flags.NeedsSourceCache, true);
                _sourceCache = CreateList(SourceCollection);
                if (_sourceKind == SourceCollectionKind.Enumerable)
                {
                    SetFlag(Flags.ActualSourceIsCache, true);
                    _actualSourceList = _sourceCache;
                }
            }
            else if (_list != null)
            {
                _actualSourceList = _list;
            }

            _exposedList = _actualSourceList;

            var notifyCollection = source as INotifyCollectionChanged;
            if (notifyCollection != null)
            {
                // With this flag set, edit methods leave change processing to the source's own
                // CollectionChanged events instead of calling ProcessCollectionChanged themselves.
                SetFlag(Flags.SourceChangeNotifications, true);
                notifyCollection.CollectionChanged += OnSourceCollectionChanged;
            }

            // build the view for the new source
            RefreshOrDefer();
        }

        #region Private Static Methods

        /// <summary>
        /// Returns a new empty list for a null source; otherwise copies every element in
        /// enumeration order.
        /// </summary>
        private static List<object> CreateList(IEnumerable source)
        {
            List<object> resultAsList;

            if (source == null)
            {
                return new List<object>();
            }

            var collection = source as ICollection;
            if (collection != null)
            {
                // Preallocates capacity when the count is known up front.
                resultAsList = new List<object>(collection.Count);
            }
            else
            {
                resultAsList = new List<object>();
            }

            var enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                resultAsList.Add(enumerator.Current);
            }

            return resultAsList;
        }

        #endregion

        private bool GetFlag(Flags flag)
        {
            // Returns true only when every bit of the given flag is set.
            return ((_flags & flag) == flag);
        }

        private void SetFlag(Flags flag, bool savedValue)
        {
            // A true value ORs the bits in; false masks them out and leaves the other flags
            // unchanged.
            if (savedValue)
                _flags |= flag;
            else
                _flags &= (~flag);
        }

        private enum SourceCollectionKind
        {
            Enumerable,
            List,
        }
    }
}
