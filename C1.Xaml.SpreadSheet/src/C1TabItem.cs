/*
 * A tab in a C1TabControl. It shows its Header through a template presenter, keeps its IsSelected
 * flag in step with the parent's SelectedIndex, and moves the selection with arrow, Home and End
 * keys through the parent's Ranking. Dragging an unpinned tab over another one reorders it, and
 * pinning or unpinning moves it to the edge of the pinned block at the front. Private shadow
 * dependency properties, bound to the item's own Style, ContentTemplate, IsEnabled and Visibility,
 * tell the parent when those change. OnApplyTemplate must run before the template parts, visual
 * states and button handlers exist; until then each part field is null and every use checks for
 * that.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using Windows.Foundation;
using Windows.UI.Input;
using Windows.UI.Xaml.Input;
using System.Collections;
using System.Linq.Expressions;
using Windows.System;
using C1.Xaml.SpreadSheet;
using Windows.UI.Xaml.Media.Animation;

namespace C1.Xaml.SpreadSheet
{
	/// <summary>
	/// The template parts are read in OnApplyTemplate. Only C1TabItemPresenter is requested as
	/// required; each other part may be missing, and the code checks it for null before use.
	/// </summary>
	[TemplatePart(Name = CloseButtonElementName, Type = typeof(Button))]
	[TemplatePart(Name = HeaderPresenterElementName, Type = typeof(ContentPresenter))]
	[TemplatePart(Name = PinButtonElementName, Type = typeof(Button))]
	[TemplatePart(Name = UnpinButtonElementName, Type = typeof(Button))]
	[TemplatePart(Name = StackPanelPinButtonsElementName, Type = typeof(FrameworkElement))]
	[TemplatePart(Name = C1TabItemPresenterElementName, Type = typeof(C1TabItemPresenter))]
	[TemplateVisualState(Name = "Selected", GroupName = "SelectionStates")]
	[TemplateVisualState(Name = "Unselected", GroupName = "SelectionStates")]
	[TemplateVisualState(Name = "LeftTabStripPlacement", GroupName = "TabStripPlacementStates")]
	[TemplateVisualState(Name = "RightTabStripPlacement", GroupName = "TabStripPlacementStates")]
	[TemplateVisualState(Name = "TopTabStripPlacement", GroupName = "TabStripPlacementStates")]
	[TemplateVisualState(Name = "BottomTabStripPlacement", GroupName = "TabStripPlacementStates")]
	[TemplateVisualState(Name = "Pinned", GroupName = "PinModeStates")]
	[TemplateVisualState(Name = "Unpinned", GroupName = "PinModeStates")]
	[TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
	[TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
	[TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
	public class C1TabItem : ContentControl
	{
		// Template parts section.
		internal const string CloseButtonElementName = "CloseButton";
		internal const string HeaderPresenterElementName = "HeaderPresenter";
		internal const string PinButtonElementName = "PinButton";
		internal const string UnpinButtonElementName = "UnpinButton";
		internal const string StackPanelPinButtonsElementName = "StackPanelPinButtons";
		/// <summary>
		/// The C1TabItemPresenter part is the only one whose absence adds a required error in
		/// OnApplyTemplate, which then throws when a Template is set outside design mode.
		/// </summary>
		internal const string C1TabItemPresenterElementName = "C1TabItemPresenter";

		// Other fields section.
		internal bool IsStyleSetByTabControl; // Indicate whether the style is set by tabcontrol.
		/// <summary>
		/// The template root is captured in OnBeforeApplyTemplate as the first visual child.
		/// RootIsVisible shows or collapses it.
		/// </summary>
		private FrameworkElement _rootElement;
		/// <summary>
		/// Keeps the visibility last requested through RootIsVisible, so it can be applied again to
		/// a new root when the template is replaced.
		/// </summary>
		private bool _rootIsVisible = true;

		/// <summary>
		/// Fallback owner for TabControlParent, used when the logical Parent is not a C1TabControl.
		/// </summary>
		internal C1TabControl _tabControlParent;
		/// <summary>
		/// When false, the next OnActualPinModeChanged call only sets it back to true and returns,
		/// so that pin change neither reorders nor updates states.
		/// </summary>
		private bool _updatePinModeVisaul = true;
		/// <summary>
		/// Set to true while the template is applied, and back to false if any template part fails
		/// verification.
		/// </summary>
		internal bool _isLoaded;

		// Template parts section.
		internal Button _elementCloseButton;
		internal ContentPresenter _elementHeaderPresenter;
		internal Button _elementPinButton;
		internal Button _elementUnpinButton;
		internal FrameworkElement _elementStackPanelPinButtons;
		internal C1TabItemPresenter _elementC1TabItemPresenter;

		/// <summary>
		/// Occurs when IsMouseOver property value changes.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<bool>> IsMouseOverChanged;
		/// <summary>
		/// IsMouseOverChanged is raised only while this is true and the event has at least one
		/// handler.
		/// </summary>
		private bool _throwIsMouseOverChanged;

		#region Overrides
		/// <summary>
		/// The parent shows the selected item's content in its own area, so a content change asks
		/// it to refresh that area.
		/// </summary>
		protected override void OnContentChanged(object oldContent, object newContent)
		{
			base.OnContentChanged(oldContent, newContent);
			if (this.TabControlParent != null)
			{
				this.TabControlParent.UpdateSelectedContent();
			}
		}
		#endregion Overrides

		#region C1TabItem Properties
		#region Header
		/// <summary>
		/// Gets or sets the content of the tab header.
		/// </summary>
		public object Header
		{
			get
			{
				return (object)GetValue(HeaderProperty);
			}
			set
			{
				SetValue(HeaderProperty, value);
			}
		}

		/// <summary>
		/// The header object is pushed straight into the presenter rather than bound. Before the
		/// template exists the presenter is null, and InitializeHeaderPresenterPart copies the
		/// header in later.
		/// </summary>
		public static readonly DependencyProperty HeaderProperty =
			DependencyProperty.Register("Header", typeof(object), typeof(C1TabItem), new PropertyMetadata(null, (s, e) =>
			{
				C1TabItem item = (C1TabItem)s;

				if (item._elementHeaderPresenter != null)
				{
					item._elementHeaderPresenter.Content = item.Header;
				}
			}));
		#endregion Header

		#region HeaderTemplateSelector
		public C1DataTemplateSelector HeaderTemplateSelector
		{
			get
			{
				return (C1DataTemplateSelector)GetValue(HeaderTemplateSelectorProperty);
			}
			set
			{
				SetValue(HeaderTemplateSelectorProperty, value);
			}
		}

		public static readonly DependencyProperty HeaderTemplateSelectorProperty =
			DependencyProperty.Register("HeaderTemplateSelector", typeof(C1DataTemplateSelector), typeof(C1TabItem), new PropertyMetadata(null));

		#endregion HeaderTemplateSelector

		#region ContentTemplateSelector
		public C1DataTemplateSelector ContentTemplateSelector
		{
			get
			{
				return (C1DataTemplateSelector)GetValue(ContentTemplateSelectorProperty);
			}
			set
			{
				SetValue(ContentTemplateSelectorProperty, value);
			}
		}

		public static readonly DependencyProperty ContentTemplateSelectorProperty =
			DependencyProperty.Register("ContentTemplateSelector", typeof(C1DataTemplateSelector), typeof(C1TabItem), new PropertyMetadata(null));
		#endregion ContentTemplateSelector

		#region Internal Methods
		/// <summary>
		/// Called from OnApplyTemplate only after the header presenter part was found, so the field
		/// is non-null here.
		/// </summary>
		private void InitializeHeaderPresenterPart()
		{
			this._elementHeaderPresenter.Content = this.Header;
		}

		/// <summary>
		/// Runs before the new template's parts are read. It empties the old presenter so a header
		/// that is a UI element is released before another presenter takes it. It then takes the
		/// first visual child as the root and applies the stored visibility to it.
		/// </summary>
		private void OnBeforeApplyTemplate()
		{
			if (this._elementHeaderPresenter != null)
			{
				this._elementHeaderPresenter.Content = null;
			}

			_rootElement = VisualTreeHelper.GetChild(this, 0) as FrameworkElement;
			if (_rootElement != null)
			{
				_rootElement.Visibility = _rootIsVisible ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// The getter reports the root's actual visibility, or true while no root has been
		/// captured. The setter stores the value so OnBeforeApplyTemplate can apply it again later.
		/// </summary>
		internal bool RootIsVisible
		{
			get
			{
				bool result = true;
				if (_rootElement != null)
				{
					result = _rootElement.Visibility == Visibility.Visible;
				}

				return result;
			}
			set
			{
				this._rootIsVisible = value;
				if (_rootElement != null)
				{
					_rootElement.Visibility = _rootIsVisible ? Visibility.Visible : Visibility.Collapsed;
				}
			}
		}
		#endregion

		#region HeaderTemplate
		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> used to display the <see cref="Header"/>.
		/// </summary>
		public DataTemplate HeaderTemplate
		{
			get
			{
				return (DataTemplate)GetValue(HeaderTemplateProperty);
			}
			set
			{
				SetValue(HeaderTemplateProperty, value);
			}
		}

		/// <summary>
		/// Identifies the <see cref="HeaderTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderTemplateProperty =
			DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(C1TabItem), new PropertyMetadata(null,
				(s, e) =>
				{
					C1TabItem item = (C1TabItem)s;
					item.OnHeaderTemplatePropertyChanged();
				}));
		#endregion HeaderTemplate

		#region Virtual Methods
		/// <summary>
		/// Empty hook for derived classes. The HeaderTemplate change callback calls it.
		/// </summary>
		internal virtual void OnHeaderTemplatePropertyChanged()
		{
		}

		/// <summary>
		/// Sets the selection state, passes the parent's placement to the presenter part, and then
		/// goes to a pin state. That state name is the enum name with "PinMode" appended, so Pinned
		/// gives "PinnedPinMode".
		/// </summary>
		internal virtual void UpdateVisualState()
		{
			if (this.IsSelected)
			{
				VisualStateManager.GoToState(this, "Selected", false);
			}
			else
			{
				VisualStateManager.GoToState(this, "Unselected", false);
			}

			if (this._elementC1TabItemPresenter != null)
			{
				this._elementC1TabItemPresenter.TabStripPlacement = this.ActualTabStripPlacement;
			}

			VisualStateManager.GoToState(this, this.ActualPinMode.ToString() + "PinMode", false);
		}
		#endregion Virtual Methods

		/// <summary>
		/// The logical Parent is preferred when it is a C1TabControl. Otherwise the stored
		/// _tabControlParent is returned, which may be null.
		/// </summary>
		internal C1TabControl TabControlParent
		{
			get 
			{
				if (this.Parent is C1TabControl)
				{
					return this.Parent as C1TabControl;
				}
				else if (_tabControlParent == null)
				{
					return null;
				}
				else
				{
					return _tabControlParent;
				}
			}
		}
		#endregion C1TabItem Properties

		#region IsSelected
		/// <summary>
		/// Gets or sets a value that indicates whether the tab is selected.
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return (bool)GetValue(IsSelectedProperty);
			}
			set
			{
				SetValue(IsSelectedProperty, value);
			}
		}

		/// <summary>
		/// Identifies the <see cref="IsSelected"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectedProperty =
			DependencyProperty.Register("IsSelected", typeof(bool), typeof(C1TabItem), new PropertyMetadata(false,
				new PropertyChangedCallback(OnIsSelectedChanged)));

		/// <summary>
		/// Selecting or deselecting routes to OnSelected or OnUnselected. If OnSelected rejects the
		/// selection, it sets IsSelected back to false, which re-enters this callback and runs
		/// OnUnselected before the remaining steps.
		/// </summary>
		private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			C1TabItem item = (C1TabItem)d;
			bool newValue = (bool)e.NewValue;
			RoutedEventArgs args = new RoutedEventArgs();
			if (newValue)
			{
				item.OnSelected(args);
			}
			else
			{
				item.OnUnselected(args);
			}
			// Only the selected tab stays a tab stop, so keyboard focus enters the strip on the
			// selected tab.
			item.IsTabStop = newValue;
			item.UpdateVisualState();
		}
		#endregion IsSelected

		#region Shadow Properties
		/// <summary>
		/// Fires when the item's own Style changes. The style is then no longer the parent's, so
		/// the flag is cleared, and the parent reapplies its item style and rebinds the inherited
		/// properties.
		/// </summary>
		private static readonly DependencyProperty StyleShadowProperty =
			DependencyProperty.Register("StyleShadow", typeof(Style), typeof(C1TabItem), new PropertyMetadata(null, (s, e) =>
			{
				C1TabItem item = (C1TabItem)s;
				item.IsStyleSetByTabControl = false;
				C1TabControl tabControl = item.TabControlParent;
				if (tabControl == null)
					return;

				tabControl.SetItemStyle(item);
				tabControl.BindInheritedProperties(item);
			}));

		/// <summary>
		/// The parent may be showing this item's content with the old template, so it rebuilds the
		/// selected content.
		/// </summary>
		private static readonly DependencyProperty ContentTemplateShadowProperty =
			DependencyProperty.Register("ContentTemplateShadow", typeof(DataTemplate), typeof(C1TabItem), new PropertyMetadata(null, (s, e) =>
			{
				C1TabItem item = (C1TabItem)s;
				if (item.TabControlParent != null)
				{
					item.TabControlParent.UpdateSelectedContent();
				}
			}));

		/// <summary>
		/// IsEnabled feeds IsReallySelectable, so a change updates the parent's selection and the
		/// overflow menu entry.
		/// </summary>
		private static readonly DependencyProperty IsEnabledShadowProperty =
			DependencyProperty.Register("IsEnabledShadow", typeof(bool), typeof(C1TabItem), new PropertyMetadata(false, (s, e) =>
			{
				C1TabItem item = (C1TabItem)s;
				item.OnIsReallySelectableChanged();
			}));

		/// <summary>
		/// Visibility feeds IsReallySelectable as well, and takes the same path as the IsEnabled
		/// shadow.
		/// </summary>
		private static readonly DependencyProperty VisibilityShadowProperty =
			DependencyProperty.Register("VisibilityShadow", typeof(Visibility), typeof(C1TabItem), new PropertyMetadata(Visibility.Visible, (s, e) =>
			{
				C1TabItem item = (C1TabItem)s;
				item.OnIsReallySelectableChanged();
			}));
		#endregion Shadow Properties

		#region Virtual Methods
		/// <summary>
		/// Selection is refused by clearing IsSelected again when the item cannot really be
		/// selected. Otherwise the parent's SelectedIndex moves to this item's index.
		/// </summary>
		protected virtual void OnSelected(RoutedEventArgs e)
		{
			if (!IsReallySelectable)
			{
				this.IsSelected = false;
				return;
			}

			if (this.TabControlParent != null)
			{
				this.TabControlParent.SelectedIndex = this.TabControlParent.IndexFromTabItem(this);
			}
		}

		/// <summary>
		/// Requires IsSelectable and Visible. A disabled item counts as unselectable only while its
		/// parent is enabled, so inside a disabled control it stays selectable.
		/// </summary>
		internal bool IsReallySelectable
		{
			get
			{
				if (!IsSelectable)
					return false;
				if (this.Visibility != Visibility.Visible)
					return false;
				if (this.TabControlParent != null && this.TabControlParent.IsEnabled && !this.IsEnabled)
					return false;
				return true;
			}
		}

		/// <summary>
		/// The parent's selection is cleared only if this item is the one selected, so deselecting
		/// some other item leaves the current selection alone.
		/// </summary>
		protected virtual void OnUnselected(RoutedEventArgs e)
		{
			if (this.TabControlParent != null && this.TabControlParent.SelectedItem == this)
			{
				this.TabControlParent.SelectedIndex = -1;
			}
		}
		#endregion Virtual Methods

		#region Events for TabItem - Keyboard
		/// <summary>
		/// Only keys that earlier handlers left unhandled, on an item that has a parent, reach
		/// navigation.
		/// </summary>
		protected override void OnKeyDown(KeyRoutedEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.Handled || this.TabControlParent == null)
				return;

			this.KeyBoardNavigate(e);
		}

		/// <summary>
		/// Navigation works in rank order: Ranking turns this item's index into a rank, and
		/// FindNextItem searches from a start rank in a direction. Home and End set the start just
		/// outside the ranked range, -1 or RankedCount, so the search runs from the first or the
		/// last rank. Any other key returns without marking the event handled.
		/// </summary>
		internal void KeyBoardNavigate(KeyRoutedEventArgs e)
		{
			object nextItem = null;
			int itemDirection = 0;
			int rankedStart = this.TabControlParent.Ranking.RankFromIndex(this.TabControlParent.IndexFromTabItem(this));
			switch (e.Key)
			{
				// For forward direction, select the next item in RankedItem list.
				case VirtualKey.Right:
				case VirtualKey.Down:
					itemDirection = 1;
					break;

				// For backward direction, select the next item in RankedItem list.
				case VirtualKey.Left:
				case VirtualKey.Up:
					itemDirection = -1;
					break;

				// For to the first item.
				case VirtualKey.Home:
					itemDirection = 1;
					rankedStart = -1;
					break;

				// For to the last item.
				case VirtualKey.End:
					itemDirection = -1;
					rankedStart = this.TabControlParent.Ranking.RankedCount;
					break;

				default: return;
			}
			nextItem = this.TabControlParent.FindNextItem(rankedStart, itemDirection);

			// The event is marked handled only when the search finds an item other than the
			// current selection. The selection is then set from Items and the new item's container
			// gets focus.
			if (nextItem != null && nextItem != this.TabControlParent.SelectedItem)
			{
				e.Handled = true;
				int index = this.TabControlParent.IndexFromTabItem(nextItem as C1TabItem);
				if (index >= 0 && index < this.TabControlParent.Items.Count)
				{
					this.TabControlParent.SelectedItem = this.TabControlParent.Items[index];
					C1TabItem newtitem = this.TabControlParent.TabItemFromItem(nextItem);
					if (newtitem != null)
					{
						newtitem.Focus(FocusState.Programmatic);
					}
				}
			}
		}
		#endregion Events for TabItem - Keyboard

		/// <summary>
		/// Called when an input to IsReallySelectable changes. The parent revalidates its
		/// selection, and the overflow menu entry at this item's rank, where menu items are ordered
		/// by rank, is shown or hidden to match. A rank of -1 or one past the menu's end is
		/// skipped.
		/// </summary>
		private void OnIsReallySelectableChanged()
		{
			var tc = TabControlParent;
			if (tc != null)
			{
				tc.UpdateSelection();
				if (tc._elementMenu != null)
				{
					// Show or hide the MenuItem
					int menuRank = tc.Ranking.RankFromIndex(tc.IndexFromTabItem(this));
					if (menuRank != -1 && menuRank < tc._elementMenu.Items.Count)
						(tc._elementMenu.Items[menuRank] as C1MenuItem).Visibility = this.IsReallySelectable.ToVisibility();
				}
			}
		}

		/// <summary>
		/// Binds each shadow property to the matching property of this same item, so their change
		/// callbacks fire whenever Style, ContentTemplate, IsEnabled or Visibility changes.
		/// </summary>
		private void SetCustomDefaultValues()
		{
			this.SetBinding(C1TabItem.StyleShadowProperty, new Binding().From(this, x => x.Style));
			this.SetBinding(C1TabItem.ContentTemplateShadowProperty, new Binding().From(this, x => x.ContentTemplate));
			this.SetBinding(C1TabItem.IsEnabledShadowProperty, new Binding().From(this, x => x.IsEnabled));
			this.SetBinding(C1TabItem.VisibilityShadowProperty, new Binding().From(this, x => x.Visibility));
		}

		/// <summary>
		/// Runs only after the parts passed verification. The close button click asks the parent to
		/// close the tab at this item's current index. The handler is added to whichever button the
		/// new template supplies.
		/// </summary>
		private void OnAfterApplyTemplate()
		{
			this.UpdateVisualState();
			this.UpdateCloseButton();

			if (this._elementCloseButton != null)
			{
				this._elementCloseButton.Click += (s, a) =>
				{
					var item = this.TabControlParent;
					if (item != null)
					{
						item.OnTabItemClosing(item.IndexFromTabItem(this));
					}
				};
			}
		}

		#region Dragging.
		/// <summary>
		/// Called for each element under the pointer while dragging. The target must be a different
		/// C1TabItem in the same control that is not pinned, and this item must have a nonzero
		/// size.
		/// </summary>
		internal void Reorder(UIElement element, PointerRoutedEventArgs e)
		{
			C1TabItem target = element as C1TabItem;
			C1TabControl tabControl = this.TabControlParent;
			if (tabControl == null)
				return;

			if (target == null)
				return;
			if (target == this)
				return;
			if (target.TabControlParent != tabControl)
				return;

			// don't allow reordering of pinned tabs.
			if (target.ActualPinMode == PinMode.Pinned)
				return;

			IList list = tabControl.SourceList();
			var currentSize = this.ActualSize();
			if (currentSize.Width == 0 && currentSize.Height == 0)
				return;

			int currentIndex = tabControl.IndexFromTabItem(this);
			object value = tabControl.Items[currentIndex];
			int newIndex = tabControl.IndexFromTabItem(target);

			// With no source list, the control reorders its items in place through VirtualMove,
			// then remeasures the tab panel and rebuilds the menu.
			if (list == null)
			{
				tabControl.VirtualMove(currentIndex, newIndex);
				tabControl._elementTabPanel.InvalidateMeasure();
				tabControl.UpdateMenuItems();
				return;
			}

			// When the item is a data object rather than this container, removing it from the list
			// can remove the dragged container. Capture therefore passes to the tab control, and
			// IndexToRecapture records where to take it back.
			if (value != this)
			{
				this.ReleasePointerCaptures();
				tabControl.TryCaptureMouse(e);
			}

			// The reordering flag is true only around the remove and insert pair, so the parent
			// can tell this move apart from an ordinary collection edit.
			tabControl.reordering = true;
			list.Remove(value);
			if (value != this)
				tabControl.IndexToRecapture = newIndex;
			list.Insert(newIndex, value);
			tabControl.SelectedIndex = newIndex;
			tabControl.reordering = false;
		}

		internal void C1TabItem_PointerPressed(object sender, PointerRoutedEventArgs e)
		{
			this.ReleasePointerCaptures();
		}

		internal void C1TabItem_PointerMoved(object sender, PointerRoutedEventArgs e)
		{
			// The position is taken relative to the whole window (null), and the parent hit-tests
			// at that point to find tabs to swap with.
			var point = e.GetCurrentPoint(null);
			var tabControl = this.TabControlParent;
			if (tabControl == null)
				return;

			// don't allow reordering of pinned tabs.
			if (this.ActualPinMode == PinMode.Pinned)
				return;

			foreach (UIElement element in tabControl.HitTestProjectionWorkaround(point.Position))
			{
				this.Reorder(element, e);
			}
		}

		/// <summary>
		/// Detaches all three drag handlers together, so losing capture ends the drag.
		/// </summary>
		internal void C1TabItem_PointerCaptureLost(object sender, PointerRoutedEventArgs e)
		{
			this.PointerMoved -= this.C1TabItem_PointerMoved;
			this.PointerCaptureLost -= this.C1TabItem_PointerCaptureLost;
			this.PointerPressed -= this.C1TabItem_PointerPressed;
		}
		#endregion Dragging.

		private static void Orphan(FrameworkElement element)
		{
			while (true)
			{
				ItemsControl parent = element.Parent as ItemsControl;
				if (parent == null)
					return;

				parent.Items.Remove(element);
				if (parent.Items.Count > 0)
					break;

				if (parent.Name.Length > 0)
					return;

				element = parent;
			}
		}

		#region C1TabItem Properties
		/// <summary>
		/// Without a parent the placement falls back to Left.
		/// </summary>
		private Dock ActualTabStripPlacement
		{
			get
			{
				if (this.TabControlParent == null)
					return Dock.Left;

				return this.TabControlParent.ActualTabStripPlacement;
			}
		}
		#region CanUserClose

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to close the tab item by clicking the "X" button.
		/// </summary>
		public bool CanUserClose
		{
			get
			{
				return (bool)GetValue(CanUserCloseProperty);
			}
			set
			{
				SetValue(CanUserCloseProperty, value);
			}
		}

		/// <summary>
		/// Identifies the CanUserClose dependency property.
		/// </summary>
		public static readonly DependencyProperty CanUserCloseProperty =
			DependencyProperty.Register("CanUserClose", typeof(bool), typeof(C1TabItem), new PropertyMetadata(true, OnCanUserClosePropertyChanged));

		/// <summary>
		/// Any change of CanUserClose reapplies the close button's visibility.
		/// </summary>
		private static void OnCanUserClosePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var item = d as C1TabItem;
			bool oldValue = (bool)e.OldValue;
			item.OnCanUserCloseChanged(oldValue);
		}

		private void OnCanUserCloseChanged(bool oldValue)
		{
			this.UpdateCloseButton();
		}

		/// <summary>
		/// The close button shows only when the parent's TabItemClose is InEachTab and this item
		/// allows closing. Without a parent or a button, nothing changes.
		/// </summary>
		internal void UpdateCloseButton()
		{
			if (TabControlParent == null)
			{
				return;
			}

			if (this._elementCloseButton != null)
			{
				if (this.TabControlParent.TabItemClose == C1TabItemCloseOptions.InEachTab 
					&& this.CanUserClose)
				{
					this._elementCloseButton.Visibility = Visibility.Visible;
				}
				else
				{
					this._elementCloseButton.Visibility = Visibility.Collapsed;
				}
			}
		}
		#endregion CanUserClose

		#region IsSelectable

		/// <summary>
		/// Gets or sets a value that indicates whether the tab can be selected.
		/// </summary>
		public bool IsSelectable
		{
			get { return (bool)GetValue(IsSelectableProperty); }
			set { SetValue(IsSelectableProperty, value); }
		}

		/// <summary>
		/// Identifies the IsSelectable dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectableProperty =
			DependencyProperty.Register("IsSelectable", typeof(bool), typeof(C1TabItem), new PropertyMetadata(true));

		#endregion IsSelectable

		#region ActualPinMode
		/// <summary>
		/// Set by the pin and unpin buttons. A change reorders the item through
		/// OnActualPinModeChanged.
		/// </summary>
		internal PinMode ActualPinMode
		{
			get { return (PinMode)GetValue(ActualPinModeProperty); }
			set { SetValue(ActualPinModeProperty, value); }
		}

		internal static readonly DependencyProperty ActualPinModeProperty =
			DependencyProperty.Register("ActualPinMode", typeof(PinMode), typeof(C1TabItem), new PropertyMetadata(PinMode.Unpinned, OnActualPinModePropertyChanged));

		/// <summary>
		/// The reorder runs first, then the pin visual state is applied with transitions.
		/// </summary>
		private static void OnActualPinModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var item = d as C1TabItem;
			PinMode oldValue = (PinMode)e.OldValue;
			item.OnActualPinModeChanged(oldValue);
			item.ChangeVisualStatePinMode(true);
		}

		/// <summary>
		/// Moves the item to the edge of the pinned block at the front. PinnedItemsCount is
		/// refreshed only by UpdatePinnedItemsCount below, so here it still holds the count from
		/// before the change. IsPinnedChanging stays true while items move and the selection is
		/// repaired.
		/// </summary>
		private void OnActualPinModeChanged(PinMode oldValue)
		{
			if (!this._updatePinModeVisaul)
			{
				this._updatePinModeVisaul = true;
				return;
			}

			this.UpdateVisualState();

			TabControlParent.IsPinnedChanging = true;

			C1TabControl tabControl = this.TabControlParent;
			int index = tabControl.IndexFromTabItem(this);
			int selectedIndex = tabControl.SelectedIndex;
			int newIndex = -1;

			if (ActualPinMode == PinMode.Pinned)
			{
				// With 2 tabs pinned, pinning the item at index 5 takes it out and puts it back at
				// index 2, right after the other pinned tabs.
				newIndex = tabControl.PinnedItemsCount;
				// A read-only Items comes from ItemsSource, so the items are copied into a new
				// collection, reordered there, and set as the new ItemsSource. Otherwise the item
				// is moved in Items directly.
				if (tabControl.Items.IsReadOnly)
				{
					C1ObservableCollection<object> newItems = new C1ObservableCollection<object>();

					for (int i = 0; i < tabControl.Items.Count; i++)
						newItems.Add(tabControl.Items[i]);

					newItems.RemoveAt(index);
					newItems.Insert(newIndex, this);
					tabControl.ItemsSource = newItems;
				}
				else
				{
					tabControl.Items.Remove(this);
					tabControl.Items.Insert(newIndex, this);
				}
			}
			else
			{
				// This item is still counted as pinned, so the last pinned slot is its new place.
				// With 3 pinned, unpinning index 0 moves it to index 2, behind the two that stay
				// pinned.
				newIndex = tabControl.PinnedItemsCount - 1;
				if (tabControl.Items.IsReadOnly)
				{
					int i = tabControl.IndexFromTabItem(this);
					C1ObservableCollection<object> newItems = new C1ObservableCollection<object>();
					for (int k = 0; k < tabControl.Items.Count; k++)
						newItems.Add(tabControl.Items[k]);

					newItems.RemoveAt(i);
					newItems.Insert(newIndex, this);
					tabControl.ItemsSource = newItems;
				}
				else
				{
					tabControl.Items.Remove(this);
					tabControl.Items.Insert(newIndex, this);
				}
			}

			bool done = false;
			tabControl.UpdatePinnedItemsCount();

			// if we're still not done move on
			if (!done)
			{
				int recalc = selectedIndex;

				// If the moved item was the one selected, the selection follows it to its new
				// index.
				if (index == selectedIndex)
				{
					recalc = newIndex; // the updated position of the selected item will be it's new index.
				}
				else if (newIndex > index)
				{
					// The item moved later, so every item between its old and new slot shifted
					// back by one. Example: index 1 moves to 3 with the selection at 2, so the
					// selection becomes 1. A selection before index stays where it is.
					if ((selectedIndex > index) && (selectedIndex <= newIndex))
						recalc = selectedIndex - 1; // the selected item will be placed one position earlier.
				}
				else if ((index > newIndex) && (selectedIndex >= newIndex) && (selectedIndex <= index))
					recalc = selectedIndex + 1; // the selected item will be placed one position later.

				// The container of the item now selected gets focus. A data item is turned into
				// its container first.
				tabControl.SelectedIndex = recalc;

				if (tabControl.SelectedItem != null)
				{
					C1TabItem item = null;
					if (tabControl.SelectedItem is C1TabItem)
					{
						item = tabControl.SelectedItem as C1TabItem;
					}
					else
					{
						item = tabControl.TabItemFromItem(tabControl.SelectedItem);
					}

					item.Focus(FocusState.Programmatic);
				}

				tabControl.IsPinnedChanging = false;

				// The parent is told of a selection change only when the selected index actually
				// changed. It gets the item's old index.
				if (recalc != selectedIndex)
					tabControl.OnSelectionChanged(index);

			}
		}

		#endregion ActualPinMode

		#region CanUserPin

		/// <summary>
		/// Gets or sets a value indicating whether the user is allowed to pin the tab item.
		/// </summary>
		public bool CanUserPin
		{
			get
			{
				return (bool)GetValue(CanUserPinProperty);
			}
			set
			{
				SetValue(CanUserPinProperty, value);
			}
		}

		/// <summary>
		/// Identifies the CanUserPin dependency property.
		/// </summary>
		public static readonly DependencyProperty CanUserPinProperty =
			DependencyProperty.Register("CanUserPin", typeof(bool), typeof(C1TabItem), new PropertyMetadata(false, OnCanUserPinPropertyChanged));

		/// <summary>
		/// Any change of CanUserPin reapplies the visibility of the pin buttons panel.
		/// </summary>
		private static void OnCanUserPinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var item = d as C1TabItem;
			bool oldValue = (bool)e.OldValue;
			item.OnCanUserPinChanged(oldValue);
		}

		private void OnCanUserPinChanged(bool oldValue)
		{
			this.UpdateStackPanelPinButtonsVisibility();
		}
		#endregion CanUserPin

		#region IsMouseOver

		/// <summary>
		/// Gets a value indicating whether a mouse pointer is over the tab item.
		/// </summary>
		public bool IsMouseOver
		{
			get
			{
				return (bool)GetValue(IsMouseOverProperty);
			}

			internal set
			{
				SetValue(IsMouseOverProperty, value);
			}
		}

		/// <summary>
		/// Identifies the IsMouseOver dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMouseOverProperty =
			DependencyProperty.Register("IsMouseOver", typeof(bool), typeof(C1TabItem), new PropertyMetadata(false, OnIsMouseOverPropertyChanged));

		/// <summary>
		/// After the optional event, the common visual state is reapplied with transitions.
		/// </summary>
		private static void OnIsMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			C1TabItem item = d as C1TabItem;

			if (item.IsMouseOverChanged != null && item._throwIsMouseOverChanged)
			{
				item.IsMouseOverChanged(item, new PropertyChangedEventArgs<bool>
				{
					OldValue = (bool)e.OldValue,
					NewValue = (bool)e.NewValue
				});
			}

			item.ChangeVisualStateCommon(true);
		}
		#endregion IsMouseOver

		#region ForceMouseOver

		/// <summary>
		/// Gets or sets a value indicating whether the mouse pointer hover is simulated
		/// by the <see cref="C1TabItem"/> control.
		/// </summary>
		internal bool ForceMouseOver
		{
			get
			{
				return (bool)GetValue(ForceMouseOverProperty);
			}

			set
			{
				SetValue(ForceMouseOverProperty, value);
			}
		}

		/// <summary>
		/// Identifies the <see cref="ForceMouseOver"/> dependency property.
		/// </summary>
		internal static readonly DependencyProperty ForceMouseOverProperty =
			DependencyProperty.Register("ForceMouseOver", typeof(bool), typeof(C1TabItem), new PropertyMetadata(false, OnForceMouseOverPropertyChanged));

		/// <summary>
		/// Lets the tab look hovered without the pointer. ChangeVisualStateCommon treats it like
		/// IsMouseOver when choosing Normal.
		/// </summary>
		private static void OnForceMouseOverPropertyChanged(DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			var item = d as C1TabItem;
			item.ChangeVisualStateCommon(true);
		}

		#endregion ForceMouseOver

		#region MouseOverBrush
		/// <summary>
		/// Gets or sets a <see cref="Brush"/> object describing the background of the tab
		/// when the mouse pointer is over it.
		/// </summary>
		public Brush MouseOverBrush
		{
			get
			{
				return (Brush)GetValue(MouseOverBrushProperty);
			}
			set
			{
				SetValue(MouseOverBrushProperty, value);
			}
		}

		/// <summary>
		/// Identifies the <see cref="MouseOverBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MouseOverBrushProperty =
			DependencyProperty.Register("MouseOverBrush", typeof(Brush), typeof(C1TabItem), null);


		#endregion MouseOverBrush

		#region PressedBrush
		/// <summary>
		/// Gets or sets a <see cref="Brush"/> object describing the background of the tab
		/// when it is pressed.
		/// </summary>
		public Brush PressedBrush
		{
			get
			{
				return (Brush)GetValue(PressedBrushProperty);
			}
			set
			{
				SetValue(PressedBrushProperty, value);
			}
		}

		/// <summary>
		/// Identifies the <see cref="PressedBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PressedBrushProperty =
			DependencyProperty.Register("PressedBrush", typeof(Brush), typeof(C1TabItem), null);
		#endregion

		#region SelectedBackground
		public Brush SelectedBackground
		{
			get
			{
				return (Brush)GetValue(SelectedBackgroundProperty);
			}
			set
			{
				SetValue(SelectedBackgroundProperty, value);
			}
		}

		public static readonly DependencyProperty SelectedBackgroundProperty =
			DependencyProperty.Register("SelectedBackground", typeof(Brush), typeof(C1TabItem), null);

		#endregion SelectedBackground
		#endregion C1TabItem Properties

		#region TabShape

		/// <summary>
		/// Gets or sets a value that indicates the shape of the tab.
		/// </summary>
		public C1TabItemShape TabShape
		{
			get
			{
				return (C1TabItemShape)GetValue(TabShapeProperty);
			}
			set
			{
				SetValue(TabShapeProperty, value);
			}
		}

		/// <summary>
		/// Identifies the TabShape dependency property.
		/// </summary>
		public static readonly DependencyProperty TabShapeProperty =
			DependencyProperty.Register("TabShape", typeof(C1TabItemShape), typeof(C1TabItem), null);
		#endregion TabShape

		#region GetTemplateChild
		/// <summary>
		/// Order matters here. The old header is released and the root captured before base applies
		/// the template; then each part is read, and the error text collects verification messages.
		/// On errors the item is marked not loaded, and it throws only when a Template is set
		/// outside design mode. Otherwise the pin and common states are set without transitions,
		/// and OnAfterApplyTemplate wires the close button.
		/// </summary>
		protected override void OnApplyTemplate()
		{
			this.OnBeforeApplyTemplate();

			string errors = string.Empty;

			base.OnApplyTemplate();
			this._isLoaded = true;

			this._elementCloseButton = this.GetTemplateChild<Button>(CloseButtonElementName, false, ref errors);
			this._elementHeaderPresenter = this.GetTemplateChild<ContentPresenter>(HeaderPresenterElementName, false, ref errors);
			if (this._elementHeaderPresenter != null)
				this.InitializeHeaderPresenterPart();
			this._elementPinButton = this.GetTemplateChild<Button>(PinButtonElementName, false, ref errors);
			if (this._elementPinButton != null)
				this.InitializePinButtonPart();
			this._elementUnpinButton = this.GetTemplateChild<Button>(UnpinButtonElementName, false, ref errors);
			if (this._elementUnpinButton != null)
				this.InitializeUnpinButtonPart();
			this._elementStackPanelPinButtons = this.GetTemplateChild<FrameworkElement>(StackPanelPinButtonsElementName, false, ref errors);
			if (this._elementStackPanelPinButtons != null)
				this.InitializeStackPanelPinButtonsPart();
			this._elementC1TabItemPresenter = this.GetTemplateChild<C1TabItemPresenter>(C1TabItemPresenterElementName, true, ref errors);

			if (!String.IsNullOrEmpty(errors))
			{
				this._isLoaded = false;
				if (this.Template != null && !PlatformIndependent.IsInDesignMode(this))
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
						"Template cannot be applied to C1TabItem.\nDetails: {0}", errors));
				}
			}
			else
			{
				this.ChangeVisualStatePinMode(false);
				this.ChangeVisualStateCommon(false);
				this.OnAfterApplyTemplate();
			}
		}

		/// <summary>
		/// Looks up a named part and lets ApplyTemplateHelper add a message to errors when the part
		/// is missing or of the wrong type. The result is null unless the part exists and is a T.
		/// </summary>
		private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
		{
			DependencyObject child = base.GetTemplateChild(childName);

			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, child, required, ref errors);

			return child as T;
		}

		private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
		{
			var resource = root.Resources[resourceName];
			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
			return resource as T;
		}

		private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
		{
			return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
		}
		#endregion GetTemplateChild

		#region PinButtonTemplatePart
		/// <summary>
		/// Clicking pin sets ActualPinMode, whose change callback moves the item into the pinned
		/// block.
		/// </summary>
		private void InitializePinButtonPart()
		{
			_elementPinButton.Click += (s, a) =>
			{
				this.ActualPinMode = PinMode.Pinned;
			};
		}

		/// <summary>
		/// Clicking unpin sets ActualPinMode to Unpinned, which moves the item to the last pinned
		/// slot just before the pinned count is recomputed.
		/// </summary>
		private void InitializeUnpinButtonPart()
		{
			_elementUnpinButton.Click += (s, a) =>
			{
				this.ActualPinMode = PinMode.Unpinned;
			};
		}
		#endregion

		#region StackPanelPinButtonsTemplatePart
		private void InitializeStackPanelPinButtonsPart()
		{
			this.UpdateStackPanelPinButtonsVisibility();
		}

		/// <summary>
		/// The pin buttons panel shows only when CanUserPin is set. Nothing changes while the item
		/// has no parent or the panel part is missing.
		/// </summary>
		internal void UpdateStackPanelPinButtonsVisibility()
		{
			if (this.TabControlParent == null)
			{
				return;
			}

			if (this._elementStackPanelPinButtons != null)
			{
				if (this.CanUserPin)
				{
					this._elementStackPanelPinButtons.Visibility = Visibility.Visible;
				}
				else
				{
					this._elementStackPanelPinButtons.Visibility = Visibility.Collapsed;
				}
			}
		}

		#endregion

		#region Visual States
		/// <summary>
		/// Goes to exactly one of Pinned or Unpinned, chosen by ActualPinMode.
		/// </summary>
		protected void ChangeVisualStatePinMode(bool useTransitions)
		{
			if (this.ActualPinMode == PinMode.Unpinned)
			{
				VisualStateHelper.GoToState(this, "Unpinned", useTransitions);
			}
			if (this.ActualPinMode == PinMode.Pinned)
			{
				VisualStateHelper.GoToState(this, "Pinned", useTransitions);
			}
		}

		/// <summary>
		/// A disabled item ends in Disabled. An enabled one first goes to MouseOver and then to
		/// Normal unless IsMouseOver or ForceMouseOver is set, so the later call decides the final
		/// state.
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
			if (this.IsEnabled && !this.IsMouseOver && !this.ForceMouseOver)
			{
				VisualStateHelper.GoToState(this, "Normal", useTransitions);
			}
		}
		#endregion
	}
}
