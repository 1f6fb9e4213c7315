namespace C1.Xaml.SpreadSheet
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using Windows.Foundation;
    using Windows.UI.Text;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Automation.Peers;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Data;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Media;

    /// <summary>
    /// Represents a control that can contain multiple items.
    /// </summary>
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "LeftTabStripPlacement", GroupName = "TabStripPlacementStates")]
    [TemplateVisualState(Name = "TopTabStripPlacement", GroupName = "TabStripPlacementStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [TemplatePart(Name = "CloseButton", Type = typeof(Button))]
    [TemplatePart(Name = "SelectedItemContent", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "PreviousButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "NextButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "Menu", Type = typeof(C1Menu))]
    [TemplateVisualState(Name = "Rectangle", GroupName = "ShapeStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "RightTabStripPlacement", GroupName = "TabStripPlacementStates")]
    [TemplateVisualState(Name = "BottomTabStripPlacement", GroupName = "TabStripPlacementStates")]
    [TemplatePart(Name = "TabStripDropDown", Type = typeof(C1DropDownButton))]
    [TemplatePart(Name = "TabPanel", Type = typeof(C1TabPanel))]
    [TemplateVisualState(Name = "Rounded", GroupName = "ShapeStates")]
    [TemplateVisualState(Name = "Sloped", GroupName = "ShapeStates")]
    [TemplateVisualState(Name = "Ribbon", GroupName = "ShapeStates")]
    public partial class C1TabControl : C1ItemsControl
    {
        internal const string TabPanelElementName = "TabPanel";
        internal const string CloseButtonElementName = "CloseButton";
        internal const string SelectedItemContentElementName = "SelectedItemContent";
        internal const string PreviousButtonElementName = "PreviousButton";
        internal const string NextButtonElementName = "NextButton";
        internal const string MenuElementName = "Menu";

        internal const string TabStripDropDownElementName = "TabStripDropDown";

        private ReadOnlyCollection<object> _visibleItems;
        internal bool IsPinnedChanging;
        internal Ranking Ranking;
        internal int PinnedItemsCount;
        internal int IndexToRecapture;
        internal bool reordering;
        private int _desiredIndex;
        private int _updating;
        private int SelectedRank;
        internal Action InternalMouseLeftButtonUp;
        internal bool _isLoaded;
        internal C1TabPanel _elementTabPanel;
        internal Button _elementCloseButton;
        internal ContentPresenter _elementSelectedItemContent;
        internal ButtonBase _elementPreviousButton;
        internal ButtonBase _elementNextButton;
        internal C1Menu _elementMenu;
        internal C1DropDownButton _elementTabStripDropDown;

        /// <summary>
        /// Occurs when the contents of the <see cref="VisibleItems" /> property changes.
        /// </summary>
        public event EventHandler VisibleItemsChanged;

        /// <summary>
        /// Gets a read-only collection that contains the items currently visible in the tab items area.
        /// </summary>
        /// <value>
        /// A <see cref="System.Collections.ObjectModel.ReadOnlyCollection{T}"/> that contains the items currently visible in the tab items area.
        /// </value>
        public ReadOnlyCollection<object> VisibleItems
        {
            get
            {
                return this._visibleItems;
            }
        }

        /// <summary>
        /// Updates and raises VisibleItemsChanged event.
        /// </summary>
        /// <param name="visualItems">Current visible items.</param>
        internal void ChangeVisibleItems(List<object> visualItems)
        {
            // Only a real change in the visible sequence rebuilds the collection and notifies the
            // panel, listeners and close buttons.
            if (!CompareList(this._visibleItems, visualItems))
            {
                if (visualItems == null)
                {
                    this._visibleItems = null;
                }
                else
                {
                    this._visibleItems = new ReadOnlyCollection<object>(visualItems);
                }

                // The panel is notified before the public event, so its state is current when
                // handlers run.
                this._elementTabPanel.OnVisibleItemsChanged();
                this.RaiseVisibleItemsChange();
                this.UpdateCloseButtons();
            }
        }

        private bool CompareList(IList<object> list1, IList<object> list2)
        {
            bool result = true;
            // Null and empty lists count as equal, so switching between them raises no
            // VisibleItemsChanged.
            if ((list1 == null || list1.Count == 0) && (list2 == null || list2.Count == 0))
            {
                result = true;
            }
            else if (list1 == null || list2 == null)
            {
                result = false;
            }
            else if (list1.Count != list2.Count)
            {
                result = false;
            }
            else
            {
                for (int i = 0; i < list1.Count; i++)
                {
                    // != on object compares references. Two boxed equal values at the same
                    // position count as a change.
                    if (list1[i] != list2[i])
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        private void RaiseVisibleItemsChange()
        {
            if (this.VisibleItemsChanged != null)
            {
                this.VisibleItemsChanged(this, new EventArgs());
            }
        }

        #region Extra method helpers for tab items
        internal C1TabItem TabItemFromItem(object item)
        {
            // A C1TabItem is its own container. Other items are resolved through the generator and
            // may return null if not yet generated.
            C1TabItem tabItem = item as C1TabItem;
            return tabItem != null ?
                tabItem : this.ItemContainerGenerator.ContainerFromItem(item) as C1TabItem;
        }

        internal C1TabItem TabItemFromIndex(int index)
        {
            // GetItemAtIndex returns null out of range, so the generator is consulted only for
            // data items at valid indices.
            C1TabItem tabItem = this.GetItemAtIndex(index) as C1TabItem;
            return tabItem != null ?
                tabItem : this.ItemContainerGenerator.ContainerFromIndex(index) as C1TabItem;
        }

        internal int IndexFromTabItem(C1TabItem item)
        {
            if (item == null)
            {
                return -1;
            }

            // The container is found either as an entry of Items or as a generated container. If
            // neither applies, the result is -1.
            int index = this.Items.IndexOf(item);
            if (index != -1)
            {
                return index;
            }

            return this.ItemContainerGenerator.IndexFromContainer(item);
        }
        #endregion

        #region Tab item shape
        private void OnTabItemShapeChanged(C1TabItemShape oldValue)
        {
        }

        #endregion

        #region Part initialization
        private void InitializeSelectedItemContentPart()
        {
            this.UpdateSelectedContent();
        }

        private void InitializeCloseButtonPart()
        {
            this._elementCloseButton.Click += new Windows.UI.Xaml.RoutedEventHandler(this.OnSelectedTabClosed);
        }

        private void InitializeNextButtonPart()
        {
            this._elementNextButton.Click += new RoutedEventHandler(this.OnNextClicked);
        }

        private void InitializePreviousButtonPart()
        {
            this._elementPreviousButton.Click += new RoutedEventHandler(this.OnPreviousClicked);
        }

        private void InitializeTabPanelPart()
        {
            this._elementTabPanel.TabControl = this;
            this._elementTabPanel.VisibleItemsChanged += this.UpdateTabPanelScrollButtons;
            // The panel's overlap settings follow the control's properties through bindings, not
            // copies.
            this._elementTabPanel.SetBinding(C1TabPanel.OverlapDirectionProperty, new Binding().From(this, x => x.TabStripOverlapDirection));
            this._elementTabPanel.SetBinding(C1TabPanel.OverlapProperty, new Binding().From(this, x => x.TabStripOverlap));
        }

        private void InitializeMenuPart()
        {
            this._elementMenu.ItemClick += new EventHandler<SourcedEventArgs>(this.OnMenuItemClicked);
            this.UpdateMenuItems();
        }
        #endregion

        #region Part changes
        private void OnTabStripMenuVisibilityChanged(Windows.UI.Xaml.Visibility old)
        {
            this.UpdateMenuItems();
        }
        #endregion

        #region Misc member stuff
        internal void UpdateMenuItems()
        {
            if (this._elementMenu == null)
            {
                return;
            }

            this._elementMenu.Items.Clear();
            // A collapsed menu is emptied, so it holds no bindings to tab headers.
            if (this.TabStripMenuVisibility == Windows.UI.Xaml.Visibility.Collapsed)
            {
                return;
            }

            for (int rank = 0; rank < this.Ranking.RankedCount; rank++)
            {
                int index = this.Ranking.IndexFromRank(rank);
                C1MenuItem menuItem = new C1MenuItem();
                // Menu entries are built in rank order, so a menu item's index equals a rank.
                // OnMenuItemClicked relies on this to map back through Ranking.
                menuItem.FontWeight = index == this.SelectedIndex ? FontWeights.Bold : FontWeights.Normal;
                ContentPresenter contentPresenter = new ContentPresenter();
                menuItem.Header = contentPresenter;
                this._elementMenu.Items.Add(menuItem);
                C1TabItem tabItem = this.TabItemFromIndex(index);
                if (tabItem == null)
                {
                    contentPresenter.Content = this.Items[index];
                    contentPresenter.SetBinding(ContentPresenter.ContentTemplateProperty, new Binding().From(this, x => x.ItemTemplate));
                }
                else
                {
                    // The entry of a hidden or unselectable tab stays in the list but is
                    // collapsed. This keeps menu positions aligned with ranks.
                    menuItem.Visibility = tabItem.IsReallySelectable.ToVisibility();
                    // For a TextBlock header, only its Text is bound. The element itself may
                    // already sit in the tab's visual tree and cannot have two parents.
                    if (tabItem.Header is TextBlock)
                    {
                        TextBlock textblock = tabItem.Header as TextBlock;
                        contentPresenter.SetBinding(ContentPresenter.ContentProperty, new Binding().From(textblock, x => x.Text));
                    }
                    else
                    {
                        contentPresenter.SetBinding(ContentPresenter.ContentProperty, new Binding().From(tabItem, x => x.Header));
                        contentPresenter.SetBinding(ContentPresenter.ContentTemplateProperty, new Binding().From(tabItem, x => x.HeaderTemplate));
                    }
                }
            }
        }

        private void InsertIntoTabPanel(int index, C1TabItem insertedItem)
        {
            if (this._elementTabPanel == null)
            {
                return;
            }

            C1ItemContainerGenerator generator = this.ItemContainerGenerator;
            // The generator is positioned at the index, so GenerateNext yields the container for
            // that item.
            GeneratorPosition position = this.ItemContainerGenerator.GeneratorPositionFromIndex(index);
            generator.StartAt(position, GeneratorDirection.Forward, true);
            bool isNewlyRealized;
            C1TabItem tabItem = null;
            if (insertedItem != null)
            {
                tabItem = insertedItem;
            }
            else
            {
                tabItem = (C1TabItem)generator.GenerateNext(out isNewlyRealized);
            }

            // Guards against inserting a container twice, for example when a Reset re-adds
            // containers already present after template application.
            if (!this._elementTabPanel.Children.Contains(tabItem))
            {
                this._elementTabPanel.Children.Insert(index, tabItem);
                generator.PrepareItemContainer(tabItem);
            }
        }

        private void RemoveFromTabPanel(int index)
        {
            if (this._elementTabPanel != null)
            {
                this._elementTabPanel.Children.RemoveAt(index);
            }
        }

        private void ClearTabPanel()
        {
            if (this._elementTabPanel != null)
            {
                this._elementTabPanel.Children.Clear();
            }
        }

        /// <summary>
        /// Determines whether the specified item is (or is eligible to be) its own container.
        /// </summary>
        /// <param name="item">The item to check.</param>
        /// <returns>true if the item is (or is eligible to be) its own container, otherwise false.</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Only C1TabItem instances act as their own containers. Every other item gets a
            // generated C1TabItem.
            return item is C1TabItem ? true : false;
        }

        /// <summary>
        /// Creates or identifies the element that is used to display the given item.
        /// </summary>
        /// <returns>The element that is used to display the given item.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new C1TabItem();
        }

        private DataTemplate GetItemHeaderDataTemplate(C1TabItem tabItem, object item)
        {
            // Later steps override earlier ones. The precedence, from lowest to highest, is the
            // control selector, the control ItemTemplate, the item's HeaderTemplateSelector, then
            // the item's HeaderTemplate. The last two apply only when the item is its own
            // container.
            object header = tabItem == item ? tabItem.Header : item;
            DataTemplate template = null;

            // 1. ItemTemplateSelector
            if (this.ItemTemplateSelector != null)
            {
                template = this.ItemTemplateSelector.SelectTemplate(header, tabItem);
            }

            // 2. ItemTemplate
            if (this.ItemTemplate != null)
            {
                template = this.ItemTemplate;
            }

            // project to C1TabItem cases
            if (tabItem == item)
            {
                // 3. C1TabItem.HeaderTemplateSelector
                if (tabItem.HeaderTemplateSelector != null)
                {
                    template = tabItem.HeaderTemplateSelector.SelectTemplate(header, tabItem);
                }

                // 4. C1TabItem.HeaderTemplate
                if (tabItem.HeaderTemplate != null)
                {
                    template = tabItem.HeaderTemplate;
                }
            }

            return template;
        }

        private DataTemplate GetItemContentDataTemplate(C1TabItem tabItem, object item)
        {
            // The same override order applies for content: the control selector, ContentTemplate,
            // then the item's selector and template.
            object content = tabItem == item ? tabItem.Content : item;
            DataTemplate template = null;

            // 1. ContentTemplateSelector
            if (this.ContentTemplateSelector != null)
            {
                template = this.ContentTemplateSelector.SelectTemplate(content, tabItem);
            }

            // 2. ContentTemplate
            if (this.ContentTemplate != null)
            {
                template = this.ContentTemplate;
            }

            // project to C1TabItem cases
            if (tabItem == item)
            {
                // 3. C1TabItem.ContentTemplateSelector
                if (tabItem.ContentTemplateSelector != null)
                {
                    template = tabItem.ContentTemplateSelector.SelectTemplate(content, tabItem);
                }

                // 4. C1TabItem.ContentTemplate
                if (tabItem.ContentTemplate != null)
                {
                    template = tabItem.ContentTemplate;
                }
            }

            return template;
        }

        /// <summary>
        /// Undoes the effects of preparing the specified element to display the specified item.
        /// </summary>
        /// <param name="element">Element used to display the specified item.</param>
        /// <param name="item">Specified item.</param>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);
            C1TabItem tabItem = element as C1TabItem;

            // The back-reference is cleared so a recycled container no longer points at this
            // control.
            tabItem._tabControlParent = null;
        }
        #endregion

        /// <summary>
        /// Gets or sets the currently selected item.
        /// </summary>
        /// <value>
        /// An <see cref="System.Object"/> that represents the currently selected item. The default is <c>null</c>.
        /// </value>
        /// <seealso cref="C1TabControl.SelectedItemProperty"/>
        public object SelectedItem
        {
            get { return this.GetValue(SelectedItemProperty); }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl tabControl = d as C1TabControl;

            // if value corresponds to C1TabItem, bind it
            C1TabItem tabItem;

            // tempItem is a one-shot override left by OnSelectedIndexChanged when Items holds
            // duplicate values. It is cleared here so the next change resolves the container
            // normally again.
            if (tabControl.tempItem != null)
            {
                tabItem = tabControl.tempItem as C1TabItem;
                tabControl.tempItem = null;
            }
            else
            {
                tabItem = tabControl.TabItemFromItem(e.NewValue);
            }

            // A null value maps to -1. A plain data item is looked up directly in Items. A
            // container goes through IndexFromTabItem, because a generated C1TabItem is not itself
            // an entry of Items.
            int index = e.NewValue == null ? -1 : tabItem == null ?
                              tabControl.Items.IndexOf(e.NewValue) : tabControl.IndexFromTabItem(tabItem);

            if (e.NewValue != null)
            {
                // Rejecting a value means writing the old value back. That re-enters this callback
                // with OldValue as the new value, so the old item must itself still be selectable,
                // or the callback will keep reverting.
                if (index == -1 || (tabItem != null && !tabItem.IsReallySelectable))
                {
                    tabControl.SelectedItem = e.OldValue;
                    return;
                }
            }

            tabControl.SelectedIndex = index;
            tabControl.UpdateSelectedContent();
            tabControl.UpdateIsSelected();

            if (tabControl.IsPinnedChanging == false)
            {
                tabControl.OnSelectionChanged(e.OldValue);
            }

            if (tabControl._elementTabPanel != null)
            {
                tabControl._elementTabPanel.InvalidateArrange();
            }
        }

        private object tempItem = null;

        /// <summary>
        /// Gets or sets the index of the first selected item.
        /// </summary>
        /// <value>
        /// An <see cref="System.Int32"/> value of the index of the first selected item. The default is -1.
        /// </value>
        /// <seealso cref="C1TabControl.SelectedIndexProperty"/>
        public int SelectedIndex
        {
            get { return (int)this.GetValue(SelectedIndexProperty); }
            set { this.SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// Occurs when the selected item changes.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        private static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl tabControl = d as C1TabControl;
            int oldIndex = (int)e.OldValue;

            // When selected tab item changed, focus to old tab item.
            tabControl.TabItemContentLostFocus(oldIndex);

            // SelectedRank is recorded before the index is validated. When the selected tab
            // disappears later, UpdateSelection can fall back to the tab at the same position in
            // the strip.
            tabControl.SelectedRank = tabControl.Ranking.RankFromIndex(tabControl.SelectedIndex);

            // -1 is the only "no selection" value. It also drops any pending out-of-range request.
            if (tabControl.SelectedIndex == -1)
            {
                tabControl.SelectedItem = null;
                tabControl._desiredIndex = -1;
            }
            else if (tabControl.SelectedIndex < -1)
            {
                tabControl.SelectedIndex = -1;
            }
            else if (tabControl.SelectedIndex >= tabControl.Items.Count)
            {
                int index = tabControl.SelectedIndex;
                tabControl.SelectedIndex = -1;
                tabControl._desiredIndex = index;
            }
            else
            {
                // in case the values are duplicated, and user set SelectedIndex instead of selecting object.
                // if not same as selected object, should set selected object.
                if (tabControl.IndexFromTabItem(tabControl.TabItemFromItem(tabControl.Items[tabControl.SelectedIndex])) != tabControl.SelectedIndex)
                {
                    tabControl.tempItem = tabControl.TabItemFromIndex(tabControl.SelectedIndex);
                }

                tabControl.SelectedItem = tabControl.Items[tabControl.SelectedIndex];

                // All selection got correct to big list. Clear out any lingering _desiredIndex.
                tabControl._desiredIndex = -1;
            }

            // TabItemFromItem won't work for the "wrapped items" scenario in which case the
            // item will be set to itself. But then the given item will be already cached.
            C1TabItem tc = tabControl.TabItemFromItem(tabControl.SelectedItem);
            // A hidden or unselectable container puts the index back to oldIndex. A plain item
            // with no generated container counts as selectable.
            if (tc == null || tc.IsReallySelectable)
            {
                tabControl.ScrollIntoView(tabControl.SelectedItem);
                return;
            }
            else
            {
                tabControl.SelectedIndex = oldIndex;
            }
        }

        private void TabItemContentLostFocus(int index)
        {
            // The focus manager is not consulted at design time.
            if (PlatformIndependent.IsInDesignMode(this))
            {
                return;
            }

            if (index > -1 && index < this.Items.Count)
            {
                C1TabItem tabItem = this.TabItemFromIndex(index);
                // Walks from the focused element up through its parents. If focus is inside the
                // tab being left, it moves to that tab's header.
                for (DependencyObject focusedElement = FocusManager.GetFocusedElement() as DependencyObject;
                     focusedElement != null;
                     focusedElement = focusedElement.GetVisualOrLogicalParent())
                {
                    if (tabItem != null)
                    {
                        if (focusedElement == tabItem.Content ||
                            focusedElement == tabItem ||
                            focusedElement == this)
                        {
                            tabItem.Focus(Windows.UI.Xaml.FocusState.Programmatic);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls the specified element in the TabControl into view.
        /// </summary>
        /// <param name="item">Object to view.</param>
        public void ScrollIntoView(object item)
        {
            if (this._elementTabPanel == null)
            {
                return;
            }

            int index = this.Items.IndexOf(item);
            if (index == -1)
            {
                return;
            }

            int rank = this.Ranking.RankFromIndex(index);
            // Scrolls only when the rank lies outside the window from StartRank to StartRank +
            // VisibleItemsCount - 1. For example, StartRank 2 with 3 visible shows ranks 2 to 4,
            // so rank 5 makes 5 the new start.
            if ((rank < this._elementTabPanel.StartRank) || (this._elementTabPanel.StartRank + this._elementTabPanel.VisibleItemsCount <= rank))
            {
                this._elementTabPanel.StartRank = rank;
            }
        }

        internal void OnSelectionChanged(object oldItem)
        {
            if (this.SelectionChanged != null && !this.reordering)
            {
                // SelectionChanged is not raised during reordering. Empty arrays stand for a null
                // old or new item.
                object[] removedItems = oldItem == null ? new object[0] : new object[] { oldItem };
                object[] addedItems = SelectedItem == null ? new object[0] : new object[] { SelectedItem };
                SelectionChangedEventArgs e = new SelectionChangedEventArgs(removedItems, addedItems);
                SelectionChanged(this, e);
            }
        }

        private void UpdateIsSelected()
        {
            for (int i = 0; i < this.Items.Count; i++)
            {
                C1TabItem tabItem = this.TabItemFromIndex(i);
                if (tabItem != null)
                {
                    tabItem.IsSelected = i == this.SelectedIndex;
                    if (this._elementMenu != null)
                    {
                        int rank = this.Ranking.RankFromIndex(i);
                        // The menu may be missing or shorter than the rank count, for example
                        // while collapsed, so the rank is bounds-checked before use.
                        if (rank != -1 && rank < this._elementMenu.Items.Count)
                        {
                            ((this._elementMenu.Items[rank] as C1MenuItem)).FontWeight = i == this.SelectedIndex ? FontWeights.Bold : FontWeights.Normal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating the content of the currently selected item.
        /// </summary>
        /// <value>
        /// An <see cref="System.Object"/> that represents the content of the selected item.
        /// </value>
        public object SelectedContent
        {
            get { return this.GetValue(SelectedContentProperty); }
            internal set { this.SetValue(SelectedContentProperty, value); }
        }

        private object GetItemAtIndex(int index)
        {
            // Out-of-range indices, including -1, return null instead of throwing.
            if (index < 0 || index >= this.Items.Count)
            {
                return null;
            }

            return this.Items[index];
        }

        internal void UpdateSelectedContent()
        {
            object content = null;
            DataTemplate contentTemplate = null;

            if (this.SelectedIndex == -1)
            {
                content = null;
                contentTemplate = null;
            }
            else
            {
                C1TabItem tabItem = this.SelectedItem as C1TabItem;
                if (tabItem == null)
                {
                    tabItem = this.TabItemFromItem(this.SelectedItem);
                }

                if (tabItem != null)
                {
                    content = tabItem.Content;
                    contentTemplate = tabItem.ContentTemplate;
                }
            }

            this.SelectedContent = content;

            if (this._elementSelectedItemContent != null)
            {
                switch (this.UnselectedContentMode)
                {
                    case UnselectedContentMode.OutsideVisualTree:
                        this._elementSelectedItemContent.Content = content;
                        this._elementSelectedItemContent.ContentTemplate = contentTemplate;
                        break;

                    case UnselectedContentMode.Collapsed:
                        // In Collapsed mode the presenter's Content is owned by a ContentGrid. Any
                        // other content is replaced by a new grid.
                        ContentGrid contentGrid = this._elementSelectedItemContent.Content as ContentGrid;
                        if (contentGrid == null)
                        {
                            contentGrid = new ContentGrid();
                            this._elementSelectedItemContent.Content = contentGrid;
                        }

                        bool doesContain = false;
                        // i advances only when a presenter is kept. After RemoveAt, the next child
                        // has moved into slot i.
                        for (int i = 0; i < contentGrid.Children.Count; )
                        {
                            ItemPresenter itemPresenter = (ItemPresenter)contentGrid.Children[i];
                            // Presenters whose item has left Items are emptied and dropped. The
                            // others are kept collapsed, so their content stays alive between
                            // selections in Collapsed mode.
                            if (!this.Items.Contains(itemPresenter.Item))
                            {
                                itemPresenter.Content = null;
                                contentGrid.Children.RemoveAt(i);
                            }
                            else if (itemPresenter.Item == this.SelectedItem)
                            {
                                itemPresenter.Visibility = Visibility.Visible;
                                itemPresenter.Content = content;
                                itemPresenter.ContentTemplate = contentTemplate;
                                doesContain = true;
                                i++;
                            }
                            else
                            {
                                itemPresenter.Visibility = Visibility.Collapsed;
                                i++;
                            }
                        }

                        // The first time an item is selected, it gets its own presenter in the
                        // grid.
                        if (!doesContain && this.SelectedItem != null)
                        {
                            ItemPresenter itemPresenter = new ItemPresenter();
                            itemPresenter.Item = this.SelectedItem;
                            itemPresenter.Content = content;
                            itemPresenter.ContentTemplate = contentTemplate;
                            contentGrid.Children.Add(itemPresenter);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Occurs when item collection has a collection changed event.
        /// </summary>
        public event EventHandler<NotifyCollectionChangedEventArgs> ItemsChanged;

        /// <summary>
        /// Prevents changes to the items collection until EndUpdate() is called.
        /// </summary>
        public void BeginUpdate()
        {
            this._updating++;
        }

        /// <summary>
        /// Allows changes to the items collection and fires the CollectionChanged event.
        /// </summary>
        public void EndUpdate()
        {
            this._updating--;

            // Extra EndUpdate calls clamp the counter at 0. Each one still raises a Reset.
            if (this._updating <= 0)
            {
                this._updating = 0;
                this.OnItemsChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Handles item collection changes and is the main method used to add TabItem.
        /// </summary>
        /// <param name="e">NotifyCollectionChangedEventArgs.</param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // if Updating (calling BeginUpdate()), halt.
            if (this._updating > 0)
            {
                return;
            }

            // if user wants to be informed of changes.
            if (this.ItemsChanged != null)
            {
                this.ItemsChanged(this, e);
            }

            this.UpdateCloseButtons();
            int indexToSelect = -1;

            // informing generator of changes in items.
            if (this.ItemContainerGenerator != null)
            {
                this.ItemContainerGenerator.ItemsChanged(e);
            }

            IList addedItems = null;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                    // A Reset re-ranks every item and rebuilds the panel, so all items are treated
                    // as added.
                    this.Ranking.OnReset(this.Items.Count);
                    this.ClearTabPanel();
                    addedItems = this.Items;
                    break;

                case NotifyCollectionChangedAction.Add:
                    this.Ranking.OnAdded(
                        e.NewStartingIndex, 
                        e.NewItems.Count, 
                        this.Items.Count);
                    addedItems = e.NewItems;
                    break;

                case NotifyCollectionChangedAction.Remove:
                    // The panel's start rank is synchronised while Ranking still holds the removed
                    // items.
                    if (this._elementTabPanel != null)
                    {
                        this._elementTabPanel.SyncMeasureStartRank();
                    }

                    this.Ranking.OnRemoved(e.OldStartingIndex, e.OldItems.Count);
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        this.RemoveFromTabPanel(e.OldStartingIndex + i);
                    }

                    break;
            }

            if (addedItems != null)
            {
                // The first added item that claims IsSelected wins. Until one is found, the other
                // branches may overwrite indexToSelect on every iteration.
                bool selectionFound = false;
                foreach (object item in addedItems)
                {
                    C1TabItem tabItem = this.TabItemFromItem(item);
                    int index = this.Items.IndexOf(item);
                    this.InsertIntoTabPanel(index, tabItem);
                    if (!selectionFound)
                    {
                        if (tabItem != null && tabItem.IsSelected)
                        {
                            indexToSelect = index;
                            selectionFound = true;
                        }
                        else if (this.SelectedItem != this.GetItemAtIndex(this.SelectedIndex))
                        {
                            indexToSelect = this.Items.IndexOf(this.SelectedItem);
                        }
                        else if (this._desiredIndex < this.Items.Count && this._desiredIndex >= 0)
                        {
                            indexToSelect = this._desiredIndex;
                            this._desiredIndex = -1;
                        }
                    }
                }

                bool isAnyItemSelected = false;
                // Only scanned when no candidate was found. If some item already has IsSelected,
                // the automatic selection below is skipped.
                if (indexToSelect == -1)
                {
                    foreach (object item in this.Items)
                    {
                        C1TabItem tabItem = this.TabItemFromItem(item);
                        if (tabItem != null && tabItem.IsSelected)
                        {
                            isAnyItemSelected = true;
                            break;
                        }
                    }
                }

                if (!isAnyItemSelected)
                {
                    if (indexToSelect == -1)
                    {
                        indexToSelect = this.Items.IndexOf(this.SelectedItem);
                    }

                    // Falls back to the first item. On an empty list GetItemAtIndex(0) returns
                    // null.
                    if (indexToSelect == -1)
                    {
                        indexToSelect = 0;
                    }

                    // Assigning SelectedItem and SelectedIndex resets _desiredIndex to -1 through
                    // the callbacks. It is saved and restored so a pending out-of-range request
                    // survives this automatic selection.
                    int savedDesiredIndex = this._desiredIndex;
                    this.SelectedItem = this.GetItemAtIndex(indexToSelect);
                    this.SelectedIndex = indexToSelect;
                    this._desiredIndex = savedDesiredIndex;
                }
            }

            this.UpdatePinnedItemsCount();
            this.UpdateSelection();
            this.SelectedRank = this.Ranking.RankFromIndex(this.SelectedIndex);
            this.UpdateShowTabs();
            this.UpdateMenuItems();
            this.UpdateTabPanelScrollButtons(null, EventArgs.Empty);

            // Any pending pointer-recapture index refers to the old item positions and is
            // discarded.
            this.IndexToRecapture = -1;
        }

        /// <summary>
        /// Gets a value that indicates whether the TabStrip is displayed.
        /// This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="System.Windows.Visibility"/> that indicates whether the items annex is visible or not. The default is <c>Visible</c>.
        /// </value>
        /// <remarks>
        /// This is directly related to ShowSingleTab property. If the TabControl has more than one tab item, it will become Visiblie even though the property of TabStripCotainerPresenter is
        /// <c>Collapsed</c>.
        /// </remarks>
        internal Visibility ShowTabs
        {
            get
            {
                return (Visibility)this.GetValue(ShowTabsProperty);
            }

            set
            {
                this.SetValue(ShowTabsProperty, value);
            }
        }

        private void OnShowSingleTabChanged(bool oldValue)
        {
            this.UpdateShowTabs();
        }

        private void UpdateShowTabs()
        {
            // The strip shows with more than one item, or with ShowSingleTab set. For example, one
            // item with ShowSingleTab false collapses it.
            this.ShowTabs = this.ShowSingleTab || this.Items.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        internal void SetItemStyle(C1TabItem tabItem)
        {
            // The control only styles containers whose Style it set itself or that have no local
            // Style. A user-assigned style is never replaced.
            if (tabItem.ReadLocalValue(StyleProperty) == DependencyProperty.UnsetValue || tabItem.IsStyleSetByTabControl)
            {
                if (tabItem.Style != this.ItemContainerStyle)
                {
                    if (this.ItemContainerStyle == null)
                    {
                        // A null ItemContainerStyle clears a style the control had set, rather
                        // than assigning null.
                        tabItem.ClearValue(StyleProperty);
                    }
                    else
                    {
                        tabItem.Style = this.ItemContainerStyle;
                    }
                }

                tabItem.IsStyleSetByTabControl = true;
            }
        }

        internal void BindInheritedProperties(C1TabItem tabItem)
        {
            tabItem.SetBinding(C1TabItem.BackgroundProperty, this, tc => tc.TabStripBackground);
            tabItem.SetBinding(C1TabItem.ForegroundProperty, this, tc => tc.TabStripForeground);
            tabItem.SetBinding(C1TabItem.BorderBrushProperty, this, tc => tc.BorderBrush);
            tabItem.SetBinding(C1TabItem.BorderThicknessProperty, this, tc => tc.BorderThickness);
            tabItem.SetBinding(C1TabItem.TabShapeProperty, this, tc => tc.TabItemShape);
            tabItem.SetBinding(C1TabItem.MouseOverBrushProperty, this, tc => tc.MouseOverBrush);
            tabItem.SetBinding(C1TabItem.PressedBrushProperty, this, tc => tc.PressedBrush);
            tabItem.SetBinding(C1TabItem.SelectedBackgroundProperty, this, tc => tc.SelectedBackground);
        }

        internal void VirtualMove(int oldIndex, int newIndex)
        {
            this.Ranking.VirtualMove(oldIndex, newIndex);

            // SelectedRank must follow the selected index after a reorder, or the fallback in
            // UpdateSelection would target the wrong position.
            this.SelectedRank = this.Ranking.RankFromIndex(this.SelectedIndex);
        }

        internal void VirtualRemove(int index)
        {
            this.Ranking.VirtualRemove(index);
            // If the selected item was the one removed, its rank is -1. SelectedRank keeps its
            // previous value so UpdateSelection can pick a neighbour.
            int rank = this.Ranking.RankFromIndex(this.SelectedIndex);
            if (rank != -1)
            {
                this.SelectedRank = rank;
            }

            this.UpdateSelection();

            this.UpdatePinnedItemsCount();
            if (this._elementTabPanel != null)
            {
                this._elementTabPanel.SyncMeasureStartRank();
            }
        }

        internal void UpdateSelection()
        {
            // Every SelectedIndex and SelectedItem assignment below goes through callbacks that
            // clear _desiredIndex. The finally block puts it back whichever path returns.
            int savedDesiredIndex = this._desiredIndex;
            try
            {
                // First, try to stay with the selected item.
                int index = this.IndexFromTabItem(this.TabItemFromItem(this.SelectedItem));
                if (index != -1)
                {
                    if (this.Ranking.RankFromIndex(index) != -1)
                    {
                        C1TabItem tabItem = this.TabItemFromIndex(index);
                        if (tabItem == null || tabItem.IsReallySelectable)
                        {
                            this.SelectedIndex = index;
                            return;
                        }
                    }
                }
                else
                {
                    // Reached when SelectedItem has no container in Items. The first item that is
                    // itself a C1TabItem with IsSelected wins, in Items order rather than rank
                    // order.
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        C1TabItem item = this.Items[i] as C1TabItem;
                        if (item != null && item.IsSelected)
                        {
                            this.SelectedIndex = i;
                            this.SelectedItem = item;
                            return;
                        }
                    }
                }

                // If previously selected item is missing or hidden, use next visible one if possible.
                this.SelectedRank = Math.Max(0, Math.Min(this.Ranking.RankedCount - 1, this.SelectedRank));
                for (int i = this.SelectedRank; i < this.Ranking.RankedCount; i++)
                {
                    index = this.Ranking.IndexFromRank(i);
                    C1TabItem tabItem = this.TabItemFromIndex(index);
                    if (tabItem == null || tabItem.IsReallySelectable)
                    {
                        this.SelectedIndex = index;
                        this.SelectedItem = this.Items[index];
                        return;
                    }
                }

                // Otherwise go to the previous one.
                for (int i = this.SelectedRank; i > 0; i--)
                {
                    index = this.Ranking.IndexFromRank(i - 1);
                    C1TabItem tabItem = this.TabItemFromIndex(index);
                    if (tabItem == null || tabItem.IsReallySelectable)
                    {
                        this.SelectedIndex = index;
                        this.SelectedItem = this.Items[index];
                        return;
                    }
                }

                this.SelectedIndex = -1;
            }
            finally
            {
                this._desiredIndex = savedDesiredIndex;
            }
        }

        /// <summary>
        /// Called only after every required part was found. The panel is therefore non-null here.
        /// </summary>
        private void OnAfterApplyTemplate()
        {
            for (int i = 0; i < this.Items.Count; i++)
            {
                this.InsertIntoTabPanel(i, null);
            }

            if (this.SelectedIndex != -1)
            {
                // The strip starts at the selected tab, so it is visible right after the template
                // is applied.
                this._elementTabPanel.StartRank = this.Ranking.RankFromIndex(this.SelectedIndex);
            }

            this.UpdateSelection();
            this.UpdateSelectedContent();
            this.UpdateMenuItems();
            this.UpdateCloseButtons();
            this.UpdateVisualState();
            this.UpdateTabPanelScrollButtons();

            if (this._elementSelectedItemContent != null)
            {
                this._elementSelectedItemContent.SizeChanged += new SizeChangedEventHandler(this._elementSelectedItemContent_SizeChanged);
            }
        }

        private void _elementTabStripDropDown_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            // Keyboard input on the drop-down is forwarded to the selected tab.
            this.TabItemFromItem(this.SelectedItem).KeyBoardNavigate(e);
        }

        private void _elementSelectedItemContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this._elementSelectedItemContent != null)
            {
                FrameworkElement parent = this._elementSelectedItemContent.Parent as FrameworkElement;
                if (parent != null)
                {
                    FrameworkElement parentClone = parent;
                    // The clip keeps content that is larger than the parent from drawing outside
                    // it. It is rebuilt on every size change.
                    parentClone.Clip = new RectangleGeometry { Rect = new Rect(0, 0, parent.ActualWidth, parent.ActualHeight) };
                }
            }
        }

        #region Tab close properties
        private void OnTabItemCloseChanged(C1TabItemCloseOptions oldValue)
        {
            this.UpdateCloseButtons();
        }

        private void UpdateCloseButtons()
        {
            // Before the template parts are resolved, there is no close button to update.
            if (this._isLoaded)
            {
                // The global close button appears only in GlobalClose mode with at least one tab.
                // It counts visible items when known and all Items otherwise.
                this._elementCloseButton.Visibility = ((this.TabItemClose == C1TabItemCloseOptions.GlobalClose) && ((this.VisibleItems != null ? this.VisibleItems.Count : this.Items.Count) > 0)).ToVisibility();
                for (int i = 0; i < this.Items.Count; i++)
                {
                    C1TabItem item = this.TabItemFromIndex(i);
                    if (item != null)
                    {
                        item.UpdateCloseButton();
                    }
                }
            }
        }

        private void OnSelectedTabClosed(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            // With no selection, the global close button does nothing.
            if (this.SelectedIndex != -1)
            {
                this.OnTabItemClosing(this.SelectedIndex);
            }
        }
        #endregion

        #region Events
        private void OnMenuItemClicked(object sender, SourcedEventArgs e)
        {
            C1MenuItem menuItem = (C1MenuItem)e.Source;

            // SelectedIndex is related to the ItemsSource.
            // Menu index is related to visible items.
            // Therefore, SelectedIndex should be set with related value.
            this.SelectedIndex = this.Ranking.IndexFromRank(menuItem.Index);

            // After scrollintoView in the selectedchanged event handler operation, update scroll button again.
            this.UpdateTabPanelScrollButtons(null, EventArgs.Empty);

            this.ScrollIntoView(this.SelectedItem);
        }

        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            // Scrolling shifts the first visible rank by one. The buttons are refreshed here
            // because the panel only reports the new visible set after the next measure.
            this._elementTabPanel.StartRank += 1;
            this.UpdateTabPanelScrollButtons(null, EventArgs.Empty);
            this._elementTabPanel.InvalidateMeasure();
        }

        private void OnPreviousClicked(object sender, RoutedEventArgs e)
        {
            this._elementTabPanel.StartRank -= 1;
            this.UpdateTabPanelScrollButtons(null, EventArgs.Empty);
            this._elementTabPanel.InvalidateMeasure();
        }

        private void UpdateTabPanelScrollButtons(object sender, EventArgs e)
        {
            this.UpdateTabPanelScrollButtons();
        }

        private void UpdateTabPanelScrollButtons()
        {
            if (this._elementTabPanel == null)
            {
                return;
            }

            // Example: 3 visible of 5 ranked with StartRank 2. Previous is shown because 2 > 0.
            // Next is hidden because 2 + 3 is not less than 5.
            if (this._elementTabPanel.VisibleItemsCount < this.Ranking.RankedCount)
            {
                if (this._elementTabPanel.StartRank > 0)
                {
                    this._elementPreviousButton.Visibility = Visibility.Visible;
                    this._elementPreviousButton.IsEnabled = true;
                }
                else
                {
                    this._elementPreviousButton.Visibility = Visibility.Collapsed;
                    this._elementPreviousButton.IsEnabled = false;
                }

                if (this._elementTabPanel.StartRank + this._elementTabPanel.VisibleItemsCount < this.Ranking.RankedCount)
                {
                    this._elementNextButton.Visibility = Visibility.Visible;
                    this._elementNextButton.IsEnabled = true;
                }
                else
                {
                    this._elementNextButton.Visibility = Visibility.Collapsed;
                    this._elementNextButton.IsEnabled = false;
                }
            }
            else
            {
                this._elementPreviousButton.Visibility = Visibility.Collapsed;
                this._elementNextButton.Visibility = Visibility.Collapsed;

                this._elementPreviousButton.IsEnabled = false;
                this._elementNextButton.IsEnabled = false;
            }
        }

        internal void UpdatePinnedItemsCount()
        {
            this.PinnedItemsCount = 0;
            for (int i = 0; i < this.Items.Count; i++)
            {
                // Only ranked (not virtually removed) tabs are counted as pinned.
                if (this.Ranking.RankFromIndex(i) != -1)
                {
                    C1TabItem tabItem = null;
                    if (this.Items[i] is C1TabItem)
                    {
                        tabItem = this.Items[i] as C1TabItem;
                    }
                    else
                    {
                        tabItem = this.TabItemFromIndex(i);
                    }

                    if (tabItem != null && tabItem.ActualPinMode == C1.Xaml.SpreadSheet.PinMode.Pinned)
                    {
                        this.PinnedItemsCount++;
                    }
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a tab item is closed.
        /// </summary>
        public event EventHandler<SourcedEventArgs> TabItemClosed;

        /// <summary>
        /// Occurs when a tab item is closing.
        /// </summary>
        public event EventHandler<CancelSourceEventArgs> TabItemClosing;

        internal IList SourceList()
        {
            // The source list is only edited when it can be changed in place and reports its
            // changes. Otherwise closing falls back to hiding the tab through Ranking.
            if (!this.UpdateSourceCollection)
            {
                return null;
            }

            if (this.ItemsSource == null)
            {
                // Without ItemsSource, the control's own Items collection is edited directly.
                return this.Items;
            }

            IList list = this.ItemsSource as IList;
            if (list == null)
            {
                return null;
            }

            if (!(list is INotifyCollectionChanged))
            {
                return null;
            }

            if (list.IsFixedSize)
            {
                return null;
            }

            if (list.IsReadOnly)
            {
                return null;
            }

            return list;
        }

        internal virtual void OnTabItemClosing(int index)
        {
            // A tab that is already hidden (rank -1) cannot be closed again.
            if (this.Ranking.RankFromIndex(index) == -1)
            {
                return;
            }

            // If it is the last item, set focus to the previous item.
            C1TabItem tabItem = this.TabItemFromIndex(index);
            if (tabItem != null && !tabItem.CanUserClose)
            {
                return;
            }

            // Closing the selected last tab moves focus to the tab before it first. With a single
            // tab (index 0) focus is left alone.
            if (index == this.Items.Count - 1 && index > 0 && tabItem.IsSelected)
            {
                var previousTabItem = this.TabItemFromIndex(index - 1);
                previousTabItem.Focus(Windows.UI.Xaml.FocusState.Programmatic);
            }

            this.UpdateCloseButtons();

            // Even if the close is being cancelled, the selected index can be changed when the event handlers are executed.
            CancelSourceEventArgs eCancel = new CancelSourceEventArgs { Cancel = false, Source = tabItem };
            if (this.TabItemClosing != null)
            {
                this.TabItemClosing(this, eCancel);
            }

            if (!eCancel.Cancel)
            {
                // Removing from the source raises OnItemsChanged, which re-ranks the tabs. The
                // virtual path has to update ranks, menu and layout itself.
                IList list = this.SourceList();
                if (list != null)
                {
                    list.RemoveAt(index);
                }
                else
                {
                    this.VirtualRemove(index);
                    this.UpdateMenuItems();
                    this._elementTabPanel.InvalidateMeasure();
                }

                if (this.TabItemClosed != null)
                {
                    this.TabItemClosed(this, new SourcedEventArgs { Source = tabItem });
                    this._elementTabPanel.InvalidateMeasure();
                }
            }
        }
        #endregion

        #region Etc
        /// <summary>
        /// Gets or sets the template selector used to choose the DataTemplate for the Content of the selected TabItem. This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="C1DataTemplateSelector"/> that selects the template for the Content of the selected item.
        /// </value>
        /// <seealso cref="C1TabControl.ContentTemplateSelector"/>
        public C1DataTemplateSelector ContentTemplateSelector
        {
            get
            {
                return (C1DataTemplateSelector)this.GetValue(ContentTemplateSelectorProperty);
            }

            set
            {
                this.SetValue(ContentTemplateSelectorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the template selector used to choose the DataTemplate for the Header of each TabItem. This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="C1DataTemplateSelector"/> that selects the template for the Content of each tab of the item.
        /// </value>
        /// <seealso cref="C1TabControl.ItemTemplateSelector"/>
        public C1DataTemplateSelector ItemTemplateSelector
        {
            get
            {
                return (C1DataTemplateSelector)this.GetValue(ItemTemplateSelectorProperty);
            }

            set
            {
                this.SetValue(ItemTemplateSelectorProperty, value);
            }
        }

        internal object FindNextItem(int startRank, int direction)
        {
            int rank = startRank;
            // The search wraps around the ends of the rank order and tries at most RankedCount
            // steps. For example, with RankedCount 4, startRank 3 and direction +1, it checks rank
            // 0 first.
            for (int i = 0; i < this.Ranking.RankedCount; i++)
            {
                rank += direction;

                if (rank >= this.Ranking.RankedCount)
                {
                    rank = 0;
                }
                else if (rank < 0)
                {
                    rank = this.Ranking.RankedCount - 1;
                }

                C1TabItem item = this.TabItemFromIndex(this.Ranking.IndexFromRank(rank));
                // A null result can mean two things: the rank has no generated container, which is
                // treated as selectable, or no selectable tab was found at all.
                if (item == null || item.IsReallySelectable)
                {
                    return item;
                }
            }

            return null;
        }
        #endregion

        private void OnTabStripPlacementChanged(Dock oldValue)
        {
            this.UpdateVisualState();
        }

        internal virtual Dock ActualTabStripPlacement
        {
            get
            {
                return this.TabStripPlacement;
            }
        }

        internal virtual void UpdateVisualState()
        {
            // The state name is the Dock value plus a suffix. For example, Dock.Left gives
            // "LeftTabStripPlacement", matching the declared visual states.
            VisualStateHelper.GoToState(this, ActualTabStripPlacement + "TabStripPlacement", true);

            if (this._elementTabPanel == null)
            {
                return;
            }

            foreach (var child in this._elementTabPanel.Children)
            {
                C1TabItem tabItem = child as C1TabItem;
                if (tabItem != null)
                {
                    tabItem.UpdateVisualState();
                }
            }
        }

        private void OnItemContainerStyleChanged(Windows.UI.Xaml.Style oldValue)
        {
            if (this._elementTabPanel == null)
            {
                return;
            }

            foreach (var child in this._elementTabPanel.Children)
            {
                C1TabItem tabItem = (C1TabItem)child;
                this.SetItemStyle(tabItem);
            }
        }

        /// <summary>
        /// Change state of shape of tab item.
        /// </summary>
        protected void ChangeVisualStateShape(bool useTransitions)
        {
            if (this.TabItemShape == C1TabItemShape.Sloped)
            {
                VisualStateHelper.GoToState(this, "Sloped", useTransitions);
            }

            if (this.TabItemShape == C1TabItemShape.Ribbon)
            {
                VisualStateHelper.GoToState(this, "Ribbon", useTransitions);
            }

            if (this.TabItemShape == C1TabItemShape.Rectangle)
            {
                VisualStateHelper.GoToState(this, "Rectangle", useTransitions);
            }

            if (this.TabItemShape == C1TabItemShape.Rounded)
            {
                VisualStateHelper.GoToState(this, "Rounded", useTransitions);
            }
        }

        /// <summary>
        /// Change state of common state of tab item.
        /// </summary>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            if (!this.IsEnabled)
            {
                VisualStateHelper.GoToState(this, "Disabled", useTransitions);
            }

            if (this.IsEnabled)
            {
                VisualStateHelper.GoToState(this, "MouseOver", useTransitions);
            }

            // Normal is entered only when the pointer is neither over the control nor forced over
            // it.
            if (this.IsEnabled && !this.IsMouseOver && !this.ForceMouseOver)
            {
                VisualStateHelper.GoToState(this, "Normal", useTransitions);
            }
        }

        #region Dependency properties

        #region public bool ShowSingleTab
        /// <summary>
        /// Gets or sets a value that indicates whether the tab item annex will be visible even if there is only a single tab item.
        /// This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="System.Boolean"/> that determines whether the tab item annex will be visible even if there is a single tab item. The default is <c>true</c>.
        /// </value>
        public bool ShowSingleTab
        {
            get { return (bool)this.GetValue(ShowSingleTabProperty); }
            set { this.SetValue(ShowSingleTabProperty, value); }
        }

        private static void OnShowSingleTabPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl c = d as C1TabControl;
            bool oldValue = (bool)e.OldValue;
            c.OnShowSingleTabChanged(oldValue);
        }
        #endregion

        #region public bool TabStripPlacement
        /// <summary>
        /// Gets or sets the position of the tab item annex. This is a dependency property.
        /// </summary>
        /// <value>
        /// The <see cref="Dock"/> that represents the alignment of the tab item annex. The default is <c>Bottom</c>.
        /// </value>
        public Dock TabStripPlacement
        {
            get { return (Dock)this.GetValue(TabStripPlacementProperty); }
            set { this.SetValue(TabStripPlacementProperty, value); }
        }

        private static void OnTabStripPlacementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl c = d as C1TabControl;
            Dock oldValue = (Dock)e.OldValue;
            c.OnTabStripPlacementChanged(oldValue);
        }
        #endregion

        #region public int TabStripOverlap
        /// <summary>
        /// Gets or sets how much each TabItem of the TabItem Annex overlaps each other.
        /// </summary>
        /// <value>
        /// An <see cref="System.Int32"/> that represents the overlap between the tab items in all shapes except <see cref="C1TabItemShape.Rectangle"/>. The default is 2.
        /// </value>
        /// <remarks>
        /// When an item is pinned, overlap becomes 0.
        /// </remarks>
        public int TabStripOverlap
        {
            get { return (int)this.GetValue(TabStripOverlapProperty); }
            set { this.SetValue(TabStripOverlapProperty, value); }
        }

        /// <summary>
        /// Gets or sets the overlap direction. The direction is the direction the TabItems overlap.
        /// </summary>
        /// <value>
        ///  A <see cref="C1TabPanelOverlapDirection"/> that represents the direction TabItems overlap. The default is Right.
        /// </value>
        /// <example>
        /// Visual representation of C1TabPanelOverlapDirection.Right is: TabItem1TabItem2TabItem3TabItem4TabItem5
        /// Visual representation of C1TabPanelOverlapDirection.Left is: TabItem5TabItem4TabItem3TabItem2TabItem1
        /// </example>
        public C1TabPanelOverlapDirection TabStripOverlapDirection
        {
            get { return (C1TabPanelOverlapDirection)this.GetValue(TabStripOverlapDirectionProperty); }
            set { this.SetValue(TabStripOverlapDirectionProperty, value); }
        }
        #endregion

        #region public C1TabItemShape TabItemShape
        /// <summary>
        /// Gets or sets a value that represents the shape of the tab item. This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="C1TabItemShape"/> that represents the shape of the tab item. The default is <c>Rectangle</c>.
        /// </value>
        public C1TabItemShape TabItemShape
        {
            get { return (C1TabItemShape)this.GetValue(TabItemShapeProperty); }
            set { this.SetValue(TabItemShapeProperty, value); }
        }

        private static void OnTabItemShapePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl c = d as C1TabControl;
            C1TabItemShape oldValue = (C1TabItemShape)e.OldValue;
            c.OnTabItemShapeChanged(oldValue);
            c.ChangeVisualStateShape(true);
        }
        #endregion

        #region public C1TabItemCloseOptions TabItemClose
        /// <summary>
        /// Gets or sets a value that indicates whether to display the close button. This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="C1TabItemCloseOptions"/> that indicates whether to display the close button. The default is <c>None</c>.
        /// </value>
        public C1TabItemCloseOptions TabItemClose
        {
            get { return (C1TabItemCloseOptions)this.GetValue(TabItemCloseProperty); }
            set { this.SetValue(TabItemCloseProperty, value); }
        }

        private static void OnTabItemClosePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl c = d as C1TabControl;
            C1TabItemCloseOptions oldValue = (C1TabItemCloseOptions)e.OldValue;
            c.OnTabItemCloseChanged(oldValue);
        }
        #endregion

        #region public Style ItemContainerStyle
        /// <summary>
        /// Gets or sets the System.Windows.Style applied to the container of each item.
        /// This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="System.Windows.Style"/> that represents TabItem style of each item. The default is <c>null</c>.
        /// </value>
        public Style ItemContainerStyle
        {
            get { return (Style)this.GetValue(ItemContainerStyleProperty); }
            set { this.SetValue(ItemContainerStyleProperty, value); }
        }

        private static void OnItemContainerStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl c = d as C1TabControl;
            Style oldValue = (Style)e.OldValue;
            c.OnItemContainerStyleChanged(oldValue);
        }
        #endregion

        #region public Visibility TabStripMenuVisibility
        /// <summary>
        /// Gets or sets a value that represents whether to display the menu button or not. This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="System.Windows.Visibility"/> that represents the menu button visibility. The default is <c>Collapsed</c>.
        /// </value>
        public Visibility TabStripMenuVisibility
        {
            get { return (Visibility)this.GetValue(TabStripMenuVisibilityProperty); }
            set { this.SetValue(TabStripMenuVisibilityProperty, value); }
        }

        private static void OnTabStripMenuVisibilityPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl c = d as C1TabControl;
            Visibility oldValue = (Visibility)e.OldValue;
            c.OnTabStripMenuVisibilityChanged(oldValue);
        }
        #endregion

        #region public bool CanUserReorder
        /// <summary>
        /// Gets or sets the value that indicates whether a user can changle order of tab items. This is a dependency property.
        /// </summary>
        /// <value>
        /// A <see cref="System.Boolean"/> that indicates a user can change order of tab items. The default is <c>true</c>.
        /// </value>
        public bool CanUserReorder
        {
            get { return (bool)this.GetValue(CanUserReorderProperty); }
            set { this.SetValue(CanUserReorderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value that indicates whether to update the source collection when a tab item is removed or moved. This is a dependency property.
        /// </summary>
        /// <value>
        /// The <see cref="System.Boolean"/> that indicates whether to update the source collection. The default is <c>true</c>.
        /// </value>
        public bool UpdateSourceCollection
        {
            get { return (bool)this.GetValue(UpdateSourceCollectionProperty); }
            set { this.SetValue(UpdateSourceCollectionProperty, value); }
        }
        #endregion

        #region public HorizontalAlignment TabStripHorizontalAlignment
        /// <summary>
        /// Gets or sets the horizontal alignment of the TabStrip. This is a dependency property.
        /// </summary>
        /// <value>
        /// The <see cref="System.Windows.HorizontalAlignment"/> that represents the horizontal alignment of the TabStrip. The default is <c>Left</c>.
        /// </value>
        public HorizontalAlignment TabStripHorizontalAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(TabStripHorizontalAlignmentProperty); }
            set { this.SetValue(TabStripHorizontalAlignmentProperty, value); }
        }
        #endregion

        #region public VerticalAlignment TabStripVerticalAlignment
        /// <summary>
        /// Gets or sets the vertical alignment of the TabStrip. This is a dependency property.
        /// </summary>
        /// <value>
        /// The <see cref="System.Windows.VerticalAlignment"/> that represents the vertical alignment of the TabStrip. The default is <c>Top</c>.
        /// </value>
        public VerticalAlignment TabStripVerticalAlignment
        {
            get { return (VerticalAlignment)this.GetValue(TabStripVerticalAlignmentProperty); }
            set { this.SetValue(TabStripVerticalAlignmentProperty, value); }
        }
        #endregion

        #region public DataTemplate ContentTemplate
        /// <summary>
        /// Gets or sets the data template used to display the content of the selected tab item. This is a dependency property.
        /// </summary>
        /// <value>
        /// The <see cref="System.Windows.DataTemplate"/> that represents the data template used to display the content of the selected tab item.
        /// </value>
        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)this.GetValue(ContentTemplateProperty); }
            set { this.SetValue(ContentTemplateProperty, value); }
        }
        #endregion

        #region public UnselectedContentMode UnselectedContentMode
        /// <summary>
        /// Gets or sets a value that indicates how unselected tab item content should be handled.
        /// </summary>
        /// <value>
        /// A <see cref="UnselectedContentMode"/> that specifies the way to show unselected tab item content. The default is OutsideVisualTree.
        /// </value>
        public UnselectedContentMode UnselectedContentMode
        {
            get { return (UnselectedContentMode)this.GetValue(UnselectedContentModeProperty); }
            set { this.SetValue(UnselectedContentModeProperty, value); }
        }
        #endregion

        #region extra dependency properties
        /// <summary>
        /// Gets a value indicating whether the mouse pointer is over the TabStrip.
        /// </summary>
        /// <value>
        /// A <see cref="System.Boolean"/> that indicates if the mouse pointer is over the TabStrip.
        /// </value>
        public bool IsMouseOver
        {
            get { return (bool)this.GetValue(IsMouseOverProperty); }
            internal set { this.SetValue(IsMouseOverProperty, value); }
        }

        private EventHandler<PropertyChangedEventArgs<bool>> _isMouseOverChanged;

        /// <summary>
        /// Occurs when the value of the <see cref="IsMouseOver"/> property changes.
        /// </summary>
        public new event EventHandler<PropertyChangedEventArgs<bool>> IsMouseOverChanged
        {
            add { this._isMouseOverChanged += value; }
            remove { this._isMouseOverChanged -= value; }
        }

        private bool _throwIsMouseOverChanged = false;

        private static void OnIsMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl c = d as C1TabControl;
            if (c._isMouseOverChanged != null && c._throwIsMouseOverChanged)
            {
                c._isMouseOverChanged(c, new PropertyChangedEventArgs<bool> { OldValue = (bool)e.OldValue, NewValue = (bool)e.NewValue });
            }

            c.ChangeVisualStateCommon(true);
        }

        internal bool ForceMouseOver
        {
            get { return (bool)this.GetValue(ForceMouseOverProperty); }
            set { this.SetValue(ForceMouseOverProperty, value); }
        }

        private static void OnForceMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TabControl c = d as C1TabControl;
            c.ChangeVisualStateCommon(true);
        }

        /// <summary>
        /// Gets or sets a brush used to paint the background of a tab item under the mouse pointer.
        /// </summary>
        /// <value>
        /// A <see cref="System.Windows.Media.Brush"/> that represents the brush used to paint the tab item under the mouse pointer.
        /// </value>
        public Brush MouseOverBrush
        {
            get { return (Brush)this.GetValue(MouseOverBrushProperty); }
            set { this.SetValue(MouseOverBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush used to paint the background of a tab item when it is pressed.
        /// </summary>
        /// <value>
        /// A <see cref="System.Windows.Media.Brush"/> used to paint the background of the tab item when the tab item is pressed.
        /// </value>
        public Brush PressedBrush
        {
            get { return (Brush)this.GetValue(PressedBrushProperty); }
            set { this.SetValue(PressedBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush used to paint the background of a selected tab item.
        /// </summary>
        /// <value>
        /// A <see cref="System.Windows.Media.Brush"/> that represents the brush used to paint the background of the selected tab item.
        /// </value>
        public Brush SelectedBackground
        {
            get { return (Brush)this.GetValue(SelectedBackgroundProperty); }
            set { this.SetValue(SelectedBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush used to paint the background of the TabStrip.
        /// </summary>
        /// <value>
        /// The <see cref="System.Windows.Media.Brush"/> that represents the brush used to paint the Background of the TabStrip.
        /// </value>
        public Brush TabStripBackground
        {
            get { return (Brush)this.GetValue(TabStripBackgroundProperty); }
            set { this.SetValue(TabStripBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush used to paint the foreground of the TabStrip.
        /// </summary>
        /// <value>
        /// The <see cref="System.Windows.Media.Brush"/> that represents the brush used to paint the foreground of the TabStrip.
        /// </value>
        public Brush TabStripForeground
        {
            get { return (Brush)this.GetValue(TabStripForegroundProperty); }
            set { this.SetValue(TabStripForegroundProperty, value); }
        }
        #endregion
        #endregion

        #region Events
        #region control life
        /// <summary>
        /// Builds the visual tree for the <see cref="C1TabControl" /> when a new template is applied.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            this.OnBeforeApplyTemplate();

            string errors = string.Empty;
            base.OnApplyTemplate();

            // This flag is set before the parts are resolved and is cleared again if any required
            // part is missing.
            this._isLoaded = true;

            this._elementTabPanel = this.GetTemplateChild<C1TabPanel>(TabPanelElementName, true, ref errors);
            if (this._elementTabPanel != null)
            {
                this.InitializeTabPanelPart();
            }

            this._elementCloseButton = this.GetTemplateChild<Button>(CloseButtonElementName, true, ref errors);
            if (this._elementCloseButton != null)
            {
                this.InitializeCloseButtonPart();
            }

            this._elementSelectedItemContent = this.GetTemplateChild<ContentPresenter>(SelectedItemContentElementName, true, ref errors);
            if (this._elementSelectedItemContent != null)
            {
                this.InitializeSelectedItemContentPart();
            }

            this._elementPreviousButton = this.GetTemplateChild<ButtonBase>(PreviousButtonElementName, true, ref errors);
            if (this._elementPreviousButton != null)
            {
                this.InitializePreviousButtonPart();
            }

            this._elementNextButton = this.GetTemplateChild<ButtonBase>(NextButtonElementName, true, ref errors);
            if (this._elementNextButton != null)
            {
                this.InitializeNextButtonPart();
            }

            this._elementMenu = this.GetTemplateChild<C1Menu>(MenuElementName, false, ref errors);
            if (this._elementMenu != null)
            {
                this.InitializeMenuPart();
            }

            this._elementTabStripDropDown = this.GetTemplateChild<C1DropDownButton>(TabStripDropDownElementName, false, ref errors);
            if (this._elementTabStripDropDown != null)
            {
                this.InitializeTabStripDropDownPart();
            }

            // Missing required parts throw at run time. With no template, or at design time, the
            // control stays unloaded without throwing.
            if (!string.IsNullOrEmpty(errors))
            {
                this._isLoaded = false;
                if (this.Template == null)
                {
                    return;
                }

                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Template cannot be applied to C1TabControl.\nDetails: {0}", errors));
                }
            }
            else
            {
                // Initial states are applied without transitions, so the control does not animate
                // into its first look.
                this.ChangeVisualStateShape(false);
                this.ChangeVisualStateCommon(false);
                this.OnAfterApplyTemplate();
            }
        }
        #endregion

        #region Template (Parts and Resources)
        /// <summary>
        /// Each missing or mistyped part is appended to errors, so OnApplyTemplate can report all
        /// of them together.
        /// </summary>
        private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
        {
            var child = base.GetTemplateChild(childName);
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, child, required, ref errors);
            return child as T;
        }

        private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
        {
            var resource = root.Resources[resourceName];
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
            return resource as T;
        }

        private static Windows.UI.Xaml.Media.Animation.Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
        {
            return GetTemplateChildResource<Windows.UI.Xaml.Media.Animation.Storyboard>(root, resourceName, required, ref errors);
        }
        #endregion

        #region Event subscribers
        private void _item_MouseLeftButtonUp(object sender, PointerRoutedEventArgs e)
        {
            // InternalMouseLeftButtonUp has no null check. It must be assigned before this handler
            // runs.
            this.InternalMouseLeftButtonUp();
            this.ReleasePointerCaptures();
            this.IndexToRecapture = -1;
        }

        private void sender_Loaded_1(object sender, RoutedEventArgs e)
        {
            this.ChangeVisualStateShape(false);
            this.ChangeVisualStateCommon(false);
        }

        private void _item_IsMouseOverChanged(object s, DependencyPropertyChangedEventArgs a)
        {
            this.ChangeVisualStateCommon(true);
        }
        #endregion
        #endregion

        #region Dependency property identifiers
        /// <summary>
        /// Identifies the <see cref="SelectedItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(C1TabControl), new PropertyMetadata(null, OnSelectedItemChanged));

        /// <summary>
        /// Identifies the <see cref="SelectedIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(C1TabControl), new PropertyMetadata(-1, OnSelectedIndexChanged));

        /// <summary>
        /// Identifies the <see cref="SelectedContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedContentProperty = DependencyProperty.Register("SelectedContent", typeof(object), typeof(C1TabControl), null);

        internal static readonly DependencyProperty ShowTabsProperty = DependencyProperty.Register("ShowTabs", typeof(Visibility), typeof(C1TabControl), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Identifies the <see cref="ContentTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentTemplateSelectorProperty = DependencyProperty.Register("ContentTemplateSelector", typeof(C1DataTemplateSelector), typeof(C1TabControl), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ItemTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateSelectorProperty = DependencyProperty.Register("ItemTemplateSelector", typeof(C1DataTemplateSelector), typeof(C1TabControl), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ShowSingleTab"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowSingleTabProperty = DependencyProperty.Register("ShowSingleTab", typeof(bool), typeof(C1TabControl), new PropertyMetadata(true, OnShowSingleTabPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TabStripPlacement"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripPlacementProperty = DependencyProperty.Register("TabStripPlacement", typeof(Dock), typeof(C1TabControl), new PropertyMetadata(Dock.Bottom, OnTabStripPlacementPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TabStripOverlap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripOverlapProperty = DependencyProperty.Register("TabStripOverlap", typeof(int), typeof(C1TabControl), new PropertyMetadata(2));

        /// <summary>
        /// Identifies the <see cref="TabStripOverlapDirection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripOverlapDirectionProperty = DependencyProperty.Register("TabStripOverlapDirection", typeof(C1TabPanelOverlapDirection), typeof(C1TabControl), new PropertyMetadata(C1TabPanelOverlapDirection.Right));

        /// <summary>
        /// Identifies the <see cref="TabItemShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabItemShapeProperty = DependencyProperty.Register("TabItemShape", typeof(C1TabItemShape), typeof(C1TabControl), new PropertyMetadata(C1TabItemShape.Rectangle, OnTabItemShapePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TabItemClose"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabItemCloseProperty = DependencyProperty.Register("TabItemClose", typeof(C1TabItemCloseOptions), typeof(C1TabControl), new PropertyMetadata(C1TabItemCloseOptions.None, OnTabItemClosePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="ItemContainerStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemContainerStyleProperty = DependencyProperty.Register("ItemContainerStyle", typeof(Style), typeof(C1TabControl), new PropertyMetadata(null, OnItemContainerStylePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TabStripMenuVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripMenuVisibilityProperty = DependencyProperty.Register("TabStripMenuVisibility", typeof(Visibility), typeof(C1TabControl), new PropertyMetadata(Visibility.Collapsed, OnTabStripMenuVisibilityPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="CanUserReorder"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanUserReorderProperty = DependencyProperty.Register("CanUserReorder", typeof(bool), typeof(C1TabControl), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="UpdateSourceCollection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateSourceCollectionProperty = DependencyProperty.Register("UpdateSourceCollection", typeof(bool), typeof(C1TabControl), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="TabStripHorizontalAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripHorizontalAlignmentProperty = DependencyProperty.Register("TabStripHorizontalAlignment", typeof(HorizontalAlignment), typeof(C1TabControl), new PropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// Identifies the <see cref="TabStripVerticalAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripVerticalAlignmentProperty = DependencyProperty.Register("TabStripVerticalAlignment", typeof(VerticalAlignment), typeof(C1TabControl), new PropertyMetadata(VerticalAlignment.Top));

        /// <summary>
        /// Identifies the <see cref="ContentTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(C1TabControl), null);

        /// <summary>
        /// Identifies the <see cref="UnselectedContentMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnselectedContentModeProperty = DependencyProperty.Register("UnselectedContentMode", typeof(UnselectedContentMode), typeof(C1TabControl), new PropertyMetadata(C1.Xaml.SpreadSheet.UnselectedContentMode.OutsideVisualTree));

        /// <summary>
        /// Identifies the <see cref="IsMouseOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverProperty = DependencyProperty.Register("IsMouseOver", typeof(bool), typeof(C1TabControl), new PropertyMetadata(false, OnIsMouseOverPropertyChanged));

        internal static readonly DependencyProperty ForceMouseOverProperty = DependencyProperty.Register("ForceMouseOver", typeof(bool), typeof(C1TabControl), new PropertyMetadata(false, OnForceMouseOverPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="MouseOverBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty = DependencyProperty.Register("MouseOverBrush", typeof(Brush), typeof(C1TabControl), null);

        /// <summary>
        /// Identifies the <see cref="PressedBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedBrushProperty = DependencyProperty.Register("PressedBrush", typeof(Brush), typeof(C1TabControl), null);

        /// <summary>
        /// Identifies the <see cref="SelectedBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedBackgroundProperty = DependencyProperty.Register("SelectedBackground", typeof(Brush), typeof(C1TabControl), null);

        /// <summary>
        /// Identifies the <see cref="TabStripBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripBackgroundProperty = DependencyProperty.Register("TabStripBackground", typeof(Brush), typeof(C1TabControl), null);

        /// <summary>
        /// Identifies the <see cref="TabStripForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripForegroundProperty = DependencyProperty.Register("TabStripForeground", typeof(Brush), typeof(C1TabControl), null);
        #endregion

        /// <summary>
        /// A distinct subclass lets UpdateSelectedContent recognise a grid it created itself,
        /// rather than any Grid set as content.
        /// </summary>
        private class ContentGrid : Grid
        {
        }

        /// <summary>
        /// Item records which Items entry the presenter shows. It is compared by reference to Items
        /// and SelectedItem.
        /// </summary>
        private class ItemPresenter : ContentPresenter
        {
            public object Item;
        }
    }
}
