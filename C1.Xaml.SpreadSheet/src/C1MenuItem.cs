/*
 * A menu item control that loads its template parts, sends pointer and key input to a behavior
 * object, and opens a popup that shows its child items. Changes to IsSubmenuOpen, IsChecked,
 * IsHighlighted, GroupName, Command and CommandParameter go through static dependency-property
 * callbacks into instance handlers. Those handlers update the template parts, raise the item's own
 * event, and then pass the same args to the hosting C1Menu. OnApplyTemplate sets _isLoaded and the
 * part fields, and several handlers do nothing until it has run. Child containers get a behavior
 * that matches the parent's and bind their fonts, brushes, opacity, max height and IsEnabled to
 * the parent.
 */
using System;
using Windows.ApplicationModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Input;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Windows.Foundation;
using Windows.Foundation.Metadata;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using exNS = C1.Xaml.SpreadSheet;
namespace C1.Xaml.SpreadSheet
{
	/// <summary>
	/// The parts listed here are looked up in OnApplyTemplate. HeaderPanel, SubItemsPopup and
	/// SubItemsPresenter are fetched with required set to true. The other parts are optional and
	/// are null-checked wherever they are used.
	/// </summary>
	[TemplatePart(Name = C1MenuItem.MenuIconElementName, Type = typeof(ContentControl))]
	[TemplatePart(Name = C1MenuItem.VExpandIconElementName, Type = typeof(Windows.UI.Xaml.Shapes.Shape))]
	[TemplateVisualState(Name = "Opened", GroupName = "OpenedStates")]
	[TemplateVisualState(Name = "NonHighlighted", GroupName = "HighlightedStates")]
	[TemplateVisualState(Name = "Highlighted", GroupName = "HighlightedStates")]
	[TemplatePart(Name = C1MenuItem.HeaderPanelElementName, Type = typeof(Grid))]
	[TemplatePart(Name = C1MenuItem.ExpandIconElementName, Type = typeof(Windows.UI.Xaml.Shapes.Shape))]
	[TemplatePart(Name = C1MenuItem.CheckIconElementName, Type = typeof(FrameworkElement))]
	[TemplatePart(Name = C1MenuItem.SubItemsPopupElementName, Type = typeof(Popup))]
	[TemplatePart(Name = C1MenuItem.SubItemsPresenterElementName, Type = typeof(ItemsPresenter))]
	[TemplatePart(Name = C1MenuItem.HExpandIconElementName, Type = typeof(Windows.UI.Xaml.Shapes.Shape))]
	[TemplateVisualState(Name = "Closed", GroupName = "OpenedStates")]
	public class C1MenuItem : C1HierarchicalPresenter
	{
		#region Fields

		/// <summary>
		/// These strings must match the x:Name of the elements in the control template. A part
		/// whose name does not match is reported missing: for a required part that is a template
		/// error, and an optional part just stays null.
		/// </summary>
		internal const string HeaderPanelElementName = "HeaderPanel";
		internal const string ExpandIconElementName = "ExpandIcon";
		internal const string MenuIconElementName = "MenuIcon";
		internal const string CheckIconElementName = "CheckIcon";
		internal const string SubItemsPopupElementName = "SubItemsPopup";
		internal const string SubItemsPresenterElementName = "SubItemsPresenter";
		internal const string HExpandIconElementName = "HExpandIcon";
		internal const string VExpandIconElementName = "VExpandIcon";
		/// <summary>
		/// This hides the base member through 'new'. OnApplyTemplate sets it to true before
		/// fetching parts and sets it back to false if verification reports any error. The
		/// highlight, submenu-open and group-name handlers ignore changes while it is false.
		/// </summary>
		internal new bool _isLoaded;
		/// <summary>
		/// This is true only after a template passed verification with no errors.
		/// OnAfterApplyTemplate does nothing while it is false.
		/// </summary>
		internal bool _templateLoadedProperly;

		/// <summary>
		/// Part references are null until OnApplyTemplate runs, and optional parts may stay null
		/// afterwards. Code that reaches the required parts (header panel, popup) assumes the
		/// template supplied them.
		/// </summary>
		internal Grid _elementHeaderPanel;
		internal Windows.UI.Xaml.Shapes.Shape _elementExpandIcon;
		internal ContentControl _elementMenuIcon;
		internal FrameworkElement _elementCheckIcon;
		internal Popup _elementSubItemsPopup;
		internal ItemsPresenter _elementSubItemsPresenter;
		internal Windows.UI.Xaml.Shapes.Shape _elementHExpandIcon;
		internal Windows.UI.Xaml.Shapes.Shape _elementVExpandIcon;

		#endregion Fields

		#region Private Properties
		/// <summary>
		/// The parent container sets this in PrepareContainerForItemOverride. The pointer enter and
		/// exit handlers return early when it is null, but the tap, key and popup paths call it
		/// directly.
		/// </summary>
		internal C1MenuItemBehavior MenuBehavior { get; set; }

		/// <summary>
		/// PrepareContainerForItemOverride sets this to false on every child container it prepares.
		/// GetFirstLevelMenu walks up the parent chain until it reaches an item where this is true.
		/// </summary>
		internal bool IsFirstLevel { get; set; }
		#endregion

		#region Public properties

		/// <summary>
		/// Gets the container parent.
		/// </summary>
		/// <value>The parent.</value>
		public C1MenuItem ParentItem
		{
			// A null ParentPresenter means the item is not attached yet, so this throws instead of
			// returning null. It returns null when the parent presenter is a type other than
			// C1MenuItem.
			get
			{
				if (ParentPresenter == null)
					throw new InvalidOperationException("C1MenuItem must be initialized in order to perform this action");

				return ParentPresenter as C1MenuItem;
			}
		}

