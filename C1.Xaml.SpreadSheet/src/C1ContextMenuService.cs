namespace C1.Xaml.SpreadSheet
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Windows.Foundation;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Animation;

    /// <summary>
    /// Represents the service that allows user setup <see cref="IC1ContextMenu"/>.
    /// </summary>
    public static class C1ContextMenuService
    {
        /// <summary>
        /// Identifies the ContextMenu dependency property.
        /// </summary>
        public static readonly DependencyProperty ContextMenuProperty = 
            DependencyProperty.RegisterAttached("ContextMenu", 
            typeof(IC1ContextMenu), typeof(C1ContextMenuService), 
            new PropertyMetadata(null, OnContextMenuPropertyChanged));

        /// <summary>
        /// Holds the menu actually wired to the owner's events; ContextMenuProperty is only the
        /// public value, and the handlers read this one.
        /// </summary>
        internal static readonly DependencyProperty ContextMenuObjectProperty =
            DependencyProperty.RegisterAttached("ContextMenuObject",
            typeof(IC1ContextMenu), typeof(C1ContextMenuService),
            null);

        /// <summary>
        /// Identifies the MenuOpenMode dependency property.
        /// </summary>
        public static readonly DependencyProperty MenuOpenModeProperty =
            DependencyProperty.RegisterAttached("MenuOpenMode",
            typeof(ContextMenuOpenMode), typeof(C1ContextMenuService),
            new PropertyMetadata(ContextMenuOpenMode.RightTapped, OnMenuOpenModeChanged));

        /// <summary>
        /// Identifies the ShowHoldingIndicator dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowHoldingIndicatorProperty =
            DependencyProperty.RegisterAttached("ShowHoldingIndicator",
            typeof(bool), typeof(C1ContextMenuService),
            new PropertyMetadata(true, OnMenuOpenModeChanged));

        /// <summary>
        /// Created per owner when it loads; the holding and pointer handlers read it, and do
        /// nothing while it is unset.
        /// </summary>
        internal static readonly DependencyProperty HoldingPlaceholderObjectProperty =
            DependencyProperty.RegisterAttached("HoldingPlaceholderObject",
            typeof(HoldIndicator), typeof(C1ContextMenuService),
            null);

        /// <summary>
        /// Gets the context menu object associated with the specifed object.
        /// </summary>
        /// <param name="element">The element to get the context menu for.</param>
        /// <returns>The context menu object, or null if none was set before.</returns>
        public static IC1ContextMenu GetContextMenu(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return (IC1ContextMenu)element.GetValue(ContextMenuProperty);
        }

        /// <summary>
        /// Sets the context menu object associated with the specified object. The context menu is shown when the user right
        /// clicks over the element in the UI that corresponds with the specified object object. 
        /// </summary>
        /// <param name="element">The element to associate the context menu with.</param>
        /// <param name="value">The context menu object.</param>
        public static void SetContextMenu(DependencyObject element, IC1ContextMenu value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            element.SetValue(ContextMenuProperty, value);
        }

        /// <summary>
        /// Gets specifies how the context menu will be shown.
        /// </summary>
        /// <param name="obj">The owner element.</param>
        /// <returns>Specifies how the ContextMenu will be shown.</returns>
        public static ContextMenuOpenMode GetMenuOpenMode(DependencyObject obj)
        {
            return (ContextMenuOpenMode)obj.GetValue(MenuOpenModeProperty);
        }

        /// <summary>
        /// Sets specifies how the context menu will be shown.
        /// </summary>
        /// <param name="obj">The owner element.</param>
        /// <param name="value">Specifies how the ContextMenu will behavior.</param>
        public static void SetMenuOpenMode(DependencyObject obj, ContextMenuOpenMode value)
        {
            obj.SetValue(MenuOpenModeProperty, value);
        }

        /// <summary>
        /// Shared by MenuOpenMode and ShowHoldingIndicator: both decide which events get
        /// subscribed, so a change detaches every handler and, when a context menu is set, attaches
        /// them again from the current values.
        /// </summary>
        private static void OnMenuOpenModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement uie = (UIElement)d;
            UnregisterContextMenu(uie);
            IC1ContextMenu menu = uie.GetValue(ContextMenuProperty) as IC1ContextMenu;
            if (menu != null)
            {
                RegisterContextMenu(uie, menu);
            }
        }

        /// <summary>
        /// Gets whether show holding indicator when the owner element has holding interaction.
        /// </summary>
        /// <param name="obj">The owner element.</param>
        /// <returns>
        /// true if the context menu service will show the holding indicator; 
        /// false if the context menu service will not show holding indicator.
        /// </returns>
        public static bool GetShowHoldingIndicator(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowHoldingIndicatorProperty);
        }

        /// <summary>
        /// Sets whether show holding indicator when the element has holding interaction.
        /// </summary>
        /// <param name="obj">The owner element.</param>
        /// <param name="value">
        /// true to have the context menu service show the holiding indicator; 
        /// false to have the context menu service does not show holiding indicator.
        /// </param>
        public static void SetShowHoldingIndicator(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowHoldingIndicatorProperty, value);
        }

        /// <summary>
        /// Detaching before attaching keeps a menu swap from leaving both sets of handlers
        /// subscribed. Setting null only detaches, and ContextMenuObjectProperty keeps the old
        /// menu.
        /// </summary>
        private static void OnContextMenuPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement owner = (UIElement)d;
            IC1ContextMenu menu = e.NewValue as IC1ContextMenu;

            if (e.OldValue != null)
            {
                UnregisterContextMenu(owner);
            }
            if (menu != null)
            {
                RegisterContextMenu(owner, menu);
            }
        }

        /// <summary>
        /// A popup or menu must be in the visual tree to show. It goes into the first panel found:
        /// the target itself, then its descendants, then its ancestors. An element that already has
        /// a parent is left where it is.
        /// </summary>
        private static void InsertElementIntoVisualTree(object sender, RoutedEventArgs e, FrameworkElement menu)
        {
            FrameworkElement fe = menu;
            FrameworkElement target = sender as FrameworkElement;
            if (VisualTreeHelper.GetParent(fe) == null && target != null)
            {
                Panel panel = target as Panel;
                if (panel == null)
                {
                    panel = target.GetAllChildren<Panel>().FirstOrDefault();
                }
                if (panel == null)
                {
                    IList<FrameworkElement> parents = target.GetAllParents();
                    panel = parents.FirstOrDefault(fs => fs is Panel) as Panel;
                }
                if (panel != null)
                {
                    // A failed insertion is ignored, so that owner gets no menu or indicator and
                    // no error is raised.
                    try
                    {
                        panel.Children.Add(fe);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Only one of RightTapped and Tapped is subscribed, chosen by MenuOpenMode. The holding
        /// indicator handlers are added only when ShowHoldingIndicator is true.
        /// </summary>
        private static void RegisterContextMenu(UIElement owner, IC1ContextMenu menu)
        {
            ContextMenuOpenMode openMode =(ContextMenuOpenMode)owner.GetValue(MenuOpenModeProperty);
            if (openMode == ContextMenuOpenMode.RightTapped)
            {
                owner.RightTapped += owner_RightTapped;
            }
            else
            {
                owner.Tapped += owner_Tapped;
            }

            if ((bool)owner.GetValue(ShowHoldingIndicatorProperty))
            {
                owner.Holding += owner_Holding;
                owner.PointerPressed += owner_PointerPressed;
            }

            owner.SetValue(ContextMenuObjectProperty, menu);
            FrameworkElement fse = owner as FrameworkElement;
            
            if (fse != null && menu != null)
            {
                menu.PlacementTarget = fse;
                // The indicator and menu are inserted on every Loaded, so an element that is
                // unloaded and loaded again gets a fresh HoldIndicator. Each call to this method
                // adds one more Loaded handler.
                fse.Loaded += (s, e) =>
                    {
                        HoldIndicator holder = new HoldIndicator();
                        owner.SetValue(HoldingPlaceholderObjectProperty, holder);
                        InsertElementIntoVisualTree(s, e, holder.Popup);
                        InsertElementIntoVisualTree(s, e, (FrameworkElement)menu);
                    };
            }
        }

        private static void UnregisterContextMenu(UIElement owner)
        {
            // Removal happens only when a menu was registered before. Removing a handler that was
            // never added is harmless, so all four are removed whatever the mode.
            if (owner.GetValue(ContextMenuObjectProperty) != null)
            {
                owner.RightTapped -= owner_RightTapped;
                owner.Tapped -= owner_Tapped;

                owner.Holding -= owner_Holding;
                owner.PointerPressed -= owner_PointerPressed;
            }
        }

        /// <summary>
        /// Handled is set only when the menu is a C1ContextMenu; other IC1ContextMenu
        /// implementations are still shown, but the event keeps routing.
        /// </summary>
        private static void owner_RightTapped(object sender, RightTappedRoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            C1ContextMenu menu = element.GetValue(ContextMenuObjectProperty) as C1ContextMenu;
            if (menu != null)
            {
                e.Handled = true;
            }
            // The point is relative to the owner, for example (120, 40) from its top-left corner,
            // and is passed on to Show as is.
            Point position = ((e == null) || (element == null)) ? new Point() : e.GetPosition(element);
            ShowContextMenu(element, position);
        }

        private static void ShowContextMenu(FrameworkElement element, Point position)
        {
            // An owner that is detached or has no parent shows nothing, because the menu has been
            // inserted beside it in the tree.
            if (element != null && VisualTreeHelper.GetParent(element) != null && element.IsInVisualTree())
            {
                IC1ContextMenu menu = element.GetValue(ContextMenuObjectProperty) as IC1ContextMenu;
                if (menu != null)
                {
                    menu.Show(element, position);
                }
            }
        }

        private static void owner_Tapped(object sender, TappedRoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            C1ContextMenu menu = element.GetValue(ContextMenuObjectProperty) as C1ContextMenu;
            if (menu != null)
            {
                // The event is left unhandled only when the menu is disabled and already open.
                if (menu.IsEnabled || !menu.IsOpen)
                {
                    e.Handled = true;
                }
            }
            Point position = ((e == null) || (element == null)) ? new Point() : e.GetPosition(element);
            ShowContextMenu(element, position);
        }

        private static void owner_Holding(object sender, HoldingRoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            HoldIndicator holder = element.GetValue(HoldingPlaceholderObjectProperty) as HoldIndicator;
            if (holder != null)
            {
                // Any state other than Started, whether Completed or Canceled, hides the ring.
                if (e.HoldingState == Windows.UI.Input.HoldingState.Started)
                {
                    Point position = ((e == null) || (element == null)) ? new Point() : e.GetPosition(element);
                    UpdatePopupLocation(element, position, holder.Popup);
                    holder.Show();
                }
                else
                {
                    holder.Hide();
                }
            }
        }

        /// <summary>
        /// Resetting the offsets and transform first lets the popup's own root position be
        /// measured. The translate cancels that position so the offsets count from the root's
        /// origin. The ring is 90 px wide, so subtracting 45 centres it on the touch point; a touch
        /// at (100, 60) inside an owner at (200, 300) gives offsets (255, 315).
        /// </summary>
        private static void UpdatePopupLocation(FrameworkElement placementTarget, Point offset, Popup popup)
        {
            popup.VerticalOffset = popup.HorizontalOffset = 0;
            popup.RenderTransform = null;

            Point innerLocation = popup.C1TransformToVisual(popup.C1GetRootVisual()).TransformPoint(new Point());
            popup.RenderTransform = new TranslateTransform() { X = -innerLocation.X, Y = -innerLocation.Y };

            Point outerLocation = placementTarget.C1TransformToVisual(popup.C1GetRootVisual()).TransformPoint(new Point());
            popup.HorizontalOffset = offset.X + outerLocation.X - 45;
            popup.VerticalOffset = offset.Y + outerLocation.Y - 45;
        }

        /// <summary>
        /// A new press hides any ring left over from an earlier hold.
        /// </summary>
        private static void owner_PointerPressed(object sender, PointerRoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            HoldIndicator holder = element.GetValue(HoldingPlaceholderObjectProperty) as HoldIndicator;
            if (holder != null)
            {
                holder.Hide();
            }
        }
    }
}
