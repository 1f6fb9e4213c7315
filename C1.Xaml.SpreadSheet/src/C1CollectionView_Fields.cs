using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.UI.Xaml;


namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Simple implementation of <see cref="Windows.UI.Xaml.Data.ICollectionView"/> interface.
    /// </summary>
    public partial class C1CollectionView : IC1CollectionView, ICollectionView
    {
        //-----------------------------------------------------------------------
        //
        //  Fields
        //
        //-----------------------------------------------------------------------

        #region Fields: ICollectionView

        static readonly CurrentChangingEventArgs _nonCancellableCurrentChangingArgs =
            new CurrentChangingEventArgs(false);

        /// <summary>
        /// This one shared object is the event data for every CurrentChanged.
        /// </summary>
        static readonly object _argsObject = new object();

        // The inner list, which any arrangement stays in sync with.  If the source
        // is an IList, this is just the source itself; otherwise it is null.

        IList _list;
        ICollectionView _collectionView;

        /// <summary>
        /// These bit flags are stored in _flags; GetFlag requires every bit of the given value to
        /// be set.
        /// </summary>
        enum Flags
        {
            NeedsSourceCache        = 0x0001,   // the source is not a list and is cached in _sourceCache
            ActualSourceIsCache     = 0x0002,   // _actualSourceList == _sourceCache
            NeedsRefresh            = 0x0004,   // schedule a full refresh
            SourceChangeNotifications = 0x0008, // collection supports notifications of source items addtion, change or removing
        }

        // comparer (non-null if sorted by source sort descriptions or custom sort)
        IComparer<object>   _actualComparer;
        IComparer<object>   _customSort;        // custom IComparer
        /// <summary>
        /// The group root is created once in the constructor and kept across source changes.
        /// </summary>
        readonly C1CollectionViewGroupRoot _groupRoot;
        readonly ObservableCollection<GroupDescription> _groupDescriptions;

        readonly SortDescriptionCollection _sortDescriptions;

        CultureInfo _culture;
        /// <summary>
        /// Each DeferNotifications raises this count on creation and lowers it on Dispose.
        /// </summary>
        int                 _refreshDeferred;   // Defer count for refreshes.

        #endregion ICollectionView

        #region Fields: IC1CollectionView

        // state
        Flags _flags;
        object _currentItem;            // empty/non-empty status is encoded by _currentPos (== -1)
        /// <summary>
        /// This is -1 before the first item and equals the count after the last.
        /// </summary>
        int _currentPos = -1;

        Predicate<object> _filter;      // Filter property

        // source collection
        IEnumerable _sourceCollection;   // Underlying data, pre shaping.
        IList _sourceCache;              // cache of unfiltered source (only used when the source is not a list)
        IList _actualSourceList;      // live source list

        // exposed collection
        List<object> _exposedCache;      // cached, sorted and/or filtered source list
        /// <summary>
        /// This is either _exposedCache or the same object as _actualSourceList.
        /// </summary>
        IList _exposedList;           // the source list transformed by Filter and Sort

        // transaction support
        object _addingItem;      // new object while in ICollectionView.AddNew();
        // null if otherwise.
        object _editingItem;     // object being edited while in IEditableITem.EditItem();
        // null if otherwise.

        // source kind
        SourceCollectionKind _sourceKind;

        #endregion IC1CollectionView
    }
}