		/// <summary>
		/// Gets the container parent.
		/// </summary>
		/// <value>The parent.</value>
		[Obsolete("The Parent property overload is obsolete, use the ParentItem property instead.")]
		public C1MenuItem Parent
		{
			get
			{
				return ParentItem;
			}
		}

		/// <summary>
		/// Gets the menu seting where the MenuItem is hosted.
		/// </summary>
		/// <value>The menu.</value>
		public C1Menu Menu
		{
			// Both checks throw, so every member below that touches Menu (the event invokers,
			// Open, Close, tap handling, container preparation) throws for an item that is not
			// rooted in a C1Menu.
			get
			{
				if (RootPresenter == null)
					throw new InvalidOperationException("C1MenuItem must be initialized in order to perform this action");

				if (!(RootPresenter is C1Menu))
					throw new InvalidOperationException("C1MenuItem must be child of a C1Menu control");

				return (C1Menu)RootPresenter;
			}
		}

		/// <summary>
		/// A new list is built on every call, in Items order. Items whose container is not a
		/// C1MenuItem are left out, so the count can be smaller than Items.
		/// </summary>
		internal IList<C1MenuItem> MenuItems
		{
			get
			{
				IList<C1MenuItem> items = new List<C1MenuItem>();
				foreach (object item in Items)
				{
					C1MenuItem it = GetContainer(item) as C1MenuItem;
					if (it != null)
						items.Add(it);
				}

				return items;
			}
		}
		#endregion Public properties

		#region Events

		public event EventHandler<SourcedEventArgs> Click;

		public event EventHandler<SourcedEventArgs> SubmenuOpened;

		public event EventHandler<SourcedEventArgs> SubmenuClosed;

		public event EventHandler<CancelSourceEventArgs> SubmenuOpening;

		public event EventHandler<CancelSourceEventArgs> SubmenuClosing;

		public event EventHandler<SourcedEventArgs> Checked;

		public event EventHandler<SourcedEventArgs> Unchecked;
		#endregion Events

		#region Event Invokers

		/// <summary>
		/// Each invoker raises the item's own event first and then hands the same args object to
		/// the menu. Menu-level handlers therefore see anything the item-level handlers changed.
		/// </summary>
		protected virtual void OnSubmenuOpened(SourcedEventArgs e)
		{
			if (SubmenuOpened != null)
				SubmenuOpened(this, e);

			Menu.OnItemOpened(e);
		}

		protected virtual void OnSubmenuClosed(SourcedEventArgs e)
		{
			if (SubmenuClosed != null)
				SubmenuClosed(this, e);

			Menu.OnItemClosed(e);
		}


		/// <summary>
		/// The command runs only after the Click event and the menu notification. CanExecute is
		/// checked again here, so a command that became unavailable since the last refresh is
		/// skipped.
		/// </summary>
		protected virtual void OnClick(SourcedEventArgs e)
		{
			if (Click != null)
				Click(this, e);

			Menu.OnItemClick(e);

			if (Command != null && Command.CanExecute(CommandParameter))
				Command.Execute(CommandParameter);
		}

		/// <summary>
		/// This closes depth first. Each open child is asked to close before this item. e.Cancel is
		/// overwritten with the combined child result, so any value the caller set beforehand is
		/// lost. Item and menu handlers can then set Cancel. For example, if a grandchild handler
		/// cancels, its parent's args report Cancel, this item's e.Cancel starts as true, and this
		/// item stays open. Children that did not cancel still close.
		/// </summary>
		protected internal virtual void OnSubmenuClosing(CancelSourceEventArgs e)
		{
			// A closed item returns here without touching e, so closed children leave their Cancel
			// flag false.
			if (IsSubmenuOpen && !DesignMode.DesignModeEnabled)
			{
				bool childClosingCancelled = false;
				foreach (C1MenuItem mi in MenuItems)
				{
					CancelSourceEventArgs c = new CancelSourceEventArgs() { Source = mi, Cancel = false };
					mi.OnSubmenuClosing(c);
					childClosingCancelled = childClosingCancelled || c.Cancel;
				}
				e.Cancel = childClosingCancelled;
				if (SubmenuClosing != null)
					SubmenuClosing(this, e);

				Menu.OnItemClosing(e);

				// Clearing IsSubmenuOpen fires OnIsSubmenuOpenChanged, which calls Close and
				// raises SubmenuClosed.
				if (!e.Cancel)
					IsSubmenuOpen = false;
			}
		}

		/// <summary>
		/// This does nothing if the item is already open. If no handler cancels, setting
		/// IsSubmenuOpen fires OnIsSubmenuOpenChanged, which calls Open and raises SubmenuOpened.
		/// </summary>
		protected internal virtual void OnSubmenuOpening(CancelSourceEventArgs e)
		{
			if (!IsSubmenuOpen && !DesignMode.DesignModeEnabled)
			{
				if (SubmenuOpening != null)
					SubmenuOpening(this, e);

				Menu.OnItemOpening(e);

				if (!e.Cancel)
					IsSubmenuOpen = true;
			}
		}

		protected virtual void OnChecked(SourcedEventArgs e)
		{
			if (Checked != null)
				Checked(this, e);

			Menu.OnItemChecked(e);
		}

		protected virtual void OnUnchecked(SourcedEventArgs e)
		{
			if (Unchecked != null)
				Unchecked(this, e);

			Menu.OnItemUnchecked(e);
		}
		#endregion Event Invokers

		#region Private Methods

		/// <summary>
		/// The Icon object itself becomes the part's content.
		/// </summary>
		private void InitializeMenuIconPart()
		{
			_elementMenuIcon.Content = Icon;
		}

		private void OnIconChanged(object oldValue)
		{
			if (_elementMenuIcon != null)
				_elementMenuIcon.Content = Icon;
		}

