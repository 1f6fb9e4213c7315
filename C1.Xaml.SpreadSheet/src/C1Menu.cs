using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Windows.Foundation;
using Windows.System;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace C1.Xaml.SpreadSheet
{
	/// <summary>
	/// Represents a menu control.
	/// </summary>
	[TemplateVisualState(Name = "Unfocused", GroupName = "FocusStates")]
	[TemplateVisualState(Name = "Focused", GroupName = "FocusStates")]
	public partial class C1Menu : C1HierarchicalPresenter
	{
		#region Public Properties.
		#region MenuOpenDelay Property.

		/// <summary>
		/// Identifies the <see cref="MenuOpenDelay"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuOpenDelayProperty =
			DependencyProperty.Register("MenuOpenDelay",
			typeof(int), typeof(C1Menu), new PropertyMetadata((int)600));

		/// <summary>
		/// Gets or sets the value of menu opening delay.
		/// </summary>
		/// <value>
		/// An integer value that represents how long to wait before the submenu is displayed.
		/// Negative values are stored as zero.
		/// </value>
		public int MenuOpenDelay
		{
			get
			{
				return (int)GetValue(MenuOpenDelayProperty);
			}
			set
			{
				SetMenuOpenDelayValue(value);
			}
		}

		private void SetMenuOpenDelayValue(int value)
		{
			// Clamping happens only in this setter, so a value set straight through SetValue or a
			// binding bypasses it; for example, -150 is stored as 0 and 600 stays 600.
			SetValue(MenuOpenDelayProperty, Math.Max(0, value));
		}

		#endregion

		#region AutoClose Property.

		/// <summary>
		/// Identifies the <see cref="AutoClose"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AutoCloseProperty =
			DependencyProperty.Register("AutoClose",
			typeof(bool), typeof(C1Menu), new PropertyMetadata((bool)false,
				new PropertyChangedCallback(OnAutoCloseChanged)));

		private static void OnAutoCloseChanged(
			DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			// The callback is registered only on C1Menu, so the cast is expected to succeed.
			var owner = d as C1Menu;
			var oldValue = (bool)e.OldValue;
			owner.OnAutoCloseChanged(oldValue);
		}

		/// <summary>
		/// Gets or sets the value that indicates whether the submenu will be automatically closed when user clicks anywhere.
		/// </summary>
		/// <value>
		/// A Boolean value that indicates whether the submenu will be automatically closed.
		/// </value>
		public bool AutoClose
		{
			get
			{
				return (bool)GetValue(AutoCloseProperty);
			}
			set
			{
				SetValue(AutoCloseProperty, value);
			}
		}
		#endregion

		#region DetectBoundaries Property.

		/// <summary>
		/// Identifies the <see cref="DetectBoundaries"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DetectBoundariesProperty =
			DependencyProperty.Register("DetectBoundaries",
			typeof(bool), typeof(C1Menu), new PropertyMetadata((bool)false));

		/// <summary>
		/// Gets or sets the value that indicates whether container's boundaries should be detected when creating submenus
		/// and calculating maximum widths and heights based on that borders.
		/// </summary>
		/// <value>
		/// A Boolean value that indicates whether container's boundaries should be detected.
		/// </value>
		public bool DetectBoundaries
		{
			get
			{
				return (bool)GetValue(DetectBoundariesProperty);
			}
			set
			{
				SetValue(DetectBoundariesProperty, value);
			}
		}
		#endregion

		#region Orientation property
		/// <summary>
		/// Gets or sets a value indicating whether C1Menu will be horizontal or vertical.
		/// </summary>
		/// <value>
		/// Horizontal or vertical menu.This property determines how sub menus will appear
		/// under the menu item and what orientation separators will have.
		///</value>
		/// <remarks>
		/// Note: First-level items will always be horizontal if the orientation is vertical,
		/// but opening direction will be vertical for child items.
		/// </remarks>
		public Orientation Orientation
		{
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Orientation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty =
			DependencyProperty.Register(
			"Orientation", typeof(Orientation), typeof(C1Menu),
			new PropertyMetadata(Orientation.Horizontal, OnOrientationPropertyChanged));

		private static void OnOrientationPropertyChanged(
			DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var owner = d as C1Menu;
			var oldValue = (Orientation)e.OldValue;
			owner.OnOrientationChanged(oldValue);
		}

		#endregion

		#region SubMenuMaxHeight

		/// <summary>
		/// Identifies the <see cref="SubMenuMaxHeight"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SubMenuMaxHeightProperty =
			DependencyProperty.Register("SubMenuMaxHeight", typeof(double),
			typeof(C1Menu), new PropertyMetadata(Double.PositiveInfinity));

		/// <summary>
		/// Gets or sets the maximum height for sub menus of menu items. Items that do not fit to the height will be placed in columns.
		/// </summary>
		/// <value>
		/// Default value is <see cref="Double.PositiveInfinity"/>.
		/// </value>
		/// <remarks>
		/// This value can be overridden for sub menus' of specific items by <see cref="C1MenuItem.SubMenuMaxHeight"/> property
		/// of a menu item.
		/// </remarks>
		public double SubMenuMaxHeight
		{
			get { return (double)GetValue(SubMenuMaxHeightProperty); }
			set { SetValue(SubMenuMaxHeightProperty, value); }
		}

		#endregion

		#region SeparatorStyle

		/// <summary>
		/// Identifies <see cref="SeparatorStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty
			SeparatorStyleProperty = DependencyProperty.Register(
			"SeparatorStyle", typeof(Style), typeof(C1Menu), null);

		/// <summary>
		/// Gets or sets the style for C1Menu descendant <see cref="C1Separator"/>
		/// </summary>
		/// <value>
		/// Default value is null.
		/// </value>
		public Style SeparatorStyle
		{
			get { return (Style)GetValue(SeparatorStyleProperty); }
			set { SetValue(SeparatorStyleProperty, value); }
		}

		#endregion

		#region FirstLevelStyle

		/// <summary>
		/// Identifies <see cref="FirstLevelStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FirstLevelStyleProperty = DependencyProperty.Register(
			"FirstLevelStyle", typeof(Style), typeof(C1Menu), null);

		/// <summary>
		/// Gets or sets the style for C1Menu's first level <see cref="C1MenuItem"/>
		/// </summary>
		/// <value>
		/// Default value is null.
		/// </value>
		public Style FirstLevelStyle
		{
			get { return (Style)GetValue(FirstLevelStyleProperty); }
			set { SetValue(FirstLevelStyleProperty, value); }
		}
		#endregion

		#region NonFirstLevelStyle

		/// <summary>
		/// Identifies <see cref="NonFirstLevelStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty NonFirstLevelStyleProperty =
			DependencyProperty.Register(
			"NonFirstLevelStyle", typeof(Style), typeof(C1Menu), null);

		/// <summary>
		/// Gets or sets the style for C1Menu's any <see cref="C1MenuItem"/>s other than first level.
		/// </summary>
		/// <value>
		/// Default value is null.
		/// </value>
		public Style NonFirstLevelStyle
		{
			get { return (Style)GetValue(NonFirstLevelStyleProperty); }
			set { SetValue(NonFirstLevelStyleProperty, value); }
		}

		#endregion

		#region HighlightedBackground

		/// <summary>
		/// Identifies <see cref="HighlightedBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HighlightedBackgroundProperty
			= DependencyProperty.Register(
			"HighlightedBackground", typeof(Brush), typeof(C1Menu), null);

		/// <summary>
		/// Gets or sets the value that represents background of highlighted menu item.
		/// </summary>
		public Brush HighlightedBackground
		{
			get { return (Brush)GetValue(HighlightedBackgroundProperty); }
			set { SetValue(HighlightedBackgroundProperty, value); }
		}
		#endregion

		#region OpenedBackground

		/// <summary>
		/// Identifies <see cref="OpenedBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OpenedBackgroundProperty
			= DependencyProperty.Register(
			"OpenedBackground", typeof(Brush), typeof(C1Menu), null);

		/// <summary>
		/// Gets or sets the value that represents background of menu item whose sub menu is open.
		/// </summary>
		public Brush OpenedBackground
		{
			get { return (Brush)GetValue(OpenedBackgroundProperty); }
			set { SetValue(OpenedBackgroundProperty, value); }
		}
		#endregion

		#endregion

		#region Internal Properties

		private C1MenuItem _highlightedItem;
		/// <summary>
		/// Only the previous item is cleared here; the new item is not marked highlighted, so
		/// callers set IsHighlighted on it themselves.
		/// </summary>
		internal C1MenuItem HighlightedItem
		{
			get { return _highlightedItem; }
			set
			{
				if (_highlightedItem != null && _highlightedItem != value)
					_highlightedItem.IsHighlighted = false;
				_highlightedItem = value;
			}
		}

		/// <summary>
		/// True if any first-level container has its submenu open; deeper levels are not inspected
		/// directly.
		/// </summary>
		internal bool IsSubmenuOpen
		{
			get
			{
				foreach (C1MenuItem item in MenuItems)
				{
					if (item.IsSubmenuOpen)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Builds a fresh list on every read, skipping items that have no C1MenuItem container yet
		/// (separators or items not yet generated). Cache the result when it is used several times
		/// in one pass.
		/// </summary>
		internal IList MenuItems
		{
			get
			{
				IList list = new List<object>();
				foreach (object o in Items)
				{
					C1MenuItem mi = GetContainer(o) as C1MenuItem;
					if (mi != null)
						list.Add(mi);
				}
				return list;
			}
		}

		#endregion

		#region Public Events
		#region ItemClick Event.

		/// <summary>
		/// Occurs when a menu item button is clicked.
		/// </summary>
		public event EventHandler<SourcedEventArgs> ItemClick;
		/// <summary>
		/// Occurs when a sub menu item button is clicked.
		/// </summary>
		protected internal virtual void OnItemClick(SourcedEventArgs e)
		{
			if (ItemClick != null)
				ItemClick(this, e);
		}
		#endregion

		#region ItemOpening Event.

		/// <summary>
		/// Occurs prior to a menu item's sub menus being displayed.
		/// </summary>
		public event EventHandler<CancelSourceEventArgs> ItemOpening;
		/// <summary>
		/// Occurs before a sub menu is displayed.
		/// </summary>
		protected internal virtual void OnItemOpening(CancelSourceEventArgs e)
		{
			if (ItemOpening != null)
				ItemOpening(this, e);
		}
		#endregion

		#region ItemOpened Event.

		/// <summary>
		/// Occurs when a menu item's sub menus is displayed.
		/// </summary>
		public event EventHandler<SourcedEventArgs> ItemOpened;
		/// <summary>
		/// Occurs when a sub menu is displayed.
		/// </summary>
		protected internal virtual void OnItemOpened(SourcedEventArgs e)
		{
			if (ItemOpened != null)
				ItemOpened(this, e);
		}
		#endregion

		#region ItemClosing Event.

		/// <summary>
		/// Occurs before a menu item's sub menus is closed.
		/// </summary>
		public event EventHandler<CancelSourceEventArgs> ItemClosing;
		/// <summary>
		/// Occurs before a sub menu is closing.
		/// </summary>
		protected internal virtual void OnItemClosing(CancelSourceEventArgs e)
		{
			if (ItemClosing != null)
				ItemClosing(this, e);
		}
		#endregion

		#region ItemClosed Event.

		/// <summary>
		/// Occurs after a menu item's sub menus being closed.
		/// </summary>
		public event EventHandler<SourcedEventArgs> ItemClosed;
		/// <summary>
		/// Occurs after a sub menu has closed.
		/// </summary>
		protected internal virtual void OnItemClosed(SourcedEventArgs e)
		{
			if (ItemClosed != null)
				ItemClosed(this, e);
		}
		#endregion

		#region ItemChecked Event.

		/// <summary>
		/// Occurs when <see cref="C1MenuItem.IsChecked"/> property is being set to true.
		/// </summary>
		public event EventHandler<SourcedEventArgs> ItemChecked;
		/// <summary>
		/// Occurs after the menu item has become checked.
		/// </summary>
		protected internal virtual void OnItemChecked(SourcedEventArgs e)
		{
			if (ItemChecked != null)
				ItemChecked(this, e);
		}
		#endregion

		#region ItemUnchecked Event.

		/// <summary>
		/// Occurs when <see cref="C1MenuItem.IsChecked"/> property is being set to false.
		/// </summary>
		public event EventHandler<SourcedEventArgs> ItemUnchecked;
		/// <summary>
		/// Occurs after the menu item has become unchecked.
		/// </summary>
		protected internal virtual void OnItemUnchecked(SourcedEventArgs e)
		{
			if (ItemUnchecked != null)
				ItemUnchecked(this, e);
		}
		#endregion

		#region AutoClosing Event.

		/// <summary>
		/// Occurs prior to the menu being automatically closed by clicking outside the menu's boundaries. This event is raised only in if the <see cref="AutoClose"/> property is set to true.
		/// </summary>
		public event EventHandler<System.ComponentModel.CancelEventArgs> AutoClosing;
		/// <summary>
		/// Called immediately before automatic closing.
		/// </summary>
		protected virtual void OnAutoClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (AutoClosing != null)
				AutoClosing(this, e);
		}
		#endregion

		#region AutoClosed Event.

		/// <summary>
		/// Occurs after the menu being automatically closed by clicking outside the menu's boundaries. This event is raised only in if the <see cref="AutoClose"/> property is set to true.
		/// </summary>
		public event EventHandler<EventArgs> AutoClosed;
		/// <summary>
		/// Called immediately after automatic closing.
		/// </summary>
		protected virtual void OnAutoClosed(EventArgs e)
		{
			if (AutoClosed != null)
				AutoClosed(this, e);
		}
		#endregion

		#endregion

		internal virtual void OnKeyUp(C1KeyEventArgs e)
		{
			if (HighlightedItem != null)
			{
				if (e.Key == VirtualKey.Enter)
				{
					// Enter is acted on at key-up. OnKeyDown ignores Enter so the item is not
					// activated twice.
					HighlightedItem.OnPointerTapped(null, null);
				}
			}
		}

		internal virtual void OnKeyDown(C1KeyEventArgs e)
		{
			// Escape closes every open submenu and clears the highlight, whatever item is current.
			if (e.Key == VirtualKey.Escape)
			{
				CloseMenu();
				return;
			}

			if (HighlightedItem != null && e.Key != VirtualKey.Enter)
			{
				// HandleKey returns the item to move to. When that item is the current item's
				// parent, the move goes up a level, so the parent's submenu is closed before it is
				// highlighted.
				C1MenuItem newItem = HighlightedItem.HandleKey(e.Key);
				if (HighlightedItem.ParentItem == (object)newItem)
					newItem.OnSubmenuClosing(new CancelSourceEventArgs() { Source = newItem, Cancel = false });
				// Opens every closed ancestor submenu so the newly highlighted item can be seen.
				EnsureVisible(newItem);
				newItem.IsHighlighted = true;
			}
		}

		private void EnsureVisible(C1MenuItem menuItem)
		{
			OpenHierarchy(menuItem);
		}

		/// <summary>
		/// Recurses up to the first level and then opens on the way back down, so each parent opens
		/// before its child.
		/// </summary>
		private void OpenHierarchy(C1MenuItem menuItem)
		{
			if (!menuItem.IsFirstLevel && !menuItem.ParentItem.IsSubmenuOpen)
			{
				OpenHierarchy(menuItem.ParentItem);
				menuItem.ParentItem.OnSubmenuOpening(new CancelSourceEventArgs() { Source = menuItem.ParentItem, Cancel = false });
			}
		}

		internal virtual void OnGotFocus(object sender, RoutedEventArgs e)
		{
			// Focus events that bubble up from child items are ignored; only focus that lands on
			// the menu itself restores the highlight.
			if (e != null && e.OriginalSource as C1Menu != this)
				return;

			if (MenuItems.Count > 0 && HighlightedItem == null)
			{
				// With no remembered item, the first item is highlighted; otherwise the item that
				// was highlighted when focus last moved inside the menu.
				if (_lastFocus == null)
					((C1MenuItem)MenuItems[0]).IsHighlighted = true;
				else
					_lastFocus.IsHighlighted = true;
			}
		}

		private C1MenuItem _lastFocus;

		internal virtual void OnLostFocus(object sender, RoutedEventArgs e)
		{
			if (e != null && e.OriginalSource as C1Menu != this)
				return;

			// If focus has moved outside the menu and its popups, the menu closes and forgets the
			// last item. If it has moved inside, the current highlight is remembered for the next
			// OnGotFocus.
			var focusedItem = FocusManager.GetFocusedElement();
			if(!BelongsToMenu(focusedItem as FrameworkElement))
			{
				CloseMenu();
				_lastFocus = null;
				return;
			}

			_lastFocus = HighlightedItem;
		}

		static Func<FrameworkElement, bool> isMenuItem = delegate(FrameworkElement fe)
		{
			// Matches C1MenuItem and any type derived from it.
			return typeof(C1MenuItem).GetTypeInfo().IsAssignableFrom(((Object)fe).GetType().GetTypeInfo());
		};

		/// <summary>
		/// An element belongs if it is the menu, has the menu among its ancestors, or has a nearest
		/// C1MenuItem ancestor whose Menu is this one. The last case covers submenu popups, which
		/// sit outside the menu's visual tree. Null gives false.
		/// </summary>
		internal bool BelongsToMenu(FrameworkElement target)
		{
			bool belongs = false;
			if (target != null)
			{
				if (target == this)
					belongs = true;
				else
				{
					IList<FrameworkElement> allParents = GetAllParents(target);
					if (allParents.Contains(this))
						belongs = true;
					else
					{
						C1MenuItem owner =
							allParents.FirstOrDefault(isMenuItem)
							as C1MenuItem;
						if (owner != null && owner.Menu == this)
							belongs = true;
					}
				}
			}
			return belongs;
		}

		private IList<FrameworkElement> GetAllParents(FrameworkElement elem)
		{
			List<FrameworkElement> parents = new List<FrameworkElement>();
			if (elem == null)
				return parents;

			FrameworkElement parent = elem;
			bool parentExists = false;
			while (!parentExists)
			{
				var fe = Windows.UI.Xaml.Media.VisualTreeHelper.GetParent(parent) as FrameworkElement;
				// When there is no visual parent, the walk falls back to a logical Popup parent,
				// so it can cross from popup content to the popup itself.
				fe = fe ?? parent.Parent as Popup;
				if (fe != null)
				{
					parent = fe;
					parents.Add(parent);
				}
				// Stops at the first element with neither a visual parent nor a Popup parent. The
				// list is ordered from nearest ancestor outward and never includes the element
				// itself.
				parentExists = fe == null;
			}
			return parents;
		}

		internal virtual void CloseMenu()
		{
			// OnSubmenuClosing is given Cancel = false on each first-level item. Whether a handler
			// can still keep a submenu open depends on C1MenuItem.
			foreach (C1MenuItem o in MenuItems)
				o.OnSubmenuClosing(new CancelSourceEventArgs() { Source = o, Cancel = false });
			if (HighlightedItem != null)
				HighlightedItem.IsHighlighted = false;
			HighlightedItem = null;
		}

		private void OnOrientationChanged(Orientation oldValue)
		{
			SetPanel();
		}

		/// <summary>
		/// Fires when AutoClose property changes.
		/// </summary>
		/// <param name="oldValue">Previous value of AutoClose property.</param>
		protected virtual void OnAutoCloseChanged(bool oldValue)
		{

		}

		/// <summary>
		/// C1MenuItem and C1Separator instances are used directly as containers; any other item
		/// gets a new C1MenuItem.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is C1MenuItem || item is C1Separator;
		}

		private DataTemplate GetItemDataTemplate(C1MenuItem menuItem, object dataItem)
		{
			DataTemplate item = null;
			// If ItemTemplate is set, it wins over the selector's result.
			if (ItemTemplateSelector != null)
			{
				item = ItemTemplateSelector.SelectTemplate(dataItem, menuItem);
			}
			if (ItemTemplate != null)
				item = ItemTemplate;
			return item;
		}

		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			// The panel is resolved lazily because it becomes reachable only once the first
			// container is in the tree.
			SetPanel();

			C1MenuItem menuItem = element as C1MenuItem;
			if (menuItem != null)
			{
				base.PrepareContainerForItemOverride(element, item);
				menuItem.IsFirstLevel = true;
				// A style set on the item itself is kept; FirstLevelStyle only fills in when no
				// style is set.
				if (menuItem.Style == null && FirstLevelStyle != null)
					menuItem.Style = FirstLevelStyle;
				menuItem.MenuBehavior = new C1MenuItemFirstLevel(menuItem);

				// propagate menu's properties if need
				menuItem.SetBinding(Control.FontFamilyProperty, this, t => t.FontFamily);
				menuItem.SetBinding(Control.FontSizeProperty, this, t => t.FontSize);
				menuItem.SetBinding(Control.FontStretchProperty, this, t => t.FontStretch);
				menuItem.SetBinding(Control.FontStyleProperty, this, t => t.FontStyle);
				menuItem.SetBinding(Control.FontWeightProperty, this, t => t.FontWeight);
				menuItem.SetBinding(Control.BackgroundProperty, this, t => t.Background);
				menuItem.SetBinding(Control.ForegroundProperty, this, t => t.Foreground);
				// The header colours follow the menu's own Background and Foreground, not separate
				// properties.
				menuItem.SetBinding(C1MenuItem.HeaderBackgroundProperty, this, t => t.Background);
				menuItem.SetBinding(C1MenuItem.HeaderForegroundProperty, this, t => t.Foreground);
				menuItem.SetBinding(Control.BorderBrushProperty, this, t => t.BorderBrush);
				menuItem.SetBinding(UIElement.OpacityProperty, this, t => t.Opacity);
				menuItem.SetBinding(C1MenuItem.HighlightedBackgroundProperty, this, t => t.HighlightedBackground);
				menuItem.SetBinding(C1MenuItem.OpenedBackgroundProperty, this, t => t.OpenedBackground);
				menuItem.SetBinding(C1MenuItem.SubMenuMaxHeightProperty, this, t => t.SubMenuMaxHeight);
				menuItem.SetBinding(Control.IsEnabledProperty, this, t => t.IsEnabled);
				// Registers the item under its group name, moving it from no group.
				menuItem.UpdateGroupChecks(string.Empty, menuItem.GroupName);
			}
			// This checks the data item, not the container, so it only fires when the separator is
			// its own container.
			C1Separator separator = item as C1Separator;
			if (separator != null)
			{
				separator.SetBinding(C1Separator.OrientationProperty, new Binding().From(this, x => x.Orientation));
				separator.Style = SeparatorStyle;
				separator.SetBinding(Control.BackgroundProperty, this, t => t.Background);
			}
		}

		private void SetPanel()
		{
			// Only index 0 is looked at. If there are no containers yet, the orientation is
			// applied later, on the next container or orientation change.
			if (_itemsPanel == null)
				if (ItemContainerGenerator.ContainerFromIndex(0) != null)
					_itemsPanel = VisualTreeHelper.GetParent(ItemContainerGenerator.ContainerFromIndex(0)) as Panel;
			if (_itemsPanel != null && _itemsPanel is StackPanel)
				_itemsPanel.SetValue(StackPanel.OrientationProperty, Orientation);
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new C1MenuItem();
		}

		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			base.ClearContainerForItemOverride(element, item);
			C1MenuItem menuItem = element as C1MenuItem;
			// Removes the item from its check group so the group does not keep discarded
			// containers. This is skipped in design mode.
			if (menuItem != null && !PlatformIndependent.IsInDesignMode(this))
				menuItem.UpdateGroupChecks(menuItem.GroupName, string.Empty);
		}

		internal void ShowAutoCloseAreas()
		{
			if (AutoClose)
			{
				if (_autoClosePopup == null)
					CreateAutoCloseAreas();
				UpdateAutoCloseAreas();
				AttachAutoCloseAreas();
				_autoClosePopup.IsOpen = true;
			}
		}

		internal void HideAutoCloseAreas()
		{
			// The areas stay active while any first-level submenu is still open.
			if (_autoClosePopup != null && !IsSubmenuOpen)
			{
				DetachAutoCloseAreas();
				_autoClosePopup.IsOpen = false;
			}
		}

		private void CreateAutoCloseAreas()
		{
			_mainArea = new Canvas();
			_leftArea = new Canvas() { Background = new SolidColorBrush(Colors.Transparent) };
			_rightArea = new Canvas() { Background = new SolidColorBrush(Colors.Transparent) };
			_topArea = new Canvas() { Background = new SolidColorBrush(Colors.Transparent) };
			_bottomArea = new Canvas() { Background = new SolidColorBrush(Colors.Transparent) };

			_mainArea.Children.Add(_leftArea);
			_mainArea.Children.Add(_rightArea);
			_mainArea.Children.Add(_topArea);
			_mainArea.Children.Add(_bottomArea);

			_autoClosePopup = new Popup();
			// Because the popup opens immediately, a newly created set of areas is shown even
			// before the caller sets IsOpen.
			_autoClosePopup.IsOpen = true;
			_autoClosePopup.Child = _mainArea;
		}

		internal virtual void UpdateAutoCloseAreas()
		{
			if (PlatformIndependent.IsInVisualTree(this))
			{
				// The four transparent canvases cover the root everywhere outside the menu's own
				// bounds, so a press there goes to AutoCloseArea_PointerPressed. The menu
				// rectangle itself is left uncovered.
				var _root = PlatformIndependent.C1GetRootVisual(this) as FrameworkElement;
				Point menuPosition = this.TransformToVisual(PlatformIndependent.C1GetRootVisual(this)).TransformPoint(new Point(0, 0));
				Point menuPosition2 = new Point(menuPosition.X + ActualWidth, menuPosition.Y + ActualHeight);
				_mainArea.Height = _root.ActualHeight;
				_mainArea.Width = _root.ActualWidth;

				// Both corners are clamped into the root. For example, with the root 800 wide and
				// the menu from X = 700 to 900, the right corner becomes 800 and the right area is
				// 0 wide.
				menuPosition.X = menuPosition.X < 0 ? 0 : menuPosition.X;
				menuPosition.X = menuPosition.X > _root.ActualWidth ? _root.ActualWidth : menuPosition.X;
				menuPosition.Y = menuPosition.Y < 0 ? 0 : menuPosition.Y;
				menuPosition.Y = menuPosition.Y > _root.ActualHeight ? _root.ActualHeight : menuPosition.Y;

				menuPosition2.X = menuPosition2.X < 0 ? 0 : menuPosition2.X;
				menuPosition2.X = menuPosition2.X > _root.ActualWidth ? _root.ActualWidth : menuPosition2.X;
				menuPosition2.Y = menuPosition2.Y < 0 ? 0 : menuPosition2.Y;
				menuPosition2.Y = menuPosition2.Y > _root.ActualHeight ? _root.ActualHeight : menuPosition2.Y;

				// Left and right strips take the full root height; top and bottom take only the
				// menu's width between them.
				_leftArea.Height = _root.ActualHeight;
				_leftArea.Width = menuPosition.X;
				_rightArea.Height = _root.ActualHeight;
				_rightArea.Width = _root.ActualWidth - menuPosition2.X;
				_rightArea.SetValue(Canvas.LeftProperty, menuPosition2.X);
				_topArea.Height = menuPosition.Y;
				_topArea.Width = menuPosition2.X - menuPosition.X;
				_topArea.SetValue(Canvas.LeftProperty, menuPosition.X);
				_bottomArea.Height = _root.ActualHeight - menuPosition2.Y;
				_bottomArea.Width = menuPosition2.X - menuPosition.X;
				_bottomArea.SetValue(Canvas.LeftProperty, menuPosition.X);
				_bottomArea.SetValue(Canvas.TopProperty, menuPosition2.Y);
			}
		}

		private void DetachAutoCloseAreas()
		{
			_leftArea.PointerPressed -= AutoCloseArea_PointerPressed;
			_rightArea.PointerPressed -= AutoCloseArea_PointerPressed;
			_topArea.PointerPressed -= AutoCloseArea_PointerPressed;
			_bottomArea.PointerPressed -= AutoCloseArea_PointerPressed;
			LayoutUpdated -= C1Menu_LayoutUpdated;
		}

		/// <summary>
		/// A handler can set Cancel to keep the menu open. Otherwise the areas are detached first
		/// and then the menu closes.
		/// </summary>
		private void AutoCloseArea_PointerPressed(object sender, Windows.UI.Xaml.Input.PointerRoutedEventArgs e)
		{
			System.ComponentModel.CancelEventArgs ea = new System.ComponentModel.CancelEventArgs() { Cancel = false };
			OnAutoClosing(ea);
			if (!ea.Cancel)
			{
				DetachAutoCloseAreas();
				CloseMenu();
				OnAutoClosed(new EventArgs());
			}
		}

		private double _prevRootWidth;
		private double _prevRootHeight;
		private double _prevMenuWidth;
		private double _prevMenuHeight;

		/// <summary>
		/// LayoutUpdated fires often, so the areas are recomputed only when the root or menu size
		/// has changed since the last update.
		/// </summary>
		private void C1Menu_LayoutUpdated(object sender, object e)
		{
			var _root = PlatformIndependent.C1GetRootVisual(this) as FrameworkElement;
			if (
				_prevRootHeight != _root.ActualHeight ||
				_prevRootWidth != _root.ActualWidth ||
				_prevMenuWidth != ActualWidth ||
				_prevMenuHeight != ActualHeight)
			{
				_prevRootHeight = _root.ActualHeight;
				_prevRootWidth = _root.ActualWidth;
				_prevMenuWidth = ActualWidth;
				_prevMenuHeight = ActualHeight;
				UpdateAutoCloseAreas();
			}
		}

		/// <summary>
		/// Maps a group name to its items. Empty lists are removed, and a null or empty name never
		/// gets an entry.
		/// </summary>
		private Dictionary<string, List<C1MenuItem>> _checkGRoups = new Dictionary<string, List<C1MenuItem>>();

		internal void UpdateGroupChecks(C1MenuItem checkedItem)
		{
			// Radio behaviour: checking an item in a named group unchecks the other checked items
			// in that group. Unchecking does nothing to the others.
			if (!string.IsNullOrEmpty(checkedItem.GroupName))
			{
				if (checkedItem.IsChecked)
				{
					List<C1MenuItem> group = null;
					if (_checkGRoups.TryGetValue(checkedItem.GroupName, out group))
					{
						foreach (C1MenuItem item in group)
						{
							if (item.IsChecked && item != checkedItem)
								item.IsChecked = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves an item between groups; a null or empty name on either side means no group. Adding
		/// twice to the same group leaves a duplicate in the list.
		/// </summary>
		internal void MoveToGroupName(string oldGroup, string newGroup, C1MenuItem item)
		{
			if (!string.IsNullOrEmpty(oldGroup))
			{
				List<C1MenuItem> oldList;
				if (_checkGRoups.TryGetValue(oldGroup, out oldList))
				{
					oldList.Remove(item);
					if (oldList.Count == 0)
						_checkGRoups.Remove(oldGroup);
				}
			}
			if (!string.IsNullOrEmpty(newGroup))
			{
				if (!_checkGRoups.ContainsKey(newGroup))
					_checkGRoups.Add(newGroup, new List<C1MenuItem>());
				_checkGRoups[newGroup].Add(item);
			}
		}

		protected void ChangeVisualStateFocus(bool useTransitions)
		{
			if (!IsFocused)
			{

				VisualStateHelper.GoToState(this, "Unfocused", useTransitions);
			}
			if (IsFocused)
			{

				VisualStateHelper.GoToState(this, "Focused", useTransitions);
			}
		}

		protected override void OnApplyTemplate()
		{
			OnBeforeApplyTemplate();
			string failReason = string.Empty;
			base.OnApplyTemplate();
			if (!string.IsNullOrEmpty(failReason))
			{
				if (Template == null)
					return;
				else if (!PlatformIndependent.IsInDesignMode(this))
					throw new InvalidOperationException(
						string.Format(System.Globalization.CultureInfo.InvariantCulture,
						"Template cannot be applied to C1Menu.\nDetails: {0}", failReason));
			}
			else
				ChangeVisualStateFocus(false);
		}

		private void OnBeforeApplyTemplate()
		{
			// Cleared because a new template may supply a different items panel.
			_itemsPanel = null;
		}

		Panel _itemsPanel;

		#region FocusCuesVisibility Property

		/// <summary>
		/// Identifies the <see cref="FocusCuesVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FocusCuesVisibilityProperty =
			DependencyProperty.Register(
			"FocusCuesVisibility", typeof(Visibility), typeof(C1Menu), new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets a value indicating whether frame around highlighted item will be used.
		/// </summary>
		/// <value>
		/// A value of type <see cref="Visibility"/>.
		/// </value>
		/// <remarks>
		/// If value is Collapsed, frame around highlighted item (the one that is currently hovered), will be disabled.
		/// </remarks>
		public Visibility FocusCuesVisibility
		{
			get { return (Visibility)GetValue(FocusCuesVisibilityProperty); }
			set { SetValue(FocusCuesVisibilityProperty, value); }
		}

		#endregion

		#region DisabledCuesVisibility Property

		/// <summary>
		/// Identifies the <see cref="DisabledCuesVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DisabledCuesVisibilityProperty =
			DependencyProperty.Register(
			"DisabledCuesVisibility", typeof(Visibility), typeof(C1Menu), new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets a value indicating whether disabled item will be shown disabled.
		/// </summary>
		/// <value>
		/// A value of type <see cref="Visibility"/>.
		/// </value>
		/// <remarks>
		/// The <see cref="HighlightedBackground"/> is
		/// not used for disabled items even if this property is Visible.
		/// If value is Collapsed, disabled item will look like enabled, but it still will be non-clickable.
		/// </remarks>
		public Visibility DisabledCuesVisibility
		{
			get { return (Visibility)GetValue(DisabledCuesVisibilityProperty); }
			set { SetValue(DisabledCuesVisibilityProperty, value); }
		}

		#endregion
	}
}
