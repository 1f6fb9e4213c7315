/*
 * Generates and configures the C1RadialMenuItem containers that show a radial menu's items. The
 * owning menu is found lazily by walking up the visual tree, unless it is assigned internally.
 * Items that are already C1RadialMenuItem act as their own containers, and any other item gets a
 * new one. When a container is prepared it is tied to the menu and current parent item, bound to
 * the menu's font, brush, template, border, opacity, icon and enabled properties, registered with
 * its check group and given a fresh C1RadialMenuItemBehavior. Clearing a container undoes the
 * group registration.
 */
namespace C1.Xaml.SpreadSheet {
	using C1.Xaml.Extensions;

	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Markup;

	public class C1RadialMenuItemsPresenter : ItemsControl
	{
		private C1RadialMenu _menu;

		public C1RadialMenuItemsPresenter()
		{
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
		}

		/// <summary>
		/// The parent lookup is cached once it finds a menu. While it returns null, every get walks
		/// the tree again.
		/// </summary>
		public C1RadialMenu Menu
		{
			get
			{
				if (this._menu == null)
					this._menu = VTreeHelper.GetParentOfType(this, typeof(C1RadialMenu)) as C1RadialMenu;
				return this._menu;
			}
			internal set
			{
				this._menu = value;
			}
		}

		/// <summary>
		/// A local null DataContext stops the item from inheriting the presenter's data context.
		/// Only Menu is set here, and ParentItem is assigned later during preparation.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			if (item is C1RadialMenuItem)
			{
                ((C1RadialMenuItem)item).DataContext = null;
                ((C1RadialMenuItem)item).Menu = Menu;
				return true;
			}
			return false;
		}
		/// <summary>
		/// ParentItem takes whatever Menu.CurrentItem is when the container is created.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			return new C1RadialMenuItem
			{
				Menu = Menu,
				ParentItem = Menu.CurrentItem
			};
		}
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			var itemContainer = element as C1RadialMenuItem;
			if (itemContainer != null)
			{
				// Menu and ParentItem are assigned again here so that items acting as their own
				// containers also get a parent. The bindings below follow the menu's live values,
				// so changing a menu property restyles every item.
				base.PrepareContainerForItemOverride(element, item);
				itemContainer.Menu = Menu;
				itemContainer.ParentItem = Menu.CurrentItem;
				// Settings for native and non-native items bindings
				itemContainer.SetBinding(FontFamilyProperty, Menu, m => m.FontFamily);
				itemContainer.SetBinding(FontSizeProperty, Menu, m => m.FontSize);
				itemContainer.SetBinding(FontStretchProperty, Menu, m => m.FontStretch);
				itemContainer.SetBinding(FontStyleProperty, Menu, m => m.FontStyle);
				itemContainer.SetBinding(FontWeightProperty, Menu, m => m.FontWeight);
				itemContainer.SetBinding(BackgroundProperty, Menu, m => m.Background);
				itemContainer.SetBinding(ForegroundProperty, Menu, m => m.Foreground);

				itemContainer.SetBinding(C1RadialMenuItem.HeaderTemplateProperty, Menu, m => m.ItemTemplate);
				// Native item settings
				itemContainer.SetBinding(C1RadialMenuItem.HeaderBackgroundProperty, Menu, m => m.Background);
				itemContainer.SetBinding(C1RadialMenuItem.HeaderForegroundProperty, Menu, m => m.Foreground);
				itemContainer.SetBinding(C1RadialMenuItem.ExpandAreaThicknessProperty, Menu, m => m.ExpandAreaThickness);
				itemContainer.SetBinding(C1RadialMenuItem.BorderBrushProperty, Menu, m => m.BorderBrush);
				itemContainer.SetBinding(C1RadialMenuItem.BorderThicknessProperty, Menu, m => m.BorderThickness);
				itemContainer.SetBinding(OpacityProperty, Menu, m => m.Opacity);

				itemContainer.SetBinding(C1RadialMenuItem.AccentBrushProperty, Menu, m => m.AccentBrush);
				itemContainer.SetBinding(C1RadialMenuItem.IconStyleProperty, Menu, m => m.ItemIconStyle);
				itemContainer.SetBinding(C1RadialMenuItem.IconSizeProperty, Menu, m => m.IconSize);
				// Item enabled state follows the menu unless the item is declared disabled, which
				// also drives which items keyboard navigation may land on.
				if (!Equals(itemContainer.ReadLocalValue(C1RadialMenuItem.IsEnabledProperty), false))
					itemContainer.SetBinding(C1RadialMenuItem.IsEnabledProperty, Menu, m => m.IsEnabled);

                // Registers the item's group by passing an empty old name and the current group
                // name. ClearContainerForItemOverride makes the reverse call, so each prepared
                // container's registration is later removed.
                itemContainer.UpdateGroupChecks(string.Empty, itemContainer.GroupName);
                // A new behavior is created on every preparation and replaces any earlier one on a
                // reused container.
                itemContainer.MenuBehavior = new C1RadialMenuItemBehavior(itemContainer);
            }
        }
		/// <summary>
		/// Group removal is skipped in design mode, and the base cleanup always runs first.
		/// </summary>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			base.ClearContainerForItemOverride(element, item);
			var itemContainer = element as C1RadialMenuItem;
			if (itemContainer != null && !PlatformIndependent.IsInDesignMode(this))
				itemContainer.UpdateGroupChecks(itemContainer.GroupName, string.Empty);
		}
			}
}