		/// <summary>
		/// The old part's content is cleared before a new template is applied. An Icon that is a UI
		/// element is then released from the old part before the new template's MenuIcon takes it,
		/// because a XAML element can have only one parent.
		/// </summary>
		private void OnBeforeApplyTemplate()
		{
			if (_elementMenuIcon != null)
				_elementMenuIcon.Content = null;
		}

		/// <summary>
		/// Property values set before the template was applied had no parts to act on, and the open
		/// and highlight handlers skipped them while _isLoaded was false. Here the parts are synced
		/// to the current state and those two handlers are run again. Only one of the H/V expand
		/// icons is updated, chosen by Menu.Orientation. The other keeps whatever visibility the
		/// template gave it.
		/// </summary>
		private void OnAfterApplyTemplate()
		{
			if (_templateLoadedProperly)
			{
				if (_elementExpandIcon != null)
					_elementExpandIcon.Visibility = HasItems ? Visibility.Visible : Visibility.Collapsed;

				if (Menu.Orientation == Orientation.Horizontal)
				{
					if (_elementHExpandIcon != null)
						_elementHExpandIcon.Visibility = HasItems ? Visibility.Visible : Visibility.Collapsed;
				}
				else
				{
					if (_elementVExpandIcon != null)
						_elementVExpandIcon.Visibility = HasItems ? Visibility.Visible : Visibility.Collapsed;
				}

				if (_elementCheckIcon != null)
					_elementCheckIcon.Visibility = (IsCheckable && IsChecked) ? Visibility.Visible : Visibility.Collapsed;

				if (IsSubmenuOpen && !DesignMode.DesignModeEnabled)
					OnIsSubmenuOpenChanged(false);

				if (IsHighlighted)
					OnIsHighlightedChanged(false);
			}
		}

		/// <summary>
		/// IsMouseOver is set before the behavior runs. IsHighlighted copies IsMouseOver after the
		/// behavior returns, so whatever the behavior leaves in IsMouseOver decides the highlight.
		/// </summary>
		protected internal virtual void OnPointerEntered(object sender, PointerRoutedEventArgs e)
		{
			IsMouseOver = true;
			if (MenuBehavior == null)
				return;

			MenuBehavior.OnPointerEntered(sender, e);
			IsHighlighted = IsMouseOver;
		}

		/// <summary>
		/// Unlike the enter handler, this one does not clear IsMouseOver itself. The highlight
		/// follows whatever value IsMouseOver has after the behavior runs.
		/// </summary>
		protected internal virtual void OnPointerExited(object sender, PointerRoutedEventArgs e)
		{
			if (MenuBehavior == null)
				return;

			MenuBehavior.OnPointerExited(sender, e);
			IsHighlighted = IsMouseOver;
		}

		/// <summary>
		/// The right tap is marked handled so it does not bubble to ancestor elements.
		/// </summary>
		protected override void OnRightTapped(RightTappedRoutedEventArgs e)
		{
			base.OnRightTapped(e);
			e.Handled = true;
		}

		/// <summary>
		/// The order is: toggle the check, run the behavior, focus the menu, mark the event
		/// handled, raise Click. Click handlers therefore already see the new IsChecked value. For
		/// example, a checkable item that was unchecked reports IsChecked true inside its Click
		/// handler.
		/// </summary>
		protected internal virtual void OnPointerTapped(object sender, TappedRoutedEventArgs e)
		{
			if (IsCheckable)
				IsChecked = !IsChecked;

			MenuBehavior.OnPointerTapped(sender, e);
			Menu.Focus(FocusState.Programmatic);
			e.Handled = true;
			OnClick(new SourcedEventArgs() { Source = this });
		}

		/// <summary>
		/// Only a change from false to true on a loaded item is reported to the menu. Clearing the
		/// highlight does not reset Menu.HighlightedItem.
		/// </summary>
		private void OnIsHighlightedChanged(bool oldValue)
		{
			if (_isLoaded && IsHighlighted && !oldValue)
				Menu.HighlightedItem = this;
		}

		/// <summary>
		/// The Opened visual state and ForceMouseOver need both IsSubmenuOpen and HasItems. An item
		/// without children that is set open still runs Open and raises SubmenuOpened, but its
		/// visual state stays Closed.
		/// </summary>
		private void OnIsSubmenuOpenChanged(bool oldValue)
		{
			if (_isLoaded && !DesignMode.DesignModeEnabled)
			{
				IsSubmenuOpenVisual = ForceMouseOver = IsSubmenuOpen && HasItems;
				if (IsSubmenuOpen)
				{
					Open();
					OnSubmenuOpened(new SourcedEventArgs() { Source = this });
				}
				else
				{
					Close();
					OnSubmenuClosed(new SourcedEventArgs() { Source = this });
				}
			}
		}

		/// <summary>
		/// The icon and the Checked/Unchecked events depend on IsCheckable and on the check icon
		/// part existing. The group update runs in every case when the root is a C1Menu, so other
		/// items in the group are refreshed even without a check icon.
		/// </summary>
		private void OnIsCheckedChanged(bool oldValue)
		{
			if (IsCheckable && _elementCheckIcon != null)
			{
				if (IsChecked)
				{
					_elementCheckIcon.Visibility = Visibility.Visible;
					OnChecked(new SourcedEventArgs() { Source = this });
				}
				else
				{
					_elementCheckIcon.Visibility = Visibility.Collapsed;
					OnUnchecked(new SourcedEventArgs() { Source = this });
				}
			}
			var rootMenu = RootPresenter as C1Menu;
			if (rootMenu != null)
				rootMenu.UpdateGroupChecks(this);
		}

		/// <summary>
		/// Changes before load are ignored here. PrepareContainerForItemOverride registers the
		/// group on its own when the container is prepared.
		/// </summary>
		private void OnGroupNameChanged(string oldGroup)
		{
			if (_isLoaded)
				UpdateGroupChecks(oldGroup, GroupName);
		}

