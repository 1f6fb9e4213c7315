/*
 * Provides a context menu on top of C1Menu that shows its items in a template Popup and places the
 * template's main panel on a canvas that covers the whole window. Show raises the cancelable
 * Opening event and, if the control has no parent yet, hosts it in a nearby Panel or a new Popup.
 * It then opens the popup, positions it through UpdateMenuLocation, attaches events, takes focus
 * and raises Opened. The menu closes through CloseMenu (cancelable Closing, then Closed), through
 * Hide, through taps that reach AutoCloseCtxMenu, or when focus leaves the menu. Positioning turns
 * an offset relative to PlacementTarget into window coordinates, mirrors it for right-to-left
 * layouts and can try other anchor corners so the panel stays inside the window. Nothing that
 * touches the popup or the panels runs until OnApplyTemplate has found all three parts and set
 * _isLoaded.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Windows.Foundation;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents a ContextMenu which inherits from <see cref="C1Menu"/>.
    /// </summary>
    [TemplatePart(Name = C1ContextMenu.MainPanelElementName, Type = typeof(global::Windows.UI.Xaml.Controls.Grid))]
    [TemplatePart(Name = C1ContextMenu.PositioningPanelElementName, Type = typeof(global::Windows.UI.Xaml.Controls.Canvas))]
    [TemplatePart(Name = C1ContextMenu.ContextMenuPopupElementName, Type = typeof(global::Windows.UI.Xaml.Controls.Primitives.Popup))]
    public partial class C1ContextMenu : global::C1.Xaml.SpreadSheet.C1Menu, IC1ContextMenu
    {
        /// <summary>
        /// While true, the next OnLayoutUpdated call re-runs UpdateMenuLocation with the stored
        /// target and offset, then clears the flag. It starts true so the first layout pass
        /// positions the menu. UpdateOffset sets it again when the main panel still measures 0 x 0
        /// while the popup is open.
        /// </summary>
        private bool _needUpdatemenuLocation = true;
        /// <summary>Occurs when the <see cref="Offset"/> property changes.</summary>
        public event global::System.EventHandler OffsetChanged;
        /// <summary>
        /// Occurs when the context menu or one of its inner submenus is closing.
        /// </summary>
        public event global::System.EventHandler<global::System.ComponentModel.CancelEventArgs> Closing;
        /// <summary>
        /// Occurs when the context menu or one of its inner submenus is opening.
        /// </summary>
        public event global::System.EventHandler<global::System.ComponentModel.CancelEventArgs> Opening;
        /// <summary>
        /// Occurs when the context menu is opened.
        /// </summary>
        public event global::System.EventHandler Opened;
        /// <summary>
        /// Occurs when the context menu is closed.
        /// </summary>
        public event global::System.EventHandler Closed;

        #region Initializing and AutoCloseCtxMenu

        /// <summary>
        /// Forces left-to-right flow on the popup and starts it closed. Right-to-left placement is
        /// handled by the transform and the X mirroring in UpdateMenuLocation.
        /// </summary>
        private void InitializeContextMenuPopupPart()
        {
            _elementContextMenuPopup.FlowDirection = global::Windows.UI.Xaml.FlowDirection.LeftToRight;
            _elementContextMenuPopup.IsOpen = false;
        }

        private void InitializePositioningPanelPart()
        {
            // A transparent brush makes the full-window canvas hit-testable, so taps outside the
            // menu reach the canvas's Tapped and RightTapped handlers. With AutoClose off, a null
            // background lets that input pass through to the content below.
            _elementPositioningPanel.Background = AutoClose ? new global::Windows.UI.Xaml.Media.SolidColorBrush(global::Windows.UI.Colors.Transparent) : null;
        }

        private void AutoCloseCtxMenu()
        {
            // Handlers of OnAutoClosing can veto the close through args.Cancel. _isAutoclosing is
            // true only while this method runs and is reset whether or not the close was
            // cancelled. Hide and OnAutoClosed run only when nobody cancelled.
            var args = new CancelEventArgs(false);
            _isAutoclosing = true;
            OnAutoClosing(args);

            if (!args.Cancel)
            {
                Hide();
                OnAutoClosed(new EventArgs());
            }
            _isAutoclosing = false;
        }
        #endregion Initializing and AutoCloseCtxMenu

        #region Event methods
        /// <summary>
        /// Called when closed event is fired.
        /// </summary>
        /// <param name="e">The event data for the provided event.</param>
        protected virtual void OnClosed(EventArgs e)
        {
            // Copying the delegate to a local keeps a handler that unsubscribes between the check
            // and the call from causing a null invocation. The same pattern is used by the other
            // raise methods.
            var handler = Closed;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when opened event is fired.
        /// </summary>
        /// <param name="e">The event data for the provided event.</param>
        protected virtual void OnOpened(EventArgs e)
        {
            // Raised by Show only after the popup is open, positioned and focused.
            var handler = Opened;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when closing event is fired.
        /// </summary>
        /// <param name="e">The event data for the provided event.</param>
        protected virtual void OnClosing(CancelEventArgs e)
        {
            // Raised by CloseMenu before anything changes; setting Cancel leaves the menu open and
            // skips Closed.
            var handler = Closing;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when opening event is fired.
        /// </summary>
        /// <param name="e">The event data for the provided event.</param>
        protected virtual void OnOpening(CancelEventArgs e)
        {
            // Raised by Show after PlacementTarget has been set but before the control is put into
            // the tree. Setting Cancel aborts the whole show, although PlacementTarget stays
            // assigned.
            var handler = Opening;

            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion Event methods

        private void OnOffsetChanged(Point previousOffset)
        {
            // OffsetChanged fires only for a real change of X or Y. Assigning the same point
            // raises nothing.
            if ((previousOffset != Offset) && (OffsetChanged != null))
            {
                OffsetChanged(this, new EventArgs());
            }
        }

        #region Events' handlers
        /// <summary>
        /// Handles a right-tap while the menu is open: a tap on PlacementTarget moves the menu to
        /// that point, and a tap elsewhere outside the menu tries to auto-close it. Any exception
        /// in this path is swallowed, so a failed hit test leaves the menu as it was.
        /// </summary>
        private void _elementPositioningPanel_RightTapped(global::System.Object sender, global::Windows.UI.Xaml.Input.RightTappedRoutedEventArgs e)
        {
            // CloseMenu and Hide set _isMousePosDirty. While it is set, a right-tap with the popup
            // open only clears the flag, so that tap neither moves nor closes the menu.
            if (!_isMousePosDirty)
            {
                try
                {
                    if ((e.OriginalSource != null) && (e.OriginalSource is FrameworkElement))
                    {
                        // A right-tap whose source lies inside the main panel belongs to the
                        // menu's own items and is ignored here.
                        var parents = (e.OriginalSource as FrameworkElement).GetParents(true);
                        if (parents.Contains(_elementMainPanel))
                            return;
                    }

                    // The tap point is hit-tested in window coordinates. Only a tap landing on an
                    // element set that includes PlacementTarget moves the menu; every other
                    // outside tap goes to the cancelable auto-close.
                    if (_root.HitTestProjectionWorkaround(e.GetPosition(_root)).Contains(PlacementTarget))
                    {
                        var position = e == null ? default(global::Windows.Foundation.Point) : e.GetPosition(PlacementTarget);
                        // Each top-level item gets OnSubmenuClosing with itself as the source, so
                        // submenus opened at the old position close before the menu moves.
                        foreach (var menuItem in MenuItems)
                        {
                            menuItem.OnSubmenuClosing(new CancelSourceEventArgs() { Source = menuItem, Cancel = false });
                        }

                        HighlightedItem = null;
                        // UpdateMenuLocation stores the target and _offset for later resizes.
                        // Assigning Offset afterwards raises OffsetChanged when the point differs.
                        UpdateMenuLocation(PlacementTarget, position);
                        Offset = position;
                    }
                    else
                    {
                        AutoCloseCtxMenu();
                    }
                }
                catch { }
            }
            else if (_elementContextMenuPopup.IsOpen)
            {
                // Consumes the flag left by a close, so the following right-tap is handled
                // normally.
                _isMousePosDirty = false;
            }
        }

        /// <summary>
        /// Outside design mode, the window content becomes _root, the coordinate space for all
        /// positioning. The positioning canvas is stretched to the root's current size so it covers
        /// the whole window.
        /// </summary>
        void OnAfterApplyTemplate()
        {
            if (!PlatformIndependent.IsInDesignMode(this))
            {
                _root = global::Windows.UI.Xaml.Window.Current.Content as global::Windows.UI.Xaml.FrameworkElement;
                _elementPositioningPanel.Width = _root.ActualWidth;
                _elementPositioningPanel.Height = _root.ActualHeight;
            }
        }

        void OnPlacementTargetChanged(global::Windows.UI.Xaml.FrameworkElement oldValue)
        {
        }

        /// <summary>
        /// Applies the same background rule as InitializePositioningPanelPart. It only does so once
        /// the template has loaded, because _elementPositioningPanel is null before then.
        /// </summary>
        protected override void OnAutoCloseChanged(bool oldValue)
        {
            if (_isLoaded)
                _elementPositioningPanel.Background = AutoClose ? new global::Windows.UI.Xaml.Media.SolidColorBrush(global::Windows.UI.Colors.Transparent) : null;
        }

#endregion Events' handlers

        /// <summary>
        /// Only acts while the popup is open, and the base class handles the key first. If nothing
        /// is highlighted afterwards, Down highlights the first item and Up the last. For example,
        /// with four items, Up highlights Items[3].
        /// </summary>
        internal override void OnKeyDown(global::C1.Xaml.SpreadSheet.C1KeyEventArgs e)
        {
            if ((_elementContextMenuPopup != null) && _elementContextMenuPopup.IsOpen)
            {
                base.OnKeyDown(e);
                if (HighlightedItem == null && HasItems)
                {
                    object item = null;
                    if (e.Key == VirtualKey.Down)
                    {
                        item = Items[0];
                    }
                    else if (e.Key == VirtualKey.Up)
                    {
                        item = Items[Items.Count - 1];
                    }

                    // The as cast yields null for any container that is not a C1MenuItem, and then
                    // nothing is highlighted.
                    var menuItem = GetContainer(item) as C1MenuItem;
                    if (menuItem != null)
                    {
                        menuItem.IsHighlighted = true;
                    }
                }
            }
        }

        /// <summary>
        /// False until the template has supplied the popup part, and false whenever that popup is
        /// closed.
        /// </summary>
        internal bool IsOpen
        {
            get { return (_elementContextMenuPopup != null) && _elementContextMenuPopup.IsOpen; }
        }

        /// <summary>
        /// Order matters here. Closing handlers may veto the close. Otherwise the base menu state
        /// is closed, _isMousePosDirty is set so the next right-tap is swallowed, the popup hides,
        /// handlers are detached, and Closed is raised last.
        /// </summary>
        internal override void CloseMenu()
        {
            var args = new CancelEventArgs() { Cancel = false };
            OnClosing(args);

            if (!args.Cancel)
            {
                base.CloseMenu();
                _isMousePosDirty = true;
                _elementContextMenuPopup.IsOpen = false;
                DetachEvents();
                OnClosed(new EventArgs());
            }
        }

        /// <summary>
        /// The override is empty, so the base auto-close area update does not run. Outside taps are
        /// handled through the positioning canvas instead.
        /// </summary>
        internal override void UpdateAutoCloseAreas()
        {
        }

        #region Focus events overriden methods
        /// <summary>
        /// Called before the <see cref="E:GotFocus"/> event occurs.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        internal override void OnGotFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Called before the <see cref="E:LostFocus"/> event occurs.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        /// <exclude/>
        internal override void OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Closes the menu when focus moves to nothing or to an element that BelongsToMenu
            // rejects. The IsOpen check keeps Closing from being raised for a menu that is already
            // closed.
            var focusedElement = FocusManager.GetFocusedElement() as FrameworkElement;
            if ((focusedElement == null) || !BelongsToMenu(focusedElement))
            {
                if (_elementContextMenuPopup.IsOpen)
                    CloseMenu();
            }
        }
        #endregion Focus events overriden methods

        /// <summary>
        /// Displays <see cref="C1ContextMenu"/>.
        /// </summary>
        /// <param name="placementTarget">The ContextMenu will appear relative to <paramref name="placementTarget"/></param>
        /// <param name="offset">Relative to <paramref name="placementTarget"/> it represents the position from there <see cref="C1ContextMenu"/> will appear</param>
        public void Show(FrameworkElement placementTarget, Point offset)
        {
            // Set before Opening so that handlers can read the target.
            PlacementTarget = placementTarget;
            var args = new CancelEventArgs() { Cancel = false };
            OnOpening(args);

            if (!args.Cancel)
            {
                // A control that is in neither the logical nor the visual tree cannot load its
                // template. The host is searched for in this order: the target itself if it is a
                // Panel, then its first descendant Panel, then its first ancestor Panel.
                if ((base.Parent == null) && (VisualTreeHelper.GetParent(this) == null))
                {

                    var parent = placementTarget ?? _root;

                    //Find directly children panel
                    Panel panel = parent as Panel;

                    //If not found, search the children panels
                    if (panel == null)
                        panel = parent.GetAllChildren<Panel>().FirstOrDefault();

                    //If not found, get parent panel 
                    if (panel == null)
                        panel = parent.GetAllParents().FirstOrDefault(fe => fe is Panel) as Panel;

                    if (panel != null)
                    {
                        try
                        {
                            // If adding the control to the panel throws, the panel is dropped and
                            // the new Popup below hosts the control instead.
                            panel.Children.Add(this);
                        }
                        catch
                        {
                            panel = null;
                        }
                    }
                    if (panel == null)
                    {
                        // The fallback Popup is kept only in a local variable, and it opens only
                        // when the control is Visible.
                        var popup = new Popup();
                        popup.Child = this;
                        popup.IsOpen = (Visibility == Visibility.Visible);
                    }
                    // Loading the template runs OnApplyTemplate, which finds the parts and sets
                    // _isLoaded. The block below depends on that.
                    ApplyTemplate();
                }

                // If the template failed (_isLoaded is false), nothing opens and Opened is not
                // raised, even though Opening already was.
                if (_isLoaded)
                {
                    if (this._needsInitialization)
                    {
                        this._needsInitialization = false;
                    }

                    // The popup opens only for a Visible control, and the main panel's hit testing
                    // follows the control's own IsHitTestVisible.
                    _elementContextMenuPopup.IsOpen = (Visibility == Visibility.Visible);
                    _elementMainPanel.IsHitTestVisible = (IsHitTestVisible);
                    UpdateMenuLocation(placementTarget, offset);
                    AttachEvents();
                    // Taking focus here lets a later loss of focus close the menu through
                    // OnLostFocus.
                    Focus(FocusState.Programmatic);
                    OnOpened(new EventArgs());
                }
            }
        }


        /// <summary>
        /// Closes the <see cref="C1ContextMenu"/>.
        /// </summary>
        public void Hide()
        {
            // Does nothing before the template loads. The base close runs without raising Closing.
            // If focus is inside the menu, the override CloseMenu also runs, with its Closing and
            // Closed events; otherwise only the dirty flag is set. The popup is closed and events
            // detached either way, even when a Closing handler cancelled.
            if (_isLoaded)
            {
                base.CloseMenu();
                var focusedElement = FocusManager.GetFocusedElement() as FrameworkElement;

                if (BelongsToMenu(focusedElement))
                {
                    CloseMenu();
                }
                else
                {
                    _isMousePosDirty = true;
                }
                _elementContextMenuPopup.IsOpen = false;
                DetachEvents();
            }
        }

        /// <summary>
        /// True when this control is right-to-left and its FrameworkElement parent is not, or when
        /// there is no such parent and this control is right-to-left. For example, a right-to-left
        /// menu in a left-to-right grid gives true, and the same menu in a right-to-left grid gives
        /// false.
        /// </summary>
        bool IsRigthToLeft
        {
            get
            {
                var p = this.Parent as FrameworkElement;
                if (p != null)
                    return ((p.FlowDirection != FlowDirection.RightToLeft) && (this.FlowDirection == FlowDirection.RightToLeft));
                else
                    return (this.FlowDirection == FlowDirection.RightToLeft);
            }
        }

        /// <summary>
        /// Places the main panel at offset, measured relative to placementTarget, or relative to
        /// _root when the target is null. When not loaded it only stores the target and offset, so
        /// a later resize or layout pass can place the menu.
        /// </summary>
        void UpdateMenuLocation(FrameworkElement placementTarget, global::Windows.Foundation.Point offset)
        {
            if (_isLoaded)
            {
                // menuToRoot is where this control's origin lies in the root. Translating the
                // popup by its negative moves the popup's origin onto the root's origin wherever
                // the control is hosted. In right-to-left flow the control's width is added back
                // because the x axis is mirrored.
                var menuToRoot = this.C1TransformToVisual(PlatformIndependent.C1GetRootVisual(this)).TransformPoint(new global::Windows.Foundation.Point(0, 0));
                if (this.FlowDirection == FlowDirection.RightToLeft)
                    _elementContextMenuPopup.RenderTransform = new global::Windows.UI.Xaml.Media.TranslateTransform() { X = (-menuToRoot.X + this.ActualWidth), Y = -menuToRoot.Y };
                else
                    _elementContextMenuPopup.RenderTransform = new global::Windows.UI.Xaml.Media.TranslateTransform() { X = -menuToRoot.X, Y = -menuToRoot.Y };

                var target = (placementTarget ?? _root);
                if (_root != null)
                {
                    _elementPositioningPanel.FlowDirection = this.FlowDirection;
                    _elementPositioningPanel.Width = _root.ActualWidth;
                    _elementPositioningPanel.Height = _root.ActualHeight;
                }
                // Example: with the target's origin at (100,50) in the root and an offset of
                // (10,20), intialOffset becomes (110,70) in root coordinates.
                var targetToRoot = target.C1TransformToVisual(_root).TransformPoint(new Point(0, 0));
                var intialOffset = new global::Windows.Foundation.Point(offset.X + targetToRoot.X, offset.Y + targetToRoot.Y);
                // With a root 800 wide, and continuing the example above: when IsRigthToLeft, X
                // becomes 800 - 110 = 690. When both this control and its parent are
                // right-to-left, X becomes 800 + 10 - 100 = 710.
                if (IsRigthToLeft)
                {
                    intialOffset.X = (_root.ActualWidth - intialOffset.X);
                }
                else if (this.FlowDirection == FlowDirection.RightToLeft)
                {
                    intialOffset.X = _root.ActualWidth + offset.X - targetToRoot.X;
                }
                if (DetectBoundaries)
                {
                    UpdateOffset(ref intialOffset);
                }

                // The main panel is a child of the positioning canvas, so these attached
                // properties set its final place.
                global::Windows.UI.Xaml.Controls.Canvas.SetTop(_elementMainPanel, intialOffset.Y);
                global::Windows.UI.Xaml.Controls.Canvas.SetLeft(_elementMainPanel, intialOffset.X);
            }
            // Stored even when the template has not loaded, so the size-change and layout handlers
            // can place the menu later.
            PlacementTarget = placementTarget;
            _offset = offset;
        }

        /// <summary>
        /// Prepares the specified element to display the specified item.
        /// </summary>
        /// <param name="element">Element used to display the specified item.</param>
        /// <param name="item">Specified item.</param>
        protected override void PrepareContainerForItemOverride(global::Windows.UI.Xaml.DependencyObject element, object item)
        {
            // After base preparation, every C1MenuItem container gets a new
            // C1ContextMenuItemBehavior bound to it. Other container types are left as the base
            // prepared them.
            base.PrepareContainerForItemOverride(element, item);

            var container = element as global::C1.Xaml.SpreadSheet.C1MenuItem;
            if (container != null)
            {
                container.MenuBehavior = new global::C1.Xaml.SpreadSheet.C1ContextMenuItemBehavior(container);
            }
        }

        #region DetachEvents
        /// <summary>
        /// Removes the handlers for root resize, own resize, taps on the target and canvas, and
        /// right-taps on the canvas. PlacementTarget is read at detach time, so changing it while
        /// the menu is open leaves the old target's Tapped handler in place.
        /// </summary>
        void DetachEvents()
        {
            if (_root != null)
            {
                _root.SizeChanged -= root_SizeChanged;
            }
            this.SizeChanged -= child_SizeChanged;
            if (PlacementTarget != null)
            {
                PlacementTarget.Tapped -= _elementPositioningPanel_Tapped;
            }
            _elementPositioningPanel.Tapped -= _elementPositioningPanel_Tapped;
            _elementPositioningPanel.RightTapped -= _elementPositioningPanel_RightTapped;
        }
        #endregion DetachEvents

        /// <summary>
        /// Taps that reach the positioning canvas, or PlacementTarget when wired, go through the
        /// cancelable auto-close.
        /// </summary>
        private void _elementPositioningPanel_Tapped(object sender, global::Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            AutoCloseCtxMenu();
        }

        /// <summary>
        /// Uses the stored _offset rather than the Offset property, so a change in the menu's own
        /// size re-places it at the same point relative to the target.
        /// </summary>
        private void child_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateMenuLocation(PlacementTarget, _offset);
        }

        /// <summary>
        /// When the window content is resized, the canvas size and the boundary fit are recomputed
        /// from the stored target and offset.
        /// </summary>
        private void root_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateMenuLocation(PlacementTarget, _offset);
        }

        /// <summary>
        /// Tries each candidate from GetPreferedLocations in order and stops at the first that fits
        /// inside the root. Example: offset (700,500), panel 150x200, root 800x600. TopLeft gives a
        /// right edge of 850, which is out; TopRight gives (550,500) with a bottom of 700, out;
        /// BottomLeft gives (700,300), out; BottomRight gives (550,300), which fits. If none fits,
        /// the last candidate tried is used. With _root null, the first candidate is taken.
        /// </summary>
        private void UpdateOffset(ref global::Windows.Foundation.Point offset)
        {
            var anchors = GetPreferedLocations();
            var updatedPoint = offset;
            var i = 0;
            var isOutOfBorders = false;

            do
            {
                var selectedAnchor = anchors[i];
                var size = _elementMainPanel.DesiredSize;

                // A 0 x 0 desired size while the popup is open means the panel has not been
                // measured yet, so a repositioning is requested for the next layout pass.
                if (size.Height == 0)
                {
                    if (_elementMainPanel.DesiredSize.Width == 0 && _elementContextMenuPopup.IsOpen)
                        _needUpdatemenuLocation = true;
                }

                updatedPoint = TestPosition(offset, _elementMainPanel.DesiredSize, selectedAnchor.MoveableElementAnchor);

                if (_root != null)
                    isOutOfBorders = IsOutOfBorders(updatedPoint, _elementMainPanel.DesiredSize, _root.ActualSize());

                i++;
            }
            while (isOutOfBorders && (i < anchors.Count));

            // Written back through ref, so the caller's intialOffset receives the chosen top-left
            // corner.
            offset.X = updatedPoint.X;
            offset.Y = updatedPoint.Y;
        }

        /// <summary>
        /// Returns a new list on each call, in the order the placements are tried. UpdateOffset
        /// reads the MoveableElementAnchor of each entry.
        /// </summary>
        private global::System.Collections.Generic.List<global::C1.Xaml.SpreadSheet.AnchorMatching> GetPreferedLocations()
        {
            return new global::System.Collections.Generic.List<global::C1.Xaml.SpreadSheet.AnchorMatching>()
            {
                new global::C1.Xaml.SpreadSheet.AnchorMatching()
                {
                    FixedElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.BottomLeft,
                    MoveableElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.TopLeft
                },
                new global::C1.Xaml.SpreadSheet.AnchorMatching()
                {
                    FixedElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.BottomRight,
                    MoveableElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.TopRight
                },
                new global::C1.Xaml.SpreadSheet.AnchorMatching()
                {
                    FixedElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.TopLeft,
                    MoveableElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.BottomLeft
                },
                new global::C1.Xaml.SpreadSheet.AnchorMatching()
                {
                    FixedElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.TopRight,
                    MoveableElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.BottomRight
                },
                new global::C1.Xaml.SpreadSheet.AnchorMatching()
                {
                    FixedElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.BottomLeft,
                    MoveableElementAnchor = global::C1.Xaml.SpreadSheet.Anchor.TopLeft
                }
            };
        }

        /// <summary>
        /// Turns the requested point into the panel's top-left corner for the given anchor corner.
        /// Right anchors subtract the width and bottom anchors subtract the height, with NaN
        /// counted as 0. Example: (700,500) with a 150x200 panel and BottomRight gives (550,300).
        /// Any exception yields (0,0).
        /// </summary>
        private Point TestPosition(Point offset, Size movableElementSize, Anchor movableElementAnchor)
        {
            try
            {
                var padding = new global::Windows.Foundation.Point();

                if ((movableElementAnchor == Anchor.TopRight) || (movableElementAnchor == Anchor.BottomRight))
                    padding.X += double.IsNaN(movableElementSize.Width) ? 0 : movableElementSize.Width;

                if ((movableElementAnchor == Anchor.BottomLeft) || (movableElementAnchor == Anchor.BottomRight))
                    padding.Y += double.IsNaN(movableElementSize.Height) ? 0 : movableElementSize.Height;

                return new Point(offset.X - padding.X, offset.Y - padding.Y);
            }
            catch (Exception)
            {
                return new Point(0, 0);
            }
        }

        private bool IsOutOfBorders(global::Windows.Foundation.Point location, global::Windows.Foundation.Size size, global::Windows.Foundation.Size borderSize)
        {
            // An edge lying exactly on the border still fits. For example, X 650 with width 150 in
            // a root 800 wide is inside.
            return ((location.X < 0) || (location.Y < 0) || ((location.X + size.Width) > borderSize.Width) || ((location.Y + size.Height) > (borderSize.Height)));
        }
        #region Events handling

        #region HighlightedBackground

        /// <summary>
        /// Gets or sets the Brush used by children menu items when they are selected.
        /// </summary>
        /// <value>The Brush used by children menu items when they are selected.</value>
        public Brush HighlightedBackground
        {
            get
            {
                return (Brush)this.GetValue(C1ContextMenu.HighlightedBackgroundProperty);
            }
            set
            {
                this.SetValue(C1ContextMenu.HighlightedBackgroundProperty, value);
            }
        }
        #endregion HighlightedBackground

        #region OpenedBackground

        /// <summary>
        /// Gets or sets the background for opened items.
        /// </summary>
        /// <value>The background for opened items.</value>
        public Brush OpenedBackground
        {
            get
            {
                return (Brush)this.GetValue(C1ContextMenu.OpenedBackgroundProperty);
            }
            set
            {
                this.SetValue(C1ContextMenu.OpenedBackgroundProperty, value);
            }
        }
        #endregion OpenedBackground
        #endregion Events handling

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="C1ContextMenu"/> class.
        /// </summary>
        public C1ContextMenu()
        {
            // The default style key selects the theme style whose template must provide the three
            // named parts that OnApplyTemplate requires.
            this.DefaultStyleKey = typeof(C1ContextMenu);
            SetCustomDefaultValues();
        }
        #endregion Constructors


        #region OnApplyTemplate

        /// <summary>
        /// Called when ControlTemplate is applied.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            // Accumulates a message for each required part that is missing or of the wrong type.
            // An empty string at the end means the template is complete.
            var errors = string.Empty;

            base.OnApplyTemplate();

            // Set before the parts are fetched and cleared below if any lookup reported an error.
            _isLoaded = true;
            _elementPositioningPanel = GetTemplateChild<global::Windows.UI.Xaml.Controls.Canvas>(C1ContextMenu.PositioningPanelElementName, true, ref errors);
            if (_elementPositioningPanel != null)
            {
                InitializePositioningPanelPart();
            }
            _elementMainPanel = GetTemplateChild<global::Windows.UI.Xaml.Controls.Grid>(C1ContextMenu.MainPanelElementName, true, ref errors);
            _elementContextMenuPopup = GetTemplateChild<global::Windows.UI.Xaml.Controls.Primitives.Popup>(C1ContextMenu.ContextMenuPopupElementName, true, ref errors);
            if (_elementContextMenuPopup != null)
            {
                InitializeContextMenuPopupPart();
            }

            // On any missing part, _isLoaded goes back to false, so Show, Hide and positioning all
            // skip their work. With no template at all, or in the designer, it returns quietly;
            // otherwise it throws with the collected details.
            if (!string.IsNullOrEmpty(errors))
            {
                _isLoaded = false;
                if (Template == null)
                    return;

                if (!PlatformIndependent.IsInDesignMode(this))
                    throw new InvalidOperationException(string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Template cannot be applied to C1ContextMenu.\nDetails: {0}", errors));
            }
            else
            {
                // Only reached when all three parts were found, so _root is set only for a
                // complete template.
                OnAfterApplyTemplate();
            }
        }

        /// <summary>
        /// The base lookup result is checked by ApplyTemplateHelper.VerifyTemplateChild, which gets
        /// errors by ref. The child is returned through an as cast, so the result is null when the
        /// part is missing or of another type.
        /// </summary>
        T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
        {
            var child = base.GetTemplateChild(childName);

            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, child, required, ref errors);

            return child as T;
        }

        /// <summary>
        /// Applies the same check to a named entry of root.Resources instead of a template part.
        /// </summary>
        static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
        {
            var res = root.Resources[resourceName];

            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, res, required, ref errors);

            return res as T;
        }

        /// <summary>
        /// Storyboard form of the resource lookup, with the same error reporting.
        /// </summary>
        static global::Windows.UI.Xaml.Media.Animation.Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors) 
        {
            return GetTemplateChildResource<global::Windows.UI.Xaml.Media.Animation.Storyboard>(root, resourceName, required, ref errors);
        }



        #endregion OnApplyTemplate

        #region DependencyProperties

        #region Offset

        /// <summary>
        /// Gets or sets represents the position from there <see cref="C1ContextMenu"/> will appear relative to <see cref="PlacementTarget"/>.
        /// </summary>
        /// <value>Represents the position from there <see cref="C1ContextMenu"/> will appear relative to <see cref="PlacementTarget"/>.</value>
        /// <see cref="OffsetProperty"/>
        public global::Windows.Foundation.Point Offset
        {
            get
            {
                return (Point)GetValue(C1ContextMenu.OffsetProperty);
            }
            private set
            {
                SetValue(C1ContextMenu.OffsetProperty, value);
            }
        }

        /// <summary>
        /// Defines the <see cref="Offset"/> property.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty =
            DependencyProperty.Register(
                "Offset",
                typeof(Point),
                typeof(C1ContextMenu),
                new global::Windows.UI.Xaml.PropertyMetadata(default(Point), new PropertyChangedCallback(OnOffsetPropertyChanged)));

        /// <summary>
        /// The setter of Offset is private, so changes come only from this class. This callback
        /// passes the old value on so OnOffsetChanged can compare it with the new one.
        /// </summary>
        private static void OnOffsetPropertyChanged(global::Windows.UI.Xaml.DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d as C1ContextMenu;
            var previousValue = (Point)e.OldValue;
            instance.OnOffsetChanged(previousValue);
        }

        #endregion Offset
        #region PlacementTarget

        /// <summary>
        /// Gets or sets the UiElement relative to ContextMenu.
        /// </summary>
        /// <value>Represents the UiElement relative to ContextMenu.</value>
        /// <see cref="PlacementTargetProperty"/>
        public FrameworkElement PlacementTarget
        {
            get
            {
                return (FrameworkElement)GetValue(C1ContextMenu.PlacementTargetProperty);
            }
            set
            {
                SetValue(C1ContextMenu.PlacementTargetProperty, value);
            }
        }

        /// <summary>
        /// Defines the <see cref="PlacementTarget"/> property.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty =
            DependencyProperty.Register(
                "PlacementTarget",
                typeof(FrameworkElement),
                typeof(C1ContextMenu),
                new global::Windows.UI.Xaml.PropertyMetadata(null, new PropertyChangedCallback(OnPlacementTargetPropertyChanged)));

        /// <summary>
        /// Passes the previous target to the instance hook OnPlacementTargetChanged.
        /// </summary>
        private static void OnPlacementTargetPropertyChanged(global::Windows.UI.Xaml.DependencyObject d, global::Windows.UI.Xaml.DependencyPropertyChangedEventArgs e)
        {
            var instance = d as C1ContextMenu;
            var previousValue = (FrameworkElement)e.OldValue;
            instance.OnPlacementTargetChanged(previousValue);
        }

        #endregion PlacementTarget

        #region HighlightedBackground
        /// <summary>
        /// Defines the <see cref="HighlightedBackground"/> property.
        /// </summary>
        public static readonly DependencyProperty HighlightedBackgroundProperty =
            DependencyProperty.Register(
                "HighlightedBackground",
                typeof(Brush),
                typeof(C1ContextMenu),
                null);
        #endregion HighlightedBackground
        #region OpenedBackground
        /// <summary>
        /// Defines the <see cref="OpenedBackground"/> property.
        /// </summary>
        public static readonly DependencyProperty OpenedBackgroundProperty =
            DependencyProperty.Register(
                "OpenedBackground",
                typeof(Brush),
                typeof(C1ContextMenu),
                null);
        #endregion OpenedBackground
        #endregion DependencyProperties





        /// <summary>
        /// Runs a repositioning deferred through _needUpdatemenuLocation. The flag is cleared
        /// before the call, so the layout pass this triggers repeats it only if UpdateOffset sets
        /// the flag again.
        /// </summary>
        private void OnLayoutUpdated(object s, object e)
        {
            if (_needUpdatemenuLocation)
            {
                _needUpdatemenuLocation = false;
                UpdateMenuLocation(PlacementTarget, _offset);
            }
        }

        // contextMenu
        internal const string PositioningPanelElementName = "PositioningPanel";
        /// <summary>
        /// These names must match x:Name values in the control template, or OnApplyTemplate reports
        /// the part as missing.
        /// </summary>
        internal const string MainPanelElementName = "MainPanel";
        internal const string ContextMenuPopupElementName = "ContextMenuPopup";

        /// <summary>
        /// The window content found at template time, used as the coordinate space and size bound
        /// for placing the menu.
        /// </summary>
        private global::Windows.UI.Xaml.FrameworkElement _root;
        /// <summary>
        /// The last offset relative to PlacementTarget requested through UpdateMenuLocation, reused
        /// by the resize and layout handlers.
        /// </summary>
        private global::Windows.Foundation.Point _offset;
        private bool _needsInitialization;
        /// <summary>
        /// Set when the menu closes; while the popup is open, the next right-tap only clears it.
        /// </summary>
        private bool _isMousePosDirty;
        private bool _isAutoclosing;
        /// <summary>
        /// True only after OnApplyTemplate found all three parts; guards every method that uses the
        /// panels or the popup.
        /// </summary>
        internal bool _isLoaded;

        /// <summary>
        /// Full-window canvas that catches outside taps and hosts the main panel.
        /// </summary>
        internal global::Windows.UI.Xaml.Controls.Canvas _elementPositioningPanel;
        /// <summary>
        /// The visible menu body, placed by Canvas.Left and Canvas.Top and sized by measure for the
        /// boundary checks.
        /// </summary>
        internal global::Windows.UI.Xaml.Controls.Grid _elementMainPanel;
        /// <summary>
        /// The popup whose IsOpen state is the menu's open state, as reported by IsOpen.
        /// </summary>
        internal global::Windows.UI.Xaml.Controls.Primitives.Popup _elementContextMenuPopup;
    }
}
