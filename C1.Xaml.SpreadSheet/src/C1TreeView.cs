using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.System;
using Windows.UI;
using Windows.UI.Core;
using Windows.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using PropChangedCallback = Windows.UI.Xaml.PropertyChangedCallback;
using DPMetadata = Windows.UI.Xaml.PropertyMetadata;
namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents tree view control with scrolling capabilities.
    /// </summary>
    [TemplatePart(Name = C1TreeView.ScrollElementName, Type = typeof(ScrollViewer))]
    [TemplateVisualState(Name = "InvalidFocused", GroupName = "ValidationStatesStates")]
    [TemplateVisualState(Name = "Unfocused", GroupName = "FocusStates")]
    [TemplateVisualState(Name = "Focused", GroupName = "FocusStates")]
    [TemplateVisualState(Name = "Valid", GroupName = "ValidationStatesStates")]
    [TemplateVisualState(Name = "InvalidUnfocused", GroupName = "ValidationStatesStates")]
    public partial class C1TreeView : C1HierarchicalPresenter
    {
        #region Fields

        internal const string ScrollElementName = "Scroll";

        private long _lastKeyTicks;
        private string _searchBuffer;

        private C1DragDropManager _dragDropManager;
        private FrameworkElement _dropArrow;
        private FrameworkElement _dropLine;

        private C1RangeSelectionManager _selectionManager;
        private IList<C1TreeViewItem> _itemList;
        private bool _isProcessingSelection;
        private IList<WeakReference> _expandedItems;

        private C1TreeViewItem _currentEditItem;

        private bool _isUpdatingExpandedItems;
        private bool _isAppendAction;

        internal bool _isLoaded;
        internal ScrollViewer _elementScroll;

        #endregion

        #region DP Methods

        /// <summary>
        /// AutoSearchResetDelay DP Method
        /// </summary>
        /// <param name="value"></param>
        private void SetAutoSearchResetDelayValue(int value)
        {
            // Negative delays are stored as 0.
            SetValue(AutoSearchResetDelayProperty, Math.Max(0, value));
        }

        #endregion

        #region Markers

        /// <summary>
        /// Gets the Arrow shown when dropping the item in the middle of another node 
        /// </summary>
        public FrameworkElement DragDropArrowMarker
        {
            get { return _dropArrow; }
        }

        /// <summary>
        /// Gets the Line shown when dropping the item on a root or after the last item on a node 
        /// </summary>
        public FrameworkElement DragDropLineMarker
        {
            get { return _dropLine; }
        }

        #endregion

        #region ElementScroll

        internal ScrollViewer ScrollViewer
        {
            get
            {
                return _elementScroll;
            }
        }

        #endregion

        #region EventHandlers

        private void C1TreeView_Holding(object sender, HoldingRoutedEventArgs e)
        {
            StartEditing(SelectedItem);
        }

        private void OnSelectionModeChanged(object sender, PropertyChangedEventArgs<C1SelectionMode> e)
        {
            _selectionManager.SelectionMode = SelectionMode;
            FinishEditing(false, false);
        }

        #endregion

        #region Event Implementations

        /// <summary>
        /// Occurs when the selection in the C1TreeView control has changed.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        #endregion

        #region Selection management

        private void _selectionManager_SelectionChanged(object sender, SelectionChangedEventArgs<int> e)
        {
            // Any pending in-place edit is closed without cancelling and without moving focus
            // before the selection moves to other nodes.
            FinishEditing(false, false);

            // Snapshot the old selection before clearing. Each index still selected is struck off
            // this copy, so whatever remains afterwards is exactly the set of items that lost
            // selection.
            var removedItems = new List<Object>(SelectedItems);
            var addedItems = new List<Object>();

            SelectedItems.Clear();

            foreach (var index in _selectionManager.SelectedItems)
            {
                // Remove returns false only for items that were not selected before. Only those
                // are flagged and reported as added, so items that stay selected raise no change.
                if (!removedItems.Remove(_itemList[index]))
                {
                    _itemList[index].IsSelected = true;

                    addedItems.Add(_itemList[index]);
                }

                // SelectedItems is rebuilt in the manager's order, including items that were
                // already selected.
                SelectedItems.Add(_itemList[index]);
            }

            // Items left in the snapshot are no longer in the manager's selection, so their own
            // IsSelected flag is cleared here.
            foreach (var item in removedItems)
            {
                ((C1TreeViewItem)item).IsSelected = false;
            }

            // A null index from the manager means nothing is selected, and SelectedItem becomes
            // null.
            SelectedItem = (_selectionManager.SelectedItem.HasValue ? _itemList[_selectionManager.SelectedItem.Value] : null);

            if (SelectedItem != null)
            {
                SelectedItem.EnsureVisible();
            }

            if (SelectionChanged != null)
            {
                SelectionChanged(this, new SelectionChangedEventArgs(removedItems, addedItems));
            }
        }

        #endregion

        #region Events Overrides

        private void OnAfterApplyTemplate()
        {
            _dropLine = GetTemplateChild("DropLine") as FrameworkElement;
            _dropArrow = GetTemplateChild("DropArrow") as FrameworkElement;

            if (_dropLine != null)
            {
                // The markers are moved out of the template into the drag-drop canvas so they can
                // be positioned over any row with Canvas coordinates.
                _dropLine.RemoveFromParent();
                _dragDropManager.Canvas.Children.Add(_dropLine);
            }

            if (_dropArrow != null)
            {
                _dropArrow.RemoveFromParent();
                _dragDropManager.Canvas.Children.Add(_dropArrow);
            }
        }

        #endregion

        #region Container Management Overrides
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return (item is C1TreeViewItem);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new C1TreeViewItem();
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);
            UnregisterDragSource(element as C1TreeViewItem);
            ClearSelection(element);
        }

        private DataTemplate GetItemDataTemplate(C1TreeViewItem tItem, object dataItem)
        {
            DataTemplate dt = null;

            // When ItemTemplate is set, it replaces whatever the selector returned.
            if (ItemTemplateSelector != null)
                dt = ItemTemplateSelector.SelectTemplate(dataItem, tItem);

            if (ItemTemplate != null)
                dt = ItemTemplate;

            return dt;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            C1TreeViewItem root = element as C1TreeViewItem;

            RegisterDragSource(root);

            FrameworkElement el = element as FrameworkElement;
            if (el != null)
            {
                el.SetBinding(C1TreeView.FontFamilyProperty, this, tv => tv.FontFamily);
                el.SetBinding(C1TreeView.FontSizeProperty, this, tv => tv.FontSize);
                el.SetBinding(C1TreeView.FontStretchProperty, this, tv => tv.FontStretch);
                el.SetBinding(C1TreeView.FontStyleProperty, this, tv => tv.FontStyle);
                el.SetBinding(C1TreeView.FontWeightProperty, this, tv => tv.FontWeight);
                el.SetBinding(C1TreeView.ForegroundProperty, this, tv => tv.Foreground);
                el.SetBinding(C1TreeViewItem.SelectedBackgroundProperty, this, tv => tv.SelectedBackground);
                el.SetBinding(C1TreeViewItem.MouseOverBrushProperty, this, tv => tv.MouseOverBrush);
                el.SetBinding(C1TreeViewItem.EditTemplateProperty, this, tv => tv.EditTemplate);

                C1TreeViewItem tItem = el as C1TreeViewItem;
                if (tItem != null)
                {
                    tItem.SetBinding(C1TreeViewItem.ShowLinesProperty, this, x => x.ShowLines);
                    tItem.SetBinding(C1TreeViewItem.LineStrokeProperty, this, x => x.LineStroke);
                    tItem.SetBinding(C1TreeViewItem.LineThicknessProperty, this, x => x.LineThickness);
                    tItem.SetBinding(C1TreeViewItem.LineDashArrayProperty, this, x => x.LineDashArray);
                    tItem.Position = GetItemPositionFromItem(item);
                    // When a new item is added as last, the previous last item is re-evaluated so
                    // it no longer draws as the end of the branch.
                    if (tItem.Position == ItemPosition.Last && (Items.Count > 1))
                        TreeViewItemFromIndex(Items.Count - 2).Position = GetItemPositionFromIndex(Items.Count - 2);
                }
            }
        }
        #endregion

        #region Virtual Events

        /// <summary>
        /// Occurs before a drag drop operation is started.
        /// </summary>
        public event DragDropEventHandler DragStart;

        /// <summary>
        /// Raises the DragStart event.
        /// </summary>
        /// <param name="source">The source being dragged.</param>
        /// <param name="e">Event data for the drag events.</param>
        protected virtual void OnDragStart(object source, DragDropEventArgs e)
        {
            if (!AllowDragDrop)
            {
                e.Effect = DragDropEffect.None;
                return;
            }

            if (DragStart != null)
                DragStart(source, e);
        }

        /// <summary>
        /// Occurs while a object is being dragged.
        /// </summary>
        public event DragDropEventHandler DragOver;

        /// <summary>
        /// Raises the DragOver event.
        /// </summary>
        /// <param name="source">The source being dragged.</param>
        /// <param name="e">Event data for the drag events.</param>
        protected virtual void OnDragOver(object source, DragDropEventArgs e)
        {
            if (!AllowDragDrop)
            {
                e.Effect = DragDropEffect.None;
                return;
            }

            if (DragOver != null)
                DragOver(source, e);
        }
        /// <summary>
        /// Occurs when the object is dropped.
        /// </summary>
        public event DragDropEventHandler DragDrop;

        /// <summary>
        /// Raises the DragDrop event.
        /// </summary>
        /// <param name="source">The source being dragged.</param>
        /// <param name="e">Event data for the drag events.</param>
        protected virtual void OnDragDrop(object source, DragDropEventArgs e)
        {
            if (!AllowDragDrop)
            {
                e.Effect = DragDropEffect.None;
                return;
            }

            if (DragDrop != null)
                DragDrop(source, e);
        }
        #endregion

        #region Event Raisers Overrides

        /// <summary>
        /// Occurs when a node is clicked by user.
        /// </summary>
        public event EventHandler<SourcedEventArgs> ItemClick;

        /// <summary>
        /// Raises the ItemClick event.
        /// </summary>
        protected internal virtual void OnItemClick(SourcedEventArgs e)
        {
            if (ItemClick != null)
                ItemClick(this, e);
        }

        /// <summary>
        /// Occurs before a node is expanded.
        /// </summary>        
        public event EventHandler<SourcedEventArgs> ItemExpanding;

        /// <summary>
        /// Raises the ItemExpanding event.
        /// </summary>
        protected internal virtual void OnItemExpanding(SourcedEventArgs e)
        {
            if (ItemExpanding != null)
                ItemExpanding(this, e);
        }

        /// <summary>
        /// Occurs after node is expanded.
        /// </summary>        
        public event EventHandler<SourcedEventArgs> ItemExpanded;

        /// <summary>
        /// Raises the ItemExpanded event.
        /// </summary>
        protected internal virtual void OnItemExpanded(SourcedEventArgs e)
        {
            if (ItemExpanded != null)
                ItemExpanded(this, e);
        }

        /// <summary>
        /// Occurs before a node is collapsed.
        /// </summary>        
        public event EventHandler<SourcedEventArgs> ItemCollapsing;

        /// <summary>
        /// Raises the ItemCollapsing event.
        /// </summary>
        protected internal virtual void OnItemCollapsing(SourcedEventArgs e)
        {
            if (ItemCollapsing != null)
                ItemCollapsing(this, e);
        }

        /// <summary>
        /// Occurs after a node is collapsed.
        /// </summary>        
        public event EventHandler<SourcedEventArgs> ItemCollapsed;

        /// <summary>
        /// Raises the ItemCollapsed event.
        /// </summary>
        protected internal virtual void OnItemCollapsed(SourcedEventArgs e)
        {
            if (ItemCollapsed != null)
                ItemCollapsed(this, e);
        }

        #endregion

        #region KeyDown Stub

        /// <summary>
        /// Processes key presses and implements auto complete and various 
        /// editing functions such as cut/copy/paste.
        /// </summary>
        /// <param name="e">The event args.</param>
        internal void OnKeyDown(C1KeyEventArgs e)
        {
            // Keys pressed with Ctrl or Shift are neither searched nor navigated here.
            if (!KeyboardUtil.Ctrl && !KeyboardUtil.Shift)
            {
                // select item that matches what the user is typing (auto-search)
                if (AutoSearch && _currentEditItem == null)
                {
                    // Ticks are 100-nanosecond units. With the default delay of 400, two keys 0.3
                    // s apart give a gap of 300 ms, so the buffer grows. At 0.5 s apart the gap is
                    // 500 ms, so the buffer restarts.
                    long ticks = DateTime.Now.Ticks;
                    TimeSpan diff = new TimeSpan(ticks - _lastKeyTicks);
                    _lastKeyTicks = ticks;

                    // add or reset search buffer
                    if (diff.TotalMilliseconds >= AutoSearchResetDelay)
                    {
                        _searchBuffer = string.Empty;
                    }
                    string search = KeyboardUtil.GetKeyString(e);
                    // Add and Subtract are excluded even when they map to a character, so they
                    // fall through to HandleKey and expand or collapse the node.
                    if (search != null && (e.Key != VirtualKey.Add && e.Key != VirtualKey.Subtract))
                    {
                        _searchBuffer += search;

                        // search for the match
                        bool items_found = PerformAutoSearch(_searchBuffer);

                        // A failed match empties the buffer, so the next key starts a fresh search
                        // instead of extending a prefix that cannot match.
                        if (!items_found)
                            _searchBuffer = string.Empty;

                        // mark as handled
                        e.Handled = true;
                        // A key consumed by auto-search never reaches navigation handling.
                        return;
                    }
                }

                // handle key
                HandleKey(e);
            }
        }

        private void HandleKey(C1KeyEventArgs e)
        {
            if (KeyboardNavigation)
            {
                C1TreeViewItem item = SelectedItem;
                bool handled = false;

                if (item != null)
                {
                    switch (e.Key)
                    {
                        case VirtualKey.Enter:
                            FinishEditing(false, true);
                            handled = true;
                            break;
                        case VirtualKey.Escape:
                            FinishEditing(true, true);
                            handled = true;
                            break;
                        // navigate
                        case VirtualKey.Down:
                            item = item.NextVisibleNode;
                            handled = true;
                            break;
                        case VirtualKey.Up:
                            item = item.PrevVisibleNode;
                            handled = true;
                            break;
                        case VirtualKey.Right:
                            // Right expands a collapsed node only when it has children. Otherwise
                            // it moves to the next visible node, whether the node is expanded or a
                            // leaf.
                            if (!item.IsExpanded && item.Items.Count > 0)
                            {
                                item.Expand();
                                item = null;
                            }
                            else
                                item = item.NextVisibleNode;
                            handled = true;
                            break;
                        case VirtualKey.Left:
                            // Left collapses an expanded node. On a collapsed node it moves to the
                            // parent, which is null at the root, so the selection stays put.
                            if (item.IsExpanded)
                            {
                                item.Collapse();
                                item = null;
                            }
                            else
                                item = item.ParentItem;
                            handled = true;
                            break;
                        case VirtualKey.Home:
                            {
                                for (C1TreeViewItem prev = item.PrevVisibleNode; prev != null; prev = prev.PrevVisibleNode)
                                    item = prev;
                                handled = true;
                                break;
                            }
                        case VirtualKey.End:
                            {
                                for (C1TreeViewItem next = item.NextVisibleNode; next != null; next = next.NextVisibleNode)
                                    item = next;
                                handled = true;
                                break;
                            }
                        case VirtualKey.PageUp:
                        case VirtualKey.PageDown:
                            // Page keys move while the summed heights of the start node and the
                            // nodes passed still fit the viewport. For example, with 20-pixel rows
                            // and a 100-pixel viewport, the sum after four more rows is 100, which
                            // still fits. The fifth would make 120, so the move is four nodes.
                            double cumulated_height = item.Bounds.Height;
                            double viewport_height = _elementScroll.ViewportHeight;

                            while (true)
                            {
                                C1TreeViewItem next = (e.Key == VirtualKey.PageUp ? item.PrevVisibleNode : item.NextVisibleNode);
                                if (next == null)
                                    break;

                                cumulated_height += next.Bounds.Height;
                                if (cumulated_height > viewport_height)
                                    break;

                                item = next;
                            }
                            handled = true;
                            break;
                        case VirtualKey.Add:
                            if (!item.IsExpanded && item.Items.Count > 0)
                            {
                                item.Expand();
                                item = null;
                            }
                            handled = true;
                            break;
                        case VirtualKey.Subtract:
                            if (item.IsExpanded)
                            {
                                item.Collapse();
                                item = null;
                            }
                            handled = true;
                            break;
                        case VirtualKey.F2:
                            StartEditing(item);
                            handled = true;
                            break;
                        // don't handle other keys
                        default:
                            // Unlisted keys leave the event unhandled so other handlers can
                            // process them.
                            return;
                    }

                    // A null item means the key only expanded or collapsed the node, or there was
                    // no target, so the selection is not changed.
                    if (item != null)
                        item.IsSelected = true;

                    e.Handled = handled;
                }
            }
        }

        #endregion

        #region Editing methods

        /// <summary>
        /// Enters edit mode for the currently selected node.
        /// </summary>
        public void StartEditing()
        {
            StartEditing(SelectedItem);
        }

        /// <summary>
        /// Enters edit mode for the given node.
        /// </summary>
        public void StartEditing(C1TreeViewItem item)
        {
            // exit previous edit mode
            FinishEditing(false, false);

            // start new edit mode
            if (EditTemplate != null && item != null)
            {
                _currentEditItem = item;
                _currentEditItem.StartEditing();
            }
        }

        /// <summary>
        /// Exits edit mode saving changes.
        /// </summary>
        public void FinishEditing()
        {
            FinishEditing(false, true);
        }

        /// <summary>
        /// Exits edit mode.
        /// </summary>
        /// <param name="cancel">Whether to cancel any pending changes.</param>
        /// <param name="focusElement">Whether to move the focus back to the tree.</param>
        public void FinishEditing(bool cancel, bool focusElement)
        {
            if (_currentEditItem != null)
            {
                _currentEditItem.FinishEditing(cancel);
                if (focusElement)
                    _currentEditItem.Focus(FocusState.Programmatic);
                _currentEditItem = null;
            }
        }

        #endregion

        #region AutoSearch

        private bool PerformAutoSearch(string search)
        {
            C1TreeViewItem item, start_item;
            string header;

            // get item
            if ((start_item = SelectedItem) != null)
            {
                item = start_item;
                bool check_start = search.Length > 1;
                // A single-character search starts at the node after the selection, so typing the
                // same letter repeatedly cycles through the matches. A longer buffer starts at the
                // selection itself, which is checked first. When there is no next node,
                // the search wraps to the first visible node.
                if (search.Length == 1 && (item = item.NextVisibleNode) == null)
                    item = GetFirstNode(true);
                // The walk stops when it comes back to the starting node, so a full cycle with no
                // match ends and returns false. With no selected item, nothing is searched.
                while (item != null && (check_start || item != start_item))
                {
                    check_start = false;
                    // visit item
                    header = (item.Header != null ? GetHeaderText(item) : "");
                    // StartsWith here uses culture-sensitive, case-sensitive comparison.
                    if (!string.IsNullOrEmpty(header) && header.StartsWith(search))
                    {
                        // auto-search match found
                        item.IsSelected = true;
                        return true;
                    }

                    // next node
                    item = item.NextVisibleNode;
                    if (item == null)
                        item = GetFirstNode(true);
                }
            }
            return false;
        }

        private C1TreeViewItem GetFirstNode(bool visible)
        {
            // Assumes Items has at least one entry, because Items[0] is read directly. Disabled or
            // hidden nodes are skipped until a usable one is found.
            C1TreeViewItem item = GetContainer(Items[0]) as C1TreeViewItem;
            while (item != null && (!item.IsEnabled || (visible && item.Visibility != Visibility.Visible)))
            {
                item = visible ? item.NextVisibleNode : item.NextNode;
            }
            return item;
        }

        private string GetHeaderText(C1TreeViewItem item)
        {           
            return (ConvertToString(item));
        }

        /// <summary>
        /// Tries to find an item with a specific text.
        /// </summary>        
        public C1TreeViewItem FindItem(string text)
        {
            return First(CompareItem, text, this) as C1TreeViewItem;
        }

        private bool CompareItem(C1HierarchicalPresenter item, object text)
        {
            string converted = ConvertToString(item);
            return converted.CompareTo(text.ToString()) == 0;
        }

        private string ConvertToString(C1HierarchicalPresenter item)
        {
            if (item != null && item.Header != null)
                return item.Header.ToString();

            return item.ToString();
        }

        #endregion

        #region Helper

        /// <summary>
        /// Gets the node at the specific Position.
        /// </summary>        
        public C1TreeViewItem GetNode(Point position)
        {
            return GetNode(null, this, position);
        }

        /// <summary>
        /// Walks visible containers top to bottom, comparing the point's Y with each container's
        /// top relative to the root visual. The last container whose top lies above the point wins.
        /// Expanded children are searched recursively so a deeper node can replace its parent.
        /// </summary>
        private C1TreeViewItem GetNode(C1TreeViewItem nearest, C1HierarchicalPresenter currentNode, Point position)
        {
            C1TreeViewItem found = nearest;

            try
            {
                foreach (object item in currentNode.Items)
                {
                    // get source offset
                    UIElement root = PlatformIndependent.C1GetRootVisual(this);
                    C1TreeViewItem source_item = currentNode.GetContainer(item) as C1TreeViewItem;
                    Point source_offset = source_item.TransformToVisual(root).TransformPoint(new Point(0, 0));

                    // check if destination still below source
                    double delta_height = position.Y - source_offset.Y;
                    // Containers are laid out in order, so once one starts at or below the point,
                    // no later sibling can contain it.
                    if (delta_height <= 0)
                        break;

                    found = source_item;

                    // find in children;
                    if (source_item.IsExpanded && source_item.Items.Count > 0)
                        found = GetNode(found, source_item, position);
                }
            }
            catch
            {
            }

            return found;
        }

        #endregion
        #region Helper classes
        internal void HandleSelectionChange(C1TreeViewItem item)
        {
            HandleSelectionChange(item, true);
        }

        internal void HandleSelectionChange(C1TreeViewItem item, bool isSelected)
        {
            // Re-entrancy guard. Setting IsSelected on items while the manager raises its change
            // can call back into this method, and those nested calls are ignored.
            if (!_isProcessingSelection)
            {
                _isProcessingSelection = true;

                // The flat item list is rebuilt on every call, so the manager's integer indices
                // always refer to the current tree shape and expansion state.
                _itemList = this.ToList<C1TreeViewItem>();

                // Items not found in the current flat list are ignored rather than passed to the
                // manager as index -1.
                if (_itemList.Count > 0 && _itemList.IndexOf(item) >= 0)
                    _selectionManager.HandleSelectionChange(_itemList.IndexOf(item), isSelected);

                _isProcessingSelection = false;
            }
        }

        internal void ClearSelection(object item)
        {
            if (!_isProcessingSelection)
            {
                _isProcessingSelection = true;
                // Only clears the whole selection when the container being cleared is itself
                // selected. Recycling unselected containers leaves the selection intact.
                if (item is C1TreeViewItem && SelectedItems.Contains(item as C1TreeViewItem))
                    _selectionManager.ClearSelection();
                _isProcessingSelection = false;
            }
        }

        internal void ClearSelection()
        {
            if (!_isProcessingSelection)
            {
                _isProcessingSelection = true;

                _selectionManager.ClearSelection();

                _isProcessingSelection = false;
            }
        }

        internal void RegisterExpandedItem(C1TreeViewItem item)
        {
            if (this.ExpandMode == ExpandMode.Single)
            {
                CollapseBranches(item);
                // In Single mode, every other expanded branch that is not an ancestor of the new
                // item is collapsed first, then the new item is recorded. Weak references keep
                // recycled containers collectable.
                _expandedItems.Add(new WeakReference(item));
            }
        }

        internal void UnRegisterExpandedItem(C1TreeViewItem item)
        {
            if (this.ExpandMode == ExpandMode.Single)
            {
                // Skipped while CollapseBranches runs, because that method already removes the
                // entries it collapses.
                if (!_isUpdatingExpandedItems)
                    for (int i = 0; i < _expandedItems.Count; i++)
                        if (_expandedItems[i].IsAlive && _expandedItems[i].Target == item)
                        {
                            _expandedItems.RemoveAt(i);
                            return;
                        }
            }
        }
        #endregion

        #region Other Helpers

        private void CollapseBranches(C1TreeViewItem itemToExpand)
        {
            if (this.ExpandMode == ExpandMode.Single)
            {
                _isUpdatingExpandedItems = true;
                // Iterates over a copy because entries are removed from _expandedItems inside the
                // loop.
                var expandedItems = _expandedItems.ToList();

                for (int i = 0; i < expandedItems.Count; i++)
                {
                    if (expandedItems[i].IsAlive)
                    {
                        var item = (C1TreeViewItem)expandedItems[i].Target;
                        // Ancestors of the item being expanded stay open so the item remains
                        // reachable.
                        if (!item.IsAncestorOf(itemToExpand))
                        {
                            ((C1TreeViewItem)expandedItems[i].Target).IsExpanded = false;
                            _expandedItems.Remove(expandedItems[i]);
                        }
                    }
                }

                _isUpdatingExpandedItems = false;
            }
        }

        private void OnExpandModeChanged(ExpandMode oldValue)
        {
            // The list of expanded items is used only in Single mode, so it is dropped when
            // switching to Multiple.
            if (this.ExpandMode == ExpandMode.Multiple)
                _expandedItems.Clear();
        }

        private void HandleDragOver(object source, DragDropEventArgs e)
        {
            // The built-in drop-marker logic runs only when exactly one handler is attached to
            // DragOver. Any additional subscriber turns it off.
            if (DragOver.GetInvocationList().Length == 1)
            {
                _dropLine.Visibility = Visibility.Collapsed;
                _dropArrow.Visibility = Visibility.Collapsed;

                e.Effect = DragDropEffect.None;
                // Reset on every move so a drop uses only the zone decided by the latest DragOver.
                _isAppendAction = false;

                C1TreeViewItem item = GetNode(e.GetPosition(null));
                // A node cannot be dropped onto itself or into its own subtree.
                if (item != null && IsValidTarget(e.DragSource as C1HierarchicalPresenter, item))
                {
                    Point position = item.TransformToVisual(_dragDropManager.Canvas).TransformPoint(new Point(0, 0));
                    Point offset = e.GetPosition(item);
                    // Each target row is split into quarters. For a 40-pixel row the quarter is
                    // 10: offsets strictly between 10 and 30 show the arrow and append as a child,
                    // offsets of 30 or more put the line below the row, and offsets of 10 or less
                    // put it above.
                    double itemHeightQuarter = item.RenderSize.Height / 4;

                    FrameworkElement dropMarker = _dropLine;
                    if (offset.Y > itemHeightQuarter && offset.Y < itemHeightQuarter * 3)
                    {
                        dropMarker = _dropArrow;
                        // Moving down by half the row height places the arrow at the row's
                        // vertical middle.
                        position.Y += (itemHeightQuarter * 2);
                        _isAppendAction = true;
                    }
                    else if (offset.Y >= itemHeightQuarter * 3)
                    {
                        position.Y = position.Y + item.RenderSize.Height;
                    }

                    // Slide DropIndicator so it points to the middle of the insertion line
                    position.Y = position.Y - (dropMarker.RenderSize.Height / 2);

                    dropMarker.SetValue(Windows.UI.Xaml.Controls.Canvas.LeftProperty, position.X);
                    dropMarker.SetValue(Windows.UI.Xaml.Controls.Canvas.TopProperty, position.Y);

                    dropMarker.Visibility = Visibility.Visible;
                    e.Effect = DragDropEffect.Move;
                }
            }
        }

        private void HandleDragDrop(object source, DragDropEventArgs e)
        {
            // Runs only when exactly one handler is attached to DragDrop and the last DragOver
            // allowed a move.
            if (DragDrop.GetInvocationList().Length == 1 && e.Effect != DragDropEffect.None)
            {
                C1TreeViewItem srcItem = e.DragSource as C1TreeViewItem;
                if (srcItem != null)
                {
                    C1TreeViewItem destItem = GetNode(e.GetPosition(null));
                    if (destItem != null)
                    {
                        var srcIndex = srcItem.Index;
                        var destIndex = destItem.Index;

                        // When the presenter is data-bound, the bound list is reordered instead of
                        // a copy of Items, so that the change shows in the tree.
                        var sourceList = srcItem.ParentPresenter.Items.ToList() as IList;
                        if (srcItem.ParentPresenter.ItemsSource != null)
                            sourceList = srcItem.ParentPresenter.ItemsSource as IList;

                        var destList = destItem.ParentPresenter.Items.ToList() as IList;
                        if (destItem.ParentPresenter.ItemsSource != null)
                            destList = destItem.ParentPresenter.ItemsSource as IList;

                        if (_isAppendAction)
                        {
                            // An append inserts at the front of the target node's own children.
                            destList = destItem.Items.ToList();
                            if (destItem.ItemsSource != null)
                                destList = destItem.ItemsSource as IList;
                            destIndex = 0;
                        }
                        else
                        {
                            // Down the list, the new index gets shifted by 1
                            if (e.GetPosition(destItem).Y > destItem.RenderSize.Height / 2)
                                destIndex++;

                            // Within the same list, if we're moving down, we have to remove the
                            // item first, so the number ends up the index we want
                            if (sourceList == destList && srcIndex < destIndex)
                                destIndex--;
                        }
                        

                        // Nothing moves if either list is missing or read-only.
                        if (sourceList != null && destList != null && !sourceList.IsReadOnly && !destList.IsReadOnly)
                        {
                            // If the container itself is not in the list, the list holds data
                            // items, so the header is moved instead.
                            var itemToMove = (sourceList.IndexOf(srcItem) == -1) ? srcItem.Header : srcItem;
                            sourceList.Remove(itemToMove);
                            destList.Insert(destIndex, itemToMove);
                        }
                    }
                }
            }
        }

        #endregion

        #region Auxiliary Methods

        internal void RegisterDragSource(C1TreeViewItem item)
        {
            if (item != null)
                _dragDropManager.RegisterDragSource(item, DragDropEffect.Move, VirtualKey.None);
        }

        internal void UnregisterDragSource(C1TreeViewItem item)
        {
            // Unregistering is done by registering again with no allowed effect.
            if (item != null)
                _dragDropManager.RegisterDragSource(item, DragDropEffect.None, VirtualKey.None);
        }

        private bool IsValidTarget(C1HierarchicalPresenter source, C1HierarchicalPresenter target)
        {
            return source != null && target != null && (!source.IsAncestorOf(target) && source != target);
        }

        private C1TreeViewItem TreeViewItemFromItem(object item)
        {
            if (item is C1TreeViewItem)
                return item as C1TreeViewItem;

            return ItemContainerGenerator.ContainerFromItem(item) as C1TreeViewItem;
        }

        private C1TreeViewItem TreeViewItemFromIndex(int index)
        {
            if (index >= Items.Count || index < 0)
                return null;

            return TreeViewItemFromItem(Items[index]);
        }

        private ItemPosition GetItemPositionFromIndex(int itemIndex)
        {
            ItemPosition position = ItemPosition.Normal;

            // A lone item is Exclusive, the first of several is Root, the final one is Last, and
            // everything between is Normal. An index of -1 with several items gives Normal.
            if (Items.Count == 1)
            {
                position = ItemPosition.Exclusive;
            }
            else if (itemIndex == 0)
            {
                position = ItemPosition.Root;
            }
            else if (itemIndex == Items.Count - 1)
            {
                position = ItemPosition.Last;
            }
            return position;
        }

        private ItemPosition GetItemPositionFromItem(object item)
        {
            return GetItemPositionFromIndex(Items.IndexOf(item));
        }

        #endregion

        #region ValidationState Implementations

        protected void ChangeVisualStateFocus(bool useTransitions)
        {
            if (!IsFocused)
                VisualStateHelper.GoToState(this, "Unfocused", useTransitions);

            if (IsFocused)
                VisualStateHelper.GoToState(this, "Focused", useTransitions);
        }

        #endregion

        #region DependencyProperties
        /// <summary>
        /// Defines the <see cref="AutoSearchResetDelay"/> property.
        /// </summary>
        public static readonly DependencyProperty AutoSearchResetDelayProperty = DependencyProperty.Register(
            "AutoSearchResetDelay",
            typeof(int),
            typeof(C1TreeView),
            new DPMetadata(400));

        /// <summary>
        /// Defines the <see cref="SelectedItem"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem",
            typeof(C1TreeViewItem),
            typeof(C1TreeView),
            null);

        /// <summary>
        /// Defines the <see cref="AllowDragDrop"/> property.
        /// </summary>
        public static readonly DependencyProperty AllowDragDropProperty = DependencyProperty.Register(
            "AllowDragDrop",
            typeof(bool),
            typeof(C1TreeView),
            null);

        /// <summary>
        /// Defines the <see cref="AutoSearch"/> property.
        /// </summary>
        public static readonly DependencyProperty AutoSearchProperty = DependencyProperty.Register(
            "AutoSearch",
            typeof(bool),
            typeof(C1TreeView),
            new DPMetadata(true));

        /// <summary>
        /// Defines the <see cref="KeyboardNavigation"/> property.
        /// </summary>
        public static readonly DependencyProperty KeyboardNavigationProperty = DependencyProperty.Register(
            "KeyboardNavigation",
            typeof(bool),
            typeof(C1TreeView),
            new DPMetadata(true));

        /// <summary>
        /// Defines the <see cref="SelectionMode"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register(
            "SelectionMode",
            typeof(C1SelectionMode),
            typeof(C1TreeView),
            new PropertyMetadata(C1.Xaml.SpreadSheet.C1SelectionMode.Single, OnSelectionModePropertyChanged));

        private bool _throwSelectionModeChanged;

        /// <summary>
        /// Occurs when the <see cref="SelectionMode"/> property changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<C1SelectionMode>> SelectionModeChanged;

        private static void OnSelectionModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TreeView c1TreeView = d as C1TreeView;

            // The event is raised only when there are subscribers and _throwSelectionModeChanged
            // is set.
            if (c1TreeView.SelectionModeChanged != null && c1TreeView._throwSelectionModeChanged)
                c1TreeView.SelectionModeChanged(c1TreeView, new PropertyChangedEventArgs<C1SelectionMode>()
                {
                    OldValue = (C1SelectionMode)e.OldValue,
                    NewValue = (C1SelectionMode)e.NewValue
                });
        }

        /// <summary>
        /// Defines the <see cref="SelectedItems"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(
            "SelectedItems",
            typeof(IList<C1TreeViewItem>),
            typeof(C1TreeView),
            null);

        /// <summary>
        /// Defines the <see cref="ExpandOnClick"/> property.
        /// </summary>
        public static readonly DependencyProperty ExpandOnClickProperty = DependencyProperty.Register(
            "ExpandOnClick",
            typeof(bool),
            typeof(C1TreeView),
            null);

        /// <summary>
        /// Defines the <see cref="ExpandMode"/> property.
        /// </summary>
        public static readonly DependencyProperty ExpandModeProperty = DependencyProperty.Register(
            "ExpandMode",
            typeof(ExpandMode),
            typeof(C1TreeView),
            new PropertyMetadata(C1.Xaml.SpreadSheet.ExpandMode.Multiple, OnExpandModePropertyChanged));

        private static void OnExpandModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TreeView c1TreeView = d as C1TreeView;
            ExpandMode oldValue = (ExpandMode)e.OldValue;
            c1TreeView.OnExpandModeChanged(oldValue);
        }

        /// <summary>
        /// Defines the <see cref="ScrollBarStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty ScrollBarStyleProperty = DependencyProperty.Register(
            "ScrollBarStyle",
            typeof(Style),
            typeof(C1TreeView),
            null);

        /// <summary>
        /// Defines the <see cref="AutoScrollMode"/> property.
        /// </summary>
        public static readonly DependencyProperty AutoScrollModeProperty = DependencyProperty.Register(
            "AutoScrollMode",
            typeof(AutoScrollMode),
            typeof(C1TreeView),
            new PropertyMetadata(C1.Xaml.SpreadSheet.AutoScrollMode.Both));

        /// <summary>
        /// Defines the <see cref="EditTemplate"/> property.
        /// </summary>
        public static readonly DependencyProperty EditTemplateProperty = DependencyProperty.Register(
            "EditTemplate",
            typeof(DataTemplate),
            typeof(C1TreeView),
            null);

        /// <summary>
        /// Defines the <see cref="LineThickness"/> property.
        /// </summary>
        public static readonly DependencyProperty LineThicknessProperty = DependencyProperty.Register(
            "LineThickness",
            typeof(double),
            typeof(C1TreeView),
             new PropertyMetadata(1.0));

        /// <summary>
        /// Defines the <see cref="LineStroke"/> property.
        /// </summary>        
        public static readonly DependencyProperty LineStrokeProperty = DependencyProperty.Register(
            "LineStroke",
            typeof(Brush),
            typeof(C1TreeView),
            new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        /// <summary>
        /// Defines the <see cref="ShowLines"/> property.
        /// </summary>       
        public static readonly DependencyProperty ShowLinesProperty = DependencyProperty.Register(
            "ShowLines",
            typeof(bool),
            typeof(C1TreeView),
            new PropertyMetadata(false));

        /// <summary>
        /// Defines the <see cref="LineDashArray"/> property.
        /// </summary>        
        public static readonly DependencyProperty LineDashArrayProperty = DependencyProperty.Register(
            "LineDashArray",
            typeof(DoubleCollection),
            typeof(C1TreeView),
            new PropertyMetadata(null));

        /// <summary>
        /// Defines the <see cref="FocusCuesVisibility"/> property.
        /// </summary>       
        public static readonly DependencyProperty FocusCuesVisibilityProperty = DependencyProperty.Register(
            "FocusCuesVisibility",
            typeof(Windows.UI.Xaml.Visibility),
            typeof(C1TreeView),
            new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Defines the <see cref="DisabledCuesVisibility"/> property.
        /// </summary>       
        public static readonly DependencyProperty DisabledCuesVisibilityProperty = DependencyProperty.Register(
            "DisabledCuesVisibility",
            typeof(Windows.UI.Xaml.Visibility),
            typeof(C1TreeView),
            new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Defines the <see cref="IsFocused"/> property.
        /// </summary>
        public static readonly DependencyProperty IsFocusedProperty = DependencyProperty.Register(
            "IsFocused",
            typeof(bool),
            typeof(C1TreeView),
            new PropertyMetadata(false, OnIsFocusedPropertyChanged));

        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TreeView c1TreeView = d as C1TreeView;
            c1TreeView.ChangeVisualStateFocus(true);
        }

        /// <summary>
        /// Defines the <see cref="ValidationDecoratorStyle"/> property.
        /// </summary>       
        public static readonly DependencyProperty ValidationDecoratorStyleProperty = DependencyProperty.Register(
            "ValidationDecoratorStyle",
            typeof(Style),
            typeof(C1TreeView),
            null);

        /// <summary>
        /// Defines the <see cref="MouseOverBrush"/> property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty = DependencyProperty.Register(
            "MouseOverBrush",
            typeof(Brush),
            typeof(C1TreeView),
            null);

        /// <summary>
        /// Defines the <see cref="SelectedBackground"/> property.
        /// </summary>              
        public static readonly DependencyProperty SelectedBackgroundProperty = DependencyProperty.Register(
            "SelectedBackground",
            typeof(Brush),
            typeof(C1TreeView),
            null);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the number of milliseconds to wait before resetting the search buffer.
        /// </summary>
        /// <remarks>
        /// The smaller this value, the higher the likelihood that the auto-search function will fail.
        /// </remarks>
        public int AutoSearchResetDelay
        {
            get { return (int)GetValue(AutoSearchResetDelayProperty); }
            set { this.SetAutoSearchResetDelayValue(value); }
        }

        /// <summary>
        /// Gets the current selected item.
        /// </summary>
        public C1TreeViewItem SelectedItem
        {
            get { return (C1TreeViewItem)GetValue(SelectedItemProperty); }
            private set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether items can be reordered by the user using drag and drop operations.
        /// </summary>
        public bool AllowDragDrop
        {
            get { return (bool)GetValue(AllowDragDropProperty); }
            set { SetValue(AllowDragDropProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tree view should automatically select items while the user types.
        /// </summary>
        public bool AutoSearch
        {
            get { return (bool)GetValue(AutoSearchProperty); }
            set { SetValue(AutoSearchProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can navigate the tree using the keyboard. 
        /// </summary>
        /// <remarks>
        /// <para>The following keys are used:</para>
        /// <list type="table">
        /// <item><term>Arrows</term><description>Move the selection in the corresponding directions.</description></item>
        /// <item><term>Home End</term><description>Jump to the first and last item in the list.</description></item>
        /// <item><term>Page Up/Page Down</term><description>Jump by one &quot;page&quot; (up and down).</description></item>
        /// <item><term>Add</term><description>Expand node.</description></item>
        /// <item><term>Subtract</term><description>Collapse node.</description></item>
        /// </list>
        /// </remarks>
        public bool KeyboardNavigation
        {
            get { return (bool)GetValue(KeyboardNavigationProperty); }
            set { SetValue(KeyboardNavigationProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether items can be selected.
        /// </summary>
        public C1SelectionMode SelectionMode
        {
            get { return (C1SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Gets an enumerable collection of C1TreeViewItem that are currently selected.
        /// </summary>
        public IList<C1TreeViewItem> SelectedItems
        {
            get { return (IList<C1TreeViewItem>)GetValue(SelectedItemsProperty); }
            private set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a node can expand when clicked.
        /// </summary>
        public bool ExpandOnClick
        {
            get { return (bool)GetValue(ExpandOnClickProperty); }
            set { SetValue(ExpandOnClickProperty, value); }
        }

        /// <summary>
        /// Gets or sets how the nodes are expanded.
        /// </summary>
        public ExpandMode ExpandMode
        {
            get { return (ExpandMode)GetValue(ExpandModeProperty); }
            set { SetValue(ExpandModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a Style to use for C1ScrollBars within a ScrollViewer. 
        /// </summary>
        public Style ScrollBarStyle
        {
            get { return (Style)GetValue(ScrollBarStyleProperty); }
            set { SetValue(ScrollBarStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the scroll bar visibility at the left, right, upper, and lower sides of the viewport.
        /// </summary>
        public AutoScrollMode AutoScrollMode
        {
            get { return (AutoScrollMode)GetValue(AutoScrollModeProperty); }
            set { SetValue(AutoScrollModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a DataTemplate to use when editing tree view items.
        /// </summary>
        public DataTemplate EditTemplate
        {
            get { return (DataTemplate)GetValue(EditTemplateProperty); }
            set { SetValue(EditTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the thickness of the Line in a lined TreeView.
        /// </summary>
        public double LineThickness
        {
            get { return (double)GetValue(LineThicknessProperty); }
            set { SetValue(LineThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush that paints all of the lines in a lined TreeView.
        /// </summary>
        public Brush LineStroke
        {
            get { return (Brush)GetValue(LineStrokeProperty); }
            set { SetValue(LineStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a lined TreeView hierarchy shows lines between nodes.
        /// </summary>
        public bool ShowLines
        {
            get { return (bool)GetValue(ShowLinesProperty); }
            set { SetValue(ShowLinesProperty, value); }
        }

        /// <summary>
        /// Gets or sets a collection of Double values that indicates the pattern of dashes and gaps that are used to outline line between nodes in a lined TreeView.
        /// </summary>
        public DoubleCollection LineDashArray
        {
            get { return (DoubleCollection)GetValue(LineDashArrayProperty); }
            set { SetValue(LineDashArrayProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility state of a focus visual within the TreeView. 
        /// </summary>
        public Visibility FocusCuesVisibility
        {
            get { return (Visibility)GetValue(FocusCuesVisibilityProperty); }
            set { SetValue(FocusCuesVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of a disabled visual state within the TreeView. 
        /// </summary>
        public Visibility DisabledCuesVisibility
        {
            get { return (Visibility)GetValue(DisabledCuesVisibilityProperty); }
            set { SetValue(DisabledCuesVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether TreeView has keyboard focus.
        /// </summary>
        public bool IsFocused
        {
            get { return (bool)GetValue(IsFocusedProperty); }
            internal set { SetValue(IsFocusedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of a ValidationDecorator within a C1TreeView
        /// </summary>
        public Style ValidationDecoratorStyle
        {
            get { return (Style)GetValue(ValidationDecoratorStyleProperty); }
            set { SetValue(ValidationDecoratorStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush that highlights a C1TreeViewItem under the mouse.
        /// </summary>
        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }
                     
        /// <summary>
        /// Gets or sets the brush that draws the background of a selected C1TreeViewItem.
        /// </summary>
        public Brush SelectedBackground
        {
            get { return (Brush)GetValue(SelectedBackgroundProperty); }
            set { SetValue(SelectedBackgroundProperty, value); }
        }
        #endregion

        #region Control Override

        private void C1Control_LostFocus(object sender, RoutedEventArgs e)
        {
            IsFocused = false;
        }

        private void C1Control_GotFocus(object sender, RoutedEventArgs e)
        {
            IsFocused = true;
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            string errorsContainer = string.Empty;

            base.OnApplyTemplate();

            this._isLoaded = true;

            //ScrollViewer
            this._elementScroll = GetTemplateChild<ScrollViewer>(ScrollElementName, true, ref errorsContainer);

            // A missing required part stops loading. At design time, or when there is no template
            // at all, the failure is silent. Otherwise it throws.
            if (!string.IsNullOrEmpty(errorsContainer))
            {
                _isLoaded = false;

                if (Template == null)
                    return;

                if (!PlatformIndependent.IsInDesignMode(this))
                    throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "Template cannot be applied to {0}.\nDetails: {1}", typeof(C1TreeView).Name, errorsContainer));
            }
            else
            {
                ChangeVisualStateFocus(false);
                // Runs only after the scroll part is found, because drop-marker placement relies
                // on the drag-drop canvas set up for the template.
                OnAfterApplyTemplate();
            }
        }

        /// <summary>
        /// Gets a control's template child.
        /// </summary>
        /// <typeparam name="T">The requested ControlTemplate part type.</typeparam>
        /// <param name="childName">The ControlTemplate part name.</param>
        /// <param name="required">A value indicating whether or not ControlTemplate part is required.</param>
        /// <param name="errors">A string containing any possible exception details.</param>
        /// <returns>ControlTemplate part.</returns>
        private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
        {
            var templateChild = GetTemplateChild(childName);

            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, templateChild, required, ref errors);

            return templateChild as T;
        }

        /// <summary>
        /// Gets a root FrameworkElement template resource.
        /// </summary>
        /// <typeparam name="T">The requested resource type.</typeparam>
        /// <param name="root">The root FrameworkElement.</param>
        /// <param name="resourceName">The requested resource name.</param>
        /// <param name="required">A value indicating whether or not resource is required.</param>
        /// <param name="errors">A string containing any possible exception details.</param>
        /// <returns>The requested template resource.</returns>
        private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
        {
            object resource = root.Resources[resourceName];

            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);

            return resource as T;
        }

        /// <summary>
        /// Gets a root FrameworkElement Storyboard resource.
        /// </summary>
        /// <param name="root">The root FrameworkElement.</param>
        /// <param name="resourceName">The requested resource name.</param>
        /// <param name="required">A value indicating whether or not resource is required.</param>
        /// <param name="errors">A string containing any possible exception details.</param>
        /// <returns>The requested Storyboard resource.</returns>
        private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
        {
            return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
        }

        #endregion

        #region EventHandlers

        // Sender = route sender,
        // Args.OriginalSrc = originating UIE	
        private void OnTreeViewPointerEntered(object s, PointerRoutedEventArgs e)
        {
            // Both flags are set together so the hover state follows the pointer exactly.
            ForceMouseOver = IsMouseOver = true;
        }

        // Sender = route sender,
        // Args.OriginalSrc = originating UIE	
        private void OnTreeViewPointerExited(object s, PointerRoutedEventArgs e)
        {
            ForceMouseOver = IsMouseOver = false;
        }

        private void UpdateFocusVisualState(object sender, RoutedEventArgs e)
        {
            ChangeVisualStateFocus(false);
        }

        #endregion
    }
}