		/// <summary>
		/// The item moves from its old group to its new one, then the menu reapplies the check
		/// state for that group. Preparation passes string.Empty as oldGroup, and clearing passes
		/// it as newGroup.
		/// </summary>
		internal void UpdateGroupChecks(string oldGroup, string newGroup)
		{
			Menu.MoveToGroupName(oldGroup, newGroup, this);
			Menu.UpdateGroupChecks(this);
		}

		/// <summary>
		/// The handler is removed from the old command before it is added to the new one, so one
		/// item never listens to two commands. The immediate refresh makes IsEnabled match the new
		/// command right away.
		/// </summary>
		private void OnCommandChanged(ICommand oldValue)
		{
			if (oldValue != null)
				oldValue.CanExecuteChanged -= RefreshCommandCanExecute;

			if (Command != null)
				Command.CanExecuteChanged += RefreshCommandCanExecute;

			RefreshCommandCanExecute(this, EventArgs.Empty);
		}

		private void OnCommandParameterChanged(object oldValue)
		{
			RefreshCommandCanExecute(this, EventArgs.Empty);
		}

		/// <summary>
		/// IsEnabled is overwritten on every refresh: true when there is no command, otherwise
		/// whatever CanExecute returns for the current parameter.
		/// </summary>
		private void RefreshCommandCanExecute(object sender, EventArgs e)
		{
			IsEnabled = Command == null || Command.CanExecute(CommandParameter);
		}

		/// <summary>
		/// Key handling goes entirely to the behavior, and the behavior picks the item that is
		/// returned.
		/// </summary>
		internal C1MenuItem HandleKey(Windows.System.VirtualKey e)
		{
			return MenuBehavior.HandleKey(e);
		}

		private void OnElementPointerExited(object sender, PointerRoutedEventArgs e)
		{
			IsMouseOver = false;
		}

		private void OnSubItemsPopupLayoutUpdated(object sender, object e)
		{
			if (IsSubmenuOpen && HasItems && !DesignMode.DesignModeEnabled)
				MenuBehavior.ShowSubItems();
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			ChangeVisualStateOpened(false);
			ChangeVisualStateHighlighted(false);
		}

		#endregion Private Methods

		#region Public / Internal Methods

		/// <summary>
		/// Only the header panel receives pointer and tap input, so the popup area does not trigger
		/// these handlers.
		/// </summary>
		private void InitializeHeaderPanelPart()
		{
			_elementHeaderPanel.PointerEntered += OnPointerEntered;
			_elementHeaderPanel.PointerExited += OnPointerExited;
			_elementHeaderPanel.Tapped += OnPointerTapped;
		}

		/// <summary>
		/// Boundary detection is set up only when the menu asks for it. While the submenu is open
		/// and has items, each layout pass of the popup calls ShowSubItems again. Any exception in
		/// this block is swallowed. That includes the InvalidOperationException that Menu throws
		/// when the item is not under a C1Menu, and in that case the LayoutUpdated handler is not
		/// attached.
		/// </summary>
		private void InitializeSubItemsPopupPart()
		{
			try
			{
				if (Menu.DetectBoundaries)
					MenuBehavior.MakeRelative(_elementSubItemsPopup);

				_elementSubItemsPopup.LayoutUpdated += (s, e) =>
					{
						if (IsSubmenuOpen && HasItems && !DesignMode.DesignModeEnabled)
							MenuBehavior.ShowSubItems();
					};
			}
			catch
			{
			}
		}

		/// <summary>
		/// The header panel's top-left corner is transformed into the menu's coordinate space and
		/// paired with the panel's actual size. For example, a panel at 120,0 within the menu, 80
		/// wide and 30 high, gives Rect(120, 0, 80, 30).
		/// </summary>
		internal Rect Bounds
		{
			get
			{
				var menuElement = (FrameworkElement)Menu;
				var point = _elementHeaderPanel.C1TransformToVisual(menuElement).TransformPoint(new Point(0, 0));
				return new Rect(point.X, point.Y, _elementHeaderPanel.ActualWidth, _elementHeaderPanel.ActualHeight);
			}
		}

		/// <summary>
		/// Sibling submenus are closed first. Then the parent is asked to open, so the chain of
		/// ancestors is open too. The popup is shown only when the item is loaded and the popup is
		/// not already open.
		/// </summary>
		private void Open()
		{
			CollapseSibling();

			if (HasItems)
			{
				if (ParentItem != null)
					ParentItem.OnSubmenuOpening(new CancelSourceEventArgs() { Source = ParentItem, Cancel = false });

				Menu.Focus(FocusState.Programmatic);
				Menu.ShowAutoCloseAreas();

				if (_isLoaded && !_elementSubItemsPopup.IsOpen)
					MenuBehavior.ShowSubItems();
			}
		}

		/// <summary>
		/// Child highlight and mouse-over flags are cleared so the submenu reopens with nothing
		/// highlighted. The popup is closed only when the item has children and is loaded. The
		/// auto-close areas are hidden in every case.
		/// </summary>
		private void Close()
		{
			foreach (var item in MenuItems)
			{
				item.IsHighlighted = false;
				item.IsMouseOver = false;
			}

			if (HasItems && _isLoaded)
				_elementSubItemsPopup.IsOpen = false;

			Menu.HideAutoCloseAreas();
		}

		/// <summary>
		/// GetParentContainers includes this item, so it is skipped by reference. Each sibling goes
		/// through its full closing sequence, and any of them may cancel and stay open.
		/// </summary>
		internal void CollapseSibling()
		{
			foreach (C1MenuItem item in this.GetParentContainers<C1MenuItem>())
			{
				if (item != this)
					item.OnSubmenuClosing(new CancelSourceEventArgs() { Source = item, Cancel = false });
			}
		}

