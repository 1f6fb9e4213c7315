/*
 * Turns keyboard and pointer input on one radial menu item into navigation and menu actions.
 * HandleKey maps arrow, Home and End keys to another item. It finds that item by asking the menu's
 * current item presenter for its C1RadialMenuItem containers, then scanning them with wrap-around
 * for an item that is enabled and has content. The pointer handlers show and hide the menu's tip
 * and open a submenu on release. The behavior stores only its item and reaches the menu and
 * containers through MenuItem.Menu on every call, so it sees whatever items are presented at that
 * moment.
 */
namespace C1.Xaml.SpreadSheet {
	using System;
	using System.Collections.Generic;

	using Windows.System;
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Input;

	internal class C1RadialMenuItemBehavior {
		#region Constructor
		public C1RadialMenuItem MenuItem
		{
			get;
			set;
		}

		public C1RadialMenuItemBehavior(C1RadialMenuItem item)
		{
			if (item == null) { throw new ArgumentNullException("item"); }
			MenuItem = item;
		}
		#endregion

		#region Key Handling
		/// <summary>
		/// Right and Down move forward, Left and Up move back. Any other key leaves result null, so
		/// the caller gets null rather than the current item.
		/// </summary>
		public virtual C1RadialMenuItem HandleKey(VirtualKey key)
		{
			C1RadialMenuItem result = null;
			switch (key)
			{
				case VirtualKey.Right:
				case VirtualKey.Down:
					result = GetNextItem();
					break;
				case VirtualKey.Left:
				case VirtualKey.Up:
					result = GetPrevItem();
					break;
				case VirtualKey.Home:
					result = GetFirstItem();
					break;
				case VirtualKey.End:
					result = GetLastItem();
					break;
			}
			return result;
		}
		#endregion

		#region Mouse Handling
		public void OnPointerEntered(object sender, PointerRoutedEventArgs e)
		{
			MenuItem.Menu.ShowTip(MenuItem);
		}

		public void OnPointerExited(object sender, PointerRoutedEventArgs e)
		{
			MenuItem.Menu.HideTip();
		}

		/// <summary>
		/// A submenu opens only for an item with children that is not in ShowSelectedItem mode. The
		/// event is also marked handled for an item without content, which stops the release from
		/// bubbling further.
		/// </summary>
		public void OnPointerReleased(object sender, PointerRoutedEventArgs e)
		{
			if (MenuItem.HasItems && !MenuItem.ShowSelectedItem)
			{
				MenuItem.Menu.OpenSubmenu(MenuItem);
				if (e != null) { e.Handled = true; }
			}
			if (e != null && !MenuItem.HasContent)
			{
				e.Handled = true;
			}
		}
		#endregion

		#region Utils
		public C1RadialMenuItem GetNextItem()
		{
			C1RadialMenuItem result;
			var items = MenuItem.Menu._elementCurrentItemPresenter.GetContainers<C1RadialMenuItem>();
			// The start index wraps past the end. With 5 containers and Index 4 the scan starts at
			// 0. The modulo needs at least one container.
			result = GetNextEnabledItem(items, (MenuItem.Index + 1) % items.Count);
			// If no container is enabled with content, focus stays on the current item.
			return result ?? MenuItem;
		}
		
		public C1RadialMenuItem GetPrevItem()
		{
			C1RadialMenuItem result;
			var items = MenuItem.Menu._elementCurrentItemPresenter.GetContainers<C1RadialMenuItem>();
			// Index 0 wraps to the last container. With 5 containers the backward scan starts at
			// 4.
			result = GetPrevEnabledItem(items, MenuItem.Index == 0 ? items.Count - 1 : MenuItem.Index - 1);
			return result ?? MenuItem;
		}

		public C1RadialMenuItem GetFirstItem()
		{
			var items = MenuItem.Menu._elementCurrentItemPresenter.GetContainers<C1RadialMenuItem>();
			// Unlike next/previous, this returns null when no container qualifies.
			return GetNextEnabledItem(items, 0);
		}

		public C1RadialMenuItem GetLastItem()
		{
			var items = MenuItem.Menu._elementCurrentItemPresenter.GetContainers<C1RadialMenuItem>();
			return GetPrevEnabledItem(items, items.Count - 1);
		}

		/// <summary>
		/// Scans forward from start to the end, then from 0 up to start - 1, and returns the first
		/// item that is both enabled and has content. With 5 items, start 3 and items 3 and 4
		/// disabled, it checks 3, 4, 0 and returns 0 if that item qualifies. A negative start is
		/// clamped to 0 and the second loop then does nothing.
		/// </summary>
		public C1RadialMenuItem GetNextEnabledItem(IList<C1RadialMenuItem> items, int start)
	{
		for (int index = Math.Max(start, 0); index < items.Count; index++)
		{
				C1RadialMenuItem item = items[index];
				if (item.IsEnabled && item.HasContent)
			{
				return item;
			}
		}
		for (int index = 0; index < start; index++)
		{
				C1RadialMenuItem item = items[index];
				if (item.IsEnabled && item.HasContent)
			{
				return item;
			}
		}
		return null;
	}
		/// <summary>
		/// Mirror of GetNextEnabledItem. It scans down from start to 0, then from the last index
		/// down to start + 1. With 5 items and start 1 the order is 1, 0, 4, 3, 2. A start past the
		/// end is clamped to the last index.
		/// </summary>
		public C1RadialMenuItem GetPrevEnabledItem(IList<C1RadialMenuItem> items, int start)
	{
		for (int index = Math.Min(start, items.Count - 1); index >= 0; index--)
		{
				C1RadialMenuItem item = items[index];
				if (item.IsEnabled && item.HasContent)
			{
				return item;
			}
		}
		for (int index = items.Count - 1; index > start; index--)
		{
				C1RadialMenuItem item = items[index];
				if (item.IsEnabled && item.HasContent)
			{
				return item;
			}
		}
		return null;
	}

		#endregion
	}
}
