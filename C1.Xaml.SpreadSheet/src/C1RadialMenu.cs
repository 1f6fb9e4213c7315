using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.System;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using VirtualKey = Windows.System.VirtualKey;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// A control that represents a radial menu.
    /// </summary>
    [TemplatePart(Name = ContextMenuPopupElementName, Type = typeof(Popup))]
    [TemplatePart(Name = CurrentItemPresenterElementName, Type = typeof(C1RadialMenuItemsPresenter))]
    [TemplatePart(Name = ItemsContainerElementName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = MainPanelElementName, Type = typeof(Grid))]
    [TemplatePart(Name = NavigationButtonElementName, Type = typeof(Button))]
    [TemplatePart(Name = PositioningPanelElementName, Type = typeof(Canvas))]
    [TemplatePart(Name = ToolTipElementName, Type = typeof(ToolTip))]
    [TemplatePart(Name = ExpandElementName, Type = typeof(Storyboard))]
    [TemplatePart(Name = CollapseElementName, Type = typeof(Storyboard))]
    [TemplatePart(Name = SubmenuOpenElementName, Type = typeof(Storyboard))]
    [TemplatePart(Name = SubmenuCloseElementName, Type = typeof(Storyboard))]
    public partial class C1RadialMenu : ItemsControl, IC1ContextMenu
    {
        #region members

        /// <summary>
        /// Identifies the CurrentItem dependency property.
        /// </summary>
        public static readonly DependencyProperty CurrentItemProperty = 
            DependencyProperty.Register(
                "CurrentItem",
                typeof(ItemsControl),
                typeof(C1RadialMenu),
                new PropertyMetadata(null, OnCurrentItemChanged));

        /// <summary>
        /// Identifies the AutoCollapse dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCollapseProperty =
            DependencyProperty.Register(
                "AutoCollapse",
                typeof(bool),
                typeof(C1RadialMenu), 
                new PropertyMetadata(false, OnAutoCollapsePropertyChanged));

        /// <summary>
        /// Identifies the ExpandAreaThickness dependency property.
        /// </summary>
        public static readonly DependencyProperty ExpandAreaThicknessProperty =
            DependencyProperty.Register(
                "ExpandAreaThickness",
                typeof(double),
                typeof(C1RadialMenu), 
                new PropertyMetadata(25d));

        /// <summary>
        /// Identifies the AccentBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register(
                "AccentBrush",
                typeof(Brush),
                typeof(C1RadialMenu),
                null);

        /// <summary>
        /// Identifies the Icon dependency property.
        /// </summary>
        public static readonly DependencyProperty IconProperty = 
            DependencyProperty.Register(
                "Icon",
                typeof(object),
                typeof(C1RadialMenu),
                new PropertyMetadata("A", OnIconPropertyChanged));

        /// <summary>
        /// Identifies the ItemIconStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemIconStyleProperty =
            DependencyProperty.Register(
                "ItemIconStyle",
                typeof(Style),
                typeof(C1RadialMenu),
                null);

        /// <summary>
        /// Identifies the NavigationButtonRelativeSize dependency property.
        /// </summary>
        public static readonly DependencyProperty NavigationButtonRelativeSizeProperty = 
            DependencyProperty.Register(
                "NavigationButtonRelativeSize",
                typeof(double),
                typeof(C1RadialMenu),
                new PropertyMetadata(0.15));

        /// <summary>
        /// Identifies the NavigationButtonStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty NavigationButtonStyleProperty = 
            DependencyProperty.Register(
                "NavigationButtonStyle",
                typeof(Style),
                typeof(C1RadialMenu),
                null);

        /// <summary>
        /// Identifies the Offset dependency property.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty = 
            DependencyProperty.Register(
                "Offset",
                typeof(Point),
                typeof(C1RadialMenu),
                new PropertyMetadata(default(Point), OnOffsetPropertyChanged));

        /// <summary>
        /// Identifies the PlacementTarget dependency property.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty = 
            DependencyProperty.Register(
                "PlacementTarget",
                typeof(FrameworkElement),
                typeof(C1RadialMenu),
                new PropertyMetadata(null, OnPlacementTargetPropertyChanged));

        /// <summary>
        /// Identifies the ToolTipPlacement dependency property.
        /// </summary>
        public static readonly DependencyProperty ToolTipPlacementProperty = 
            DependencyProperty.Register(
                "ToolTipPlacement",
                typeof(PlacementMode),
                typeof(C1RadialMenu),
                new PropertyMetadata(PlacementMode.Top));

        /// <summary>
        /// Identifies the ToolTipTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty ToolTipTemplateProperty = 
            DependencyProperty.Register(
                "ToolTipTemplate",
                typeof(DataTemplate),
                typeof(C1RadialMenu),
                null);

        /// <summary>
        /// Identifies the SectorCount dependency property.
        /// </summary>
        public static readonly DependencyProperty SectorCountProperty = 
            DependencyProperty.Register(
                "SectorCount",
                typeof(int),
                typeof(C1RadialMenu), 
                new PropertyMetadata(-1));

        /// <summary>
        /// Identifies the _ContextMenuPopup template part.
        /// </summary>
        internal const string ContextMenuPopupElementName
            = "ContextMenuPopup";

        /// <summary>
        /// Identifies the _CurrentItemPresenter template part.
        /// </summary>
        internal const string CurrentItemPresenterElementName 
            = "CurrentItemPresenter";

        /// <summary>
        /// Identifies the _ItemsContainer template part.
        /// </summary>
        internal const string ItemsContainerElementName 
            = "ItemsContainer";

        /// <summary>
        /// Identifies the _MainPanel template part.
        /// </summary>
        internal const string MainPanelElementName 
            = "MainPanel";

        /// <summary>
        /// Identifies the _NavigationButton template part.
        /// </summary>
        internal const string NavigationButtonElementName 
            = "NavigationButton";

        /// <summary>
        /// Identifies the _PositioningPanel template part.
        /// </summary>
        internal const string PositioningPanelElementName 
            = "PositioningPanel";

        /// <summary>
        /// Identifies the _ToolTip template part.
        /// </summary>
        internal const string ToolTipElementName 
            = "ToolTip";

        /// <summary>
        /// Identifies the _Expand template part.
        /// </summary>
        internal const string ExpandElementName 
            = "Expand";

        /// <summary>
        /// Identifies the _Collapse template part.
        /// </summary>
        internal const string CollapseElementName 
            = "Collapse";
        
        /// <summary>
        /// Identifies the _SubmenuOpen template part.
        /// </summary>
        internal const string SubmenuOpenElementName 
            = "SubmenuOpen";

        /// <summary>
        /// Identifies the _SubmenuClose template part.
        /// </summary>
        internal const string SubmenuCloseElementName 
            = "SubmenuClose";

        /// <summary>
        /// Informs us that we need to update the location of the root but we are waiting because the menu is just 
        /// appended to the visual tree and the root element as DesiredSize of its children still NaN.
        /// </summary>
        private bool _needUpdatemenuLocation = true;

        /// <summary>
        /// Gets or sets a stack containing the recent history of menus.
        /// </summary>
        private Stack<ItemsControl> _history = new Stack<ItemsControl>();

        /// <summary>
        /// Helper dictionary used to determine the currently checked item in a group.
        /// </summary>
        private Dictionary<string, List<C1RadialMenuItem>> _checkGRoups = new Dictionary<string, List<C1RadialMenuItem>>();

        /// <summary>
        /// The root element of the current window.
        /// </summary>
        private FrameworkElement _root;

        /// <summary>
        /// The offset the menu was last placed at.
        /// </summary>
        private Point _offset;

        /// <summary>
        /// Indicates whether the menu still needs initialization.
        /// </summary>
        private bool _needsInitialization;

        /// <summary>
        /// The currently highlighted item.
        /// </summary>
        private C1RadialMenuItem _highlightedItem;

        /// <summary>
        /// The item whose submenu is being opened.
        /// </summary>
        private C1RadialMenuItem _openingItem;

        /// <summary>
        /// Indicates whether the template has been applied successfully.
        /// </summary>
        internal bool _isLoaded;

        #endregion

        #region Object model

        /// <summary>
        /// Raised when the menu is about to be closed.
        /// </summary>
        public event EventHandler<CancelEventArgs> Closing;

        /// <summary>
        /// Raised when the menu is about to be opened.
        /// </summary>
        public event EventHandler<CancelEventArgs> Opening;

        /// <summary>
        /// Raised right AFTER the menu has been opened.
        /// </summary>
        public event EventHandler Opened;

        /// <summary>
        /// Raised right after the menu has been closed.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// Raised right before the menu is collapsed.
        /// </summary>
        public event EventHandler<CancelEventArgs> Collapsing;

        /// <summary>
        /// Raised right after the menu has been collapsed.
        /// </summary>
        public event EventHandler<EventArgs> Collapsed;

        /// <summary>
        /// Raised right before the menu is expanded.
        /// </summary>
        public event EventHandler<CancelEventArgs> Expanding;

        /// <summary>
        /// Raised right AFTER the menu has been expanded.
        /// </summary>
        public event EventHandler<EventArgs> Expanded;

        /// <summary>
        /// Raised when an item is clicked.
        /// </summary>
        public event EventHandler<SourcedEventArgs> ItemClick;

        /// <summary>
        /// Raised when item is about to be opened.
        /// </summary>
        public event EventHandler<CancelSourceEventArgs> ItemOpening;

        /// <summary>
        /// Raised right AFTER item is opened.
        /// </summary>
        public event EventHandler<SourcedEventArgs> ItemOpened;

        /// <summary>
        /// Raised when item is about to be closed.
        /// </summary>
        public event EventHandler<CancelSourceEventArgs> ItemClosing;

        /// <summary>
        /// Raised right AFTER item is closed.
        /// </summary>
        public event EventHandler<SourcedEventArgs> ItemClosed;

        /// <summary>
        /// Raised when item is checked.
        /// </summary>
        public event EventHandler<SourcedEventArgs> ItemChecked;

        /// <summary>
        /// Raised when item is unchecked.
        /// </summary>
        public event EventHandler<SourcedEventArgs> ItemUnchecked;

        /// <summary>
        /// Handles the <see cref="E:Closing" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected virtual void OnClosing(CancelEventArgs e)
        {
            HideTip();
            if (Closing != null)
            {
                Closing(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Opening" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected virtual void OnOpening(CancelEventArgs e)
        {
            if (Opening != null)
            {
                Opening(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Opened" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected virtual void OnOpened(EventArgs e)
        {
            if (Opened != null)
            {
                Opened(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Closed" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected virtual void OnClosed(EventArgs e)
        {
            if (Closed != null)
            {
                Closed(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Collapsing" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected virtual void OnCollapsing(CancelEventArgs e)
        {
            HideTip();
            if (Collapsing != null)
            {
                Collapsing(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Collapsed" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected virtual void OnCollapsed(EventArgs e)
        {
            if (Collapsed != null)
            {
                Collapsed(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Expanding" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected virtual void OnExpanding(CancelEventArgs e)
        {
            if (Expanding != null)
            {
                Expanding(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Expanded" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected virtual void OnExpanded(EventArgs e)
        {
            if (Expanded != null)
            {
                Expanded(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ItemClick" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected internal virtual void OnItemClick(SourcedEventArgs e)
        {
            var cntr = e.Source as C1RadialMenuItem;
            // Clicks on items without content do not raise ItemClick.
            if (cntr != null && !cntr.HasContent)
            {
                return;
            }

            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ItemOpening" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected internal virtual void OnItemOpening(CancelSourceEventArgs e)
        {
            if (ItemOpening != null)
            {
                ItemOpening(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ItemOpened" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected internal virtual void OnItemOpened(SourcedEventArgs e)
        {
            if (ItemOpened != null)
            {
                ItemOpened(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ItemClosing" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected internal virtual void OnItemClosing(CancelSourceEventArgs e)
        {
            if (ItemClosing != null)
            {
                ItemClosing(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ItemClosed" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected internal virtual void OnItemClosed(SourcedEventArgs e)
        {
            if (ItemClosed != null)
            {
                ItemClosed(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ItemChecked" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected internal virtual void OnItemChecked(SourcedEventArgs e)
        {
            if (ItemChecked != null)
            {
                ItemChecked(this, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ItemUnchecked" /> event.
        /// </summary>
        /// <param name="e">
        /// Event data.
        /// </param>
        protected internal virtual void OnItemUnchecked(SourcedEventArgs e)
        {
            if (ItemUnchecked != null)
            {
                ItemUnchecked(this, e);
            }
        }

        #endregion

        #region Object model2

        /// <summary>
        /// Gets or sets the currently highlighted item.
        /// </summary>
        internal C1RadialMenuItem HighlightedItem
        {
            get
            {
                return _highlightedItem;
            }
            set
            {
                // Only the previous item is un-highlighted. The new value is not set to
                // highlighted here, and callers such as OnKeyDown do that themselves.
                if (_highlightedItem != null && _highlightedItem != value)
                {
                    _highlightedItem.IsHighlighted = false;
                }

                _highlightedItem = value;
            }
        }

        /// <summary>
        /// Gets the containers of the root menu items.
        /// </summary>
        internal IList<C1RadialMenuItem> MenuItems
        {
            get
            {
                IList<C1RadialMenuItem> list = new List<C1RadialMenuItem>();
                foreach (var item in Items)
                {
                    var menuItem = this.GetContainer(item) as C1RadialMenuItem;
                    if (menuItem != null)
                    {
                        list.Add(menuItem);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the menu has at least one menu item.
        /// </summary>
        public bool HasItems
        {
            get
            {
                return Items.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the menu is collapsed.
        /// </summary>
        public bool IsCollapsed { get; private set; }

        /// <summary>
        /// Indicates whether the cursor position or focus information
        /// has to be refreshed when the popup is opened again.
        /// </summary>
        private bool _isMousePosDirty;

        /// <summary>
        /// Gets the framework element that is being used to display the menu.
        /// </summary>
        public FrameworkElement RootElement
        {
            get
            {
                return _elementMainPanel;
            }
        }

        #endregion

        #region Template parts

        /// <summary>
        /// Identifies the _ContextMenuPopup template part.
        /// </summary>
        internal Windows.UI.Xaml.Controls.Primitives.Popup _elementContextMenuPopup;

        /// <summary>
        /// Identifies the _CurrentItemPresenter template part.
        /// </summary>
        internal C1RadialMenuItemsPresenter _elementCurrentItemPresenter;
        
        /// <summary>
        /// Identifies the _ItemsContainer template part.
        /// </summary>
        internal FrameworkElement _elementItemsContainer;
        
        /// <summary>
        /// Identifies the _MainPanel template part.
        /// </summary>
        internal Grid _elementMainPanel;

        /// <summary>
        /// Identifies the _NavigationButton template part.
        /// </summary>
        internal Button _elementNavigationButton;
        
        /// <summary>
        /// Identifies the _PositioningPanel template part.
        /// </summary>
        internal Canvas _elementPositioningPanel;
        
        /// <summary>
        /// Identifies the _ToolTip template part.
        /// </summary>
        internal ToolTip _elementToolTip;
        
        /// <summary>
        /// Identifies the _Expand template part.
        /// </summary>
        internal Storyboard _elementExpand;

        /// <summary>
        /// Identifies the _Collapse template part.
        /// </summary>
        internal Storyboard _elementCollapse;
        
        /// <summary>
        /// Identifies the _SubmenuOpen template part.
        /// </summary>
        internal Storyboard _elementSubmenuOpen;
        
        /// <summary>
        /// Identifies the _SubmenuClose template part.
        /// </summary>
        internal Storyboard _elementSubmenuClose;

        #endregion

        #region _ContextMenuPopup..

        /// <summary>
        /// Prepares the _ContextMenuPopup template part.
        /// </summary>
        private void InitializeContextMenuPopupPart()
        {
            _elementContextMenuPopup.FlowDirection = FlowDirection.LeftToRight;
            _elementContextMenuPopup.IsOpen = false;
        }

        #endregion

        #region _PositioningPanel..

        /// <summary>
        /// Prepares the _PositioningPanel template part.
        /// </summary>
        private void InitializePositioningPanelPart()
        {
            _elementPositioningPanel.Tapped += _elementPositioningPanel_Tapped;
            _elementPositioningPanel.RightTapped += _elementPositioningPanel_RightTapped;

            OnAutoCollapseChanged(false);
        }

        #endregion

        #region _CurrentItemPresenter..

        /// <summary>
        /// Prepares the _CurrentItemPresenter template part.
        /// </summary>
        private void InitializeCurrentItemPresenterPart()
        {
            _elementCurrentItemPresenter.Menu = this;
        }

        #endregion

        #region _ItemsContainer..

        /// <summary>
        /// Prepares the _ItemsContainer template part.
        /// </summary>
        private void InitializeItemsContainerPart()
        {
        }

        #endregion

        #region _ToolTip..

        /// <summary>
        /// Prepares the _ToolTip template part.
        /// </summary>
        private void InitializeToolTipPart()
        {
            _tipCloseDelayTimer = new DispatcherTimer();
            _tipCloseDelayTimer.Interval = TimeSpan.FromMilliseconds(10d);
            _tipCloseDelayTimer.Tick += (s, e) =>
            {
                _tipCloseDelayTimer.Stop();
                _elementToolTip.IsOpen = false;
            };
        }

        /// <summary>
        /// ToolTip time control.
        /// </summary>
        private DispatcherTimer _tipCloseDelayTimer;

        /// <summary>
        /// Shows item ToolTip if available.
        /// </summary>
        /// <param name="item">
        /// Item to show ToolTip fo.
        /// </param>
        internal void ShowTip(C1RadialMenuItem item)
        {
            if (_elementToolTip != null && item.ToolTipInternal != null)
            {
                // Stops a pending close, so that the tip just shown is not hidden by the timer a
                // moment later.
                _tipCloseDelayTimer.Stop();
                _elementToolTip.Content = item.ToolTipInternal;
                _elementToolTip.IsOpen = true;
            }
        }

        /// <summary>
        /// Hides currently open ToolTip.
        /// </summary>
        internal void HideTip()
        {
            // The tooltip closes through a 10 ms timer rather than at once, so moving straight to
            // another item calls ShowTip, which stops the timer and keeps the tooltip open without
            // flicker.
            if (_elementToolTip != null && _elementToolTip.IsOpen && !_tipCloseDelayTimer.IsEnabled)
            {
                _tipCloseDelayTimer.Start();
            }
        }

        #endregion

        #region _NavigationButton..

        /// <summary>
        /// Collapses or expands the menu.
        /// </summary>
        /// <param name="sender">
        /// The parameter is not used.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void _elementNavigationButton_Tapped(object sender, TappedRoutedEventArgs e)
        {
            if (IsCollapsed)
            {
                Expand();
                e.Handled = true;
            }
            else
            {
                if (_history.Count > 0)
                {
                    GoBack();
                    e.Handled = true;
                }
                else
                {
                    Collapse();
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region API

        /// <summary>
        /// Code that should be executed before 
        /// <see cref="M:System.Windows.Controls.Control.OnApplyTemplate"/> call.
        /// </summary>
        private void OnBeforeApplyTemplate()
        {
        }

        /// <summary>
        /// Code that should be executed after 
        /// <see cref="M:System.Windows.Controls.Control.OnApplyTemplate"/> call.
        /// </summary>
        private void OnAfterApplyTemplate()
        {
            // The design surface has no window content, so root tracking is skipped there.
            if (!PlatformIndependent.IsInDesignMode(this))
            {
                
                _root = Windows.UI.Xaml.Window.Current.Content as FrameworkElement;
                // _root is used here only when the window content is a FrameworkElement.
                if (_root != null)
                {
                    _elementPositioningPanel.Width = _root.ActualWidth;
                    _elementPositioningPanel.Height = _root.ActualHeight;

                    // Repositions the menu whenever the window content changes size, using the
                    // last target and offset.
                    _root.SizeChanged += (s, e) =>
                    {
                        UpdateMenuLocation(PlacementTarget, _offset);
                    };
                }
            }
          
            // Runs the navigation and icon refresh once the parts exist, because CurrentItem may
            // have been set before the template loaded.
            OnCurrentItemChanged(null); 

            // A storyboard in the main panel's resources takes priority over a template child with
            // the same name.
            if (_elementMainPanel.Resources.ContainsKey(ExpandElementName))
            {
                _elementExpand = _elementMainPanel.Resources[ExpandElementName] as Storyboard;
            }

            if (_elementMainPanel.Resources.ContainsKey(CollapseElementName))
            {
                _elementCollapse = _elementMainPanel.Resources[CollapseElementName] as Storyboard;
            }

            if (_elementMainPanel.Resources.ContainsKey(SubmenuOpenElementName))
            {
                _elementSubmenuOpen = _elementMainPanel.Resources[SubmenuOpenElementName] as Storyboard;
            }

            if (_elementMainPanel.Resources.ContainsKey(SubmenuCloseElementName))
            {
                _elementSubmenuClose = _elementMainPanel.Resources[SubmenuCloseElementName] as Storyboard;
            }
        }

        /// <summary>
        /// Gets or sets the CurrentItem object being rendered by this C1RadialMenu.
        /// </summary>
        public ItemsControl CurrentItem
        {
            get
            {
                return (ItemsControl)GetValue(CurrentItemProperty);
            }
            internal set
            {
                SetValue(CurrentItemProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="P:System.Windows.Controls.C1RadialMenu.CurrentItem" /> dependency property.
        /// </summary>
        /// <param name="d">
        /// <see cref="T:System.Windows.DependencyObject"/> whose property changed.
        /// </param>
        /// <param name="e">
        /// <see cref="E:System.Windows.DependencyPropertyEventArgs"/> instance 
        /// containing the event data.
        /// </param>
        private static void OnCurrentItemChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1RadialMenu;
            if (source != null)
            {
                source.OnCurrentItemChanged(
                  e.OldValue as ItemsControl);
            }
        }

        /// <summary>
        /// Handles the <see cref="P:System.Windows.Controls.C1RadialMenu.CurrentItem" /> 
        /// dependency property changed event.
        /// </summary>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        private void OnCurrentItemChanged(
            ItemsControl oldValue)
        {
            // Clears the guard in OpenSubmenu so that the same item can be opened again later.
            _openingItem = null;
            HideTip();

            // Coming back to the root always clears history, so the navigation button collapses
            // the menu instead of going back.
            if (CurrentItem == this)
            {
                _history.Clear();
            }
            else
            {
                var container = CurrentItem as C1RadialMenuItem;
                // History is pushed only when moving down one level to a direct child. Going back,
                // or jumping to an unrelated item, leaves the stack alone, so GoBack always
                // returns to the parent.
                if (container != null && container.ParentItem == oldValue)
                {
                    _history.Push(oldValue);
                }
            }
        
            // Refresh the navigation button content
            OnIconChanged(null); 

            // Focus the menu while it is expanded
            if (!IsCollapsed) Focus(FocusState.Programmatic);
        }

        internal void OpenSubmenu(C1RadialMenuItem item)
        {
            // _openingItem blocks a second open of an item whose close animation is still running.
            // Without it, repeated taps would queue extra SetCurrentItem calls.
            if (item.HasItems && CurrentItem != item && _openingItem != item)
            {
                var ea = new CancelSourceEventArgs() { Source = item };
                OnItemOpening(ea);
                if (!ea.Cancel)
                {
                    _openingItem = item;
                    SetCurrentItem(item);
                    OnItemOpened(new SourcedEventArgs() { Source = ea.Source });
                }
            }
        }

        internal void GoBack()
        {
            if (_history.Count > 0)
            {
                var item = _history.Pop();
                if (item != null)
                {
                    // The event source is the submenu being left, not the item popped from
                    // history.
                    var ea = new CancelSourceEventArgs() { Source = CurrentItem };
                    OnItemClosing(ea);
                    if (!ea.Cancel)
                    {
                        SetCurrentItem(item);
                        OnItemClosed(new SourcedEventArgs() { Source = ea.Source });
                    }
                }
            }
        }

        private void SetCurrentItem(ItemsControl newValue)
        {
            // Without a close animation, or while collapsed, the switch happens at once. No
            // animation would be seen, and no Completed event would ever arrive.
            if (IsCollapsed || _elementSubmenuClose == null)
            {
                Cleanup();
                CurrentItem = newValue;
                return;
            }

            // The handler removes itself before doing anything else. Otherwise each submenu change
            // would stack another handler on the shared storyboard, and that handler would replay
            // old navigation.
            EventHandler<object> handler = null;
            handler = (s, e) =>
            {
                _elementSubmenuClose.Completed -= handler;
                // Clears highlight state on the items that are leaving, before CurrentItem changes
                // to the new level.
                Cleanup();
                CurrentItem = newValue;
                if (_elementSubmenuOpen != null)
                {
                    _elementSubmenuOpen.Begin();
                }
            };
            _elementSubmenuClose.Completed += handler;
            _elementSubmenuClose.Begin();
        }


        /// <summary>
        /// Prepares the <see cref="C1RadialMenu"/> for new usage.
        /// </summary>
        private void Cleanup()
        {
            HighlightedItem = null;
            if (CurrentItem is C1RadialMenuItem)
            {
                foreach (var menuItem in ((C1RadialMenuItem)CurrentItem).MenuItems)
                {
                    menuItem.Cleanup();
                }
            }
            else if (CurrentItem == this)
            {
                foreach (var menuItem in MenuItems)
                {
                    menuItem.Cleanup();
                }
            }
        }

        #endregion

        #region API..

        /// <summary>
        /// Collapses the RadialMenu when the position panel is tapped outside the menu.
        /// </summary>
        /// <param name="sender">
        /// PositionPanel.
        /// </param>
        /// <param name="e">
        /// Tapped event data.
        /// </param>
        private void _elementPositioningPanel_Tapped(
            object sender, 
            TappedRoutedEventArgs e)
        {
            // A tap counts as inside the menu only when an Ellipse of this control lies under the
            // point. Anywhere else on the panel collapses the menu.
            var item = VisualTreeHelper.FindElementsInHostCoordinates(e.GetPosition(null), this).FirstOrDefault(uie => uie is Ellipse) as Ellipse;
            if (item == null)
            {   
                Collapse();
            }
        }

        /// <summary>
        /// Moves the RadialMenu when it is right tapped on the position panel.  
        /// </summary>
        /// <param name="sender">
        /// PositionPanel.
        /// </param>
        /// <param name="e">
        /// RightTapped event data.
        /// </param>
        private void _elementPositioningPanel_RightTapped(
            object sender,
            RightTappedRoutedEventArgs e)
        {
            Point? offset = null;
            // After Hide, the first right tap is ignored apart from clearing the flag once the
            // popup is open again. This stops the tap that reopens the menu from also moving or
            // collapsing it.
            if (!_isMousePosDirty)
            {
                try
                {
                    // Ignore taps that originate within the menu's own panel.
                    if (e.OriginalSource != null && e.OriginalSource is FrameworkElement)
                    {
                        var parents = (e.OriginalSource as FrameworkElement).GetParents(true);
                        if (parents.Contains(_elementMainPanel))
                        {
                            return;
                        }
                    }

                    // HitTest by native method could not find the controls that is partially in current PopupRoot.
                    // A workaround is to hittest by projection.
                    var hostMouseElements = _root.HitTestProjectionWorkaround(e.GetPosition(_root));
                    // Hit testing is by projection, so PlacementTarget is found even when it is
                    // only partly under the popup root. A right tap on the target moves the menu
                    // there, and a right tap anywhere else collapses it.
                    if (hostMouseElements.Contains(PlacementTarget))
                    {   // Move the menu to the tapped position
                        // Clear the highlighted item
                        HighlightedItem = null;

                        // e is never null here, because it was already dereferenced above, so the
                        // tapped position is always used.
                        offset = e == null ? new Point() : e.GetPosition(PlacementTarget);

                        UpdateMenuLocation(PlacementTarget, offset.Value);
                    }
                    else
                    {
                        // The tap is outside the PlacementTarget, so collapse this RadialMenu
                        Collapse();
                    }
                }
                catch
                {
                }
            } 
            else 
            { 
                if (_elementContextMenuPopup.IsOpen)
                {
                    _isMousePosDirty = false;
                }
            }
        }

        internal virtual void OnKeyDown(C1KeyEventArgs e)
        {
            if (e.Key == VirtualKey.Escape)
            {   // Handle Escape
                if (_history.Count > 0)
                {
                    GoBack();
                    e.Handled = true;
                }
                else if (!IsCollapsed)
                {
                    Collapse();
                    e.Handled = true;
                }
                else
                {   // Hide the menu
                    Hide();
                    e.Handled = true;
                }
            }
            else if (e.Key == VirtualKey.Enter && _elementNavigationButton.IsPointerOver)
            {
                if (_history.Count > 0)
                {
                    GoBack();
                    e.Handled = true;
                }
                else if (IsCollapsed)
                {
                    Expand();
                    e.Handled = true;
                }
            }
            else if (HighlightedItem != null)
            {   // Handle up, down, left and right keys
                // HandleKey returns the item that should take the highlight, or null when the key
                // does not move it.
                var item = HighlightedItem.HandleKey(e.Key);
                if (item != null)
                {   // Highlighted item has changed
                    item.IsHighlighted = true;
                    e.Handled = true;
                }
            }

            // Runs after the branches above, so any key that none of them handled collapses the
            // menu and gives focus back to the target, when AutoCollapse is on.
            if (!e.Handled && AutoCollapse)
            {   // If key is not being handled let's use the auto collapsing feature
                Collapse();
                if (PlacementTarget != null && PlacementTarget is Control)
                {
                    (PlacementTarget as Control).Focus(FocusState.Programmatic);
                }
            }
        }

        /// <summary>
        /// In some situation, the RenderTransform of the C1RadialMenu is too large to put it in view. We have to update 
        /// the Top and Left attribute to make the menu in visibility.
        /// </summary>
        /// <param name="offset"> The position to show the menu.</param>
        private void UpdateOffset(ref Point offset)
        {
            var unconstrainedSize = _elementMainPanel.DesiredSize;
            // A zero DesiredSize while the popup is open means the panel has not been measured
            // yet. The location is then put off until
            // _elementContextMenuPopup_ActualPlacementChanged, and offset is left unchanged.
            if (unconstrainedSize.Height == 0 && unconstrainedSize.Width == 0 && _elementContextMenuPopup.IsOpen)
            {
                _needUpdatemenuLocation = true;
                return;
            }

            var worckOffset = offset;

            // Reset the vertical position whether the Top more than the PopupRoot's height
            if (worckOffset.Y < 0)
            {
                worckOffset.Y = 0;
            }

            // Clamps so the bottom edge stays inside the root. If the panel is taller than the
            // root, Y becomes negative, because this runs after the clamp to zero.
            if (worckOffset.Y + _elementMainPanel.DesiredSize.Height > _root.ActualHeight)
            {
                worckOffset.Y = _root.ActualHeight - _elementMainPanel.DesiredSize.Height;
            }

            // Reset the horizontal position whether the Left more than the PopupRoot's width
            if (worckOffset.X < 0)
            {
                worckOffset.X = 0;
            }

            if (IsRigthToLeft)
            {
                // In right-to-left layout, X is measured from the right edge, so the check uses
                // the control Width rather than the measured panel width. With a root width of
                // 1000, Width 300 and X 800, X becomes 700.
                if (_root.ActualWidth - worckOffset.X - Width < 0)
                {
                    worckOffset.X = _root.ActualWidth - Width;
                }
            }
            else
            {
                if (worckOffset.X + _elementMainPanel.DesiredSize.Width > _root.ActualWidth)
                {
                    worckOffset.X = _root.ActualWidth - _elementMainPanel.DesiredSize.Width;
                }     
            }

            offset.X = worckOffset.X;
            offset.Y = worckOffset.Y;
        }

        private bool IsRigthToLeft
        {
            get
            {
                var parent = Parent as FrameworkElement;
                if (parent != null)
                {
                    // Returns true only when this control flips to right-to-left while its parent
                    // does not. A menu that inherits right-to-left from its parent is not counted,
                    // and UpdateMenuLocation handles that case separately.
                    return parent.FlowDirection != FlowDirection.RightToLeft && FlowDirection == FlowDirection.RightToLeft;
                }
                else
                {
                    return FlowDirection == FlowDirection.RightToLeft;
                }
            }
        }
        
        private void UpdateMenuLocation(FrameworkElement placementTarget, Point offset)   
        {
            // If the element has been loaded, the MenuLocation can be updated according to the setting value.
            if (_isLoaded && _elementContextMenuPopup.IsOpen)
            {
                // Compare to the Popup, the location offset about _elementMainPanel.
                var gen2Rel = this.C1TransformToVisual(PlatformIndependent.C1GetRootVisual(this)).TransformPoint(new Point(0, 0));
                if (FlowDirection == FlowDirection.RightToLeft)
                {
                    // Moves the popup back by the control's own position in the root visual, so
                    // that Canvas coordinates on the positioning panel match root coordinates. In
                    // right-to-left layout the origin is on the right edge, so Width is added
                    // back.
                    _elementContextMenuPopup.RenderTransform = new TranslateTransform() { X = -gen2Rel.X + Width, Y = -gen2Rel.Y };
                }
                else
                {
                    _elementContextMenuPopup.RenderTransform = new TranslateTransform() { X = -gen2Rel.X, Y = -gen2Rel.Y };
                }

                // Use the root when no placement target is given.
                var menuPanel = placementTarget == null ? _root : placementTarget;

                _elementPositioningPanel.FlowDirection = FlowDirection;
                _elementPositioningPanel.Width = _root.ActualWidth;
                _elementPositioningPanel.Height = _root.ActualHeight;

                var position = menuPanel.C1TransformToVisual(_root).TransformPoint(new Point(0, 0));
                Point worckOffset = new Point(offset.X + position.X, offset.Y + position.Y);

                if (IsRigthToLeft)
                {
                    // Self-flipped case: X is mirrored across the root width. With a root width of
                    // 1000 and a target-relative X of 200, X becomes 800.
                    worckOffset.X = _root.ActualWidth - worckOffset.X;
                }
                else if (FlowDirection == FlowDirection.RightToLeft)
                {
                    // Inherited right-to-left case: the target position is subtracted rather than
                    // added, because the target origin is already mirrored.
                    worckOffset.X = _root.ActualWidth + offset.X - position.X;
                }

                UpdateOffset(ref worckOffset);

                Canvas.SetTop(_elementMainPanel, worckOffset.Y);
                Canvas.SetLeft(_elementMainPanel, worckOffset.X);
            }

            // Runs even when the menu is not loaded or not open. The target and offset are then
            // kept, so a later size change or placement update can reposition the menu.
            PlacementTarget = placementTarget;
            _offset = offset;
        }

        #endregion

        #region Groupped checks

        /// <summary>
        /// When an item from a named group is checked, you need to clear the Checked 
        /// states of any other children belonging to the named group.
        /// </summary>
        internal void UpdateGroupChecks(C1RadialMenuItem checkedItem)
        {
            if (!string.IsNullOrEmpty(checkedItem.GroupName) && checkedItem.IsChecked)
            {
                // Only checking an item unchecks its group peers. Unchecking never checks another
                // item, so a group can end up with none checked.
                List<C1RadialMenuItem> items = null;
                if (_checkGRoups.TryGetValue(checkedItem.GroupName, out items))
                {
                    foreach (C1RadialMenuItem item in items)
                    {
                        // Setting IsChecked on a peer can call back into this method for that
                        // peer. Only checked peers other than checkedItem are changed, so this
                        // does not loop.
                        if (item.IsChecked && item != checkedItem)
                        {
                            item.IsChecked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove it from old group and add to new group.
        /// </summary>
        /// <param name="oldGroup">Old group.</param>
        /// <param name="newGroup">New group.</param>
        /// <param name="item">C1RadialMenuItem item.</param>
        internal void MoveToGroupName(string oldGroup, string newGroup, C1RadialMenuItem item)
        {
            List<C1RadialMenuItem> items;
            if (!string.IsNullOrEmpty(oldGroup) && _checkGRoups.TryGetValue(oldGroup, out items))
            {
                items.Remove(item);
                // Empty groups are removed, so the dictionary never keeps keys with no members.
                if (items.Count == 0)
                {
                    _checkGRoups.Remove(oldGroup);
                }
            }

            if (!string.IsNullOrEmpty(newGroup))
            {
                if (!_checkGRoups.ContainsKey(newGroup))
                {
                    _checkGRoups.Add(newGroup, new List<C1RadialMenuItem>());
                }

                // Membership is not deduplicated. Moving an item into a group it is already in
                // adds it twice.
                _checkGRoups[newGroup].Add(item);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called when the items change. This method simply updates 
        /// the <see cref="P:System.Windows.Controls.C1RadialMenuItem.ParentItem" /> property of any 
        /// <see cref="C1RadialMenuItem" /> children to allow for proper navigation.
        /// </summary>
        /// <param name="e">Information about the change.</param>
        protected override void OnItemsChanged(object e)
        {
            // Only direct children that are themselves C1RadialMenuItem get this menu as their
            // parent. Data items are skipped, and the history check in OnCurrentItemChanged relies
            // on this link.
            foreach (var o in Items)
            {
                var item = o as C1RadialMenuItem;
                if (item != null)
                {
                    item.ParentItem = this;
                }
            }
            base.OnItemsChanged(e);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating if the menu should be automatically collapsed after a selection has been made.
        /// </summary>
        public bool AutoCollapse
        {
            get
            {
                return (bool)GetValue(AutoCollapseProperty);
            }
            set
            {
                SetValue(AutoCollapseProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="P:System.Windows.Controls.C1RadialMenu.AutoCollapse" /> dependency property.
        /// </summary>
        /// <param name="d">
        /// <see cref="T:System.Windows.DependencyObject"/> whose property changed.
        /// </param>
        /// <param name="e">
        /// <see cref="E:System.Windows.DependencyPropertyEventArgs"/> instance 
        /// containing the event data.
        /// </param>
        private static void OnAutoCollapsePropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1RadialMenu;
            var oldVal = (bool)e.OldValue;
            source.OnAutoCollapseChanged(oldVal);
        }

        /// <summary>
        /// Handles the <see cref="P:System.Windows.Controls.C1RadialMenu.AutoCollapse" /> 
        /// dependency property changed event.
        /// </summary>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        protected virtual void OnAutoCollapseChanged(bool oldValue)
        {
            if (_isLoaded)
            {
                // A transparent brush makes the full-window positioning panel take hit tests, so
                // taps outside the menu reach _elementPositioningPanel_Tapped and collapse it. A
                // null background lets those taps pass through to the content below.
                _elementPositioningPanel.Background = IsCollapsed || !AutoCollapse
                    ? null
                    : new SolidColorBrush(Colors.Transparent);
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the area used to expand the menu on hover.
        /// </summary>
        public double ExpandAreaThickness
        {
            get
            {
                return (double)GetValue(ExpandAreaThicknessProperty);
            }
            set
            {
                SetValue(ExpandAreaThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="P:System.Windows.Controls.C1RadialMenu.AccentBrush" />
        /// that is used to color the selected menu item petal, as well as the highlighted menu item outline and to visualize the mouse position.
        /// </summary>
        public Brush AccentBrush
        {
            get
            {
                return (Brush)GetValue(AccentBrushProperty);
            }
            set
            {
                SetValue(AccentBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets an object that will provide the content 
        /// needed by the element that represents 
        /// <see cref="C1RadialMenu" />
        /// </summary>
        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="P:System.Windows.Controls.C1RadialMenu.Icon" /> dependency property.
        /// </summary>
        /// <param name="d">
        /// <see cref="T:System.Windows.DependencyObject"/> whose property changed.
        /// </param>
        /// <param name="e">
        /// <see cref="E:System.Windows.DependencyPropertyEventArgs"/> instance 
        /// containing the event data.
        /// </param>
        private static void OnIconPropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1RadialMenu;
            var oldValue = e.OldValue;
            source.OnIconChanged(oldValue);
        }

        /// <summary>
        /// Handles the <see cref="P:System.Windows.Controls.C1RadialMenu.Icon" />
        /// dependency property changed event.
        /// </summary>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        private void OnIconChanged(object oldValue)
        {
            if (_elementNavigationButton != null)
            {
                // Only the root level shows Icon. Submenus show a fixed glyph that serves as the
                // back button.
                if (CurrentItem == this)
                {
                    if (PlatformIndependent.IsInDesignMode(this))
                    {
                        _elementNavigationButton.Content = Icon;
                        return;
                    }

                    // The content is set through C1BeginInvoke, so a later Collapse that sets Icon
                    // directly can be overwritten by a queued glyph.
                    PlatformIndependent.C1BeginInvoke(this, new Action(() =>
                    {
                        _elementNavigationButton.Content = Icon;
                    }));
                    return;
                }

                PlatformIndependent.C1BeginInvoke(this, new Action(() =>
                {
                    _elementNavigationButton.Content = '\uE0A9';
                }));
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="P:System.Windows.Controls.C1RadialMenu.ItemIconStyle" />
        /// that is used to style an icon of the 
        /// <see cref="C1RadialMenuItem" />
        /// </summary>
        public Style ItemIconStyle
        {
            get
            {
                return (Style)GetValue(ItemIconStyleProperty);
            }
            set
            {
                SetValue(ItemIconStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the navigation button relative size.
        /// </summary>
        public double NavigationButtonRelativeSize
        {
            get
            {
                return (double)GetValue(NavigationButtonRelativeSizeProperty);
            }
            set
            {
                SetValue(NavigationButtonRelativeSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a style for the NavigationButton.
        /// </summary>
        public Style NavigationButtonStyle
        {
            get
            {
                return (Style)GetValue(NavigationButtonStyleProperty);
            }
            set
            {
                SetValue(NavigationButtonStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value that describes additional distance between 
        /// the top-left corner of a 
        /// <see cref="PlacementTarget" />
        /// and the top-left corner of the 
        /// <see cref="CurrentItem" />.
        /// </summary>
        public Point Offset
        {
            get
            {
                return (Point)GetValue(OffsetProperty);
            }
            set
            {
                SetValue(OffsetProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="P:System.Windows.Controls.C1RadialMenu.Offset" /> dependency property.
        /// </summary>
        /// <param name="d">
        /// <see cref="T:System.Windows.DependencyObject"/> whose property changed.
        /// </param>
        /// <param name="e">
        /// <see cref="E:System.Windows.DependencyPropertyEventArgs"/> instance 
        /// containing the event data.
        /// </param>
        private static void OnOffsetPropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1RadialMenu;
            var oldValue = (Point)e.OldValue;
            source.OnOffsetChanged(oldValue);
        }

        /// <summary>
        /// Handles the <see cref="P:System.Windows.Controls.C1RadialMenu.Offset" />
        /// dependency property changed event.
        /// </summary>
        /// <param name="previousOffset">
        /// The old value.
        /// </param>
        private void OnOffsetChanged(
            Point previousOffset)
        {
            if (previousOffset != Offset)
            {
                // The new position keeps any move made since the last Offset change and swaps the
                // old Offset for the new one. With _offset (110, 60), old Offset (10, 0) and new
                // Offset (30, 20), the menu goes to (130, 80).
                var delta = new Point(
                    _offset.X - previousOffset.X + Offset.X,
                    _offset.Y - previousOffset.Y + Offset.Y);

                UpdateMenuLocation(PlacementTarget, delta);
            }
        }

        /// <summary>
        /// Gets or sets a value that helps explicitly bind to 
        /// a particular element where the 
        /// <see cref="C1RadialMenu" />
        /// should be placed.
        /// </summary>
        public FrameworkElement PlacementTarget
        {
            get
            {
                return (FrameworkElement)GetValue(PlacementTargetProperty);
            }
            set
            {
                SetValue(PlacementTargetProperty, value);
            }
        }

        /// <summary>
        /// Identifies the 
        /// <see cref="P:System.Windows.Controls.C1RadialMenu.PlacementTarget"/> 
        /// dependency property.
        /// </summary>
        /// <param name="d">
        /// <see cref="T:System.Windows.DependencyObject"/> whose property changed.
        /// </param>
        /// <param name="e">
        /// <see cref="E:System.Windows.DependencyPropertyEventArgs"/> instance 
        /// containing the event data.
        /// </param>
        private static void OnPlacementTargetPropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1RadialMenu;
            var oldValue = (FrameworkElement)e.OldValue;
            source.OnPlacementTargetChanged(oldValue);
        }

        /// <summary>
        /// Handles the <see cref="P:System.Windows.Controls.C1RadialMenu.PlacementTarget" />
        /// dependency property changed event.
        /// </summary>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        private void OnPlacementTargetChanged(
            FrameworkElement oldValue)
        {
        }

        /// <summary>
        /// Gets or sets a value that helps to determine that where a 
        /// <see cref="ToolTip" /> should be placed.
        /// </summary>
        public PlacementMode ToolTipPlacement
        {
            get
            {
                return (PlacementMode)GetValue(ToolTipPlacementProperty);
            }
            set
            {
                SetValue(ToolTipPlacementProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the template used to display item tooltips.
        /// </summary>
        public DataTemplate ToolTipTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ToolTipTemplateProperty);
            }
            set
            {
                SetValue(ToolTipTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value that helps determine how many 
        /// sectors should C1RadialMenu occupy.
        /// </summary>
        public int SectorCount
        {
            get
            {
                return (int)GetValue(SectorCountProperty);
            }
            set
            {
                SetValue(SectorCountProperty, value);
            }
        }

        #endregion

        #region Initialization/deinitialization

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="T:System.Windows.Controls.C1RadialMenu" />
        /// class.
        /// </summary>
        public C1RadialMenu()
            : base()
        { 
            DefaultStyleKey = typeof(C1RadialMenu);
            SetCustomDefaultValues();
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a 
        /// rebuilding layout pass) call 
        /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. 
        /// In simplest terms, this means the method is called just before a 
        /// UI element displays in an application. For more information, 
        /// see Remarks.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            OnBeforeApplyTemplate();

            // Collects every missing or mistyped part, so one error message lists them all.
            var templateError = string.Empty;

            base.OnApplyTemplate();

            // Set early so that the part initializers, such as OnAutoCollapseChanged, run their
            // loaded-only code. It is cleared again if any part fails.
            _isLoaded = true;

            _elementContextMenuPopup = GetTemplateChild<Windows.UI.Xaml.Controls.Primitives.Popup>(
                ContextMenuPopupElementName,
                true,
                ref templateError);
            if (_elementContextMenuPopup != null)
            {
                InitializeContextMenuPopupPart();
            }

            _elementCurrentItemPresenter = GetTemplateChild<C1RadialMenuItemsPresenter>(
                CurrentItemPresenterElementName,
                true,
                ref templateError);
            if (_elementCurrentItemPresenter != null)
            {
                InitializeCurrentItemPresenterPart();
            }

            _elementItemsContainer = GetTemplateChild<FrameworkElement>(
                ItemsContainerElementName,
                true,
                ref templateError);
            if (_elementItemsContainer != null)
            {
                InitializeItemsContainerPart();
            }

            _elementMainPanel = GetTemplateChild<Grid>(
                MainPanelElementName,
                true,
                ref templateError);

            _elementNavigationButton = GetTemplateChild<Button>(
                NavigationButtonElementName,
                true,
                ref templateError);
            if (_elementNavigationButton != null)
            {
                InitializeNavigationButtonPart();
            }

            _elementPositioningPanel = GetTemplateChild<Canvas>(
                PositioningPanelElementName,
                true,
                ref templateError);
            if (_elementPositioningPanel != null)
            {
                InitializePositioningPanelPart();
            }

            _elementToolTip = GetTemplateChild<ToolTip>(
                ToolTipElementName,
                true,
                ref templateError);
            if (_elementToolTip != null)
            {
                InitializeToolTipPart();
            }          

            _elementExpand = GetTemplateChild<Storyboard>(
                ExpandElementName,
                false,
                ref templateError);
            _elementCollapse = GetTemplateChild<Storyboard>(
                CollapseElementName,
                false,
                ref templateError);
            _elementSubmenuOpen = GetTemplateChild<Storyboard>(
                SubmenuOpenElementName,
                false,
                ref templateError);
            _elementSubmenuClose = GetTemplateChild<Storyboard>(
                SubmenuCloseElementName,
                false,
                ref templateError);

            // Missing required parts leave the control not loaded. At run time this throws. In the
            // designer, or with no template, it fails silently so the designer can still render.
            if (!string.IsNullOrEmpty(templateError))
            {
                this._isLoaded = false;

                if (Template == null) return;

                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    throw new InvalidOperationException(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Template cannot be applied to C1RadialMenu.\nDetails: {0}",
                        templateError));
                }
            }
            else
            {
                OnAfterApplyTemplate();
            }
        }

        /// <summary>
        /// Gets the template part of the specified type.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the template part.
        /// </typeparam>
        /// <param name="childName">
        /// Name of the child element.
        /// </param>
        /// <param name="required">
        /// If set to <c>true</c> the template part is required.
        /// </param>
        /// <param name="errors">
        /// The errors occured during the template applying. 
        /// </param>
        /// <returns>
        /// The corresponding template part. 
        /// Null, if the part is not required and not found.
        /// </returns>
        private T GetTemplateChild<T>(
            string childName,
            bool required,
            ref string errors) where T : class
        {
            var templateChild = GetTemplateChild(childName);

            ApplyTemplateHelper.VerifyTemplateChild(
                typeof(T),
                @"template part",
                childName,
                templateChild,
                required,
                ref errors);

            return templateChild as T;
        }

        /// <summary>
        /// Gets the template child resource.
        /// </summary>
        /// <typeparam name="T">
        /// Type of the resource.
        /// </typeparam>
        /// <param name="root">
        /// Root <see cref="FrameworkElement"/> to get child resource
        /// </param>
        /// <param name="resourceName">
        /// Name of the resource element.
        /// </param>
        /// <param name="required">
        /// If set to <c>true</c> the template part is required.
        /// </param>
        /// <param name="errors">
        /// The errors occured during the template applying.
        /// </param>
        /// <returns>
        /// The corresponding resource element.
        /// Null, if the resource is not required and not found.
        /// </returns>
        private static T GetTemplateChildResource<T>(
            FrameworkElement root,
            string resourceName,
            bool required,
            ref string errors) where T : class
        {
            object resource = root.Resources[resourceName];

            ApplyTemplateHelper.VerifyTemplateChild(
                typeof(T),
                @"resource",
                resourceName,
                resource,
                required,
                ref errors);

            return resource as T;
        }

        /// <summary>
        /// Gets the storyboard from root <see cref="FrameworkElement"/> resource.
        /// </summary>
        /// <param name="root">
        /// Root <see cref="FrameworkElement"/> to get child resource
        /// </param>
        /// <param name="resourceName">
        /// Name of the resource element.
        /// </param>
        /// <param name="required">
        /// If set to <c>true</c> the template part is required.
        /// </param>
        /// <param name="errors">
        /// The errors occured during the template applying.
        /// </param>
        /// <returns>
        /// The corresponding to root resource element.
        /// Null, if the resource is not required and not found.
        /// </returns>
        private static Storyboard GetTemplateChildResource(
            FrameworkElement root,
            string resourceName,
            bool required,
            ref string errors)
        {
            return GetTemplateChildResource<Storyboard>(
                root,
                resourceName,
                required,
                ref errors);
        }
        #endregion

        #region API2

        /// <summary>
        /// Show the ContextMenuPopup at a custom position offset relative to the button placementTarget.
        /// </summary>
        /// <param name="placementTarget">
        /// The control will behave as the parent of the ContextMenu.
        /// This FrameworkElement is placed within the coordinates of the root visual, or the first panel found up the 
        /// visual tree.
        /// </param>
        /// <param name="offset">
        /// A point that determines the location and direction of the new PopupRoot. 
        /// If PlacementTarget is not null, coordinates are relative to the PlacementTarget.
        /// If PlacementTarget is null, coordinates are relative to the root visual of the applications main window.
        /// </param>
        public void Show(
            FrameworkElement placementTarget,
            Point offset)
        {
            Show(placementTarget, offset, false);
        }

        /// <summary>
        /// Show the ContextMenuPopup at a custom position offset relative to the button placementTarget.
        /// </summary>
        /// <param name="placementTarget">
        /// The control will behave as the parent of the ContextMenu.
        /// This FrameworkElement is placed within the coordinates of the root visual, or the first panel found up the 
        /// visual tree.
        /// </param>
        /// <param name="offset">
        /// A point that determines the location and direction of the new PopupRoot. 
        /// If PlacementTarget is not null, coordinates are relative to the PlacementTarget.
        /// If PlacementTarget is null, coordinates are relative to the root visual of the applications main window.
        /// </param>
        /// <param name="expand">
        /// Determines whether the menu should be expanded.
        /// </param>
        public void Show(
            FrameworkElement placementTarget,
            Point offset,
            bool expand)
        {
            PlacementTarget = placementTarget;

            // When we call .Show with _isLoaded = false because some parts are missing, 
            // let's forcibly assign CurrentItem = this so the icon will never be missing.
            if (IsCollapsed || CurrentItem == null) 
            {
                CurrentItem = this; 
            }

            // Allow user to cancel the opening event.
            var ea = new CancelEventArgs() { Cancel = false };
            OnOpening(ea);

            FrameworkElement ownerElement;

            if (!ea.Cancel)
            {
                // Try to attach this object to the visual tree if it was not attached yet.
                if (Parent == null && VisualTreeHelper.GetParent(this) == null)
                {
                    // If both placementTarget and _root are null, ownerElement is null as well.
                    ownerElement = placementTarget ?? _root;

                    // Find a suitable visual parent for this control.
                    Panel host = ownerElement as Panel;
                    if (host == null)
                    {
                        // Descendant.
                        host = ownerElement.GetAllChildren<Panel>().FirstOrDefault();
                    }

                    if (host == null)
                    {
                        // Ancestor.
                        host = ownerElement.GetAllParents().FirstOrDefault((fe) => fe is Panel) as Panel;
                    }

                    if (host != null) 
                    {
                        try
                        {
                            // Adding can throw, for example when the panel's children are owned by
                            // an items host. The host is then dropped and the Popup path is used.
                            host.Children.Add(this);
                        } catch(Exception)
                        {
                            host = null;
                        }
                    }

                    // Attach to a Popup as the last option.
                    if (host == null)
                    {
                        var popup = new Popup();
                        popup.FlowDirection = FlowDirection;
                        popup.Child = this;
                        popup.IsOpen = Visibility == Visibility.Visible;
                    }

                    // The template is applied right after attaching, so _isLoaded and the template
                    // parts are ready before the check below.
                    ApplyTemplate();
                }

                // If the template failed, the menu neither opens nor raises Opened, but expand is
                // still honored below.
                if (_isLoaded)
                {
                    OnAutoCollapseChanged(false);

                    if (_needsInitialization)
                    {
                        _needsInitialization = false;
                    }

                    // Open context menu with current mouse position
                    _elementContextMenuPopup.IsOpen = Visibility == Visibility.Visible;

                    _elementMainPanel.IsHitTestVisible = IsHitTestVisible;

                    // Compare to the mouse position
                    offset.X += Offset.X;
                    // Shifts the anchor up by half the control height, so the offset picked by the
                    // caller ends up near the vertical middle of the menu rather than its top
                    // edge. With Height 300 and a tap at Y 400, the panel is placed at Y 250
                    // before UpdateOffset clamps it.
                    offset.Y += Offset.Y - (Height / 2d);

                    // Update location. Because that the element has been in visual tree, needn't update the size.
                    UpdateMenuLocation(placementTarget, offset);
                    
                    // Opening through Show resets the flag, so the first right tap is handled
                    // normally after an explicit Show.
                    _isMousePosDirty = false;

                    OnOpened(new EventArgs());
                }
            }

            if (expand)
            {
                Expand();
            }
        }

        /// <summary>
        /// Closes the RadialMenu.
        /// </summary>
        public void Hide()
        {
            if (_isLoaded)
            {
                var ea = new CancelEventArgs() { Cancel = false };
                OnClosing(ea);

                if (!ea.Cancel)
                {
                    // Collapse may finish later, when its animation completes, so the popup can
                    // close before Collapsed is raised.
                    Collapse();

                    // Marks the popup as freshly hidden, so the right tap that brings it back is
                    // ignored once.
                    _isMousePosDirty = true;
                    _elementContextMenuPopup.IsOpen = false;

                    OnClosed(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Expands this C1RadialMenu.
        /// </summary>
        public void Expand()
        {
            // Expand only acts from the collapsed state. A menu that is already expanded raises no
            // Expanding event.
            if (!IsCollapsed)
            {
                return;
            }

            var ea = new CancelEventArgs() { Cancel = false };
            OnExpanding(ea);

            if (!ea.Cancel)
            {
                if (_elementExpand != null)
                {
                    _elementExpand.Begin();
                }
                else
                {
                    _elementItemsContainer.Visibility = Visibility.Visible;
                }

                foreach (var menuItem in MenuItems)
                {
                    menuItem.AnimateEnter();
                }

                Focus(FocusState.Programmatic);

                // Set after the animations start, so that OnAutoCollapseChanged below sees the
                // expanded state and turns on the tap-catching background.
                IsCollapsed = false;

                OnAutoCollapseChanged(false);
                OnExpanded(new EventArgs());
            }
        }

        /// <summary>
        /// Collapses this C1RadialMenu.
        /// </summary>
        public void Collapse()
        {
            if (IsCollapsed)
            {
                return;
            }

            // Allow user to cancel the collapsing event.
            var ea = new CancelEventArgs() { Cancel = false };
            OnCollapsing(ea);

            if (!ea.Cancel)
            {
                // The navigation button goes back to the root icon right away, even while the
                // collapse animation is still playing.
                _elementNavigationButton.Content = Icon;

                // Finish collapsing once the storyboard has completed.
                EventHandler<object> handler = null;
                // All collapse bookkeeping runs only after the animation ends. IsCollapsed stays
                // false until then, so a second Collapse call during the animation is not ignored,
                // and it can attach a second handler.
                handler = (s, e) =>
                {
                    if (_elementCollapse != null)
                    {
                        _elementCollapse.Completed -= handler;
                    }

                    // IsCollapsed is set before the history is unwound, so SetCurrentItem takes
                    // its immediate path and skips the submenu animations.
                    IsCollapsed = true;

                    // Navigate back to the root menu.
                    while (_history.Count > 0)
                    {
                        GoBack();
                    }

                    OnAutoCollapseChanged(false);

                    HighlightedItem = null;
                    OnCollapsed(new EventArgs());
                };

                // Run the collapsing animation.
                if (_elementCollapse != null)
                {
                    _elementCollapse.Completed += handler;
                    _elementCollapse.Begin();
                }
                else
                {
                    _elementItemsContainer.Visibility = Visibility.Collapsed;
                    // Without a storyboard, the finish step runs at once. The handler is given a
                    // null event argument, which it ignores.
                    handler(this, null);
                }
            }
        }

       #endregion

        #region implement methods and Event Handler

        /// <summary>
        /// Updates the menu location once it was postponed.
        /// </summary>
        /// <param name="s">sender.</param>
        /// <param name="e">ActualPlacementChanged event args.</param>
        private void _elementContextMenuPopup_ActualPlacementChanged(object s, object e)
        {
            // Runs the location update that UpdateOffset put off while the panel had not been
            // measured yet. The flag is cleared first, so a second deferral can set it again.
            if (_needUpdatemenuLocation)
            {
                _needUpdatemenuLocation = false;
                UpdateMenuLocation(PlacementTarget, _offset);
            }
        }

        /// <summary>
        /// Updates the position and size of root.
        /// </summary>
        /// <param name="s">Sender.</param>
        /// <param name="e">SizeChanged event agr.</param>
        private void _root_SizeChanged(object s, SizeChangedEventArgs e)
        {
            UpdateMenuLocation(PlacementTarget, _offset);
        }

        /// <summary>
        /// Updates the size properties for navigatinobutton.
        /// </summary>
        /// <param name="s">Sender.</param>
        /// <param name="e">SizeChanged event arg.</param>
        private void _elementMainPanel_SizeChanged(object s, SizeChangedEventArgs e)
        {
            // The button stays square, sized by the shorter side. With a 400 by 300 control and
            // the default 0.15, it is 45 by 45.
            _elementNavigationButton.Height = _elementNavigationButton.Width = Math.Min(ActualHeight, ActualWidth) * NavigationButtonRelativeSize;
        }

        /// <summary>
        /// Handles the key down event.
        /// </summary>
        /// <param name="s">Sender.</param>
        /// <param name="e">KeyRoutedEventArgs e.</param>
        private void _elementMainPanel_KeyDown(object s, KeyRoutedEventArgs e)
        {
            OnKeyDown(new C1KeyEventArgs(e));
        }

        #endregion

        private void _elementToolTip_Closed(object s, object e)
        {
            // Stops a pending close so the timer does not fire again on a tooltip that is already
            // closed.
            _tipCloseDelayTimer.Stop();
            _elementToolTip.IsOpen = false;
        }

        private void ContextMenuPopupElementRoot_SizeChanged(object s, SizeChangedEventArgs e)
        {
            UpdateMenuLocation(PlacementTarget, _offset);
        }

        private void ContextMenuPopupElementRoot_KeyDown(object s, KeyRoutedEventArgs e)
        {
            OnKeyDown(new C1KeyEventArgs(e));
        }
    }
}