		/// <summary>
		/// C1MenuItem and C1Separator items are used as their own containers. Any other data item
		/// is wrapped in a new C1MenuItem from GetContainerForItemOverride.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return (item is C1MenuItem) || (item is C1Separator);
		}

		/// <summary>
		/// The selector runs first, but a non-null ItemTemplate replaces whatever it returned. The
		/// result is null when neither is set.
		/// </summary>
		private DataTemplate GetItemDataTemplate(C1MenuItem menuItem, object dataItem)
		{
			DataTemplate dataTemplate = null;

			if (ItemTemplateSelector != null)
				dataTemplate = ItemTemplateSelector.SelectTemplate(dataItem, menuItem);

			// ItemTemplate overrides all
			if (ItemTemplate != null)
				dataTemplate = ItemTemplate;

			return dataTemplate;
		}

		/// <summary>
		/// A child's Style is set before the base preparation and only when the child has none. The
		/// behavior type is copied from the parent, so every level below an item with a
		/// context-menu behavior also gets one. Bindings and group registration happen only outside
		/// design mode. Separators are configured in design mode too.
		/// </summary>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			var cntr = element as C1MenuItem;
			if (cntr != null)
			{
				if (!PlatformIndependent.IsInDesignMode(this))
				{
					cntr.IsFirstLevel = false;
					if (cntr.Style == null && Menu.NonFirstLevelStyle != null)
						cntr.Style = Menu.NonFirstLevelStyle;
					base.PrepareContainerForItemOverride(element, item);
					if (MenuBehavior is C1ContextMenuItemBehavior)
						cntr.MenuBehavior = new C1ContextMenuItemBehavior(cntr);
					else
						cntr.MenuBehavior = new C1MenuItemNonFirstLevel(cntr);

					// These are bound to the parent's values. HeaderBackground and
					// HeaderForeground follow the parent's Background and Foreground, not the
					// parent's header brushes.
					cntr.SetBinding(FontFamilyProperty, this, m => m.FontFamily);
					cntr.SetBinding(FontSizeProperty, this, m => m.FontSize);
					cntr.SetBinding(FontStretchProperty, this, m => m.FontStretch);
					cntr.SetBinding(FontStyleProperty, this, m => m.FontStyle);
					cntr.SetBinding(FontWeightProperty, this, m => m.FontWeight);
					cntr.SetBinding(BackgroundProperty, this, m => m.Background);
					cntr.SetBinding(ForegroundProperty, this, m => m.Foreground);
					cntr.SetBinding(HeaderBackgroundProperty, this, m => m.Background);
					cntr.SetBinding(HeaderForegroundProperty, this, m => m.Foreground);
					cntr.SetBinding(BorderBrushProperty, this, m => m.BorderBrush);
					cntr.SetBinding(OpacityProperty, this, m => m.Opacity);
					cntr.SetBinding(HighlightedBackgroundProperty, this, m => m.HighlightedBackground);
					cntr.SetBinding(OpenedBackgroundProperty, this, m => m.OpenedBackground);
					cntr.SetBinding(SubMenuMaxHeightProperty, this, m => m.SubMenuMaxHeight);
					cntr.SetBinding(IsEnabledProperty, this, m => m.IsEnabled);
					// This registers the new child with its current group so it takes part in
					// group check updates.
					cntr.UpdateGroupChecks(string.Empty, cntr.GroupName);
				}
			}

			// This uses the data item, not the container. Because separators are their own
			// containers, both are the same object here.
			var s = item as C1Separator;
			if (s != null)
			{
				s.Orientation = Orientation.Horizontal;
				s.Style = Menu.SeparatorStyle;
				s.SetBinding(BackgroundProperty, this, m => m.Background);
			}
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new C1MenuItem();
		}

		/// <summary>
		/// The container is removed from its group after base cleanup, so group checks no longer
		/// include it.
		/// </summary>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			base.ClearContainerForItemOverride(element, item);
			var cntr = element as C1MenuItem;
			if (cntr != null && !PlatformIndependent.IsInDesignMode(this))
				cntr.UpdateGroupChecks(cntr.GroupName, string.Empty);
		}

		/// <summary>
		/// Gets the index position of the C1MenuItem.
		/// </summary>
		/// <value>The index of the container.</value>
		public int Index
		{
			// The position is counted among all containers of the parent, separators included if
			// they are in that list.
			get { return this.GetParentContainers<C1MenuItem>().IndexOf(this); }
		}

		internal C1MenuItem FirstLevelMenu
		{
			get
			{
				return GetFirstLevelMenu(this);
			}
		}

		/// <summary>
		/// This walks up ParentItem recursively until it reaches an item marked IsFirstLevel.
		/// ParentItem throws for an item that is not attached.
		/// </summary>
		private C1MenuItem GetFirstLevelMenu(C1MenuItem currentItem)
		{
			if (currentItem.IsFirstLevel)
				return currentItem;

			return GetFirstLevelMenu(currentItem.ParentItem);
		}
		#endregion Public / Internal Methods

		#region Protected methods

		/// <summary>
		/// The two conditions are complementary, so exactly one of Opened or Closed is applied.
		/// </summary>
		protected void ChangeVisualStateOpened(bool useTransitions)
		{
			if (!IsSubmenuOpenVisual)
				VisualStateHelper.GoToState(this, "Closed", useTransitions);

			if (IsSubmenuOpenVisual)
				VisualStateHelper.GoToState(this, "Opened", useTransitions);
		}

		/// <summary>
		/// Exactly one of Highlighted or NonHighlighted is applied, following the current
		/// IsHighlighted value.
		/// </summary>
		protected void ChangeVisualStateHighlighted(bool useTransitions)
		{
			if (!IsHighlighted)
				VisualStateHelper.GoToState(this, "NonHighlighted", useTransitions);

			if (IsHighlighted)
				VisualStateHelper.GoToState(this, "Highlighted", useTransitions);
		}
		#endregion Protected methods

		#region Dependency Properties (TOC)

		#region TextAlignment
		/// <summary>
		/// Identifies the TextAlignment dependency property.
		/// </summary>
		public static readonly DependencyProperty TextAlignmentProperty =
			DependencyProperty.Register(
			"TextAlignment", typeof(TextAlignment), typeof(C1MenuItem),
			null);

		/// <summary>
		/// Gets or sets the alignment of the text in the C1MenuItem.
		/// <para>Type: <see cref="TextAlignment"/> that indicates the alignment of the text contained within the C1MenuItem. The default is Center.</para>
		/// </summary>
		public TextAlignment TextAlignment
		{
			get { return (TextAlignment)GetValue(TextAlignmentProperty); }
			set { SetValue(TextAlignmentProperty, value); }
		}
		#endregion TextAlignment

		#region TextWrapping
		/// <summary>
		/// Identifies the TextWrapping dependency property.
		/// </summary>
		public static readonly DependencyProperty TextWrappingProperty =
			DependencyProperty.Register(
			"TextWrapping", typeof(TextWrapping), typeof(C1MenuItem),
			null);

		/// <summary>
		/// Gets or sets a value that determines whether text wraps when the text exceeds the width of the text box.
		/// <para>Type: <see cref="TextWrapping"/> that indicates the whether text wraps when the text exceeds the width of the text box.</para>
		/// </summary>
		public TextWrapping TextWrapping
		{
			get { return (TextWrapping)GetValue(TextWrappingProperty); }
			set { SetValue(TextWrappingProperty, value); }
		}
		#endregion TextWrapping

		#region Icon

		/// <summary>
		/// Identifies the Icon dependency property.
		/// </summary>
		public static readonly DependencyProperty IconProperty =
			DependencyProperty.Register(
			"Icon", typeof(object), typeof(C1MenuItem),
			new PropertyMetadata(null, OnIconPropertyChanged));

		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		/// <value>The icon.</value>
		public object Icon
		{
			get { return GetValue(IconProperty); }
			set { SetValue(IconProperty, value); }
		}

		/// <summary>
		/// All static callbacks in this class use the same pattern: they cast d and pass the old
		/// value to an instance handler. The cast assumes the property is only ever set on a
		/// C1MenuItem.
		/// </summary>
		private static void OnIconPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as C1MenuItem;
			var oldValue = (object)e.OldValue;
			obj.OnIconChanged(oldValue);
		}
		#endregion Icon

		#region IsSubmenuOpen

		/// <summary>
		/// Identifies the IsSubmenuOpen dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSubmenuOpenProperty =
			DependencyProperty.Register(
			"IsSubmenuOpen", typeof(bool), typeof(C1MenuItem),
			new PropertyMetadata(false, OnIsSubmenuOpenPropertyChanged));

		/// <summary>
		/// Gets or sets a value indicating whether the submenu is open.
		/// </summary>
		public bool IsSubmenuOpen
		{
			// Setting this property directly skips the SubmenuOpening and SubmenuClosing handlers
			// and their cancel. The callback still runs Open or Close and raises SubmenuOpened or
			// SubmenuClosed.
			get { return (bool)GetValue(IsSubmenuOpenProperty); }
			set { SetValue(IsSubmenuOpenProperty, value); }
		}

		private static void OnIsSubmenuOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as C1MenuItem;
			var oldValue = (bool)e.OldValue;
			obj.OnIsSubmenuOpenChanged(oldValue);
		}
		#endregion IsSubmenuOpen

		#region IsSubmenuOpenVisual
		/// <summary>
		/// Identifies the IsSubmenuOpenVisual dependency property.
		/// </summary>
		internal static readonly DependencyProperty IsSubmenuOpenVisualProperty =
			DependencyProperty.Register(
			"IsSubmenuOpenVisual", typeof(bool), typeof(C1MenuItem),
			new PropertyMetadata(false, OnIsSubmenuOpenVisualPropertyChanged));

		/// <summary>
		/// This is internal and only OnIsSubmenuOpenChanged writes it. Each change moves the
		/// control to the Opened or Closed visual state with transitions.
		/// </summary>
		internal bool IsSubmenuOpenVisual
		{
			get { return (bool)GetValue(IsSubmenuOpenVisualProperty); }
			set { SetValue(IsSubmenuOpenVisualProperty, value); }
		}

		private static void OnIsSubmenuOpenVisualPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as C1MenuItem;
			obj.ChangeVisualStateOpened(true);
		}

		#endregion IsSubmenuOpenVisual

		#region IsChecked

		/// <summary>
		/// Identifies the IsCheckable dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCheckableProperty =
			DependencyProperty.Register(
			"IsCheckable", typeof(bool), typeof(C1MenuItem),
			null);

		/// <summary>
		/// Gets or sets a value indicating whether instance is able to be checked.
		/// </summary>
		public bool IsCheckable
		{
			// This property has no change callback. Changing it alone does not update the check
			// icon until IsChecked changes or the template is applied again.
			get { return (bool)GetValue(IsCheckableProperty); }
			set { SetValue(IsCheckableProperty, value); }
		}

		/// <summary>
		/// Identifies the IsChecked dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCheckedProperty =
			DependencyProperty.Register(
			"IsChecked", typeof(bool), typeof(C1MenuItem),
			new PropertyMetadata(false, OnIsCheckedPropertyChanged));

		/// <summary>
		/// Gets or sets a value indicating whether instance is checked.
		/// </summary>
		public bool IsChecked
		{
			// The callback below runs on every change, including the toggle made in
			// OnPointerTapped.
			get { return (bool)GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}

		private static void OnIsCheckedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as C1MenuItem;
			var oldValue = (bool)e.OldValue;
			obj.OnIsCheckedChanged(oldValue);
		}
		#endregion IsChecked

		#region IsHighlighted

		/// <summary>
		/// Identifies the IsHighlighted dependency property.
		/// </summary>
		public static readonly DependencyProperty IsHighlightedProperty =
			DependencyProperty.Register(
			"IsHighlighted", typeof(bool), typeof(C1MenuItem),
			new PropertyMetadata(false, OnIsHighlightedPropertyChanged));

		/// <summary>
		/// Gets or sets a value indicating whether instance is highlighted.
		/// </summary>
		public bool IsHighlighted
		{
			get { return (bool)GetValue(IsHighlightedProperty); }
			set { SetValue(IsHighlightedProperty, value); }
		}

		/// <summary>
		/// The highlight handler runs before the visual state update, so Menu.HighlightedItem is
		/// set before the Highlighted state is shown.
		/// </summary>
		private static void OnIsHighlightedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as C1MenuItem;
			var oldValue = (bool)e.OldValue;
			obj.OnIsHighlightedChanged(oldValue);
			obj.ChangeVisualStateHighlighted(true);
		}
		#endregion IsHighlighted

		#region GroupName

		/// <summary>
		/// Identifies the GroupName dependency property.
		/// </summary>
		public static readonly DependencyProperty GroupNameProperty =
			DependencyProperty.Register(
			"GroupName", typeof(string), typeof(C1MenuItem),
			new PropertyMetadata(null, OnGroupNamePropertyChanged));

		/// <summary>
		/// Gets or sets the group name.
		/// </summary>
		public string GroupName
		{
			// A change reaches the menu's group tracking only after load, through
			// OnGroupNameChanged.
			get { return (string)GetValue(GroupNameProperty); }
			set { SetValue(GroupNameProperty, value); }
		}

		private static void OnGroupNamePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as C1MenuItem;
			var oldValue = (string)e.OldValue;
			obj.OnGroupNameChanged(oldValue);
		}
		#endregion GroupName

		#region SubMenuMaxHeight

		/// <summary>
		/// Identifies the SubMenuMaxHeight dependency property.
		/// </summary>
		public static readonly DependencyProperty SubMenuMaxHeightProperty =
			DependencyProperty.Register(
			"SubMenuMaxHeight", typeof(double), typeof(C1MenuItem),
			new PropertyMetadata(double.PositiveInfinity));

		/// <summary>
		/// Gets or sets the maximum height of the sub item list container.
		/// </summary>
		public double SubMenuMaxHeight
		{
			// The default of positive infinity means no height limit. Child items are bound to
			// their parent's value, so one setting on an item applies to every submenu below it.
			get { return (double)GetValue(SubMenuMaxHeightProperty); }
			set { SetValue(SubMenuMaxHeightProperty, value); }
		}
		#endregion SubMenuMaxHeight

		#region Command

		/// <summary>
		/// Identifies the Command dependency property.
		/// </summary>
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.Register(
			"Command", typeof(ICommand), typeof(C1MenuItem),
			new PropertyMetadata(null, OnCommandPropertyChanged));

		/// <summary>
		/// Gets or sets the command property.
		/// </summary>
		public ICommand Command
		{
			// The callback moves the CanExecuteChanged subscription to the new command and
			// refreshes IsEnabled.
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		private static void OnCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as C1MenuItem;
			var oldValue = (ICommand)e.OldValue;
			obj.OnCommandChanged(oldValue);
		}
		#endregion Command

		#region CommandParameter

		/// <summary>
		/// Identifies the CommandParameter dependency property.
		/// </summary>
		public static readonly DependencyProperty CommandParameterProperty =
			DependencyProperty.Register(
			"CommandParameter", typeof(object), typeof(C1MenuItem),
			new PropertyMetadata(null, OnCommandParameterPropertyChanged));

		/// <summary>
		/// Gets or sets the command parameter.
		/// </summary>
		public object CommandParameter
		{
			// A change re-runs CanExecute with the new parameter, so IsEnabled follows the
			// parameter too.
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}

		private static void OnCommandParameterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as C1MenuItem;
			var oldValue = (object)e.OldValue;
			obj.OnCommandParameterChanged(oldValue);
		}
		#endregion CommandParameter

		#region FocusCuesVisibility
		/// <summary>
		/// Identifies the FocusCuesVisibility dependency property.
		/// </summary>
		public static readonly DependencyProperty FocusCuesVisibilityProperty =
			DependencyProperty.Register(
			"FocusCuesVisibility", typeof(Visibility), typeof(C1MenuItem),
			new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets the visibility of the focus cues.
		/// </summary>
		public Visibility FocusCuesVisibility
		{
			get { return (Visibility)GetValue(FocusCuesVisibilityProperty); }
			set { SetValue(FocusCuesVisibilityProperty, value); }
		}
		#endregion FocusCuesVisibility

		#region DisabledCuesVisibility
		/// <summary>
		/// Identifies the DisabledCuesVisibility dependency property.
		/// </summary>
		public static readonly DependencyProperty DisabledCuesVisibilityProperty =
			DependencyProperty.Register(
			"DisabledCuesVisibility", typeof(Visibility), typeof(C1MenuItem),
			new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets the visibility of the disabled cues.
		/// </summary>
		public Visibility DisabledCuesVisibility
		{
			get { return (Visibility)GetValue(DisabledCuesVisibilityProperty); }
			set { SetValue(DisabledCuesVisibilityProperty, value); }
		}
		#endregion DisabledCuesVisibility

		#region HighlightedBackground

		/// <summary>
		/// Identifies the HighlightedBackground dependency property.
		/// </summary>
		public static readonly DependencyProperty HighlightedBackgroundProperty =
			DependencyProperty.Register(
			"HighlightedBackground", typeof(Brush), typeof(C1MenuItem),
			null);

		/// <summary>
		/// Gets or sets the highlighted background.
		/// </summary>
		public Brush HighlightedBackground
		{
			get { return (Brush)GetValue(HighlightedBackgroundProperty); }
			set { SetValue(HighlightedBackgroundProperty, value); }
		}
		#endregion HighlightedBackground

		#region OpenedBackground
		/// <summary>
		/// Identifies the OpenedBackground dependency property.
		/// </summary>
		public static readonly DependencyProperty OpenedBackgroundProperty =
			DependencyProperty.Register(
			"OpenedBackground", typeof(Brush), typeof(C1MenuItem),
			null);

		/// <summary>
		/// Gets or sets the background of the item when the submenu is opened.
		/// </summary>
		public Brush OpenedBackground
		{
			get { return (Brush)GetValue(OpenedBackgroundProperty); }
			set { SetValue(OpenedBackgroundProperty, value); }
		}
		#endregion OpenedBackground

		#region HeaderBackground
		/// <summary>
		/// Identifies the HeaderBackground dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderBackgroundProperty =
			DependencyProperty.Register(
			"HeaderBackground", typeof(Brush), typeof(C1MenuItem),
			null);

		/// <summary>
		/// Gets or sets the background of the item's header.
		/// </summary>
		public Brush HeaderBackground
		{
			get { return (Brush)GetValue(HeaderBackgroundProperty); }
			set { SetValue(HeaderBackgroundProperty, value); }
		}
		#endregion HeaderBackground

		#region HeaderForeground
		/// <summary>
		/// Identifies the HeaderForeground dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderForegroundProperty =
			DependencyProperty.Register(
			"HeaderForeground", typeof(Brush), typeof(C1MenuItem),
			null);

		/// <summary>
		/// Gets or sets the foreground of item's header.
		/// </summary>
		public Brush HeaderForeground
		{
			get { return (Brush)GetValue(HeaderForegroundProperty); }
			set { SetValue(HeaderForegroundProperty, value); }
		}
		#endregion HeaderForeground

		#endregion Dependency Properties

		#region Templated Parts

		#region Overrides

		/// <summary>
		/// The steps run in this order: clear the old icon part, run the base method, mark the item
		/// loaded, fetch and initialize each part, and collect any verification messages in errors.
		/// The post-template sync runs only when no errors were collected.
		/// </summary>
		protected override void OnApplyTemplate()
		{
			OnBeforeApplyTemplate();

			string errors = string.Empty;
			base.OnApplyTemplate();
			_isLoaded = true;

			// A required part that is missing or of the wrong type adds a message to errors. The
			// null check still keeps the initializer from running on a null part.
			_elementHeaderPanel = GetTemplateChild<Grid>(HeaderPanelElementName, true, ref errors);
			if (_elementHeaderPanel != null)
				InitializeHeaderPanelPart();

			_elementExpandIcon = GetTemplateChild<Windows.UI.Xaml.Shapes.Shape>(ExpandIconElementName, false, ref errors);
			_elementMenuIcon = GetTemplateChild<ContentControl>(MenuIconElementName, false, ref errors);
			if (_elementMenuIcon != null)
				InitializeMenuIconPart();

			_elementCheckIcon = GetTemplateChild<FrameworkElement>(CheckIconElementName, false, ref errors);
			// The popup initializer reads Menu and MenuBehavior, so it depends on the item already
			// being attached and prepared by its parent.
			_elementSubItemsPopup = GetTemplateChild<Popup>(SubItemsPopupElementName, true, ref errors);
			if (_elementSubItemsPopup != null)
				InitializeSubItemsPopupPart();

			_elementSubItemsPresenter = GetTemplateChild<ItemsPresenter>(SubItemsPresenterElementName, true, ref errors);
			_elementHExpandIcon = GetTemplateChild<Windows.UI.Xaml.Shapes.Shape>(HExpandIconElementName, false, ref errors);
			_elementVExpandIcon = GetTemplateChild<Windows.UI.Xaml.Shapes.Shape>(VExpandIconElementName, false, ref errors);

			// Ensure the Template contains required parts meeting type and consistency constraints.
			if (!string.IsNullOrEmpty(errors)) // There were errors in the Template.
			{
				// With errors, both flags are cleared so the handlers stay inactive. With no
				// template at all, the method returns quietly. In the designer, errors are
				// swallowed. Otherwise it throws with every collected message.
				_templateLoadedProperly = false;
				_isLoaded = false;
				if (Template == null)
					return;

				if (!PlatformIndependent.IsInDesignMode(this)) // Don't react to Template errors in the designer.
					throw new InvalidOperationException(global::System.String.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Template cannot be applied to C1MenuItem.\nDetails: {0}", errors));
			}
			else
			{ // Each Template Part and Template resource type verified.
				// Visual states are set without transitions, then OnAfterApplyTemplate syncs the
				// parts with the current property values.
				_templateLoadedProperly = true;
				ChangeVisualStateOpened(false);
				ChangeVisualStateHighlighted(false);
				OnAfterApplyTemplate();
			}
		}
		#endregion Overrides

		#region Template Parts Helper Functions
		#region Helper for Part Discovery
		/// <summary>
		/// Get Template Children
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="childName"></param>
		/// <param name="required"></param>
		/// <param name="errors"></param>
		/// <returns></returns>
		private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
		{
			// VerifyTemplateChild adds a message to errors when the part fails its checks. The
			// 'as' cast returns null both for a missing part and for one of the wrong type.
			var part = GetTemplateChild(childName);

			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, part, required,
																	ref errors);
			return part as T;
		}

		private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
		{
			// This has the same verify-then-cast pattern, but it reads from the root element's
			// resource dictionary instead of the template's named children.
			var resource = root.Resources[resourceName];
			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
			return resource as T;
		}

		private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
		{
			return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
		}
		#endregion Helper for Part Discovery
		#endregion Template Parts Helper Functions
		#endregion Templated Parts
	}
}
