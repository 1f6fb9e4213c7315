namespace C1.Xaml.SpreadSheet
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using C1.Xaml;
    using System.Linq;
    using Windows.Devices.Input;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.ComponentModel;
    using Windows.UI.Xaml.Shapes;
    using System.Collections;
    using Windows.Foundation;
    using Windows.System;
    using Windows.UI;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Data;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Animation;
    using Windows.UI.Xaml.Media.Imaging;
    using Windows.UI.Xaml.Automation;
    using Windows.UI.Text;

    /// <summary>
    /// Represents an item in a <see cref="C1TreeView"/> control.
    /// </summary>
    [TemplatePart(Name = HeaderPanelElementName, Type = typeof(Grid))]
    [TemplatePart(Name = HeaderElementName, Type = typeof(ContentControl))]
    [TemplatePart(Name = ExpandButtonElementName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ChildrenPanelElementName, Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = HeaderPanelContainerElementName, Type = typeof(Grid))]
    [TemplatePart(Name = HeaderEditorElementName, Type = typeof(ContentControl))]
    [TemplateVisualState(Name = "Collapsed", GroupName = "ExpandedStatesStates")]
    [TemplateVisualState(Name = "Expanded", GroupName = "ExpandedStatesStates")]
    [TemplateVisualState(Name = "Unselected", GroupName = "SelectionStates")]
    [TemplateVisualState(Name = "Selected", GroupName = "SelectionStates")]
    public class C1TreeViewItem : C1HierarchicalPresenter
    {
        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.ShowLines"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty ShowLinesProperty =
            DependencyProperty.Register("ShowLines", typeof(bool), typeof(C1TreeViewItem), new PropertyMetadata(false, ShowLinesChanged));

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.Position"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(ItemPosition), typeof(C1TreeViewItem), new PropertyMetadata(ItemPosition.Normal, IsLastItemChanged));

        /// <summary>
        /// These names must match the x:Name values in the control template; the TemplatePart
        /// attributes above use the same constants.
        /// </summary>
        internal const string HeaderPanelElementName = "HeaderPanel";
        internal const string HeaderElementName = "Header";
        internal const string ExpandButtonElementName = "ExpandButton";
        internal const string ChildrenPanelElementName = "ChildrenPanel";
        internal const string HeaderPanelContainerElementName = "HeaderPanelContainer";
        internal const string HeaderEditorElementName = "HeaderEditor";

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.TextAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(C1TreeViewItem), null);

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.TextWrapping"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(C1TreeViewItem), null);

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(C1TreeViewItem), new PropertyMetadata(false, OnIsSelectedPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.IsExpanded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(C1TreeViewItem), new PropertyMetadata(false, OnIsExpandedPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.EditTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditTemplateProperty =
            DependencyProperty.Register("EditTemplate", typeof(DataTemplate), typeof(C1TreeViewItem), null);

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.LineThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LineThicknessProperty =
            DependencyProperty.Register("LineThickness", typeof(double), typeof(C1TreeViewItem), null);

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.LineStroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LineStrokeProperty =
            DependencyProperty.Register("LineStroke", typeof(Brush), typeof(C1TreeViewItem), new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.LineDashArray"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LineDashArrayProperty =
            DependencyProperty.Register("LineDashArray", typeof(DoubleCollection), typeof(C1TreeViewItem), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.MouseOverBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty =
            DependencyProperty.Register("MouseOverBrush", typeof(Brush), typeof(C1TreeViewItem), null);

        /// <summary>
        /// Identifies the <see cref="C1TreeViewItem.SelectedBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedBackgroundProperty =
            DependencyProperty.Register("SelectedBackground", typeof(Brush), typeof(C1TreeViewItem), null);

        private bool _ensureVisible;
        private bool _isEditing;
        private C1TapHelper _tapHelper;

        /// <summary>
        /// This is true only while a template with all required parts is applied.
        /// </summary>
        internal bool _isLoaded;
        internal bool _templateLoadedProperly;
        internal Grid _elementHeaderPanel;
        internal ContentControl _elementHeader;
        internal ToggleButton _elementExpandButton;
        internal ItemsPresenter _elementChildrenPanel;
        internal Grid _elementHeaderPanelContainer;
        internal ContentControl _elementHeaderEditor;

        private void OnIsSelectedChanged(bool oldValue)
        {
            HandleIsSelectedPropertyChanged();
        }

        private void OnIsExpandedChanged(bool oldValue)
        {
            if (IsExpandedChanged != null)
            {
                IsExpandedChanged(this,
                    new PropertyChangedEventArgs<bool> { OldValue = oldValue, NewValue = IsExpanded });
            }

            HandleIsExpandedPropertyChanged();
        }

        /// <summary>
        /// Gets the <see cref="C1TreeView"/> where this item is located.
        /// </summary>
        public C1TreeView TreeView
        {
            get
            {
                // Every event raiser and most handlers go through this getter, so they throw on an
                // item that is not attached under a C1TreeView.
                if (RootPresenter != null)
                {
                    if (RootPresenter is C1TreeView)
                    {
                        return (C1TreeView)RootPresenter;
                    }
                    else
                    {
                        throw new InvalidOperationException("C1TreeViewItem must be descendant of a C1TreeView control");
                    }
                }
                else
                {
                    throw new InvalidOperationException("C1TreeViewItem must be initialized in order to perform this action");
                }
            }
        }

        /// <summary>
        /// Gets the parent <see cref="C1TreeViewItem"/>.
        /// </summary>
        public C1TreeViewItem ParentItem
        {
            get
            {
                if (ParentPresenter != null)
                {
                    // For a top-level item the parent presenter is the tree view itself, so this
                    // returns null. It throws only when there is no parent presenter at all.
                    return ParentPresenter as C1TreeViewItem;
                }
                else
                {
                    throw new InvalidOperationException("C1TreeViewItem must be initialized in order to perform this action");
                }
            }
        }

        /// <summary>
        /// Sorry, this overload is obsolete, use the <see cref="C1TreeViewItem.ParentItem"/> property instead.
        /// </summary>
        [Obsolete("The Parent property overload is obsolete, use the ParentItem property instead.")]
        public C1TreeViewItem Parent
        {
            get
            {
                return ParentItem;
            }
        }

        /// <summary>
        /// Sorry, this event is obsolete.
        /// </summary>
        [Obsolete("Use Expanding/Expanded and Collapsing/Collapsed events instead")]
        public event EventHandler<PropertyChangedEventArgs<bool>> IsExpandedChanged;

        /// <summary>
        /// Occurs right before the <see cref="C1TreeViewItem"/> is expanded.
        /// </summary>
        public event EventHandler<SourcedEventArgs> Expanding;

        /// <summary>
        /// Occurs right after the <see cref="C1TreeViewItem"/> is expanded.
        /// </summary>
        public event EventHandler<SourcedEventArgs> Expanded;

        /// <summary>
        /// Occurs right before the <see cref="C1TreeViewItem"/> is collapsed.
        /// </summary>
        public event EventHandler<SourcedEventArgs> Collapsing;

        /// <summary>
        /// Occurs right after the <see cref="C1TreeViewItem"/> is collapsed.
        /// </summary>
        public event EventHandler<SourcedEventArgs> Collapsed;

        /// <summary>
        /// Occurs when the <see cref="C1TreeViewItem"/> is clicked.
        /// </summary>
        public event EventHandler<SourcedEventArgs> Click;

        /// <summary>
        /// Raises the <see cref="C1TreeViewItem.Expanding"/> event.
        /// </summary>
        /// <param name="e">A <see cref="SourcedEventArgs"/> object that contains the event data.</param>
        protected virtual void OnExpanding(SourcedEventArgs e)
        {
            // Handlers on the item run before the tree-level notification for the same event args.
            if (Expanding != null)
            {
                Expanding(this, e);
            }
            TreeView.OnItemExpanding(e);
        }

        /// <summary>
        /// Raises the <see cref="C1TreeViewItem.Expanded"/> event.
        /// </summary>
        /// <param name="e">A <see cref="SourcedEventArgs"/> object that contains the event data.</param>
        protected virtual void OnExpanded(SourcedEventArgs e)
        {
            if (Expanded != null)
            {
                Expanded(this, e);
            }
            TreeView.OnItemExpanded(e);
        }

        /// <summary>
        /// Raises the <see cref="C1TreeViewItem.Collapsing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="SourcedEventArgs"/> object that contains the event data.</param>
        protected virtual void OnCollapsing(SourcedEventArgs e)
        {
            if (Collapsing != null)
            {
                Collapsing(this, e);
            }
            TreeView.OnItemCollapsing(e);
        }

        /// <summary>
        /// Raises the <see cref="C1TreeViewItem.Collapsed"/> event.
        /// </summary>
        /// <param name="e">A <see cref="SourcedEventArgs"/> object that contains the event data.</param>
        protected virtual void OnCollapsed(SourcedEventArgs e)
        {
            if (Collapsed != null)
            {
                Collapsed(this, e);
            }
            TreeView.OnItemCollapsed(e);
        }

        /// <summary>
        /// Raises the <see cref="C1TreeViewItem.Click"/> event.
        /// </summary>
        /// <param name="e">A <see cref="SourcedEventArgs"/> object that contains the event data.</param>
        protected virtual void OnClick(SourcedEventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
            TreeView.OnItemClick(e);
        }

        /// <summary>
        /// This member overrides <see cref="C1HierarchicalItem.OnItemCleared"/>.
        /// </summary>
        /// <param name="e">Event's parameters.</param>
        protected internal override void OnItemCleared(ItemPreparedEventArgs e)
        {
            base.OnItemCleared(e);
            TreeView.OnItemCleared(e);
        }

        /// <summary>
        /// This member overrides <see cref="C1HierarchicalItem.OnItemPrepared"/>.
        /// </summary>
        /// <param name="e">Event's parameters.</param>
        protected internal override void OnItemPrepared(ItemPreparedEventArgs e)
        {
            base.OnItemPrepared(e);
            TreeView.OnItemPrepared(e);
        }

        private void TreeViewItem_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            LineAdjustment();
        }

        private void LineAdjustment()
        {
            string errors = string.Empty;
            C1TreeViewLine line = new C1TreeViewLine();
            Windows.UI.Xaml.Shapes.Path path = new Windows.UI.Xaml.Shapes.Path();
            // The line height is at least 32 and otherwise follows the header's desired height. A
            // header of 20 gives 32; a header of 40 gives 40.
            double linePath = 32;
            switch (Position)
            {
                case ItemPosition.Exclusive:
                    // A missing line part only ends the adjustment. The errors collected here are
                    // not reported anywhere.
                    line = GetTemplateChild<C1TreeViewLine>("ExclusiveItemLine", true, ref errors);
                    if (line == null)
                    {
                        return;
                    }
                    // ApplyTemplate is called so the line control has resolved its _elementLine
                    // part before it is read.
                    line.ApplyTemplate();
                    path = line._elementLine as Windows.UI.Xaml.Shapes.Path;
                    if (path != null)
                    {
                        var height = _elementHeader.DesiredSize.Height <= linePath ? linePath : _elementHeader.DesiredSize.Height;
                        line.Height = height;
                        path.Height = height;
                        // For height h this draws no vertical stroke (0 to 0) and only the
                        // horizontal stub at h/2.
                        path.Data = this.LineData(0, 0, path.Height / 2, path.Height / 2);

                    }
                    break;

                case ItemPosition.Root:
                    line = GetTemplateChild<C1TreeViewLine>("RootItemLine", true, ref errors);
                    if (line == null)
                    {
                        return;
                    }
                    line.ApplyTemplate();
                    path = line._elementLine as Windows.UI.Xaml.Shapes.Path;
                    if (path != null)
                    {
                        var height = _elementHeader.DesiredSize.Height <= linePath ? linePath : _elementHeader.DesiredSize.Height;
                        line.Height = height;
                        path.Height = height;
                        // This draws the vertical stroke on the lower half (from h up to h/2), so
                        // the line continues down to the children.
                        path.Data = this.LineData(path.Height, path.Height / 2, path.Height / 2, path.Height / 2);

                    }
                    break;

                case ItemPosition.Last:
                    line = GetTemplateChild<C1TreeViewLine>("LastItemLine", true, ref errors);
                    if (line == null)
                    {
                        return;
                    }
                    line.ApplyTemplate();
                    path = line._elementLine as Windows.UI.Xaml.Shapes.Path;
                    if (path != null)
                    {
                        var height = _elementHeader.DesiredSize.Height <= linePath ? linePath : _elementHeader.DesiredSize.Height;
                        line.Height = height;
                        path.Height = height;
                        // This draws the vertical stroke on the upper half (0 to h/2), so the line
                        // stops at the last sibling.
                        path.Data = this.LineData(0, path.Height / 2, path.Height / 2, path.Height / 2);

                    }
                    break;

                default:
                    line = GetTemplateChild<C1TreeViewLine>("NormalItemLine", true, ref errors);
                    if (line == null)
                    {
                        return;
                    }
                    line.ApplyTemplate();
                    path = line._elementLine as Windows.UI.Xaml.Shapes.Path;
                    if (path != null)
                    {
                        var height = _elementHeader.DesiredSize.Height <= linePath ? linePath : _elementHeader.DesiredSize.Height;
                        line.Height = height;
                        path.Height = height;
                        // This draws the vertical stroke over the full height (0 to h), so the
                        // line continues to the next sibling.
                        path.Data = this.LineData(0, path.Height, path.Height / 2, path.Height / 2);
                    }
                    break;
            }
        }

        /// <summary>
        /// This builds two figures. The first is a vertical stroke at x = 16 from y = m1 to y = p1.
        /// The second runs from (16, m2) to (32, p2). With h = 32 for a normal item, the result is
        /// (16,0)-(16,32) plus (16,16)-(32,16).
        /// </summary>
        private PathGeometry LineData(double m1, double p1, double m2, double p2)
        {
            double x = 16;
            double x2 = 32;
            PathGeometry g = new PathGeometry();

            PathFigureCollection figureCollection = new PathFigureCollection();
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = new Point(x, m1);
            PathSegmentCollection pathSegmentCollection = new PathSegmentCollection();
            PolyLineSegment polyLineSegment = new PolyLineSegment();
            PointCollection pointCollection = new PointCollection();
            pointCollection.Add(new Point(x, p1));
            polyLineSegment.Points = pointCollection;
            pathSegmentCollection.Add(polyLineSegment);
            pathFigure.Segments = pathSegmentCollection;
            figureCollection.Add(pathFigure);

            PathFigure pathFigure1 = new PathFigure();
            pathFigure1.StartPoint = new Point(x, m2);
            PathSegmentCollection pathSegmentCollection1 = new PathSegmentCollection();
            PolyLineSegment polyLineSegment1 = new PolyLineSegment();
            PointCollection pointCollection1 = new PointCollection();
            pointCollection1.Add(new Point(x2, p2));
            polyLineSegment1.Points = pointCollection1;
            pathSegmentCollection1.Add(polyLineSegment1);
            pathFigure1.Segments = pathSegmentCollection1;
            figureCollection.Add(pathFigure1);

            g.Figures = figureCollection;
            return g;

        }

        private void OnBeforeApplyTemplate()
        {
            // Only when there is no _elementHeaderPresenter does this item place Header into the
            // header part directly, so only then must it take it out again.
            if (_elementHeaderPresenter == null && _elementHeader != null)
            {
                _elementHeader.Content = null;
            }
        }

        /// <summary>
        /// Invoked whenever the effective value of the Header property changes.
        /// </summary>
        /// <param name="oldValue">Old value of the Header property.</param>
        protected override void OnHeaderChanged(object oldValue)
        {
            base.OnHeaderChanged(oldValue);

            // This keeps the directly assigned header part in step with Header once the template
            // is loaded.
            if (_elementHeaderPresenter == null && _elementHeader != null)
            {
                _elementHeader.Content = this.Header;
            }
        }

        private void InitializeHeaderPart()
        {
            _elementHeader.IsTabStop = false;
            if (_elementHeaderPresenter == null)
            {
                // A UIElement can have only one parent. Assigning a header that is still attached
                // elsewhere throws InvalidOperationException.
                try
                {
                    _elementHeader.Content = Header;
                }
                catch (InvalidOperationException)
                {
                    // The header is detached from its old parent and assigned again. A header that
                    // is not a FrameworkElement leaves the part empty.
                    FrameworkElement feContent = Header as FrameworkElement;
                    if (feContent != null)
                    {
                        Extensions.RemoveFromParent(feContent);
                        _elementHeader.Content = Header;
                    }
                }
            }
        }

        private void InitializeExpandButtonPart()
        {
            // Checked and Unchecked both go to one handler, which reads IsChecked to decide
            // between Expand and Collapse.
            _elementExpandButton.Checked += (s, e) => OnExpandButtonClick();
            _elementExpandButton.Unchecked += (s, e) => OnExpandButtonClick();
        }

        /// <summary>
        /// This member overrides <see cref="Control.MeasureOverride"/>.
        /// </summary>
        /// <param name="constraint">
        /// The available size given by up the parent element.
        /// </param>
        /// <returns>The desired size of the element.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // In design mode the deferred properties are applied during measure. At runtime
            // OnAfterApplyTemplate applies them instead, so each path runs them once.
            if (PlatformIndependent.IsInDesignMode(this))
            {
                InvokeDeferredProperties();
            }

            return base.MeasureOverride(constraint);
        }

        private void OnAfterApplyTemplate()
        {
            if (_templateLoadedProperly)
            {
                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    InvokeDeferredProperties();
                }

                ResetExpandButton();

                // EnsureVisible called before loading only records the request. It is replayed
                // here once the header panel exists, then cleared so it does not repeat on a later
                // template change.
                if (_ensureVisible)
                {
                    EnsureVisible();
                    _ensureVisible = false;
                }
                // When the optional HeaderPanelContainer is absent, taps and hover are tracked on
                // HeaderPanel instead.
                Grid headerContainer = _elementHeaderPanelContainer ?? _elementHeaderPanel;
                _tapHelper = new C1TapHelper(headerContainer, false);
                _tapHelper.Tapped += this.OnTapped;
                headerContainer.PointerEntered += HeaderContainer_PointerEntered;
                headerContainer.PointerExited += HeaderContainer_PointerExited;
            }

            ChangeVisualStateShowLines(false);
            ChangeVisualStateItemLine(false);

            // ShowLines is bound onto the expand button only when it is a C1TreeViewExpandButton;
            // a plain ToggleButton has no such property.
            if (_elementExpandButton != null && _elementExpandButton is C1TreeViewExpandButton)
            {
                C1TreeViewExpandButton button = _elementExpandButton as C1TreeViewExpandButton;
                button.SetBinding(C1TreeViewExpandButton.ShowLinesProperty, this, x => x.ShowLines);
            }
        }

        /// <summary>
        /// Invoke deferred properties.
        /// </summary>
        private void InvokeDeferredProperties()
        {
            // IsExpanded and IsSelected may be set before the template loads. At that point their
            // handlers do nothing because _isLoaded is false, so they are replayed here. Only true
            // values are replayed, since false needs no action.
            if (IsExpanded)
            {
                HandleIsExpandedPropertyChanged();
            }

            if (IsSelected)
            {
                HandleIsSelectedPropertyChanged();
            }
        }

        /// <summary>
        /// This member overrides <see cref="C1HierarchicalPresenter.IsItemItsOwnContainerOverride"/>.
        /// </summary>
        /// <param name="item">The item to display.</param>
        /// <returns>Returns true if the item is of type <see cref="C1TreeViewItem"/>, 
        /// otherwise returns false.</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is C1TreeViewItem;
        }

        /// <summary>
        /// This member overrides <see cref="ItemsControl.GetContainerForItemOverride"/>.
        /// </summary>
        /// <returns>A new instance of <see cref="C1TreeViewItem"/>.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new C1TreeViewItem();
        }

        /// <summary>
        /// This member overrides <see cref="C1HierarchicalItem.ClearContainerForItemOverride(DependencyObject, object)"/>.
        /// </summary>
        /// <param name="element">The dependency object.</param>
        /// <param name="item">The item.</param>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            // The drag registration and selection for the container are removed when it is
            // released, matching the registration done when it was prepared.
            base.ClearContainerForItemOverride(element, item);

            TreeView.UnregisterDragSource(element as C1TreeViewItem);
            TreeView.ClearSelection(element);
        }

        private DataTemplate GetItemDataTemplate(C1TreeViewItem tItem, object dataItem)
        {
            DataTemplate itemDataTemplate = null;

            if (ItemTemplateSelector != null)
            {
                itemDataTemplate = ItemTemplateSelector.SelectTemplate(dataItem, tItem);
            }
            if (ItemTemplate != null)
            {
                itemDataTemplate = ItemTemplate;
            }
            return itemDataTemplate;
        }

        /// <summary>
        /// This member overrides <see cref="C1HierarchicalItem.PrepareContainerForItemOverride"/>.
        /// </summary>
        /// <param name="element">Control to be prepared.</param>
        /// <param name="item">Item to use as the header value.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var treeViewItem = element as C1TreeViewItem;

            TreeView.RegisterDragSource(treeViewItem);

            FrameworkElement dpElement = element as FrameworkElement;

            if (dpElement != null)
            {
                // Font, brush and edit-template settings are bound from this item onto each child
                // container, so they flow down every level of the hierarchy.
                dpElement.SetBinding(Control.FontFamilyProperty, this, root => root.FontFamily);
                dpElement.SetBinding(Control.FontSizeProperty, this, root => root.FontSize);
                dpElement.SetBinding(Control.FontStretchProperty, this, root => root.FontStretch);
                dpElement.SetBinding(Control.FontStyleProperty, this, root => root.FontStyle);
                dpElement.SetBinding(Control.FontWeightProperty, this, root => root.FontWeight);
                dpElement.SetBinding(Control.ForegroundProperty, this, root => root.Foreground);

                dpElement.SetBinding(C1TreeViewItem.SelectedBackgroundProperty, this, root => root.SelectedBackground);
                dpElement.SetBinding(C1TreeViewItem.MouseOverBrushProperty, this, root => root.MouseOverBrush);
                dpElement.SetBinding(C1TreeViewItem.EditTemplateProperty, this, tv => tv.EditTemplate);

                var treeViewItem2 = dpElement as C1TreeViewItem;
                if (treeViewItem2 != null)
                {
                    // Line settings are bound only when the child is a C1TreeViewItem, because
                    // these properties are declared on this type.
                    treeViewItem2.SetBinding(C1TreeViewItem.ShowLinesProperty, this, x => x.ShowLines);

                    treeViewItem2.SetBinding(C1TreeViewItem.LineStrokeProperty, this, x => x.LineStroke);
                    treeViewItem2.SetBinding(C1TreeViewItem.LineThicknessProperty, this, x => x.LineThickness);
                    treeViewItem2.SetBinding(C1TreeViewItem.LineDashArrayProperty, this, x => x.LineDashArray);

                    // The child being prepared becomes Last when its item is currently the last
                    // entry of Items. The child that was last before it (index Count - 2) is set
                    // back to Normal. For example, appending a third item marks container 2 as
                    // Last and container 1 as Normal. Exclusive and Root are never assigned here.
                    treeViewItem2.Position = Items[Items.Count - 1] == item ? ItemPosition.Last : ItemPosition.Normal;

                    if (treeViewItem2.Position == ItemPosition.Last && Items.Count > 1)
                    {
                        TreeViewItemFromIndex(Items.Count - 2).Position = ItemPosition.Normal;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="_elementExpandButton"/> button is clicked.
        /// </summary>
        protected virtual void OnExpandButtonClick()
        {
            if (_elementExpandButton.IsChecked.GetValueOrDefault(false)
                && _elementExpandButton.IsChecked.HasValue)
            {
                Expand();
            }
            else
            {
                Collapse();
            }
        }

        /// <summary>
        /// Handles a mouse pointer leaving the header container.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">PointerRoutedEventArgs</param>
        protected void HeaderContainer_PointerExited(object sender, PointerRoutedEventArgs e)
        {
            if (e.Pointer.PointerDeviceType == PointerDeviceType.Mouse)
            {
                this.ForceMouseOver = this.IsMouseOver = false;
            }
        }
        
        /// <summary>
        /// Handles a mouse pointer entering the header container.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">PointerRoutedEventArgs</param>
        protected void HeaderContainer_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            if (e.Pointer.PointerDeviceType == PointerDeviceType.Mouse)
            {
                this.ForceMouseOver = this.IsMouseOver = true;
            }
        }

        /// <summary>
        /// Raised when the Left mouse button is pressed and released.
        /// </summary>
        /// <param name="sender">Sender element.</param>
        /// <param name="e">Tap event args</param>
        protected internal virtual void OnTapped(object sender, C1TappedEventArgs e)
        {
            // Selection is updated before Click is raised, so Click handlers see the new
            // selection.
            TreeView.HandleSelectionChange(this);

            var sa = new SourcedEventArgs { Source = this };
            this.OnClick(sa);

            if (TreeView.ExpandOnClick)
            {
                // With ExpandOnClick, a tap toggles expansion. This goes through IsExpanded, so
                // the full expand or collapse sequence runs.
                IsExpanded = !IsExpanded;
                var _elementExpandButton2 = _elementExpandButton as C1TreeViewExpandButton;
                if (_elementExpandButton2 != null)
                {
                    _elementExpandButton2.ChangeCheckState(false);
                }
            }
        }

        /// <summary>
        /// Raised before KeyDown event when a key is pressed.
        /// </summary>
        /// <param name="sender">Sender element</param>
        /// <param name="e">Key event args</param>
        protected virtual void OnKeyDown(object sender, KeyRoutedEventArgs e)
        {
            // Redirect key-down event to the C1TreeView
            TreeView.OnKeyDown(new C1KeyEventArgs { Key = e.Key, Handled = e.Handled });
            // Arrow keys are forwarded to the tree view first, then marked handled here so routed
            // handlers further up that do not opt in to handled events ignore them. The tree view
            // receives a copy of Handled; its changes are not copied back to e.
            if (e.Key == VirtualKey.Up || e.Key == VirtualKey.Down ||
                e.Key == VirtualKey.Left || e.Key == VirtualKey.Right)
            {
                e.Handled = true;
            }
        }

        private void C1TreeViewItem_LostFocus(object sender, RoutedEventArgs e)
        {
            var fe = FocusManager.GetFocusedElement() as FrameworkElement;
            // Editing ends only when focus moves to an element outside the header editor. Moving
            // focus within the editor, or having no focused FrameworkElement, keeps editing
            // active.
            if (_elementHeaderEditor != null && fe != null && !fe.GetAllParents().Contains(_elementHeaderEditor))
            {
                FinishEditing(false);
            }
        }

        /// <summary>
        /// This member overrides <see cref="C1HierarchicalItem.OnItemsChanged(object)"/>.
        /// </summary>
        /// <param name="e">Infos about the event.</param>
        protected override void OnItemsChanged(object e)
        {
            base.OnItemsChanged(e);
            ResetExpandButton();
        }

        /// <summary>
        /// Scroll as much as necessary to ensure complete item visibility.
        /// </summary>
        public void EnsureVisible()
        {
            if (_isLoaded)
            {
                // Bounds are relative to the container of the first top-level item, and scrolling
                // uses those coordinates.
                ScrollIntoView(TreeView.ScrollViewer, Bounds);

                // Focus is taken only when the header is unfocused, so an already focused header
                // keeps its focus state.
                if (_elementHeader.FocusState == FocusState.Unfocused)
                    this.Focus(FocusState.Programmatic);
            }
            else
            {
                _ensureVisible = true;
            }
        }

        private void ScrollIntoView(ScrollViewer sv, Rect r)
        {
            // Horizontal scrolling happens only in Both mode. Vertical scrolling happens in Both
            // and VerticalOnly.
            if (TreeView.AutoScrollMode == AutoScrollMode.Both)
            {
                if (sv.HorizontalOffset > r.Left)
                {
                    sv.ScrollToHorizontalOffset(r.Left);
                }
                else
                {
                    // The view scrolls right only when the whole item fits in the viewport.
                    // Example: offset 0, viewport 100, item from 150 to 230 (width 80); 0 < 130
                    // and 100 > 80, so the offset becomes 130 and the right edges line up.
                    if (sv.HorizontalOffset < (r.Right - sv.ViewportWidth) && sv.ViewportWidth > r.Width)
                    {
                        sv.ScrollToHorizontalOffset((r.Right - sv.ViewportWidth));
                    }
                }
            }

            if (TreeView.AutoScrollMode == AutoScrollMode.Both || 
                TreeView.AutoScrollMode == AutoScrollMode.VerticalOnly)
            {
                if (sv.VerticalOffset > r.Top)
                {
                    sv.ScrollToVerticalOffset(r.Top);
                }
                else
                {
                    // Example: offset 0, viewport 200, item from 250 to 280; 0 < 80, so the offset
                    // becomes 80 and the item's bottom sits at the viewport's bottom.
                    if (sv.VerticalOffset < (r.Bottom - sv.ViewportHeight))
                    {
                        sv.ScrollToVerticalOffset((r.Bottom - sv.ViewportHeight));
                    }
                }
            }
        }

        /// <summary>
        /// Collapses the <see cref="C1TreeViewItem"/>.
        /// </summary>
        public void Collapse()
        {
            // A dependency property raises its change callback only when the value differs.
            // Collapsing an already collapsed item therefore raises no events.
            IsExpanded = false;
        }

        /// <summary>
        /// Expands the <see cref="C1TreeViewItem"/>.
        /// </summary>
        public void Expand()
        {
            IsExpanded = true;
        }

        private void HandleIsExpandedPropertyChanged()
        {
            if (_isLoaded)
            {
                // The order is: Expanding or Collapsing, then the expand button is synced,
                // selection is moved, the tree view registration is updated, and finally Expanded
                // or Collapsed. Handlers of the first pair see the item before the tree view has
                // registered the change.
                var sa = new SourcedEventArgs { Source = this };

                if (IsExpanded)
                {
                    OnExpanding(sa);
                }
                else
                {
                    OnCollapsing(sa);
                }

                var tv = TreeView; // Avoid tv recalculation

                _elementExpandButton.IsChecked = IsExpanded;
                VisualStateManager.GoToState(_elementExpandButton, IsExpanded ? "Checked" : "CheckedPointOver", false);

                // Collapsing an ancestor of the selected item moves selection to this item, so the
                // selection never ends up inside a hidden subtree.
                if (!IsExpanded && tv.SelectedItem != null && this.IsAncestorOf(tv.SelectedItem))
                {
                    IsSelected = true;
                }


                if (IsExpanded)
                {
                    tv.RegisterExpandedItem(this);
                    OnExpanded(sa);
                }
                else
                {
                    tv.UnRegisterExpandedItem(this);
                    OnCollapsed(sa);
                }
            }
        }

        private void HandleIsSelectedPropertyChanged()
        {
            // Before loading this does nothing. InvokeDeferredProperties replays a true value
            // later.
            if (_isLoaded)
            {
                TreeView.HandleSelectionChange(this, IsSelected);
            }
        }

        internal Rect Bounds
        {
            get
            {
                if (_isLoaded)
                {
                    // The item is inside the tree, so TreeView.Items has at least one element. An
                    // unloaded item returns an empty Rect at the origin.
                    FrameworkElement rootElem = TreeView.GetContainer(TreeView.Items[0]);
                    var p = _elementHeaderPanel.C1TransformToVisual(rootElem).
                        TransformPoint(new Point(0, 0));

                    var r = new Rect(p.X, p.Y,
                                     _elementHeaderPanel.ActualWidth,
                                     _elementHeaderPanel.ActualHeight);
                    return r;
                }

                return new Rect();
            }
        }

        private void ResetExpandButton()
        {
            if (_elementExpandButton != null)
            {
                // A null Items collection counts as no children, so the expand button is hidden.
                bool hasChildren = Items != null ? Items.Count > 0 : false;
                _elementExpandButton.Visibility = hasChildren ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        internal void FinishEditing(bool cancel)
        {
            // The LostFocus handler is removed on every call, even when no edit is in progress.
            LostFocus -= C1TreeViewItem_LostFocus;
            if (_elementHeaderEditor != null && _isEditing)
            {
                var ov = this.Header;
                _elementHeader.Visibility = Visibility.Visible;
                _elementHeaderEditor.Visibility = Visibility.Collapsed;
                _isEditing = false;
            }
        }

        private void ActivateEditor()
        {
            if (_elementHeaderEditor != null)
            {
                // The first Control found depth-first gets focus. Then all text in the first
                // TextBox is selected so typing replaces the header text.
                var ctrl = GetChildrenOfType<Control>(_elementHeaderEditor).FirstOrDefault();
                if (ctrl != null)
                {
                    ctrl.Focus(FocusState.Programmatic);
                    var tbox = GetChildrenOfType<TextBox>(_elementHeaderEditor).FirstOrDefault();
                    if (tbox != null)
                    {
                        tbox.SelectAll();
                    }
                }
            }

        }

        /// <summary>
        /// This is a lazy depth-first pre-order walk. Each child is yielded before its descendants.
        /// A null element yields nothing.
        /// </summary>
        private IEnumerable<T> GetChildrenOfType<T>(DependencyObject e) where T : DependencyObject
        {
            if (e != null)
            {
                int childCount = VisualTreeHelper.GetChildrenCount(e);
                for (int i = 0; i < childCount; i++)
                {
                    var rootChild = VisualTreeHelper.GetChild(e, i);
                    if (rootChild != null && rootChild is T)
                    {
                        yield return (T)rootChild;
                    }
                    foreach (var item in GetChildrenOfType<T>(rootChild))
                    {
                        yield return item;
                    }
                }
            }
        }


        /// <summary>
        /// Index of the C1TreeViewItem within the parent collection.
        /// </summary>
        public int Index
        {
            get
            {
                return GetParentContainers<C1TreeViewItem>().IndexOf(this);
            }
        }

        /// <summary>
        /// This is a pre-order successor. With visible true, children count only when this item is
        /// expanded. With visible false, every child counts.
        /// </summary>
        private C1TreeViewItem GetNextNode(bool visible)
        {
            C1TreeViewItem node = null;
            if (!visible || IsExpanded)
            {
                // If there are children, then get the first child
                if (Items.Count > 0)
                {
                    node = (C1TreeViewItem)GetContainer(Items[0]);
                    if (node != null)
                    {
                        // A disabled node is always skipped. A node that is not Visible is skipped
                        // only in visible mode. Skipping continues the walk from that node rather
                        // than returning null.
                        if (node.IsEnabled && node.Visibility == Visibility.Visible || node.IsEnabled && !visible)
                        {
                            return node;
                        }
                        else
                        {
                            return node.GetNextNode(visible);
                        }
                    }
                    else
                    {
                        // A child item without a generated container yields null and ends the
                        // search.
                        return node;
                    }
                }
            }

            IList parentColl = this.ParentCollection;
            int i = this.Index + 1;
            if (i < parentColl.Count)
            {
                // There are more nodes in the parent collection, so just return the "next" one
                node = (C1TreeViewItem)this.ParentPresenter.GetContainer(parentColl[i]);
                if (node != null)
                {
                    if (node.IsEnabled && node.Visibility == Visibility.Visible || node.IsEnabled && !visible)
                    {
                        return node;
                    }
                    else
                    {
                        return node.GetNextNode(visible);
                    }
                }
                else
                {
                    return node;
                }
            }


            // We're at the end of our parent's collection, so the next guy is one of our parent's siblings
            C1TreeViewItem parent = this.ParentItem;
            // This climbs ancestors until ParentItem is null, which happens at top level, looking
            // for the first ancestor that has a following sibling.
            while (parent != null)
            {
                parentColl = parent.ParentCollection;
                i = parent.Index + 1;
                if (i < parentColl.Count)
                {
                    node = (C1TreeViewItem)parent.ParentPresenter.GetContainer(parentColl[i]);
                    if (node != null)
                    {
                        if (node.IsEnabled && node.Visibility == Visibility.Visible || node.IsEnabled && !visible)
                        {
                            return node;
                        }
                        else
                        {
                            return node.GetNextNode(visible);
                        }
                    }
                    else
                    {
                        return node;
                    }
                }

                parent = parent.ParentItem;
            }

            // We got through our parents and didn't find a next sibling, so this is the end
            return null;
        }

        private C1TreeViewItem GetPrevNode(bool visible)
        {
            C1TreeViewItem node = null;

            // See if we're at the beginning of our parent's items
            int i = this.Index;
            // The first child's predecessor is its parent. For a top-level first item ParentItem
            // is null, so the result is null.
            if (i <= 0)
            {
                // If so, then just return the parent
                node = this.ParentItem;
                if (node != null)
                {
                    if (node.IsEnabled && node.Visibility == Visibility.Visible || node.IsEnabled && !visible)
                    {
                        return node;
                    }
                    else
                    {
                        return node.GetPrevNode(visible);
                    }
                }
                else return node;
            }
            else
            {
                // There are other items before us in the parent's collection, so now we
                // need to drill down the right-most end of that node's subtree

                node = (C1TreeViewItem)this.ParentPresenter.GetContainer(this.ParentCollection[i - 1]);
                // The predecessor is the last node of the previous sibling's subtree. With visible
                // true, that applies only when the sibling is expanded; otherwise the sibling
                // itself is the predecessor.
                if (!visible || node.IsExpanded)
                {
                    // If the node has children, walk down the child list
                    if (node.Items.Count > 0)
                    {
                        // This walks forward from the sibling's first child until the walk reaches
                        // this item. node is left at the item just before this one. It is null if
                        // the walk ran out first.
                        for (C1TreeViewItem c = (C1TreeViewItem)node.GetContainer(node.Items[0]); c != this; c = c.GetNextNode(visible))
                        {
                            node = c;
                            if (node == null)
                            {
                                break;
                            }
                        }
                    }
                }
                if (node != null)
                {
                    if (node.IsEnabled && node.Visibility == Visibility.Visible || node.IsEnabled && !visible)
                    {
                        return node;
                    }
                    else
                    {
                        return node.GetPrevNode(visible);
                    }
                }
                else return node;
            }
        }

        /// <summary>
        /// Gets the next <see cref="C1TreeViewItem"/> (hidden or visible).
        /// </summary>
        public C1TreeViewItem NextNode
        {
            get { return GetNextNode(false); }
        }

        /// <summary>
        /// Gets the next visible <see cref="C1TreeViewItem"/>.
        /// </summary>
        public C1TreeViewItem NextVisibleNode
        {
            get { return GetNextNode(true); }
        }

        /// <summary>
        /// Gets the previous <see cref="C1TreeViewItem"/> (hidden or visible).
        /// </summary>
        public C1TreeViewItem PrevNode
        {
            get { return GetPrevNode(false); }
        }

        /// <summary>
        /// Gets the previous visible <see cref="C1TreeViewItem"/>.
        /// </summary>
        public C1TreeViewItem PrevVisibleNode
        {
            get { return GetPrevNode(true); }
        }

        /// <summary>
        /// Gets the first child <see cref="C1TreeViewItem"/>.
        /// </summary>
        public C1TreeViewItem FirstNode
        {
            get
            {
                return Items.Count > 0 ? (C1TreeViewItem)this.GetContainer(Items[0]) : null;
            }
        }

        /// <summary>
        /// Gets the last child <see cref="C1TreeViewItem"/>.
        /// </summary>
        public C1TreeViewItem LastNode
        {
            get
            {
                return Items.Count > 0 ? (C1TreeViewItem)this.GetContainer(Items[Items.Count - 1]) : null;
            }
        }

        /// <summary>
        /// The item may itself be the container, when the item is its own container. Otherwise the
        /// container is looked up from the generator.
        /// </summary>
        private C1TreeViewItem TreeViewItemFromItem(object item)
        {
            C1TreeViewItem treeViewItem = item as C1TreeViewItem;
            if (treeViewItem != null)
            {
                return treeViewItem;
            }
            return (C1TreeViewItem)ItemContainerGenerator.ContainerFromItem(item);
        }

        private C1TreeViewItem TreeViewItemFromIndex(int index)
        {
            if (index >= this.Items.Count || index < 0)
            {
                return null;
            }
            return this.TreeViewItemFromItem(this.Items[index]);
        }

        /// <summary>
        /// This returns -1 for null. Otherwise it tries Items directly, then the generator's index
        /// for a generated container.
        /// </summary>
        private int IndexFromTreeViewItem(C1TreeViewItem item)
        {
            if (item == null)
            {
                return -1;
            }
            int num = this.Items.IndexOf(item);
            if (num != -1)
            {
                return num;
            }
            return ItemContainerGenerator.IndexFromContainer(item);
        }


        internal bool ShowLines
        {
            get
            {
                return (bool)GetValue(ShowLinesProperty);
            }
            set
            {
                SetValue(ShowLinesProperty, value);
            }
        }


        /// <summary>
        /// The property is registered on C1TreeViewItem, so d is always one.
        /// </summary>
        private static void ShowLinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            C1TreeViewItem tvItem = d as C1TreeViewItem;
            tvItem.ChangeVisualStateShowLines(true);
        }

        internal ItemPosition Position
        {
            get
            {
                return (ItemPosition)GetValue(PositionProperty);
            }
            set
            {
                SetValue(PositionProperty, value);
            }
        }

        /// <summary>
        /// This is the change callback for Position. It switches the item-line visual state.
        /// </summary>
        private static void IsLastItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            C1TreeViewItem tvItem = d as C1TreeViewItem;
            tvItem.ChangeVisualStateItemLine(true);
        }

        /// <summary>
        /// Change to the correct visual state for the hierarchical lines visibility that you need.
        /// </summary>
        protected void ChangeVisualStateShowLines(bool useTransitions)
        {
            if (ShowLines)
            {
                VisualStateHelper.GoToState(this, "ShowLines", useTransitions);
            }
            else
            {
                VisualStateHelper.GoToState(this, "HideLines", useTransitions);
            }
        }

        /// <summary>
        /// Change to the correct visual state for the item line that you need.
        /// </summary>
        protected void ChangeVisualStateItemLine(bool useTransitions)
        {
            // Each Position maps to one visual state, matching the line part that LineAdjustment
            // sizes for the same Position.
            switch (Position)
            {
                case ItemPosition.Exclusive:
                    {
                        VisualStateHelper.GoToState(this, "ShowExclusiveItemLine", useTransitions);
                        break;
                    }
                case ItemPosition.Root:
                    {
                        VisualStateHelper.GoToState(this, "ShowRootItemLine", useTransitions);
                        break;
                    }
                case ItemPosition.Last:
                    {
                        VisualStateHelper.GoToState(this, "ShowLastItemLine", useTransitions);
                        break;
                    }
                default:
                    {
                        VisualStateHelper.GoToState(this, "ShowNormalItemLine", useTransitions);
                        break;
                    }
            }
        }


        /// <summary>
        ///  Change to the correct VisualState for an expanded state.
        /// </summary>
        /// <param name="useTransitions">
        ///  True to use standard transitions when visual-state changes; otherwise false.
        /// </param>
        protected void ChangeVisualStateExpandedStates(bool useTransitions)
        {
            if (!IsExpanded)
            {
                VisualStateHelper.GoToState(this, "Collapsed", useTransitions);
            }

            if (IsExpanded)
            {
                VisualStateHelper.GoToState(this, "Expanded", useTransitions);
            }
        }

        /// <summary>
        /// Change to the correct VisualState for the selection.
        /// </summary>
        /// <param name="useTransitions">
        ///  True to use standard transitions when visual-state changes; otherwise false.
        /// </param>
        protected void ChangeVisualStateSelection(bool useTransitions)
        {
            if (!IsSelected)
            {
                VisualStateHelper.GoToState(this, "Unselected", useTransitions);
            }

            if (IsSelected)
            {
                VisualStateHelper.GoToState(this, "Selected", useTransitions);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="TextAlignment"/> used for the <see cref="C1TreeViewItem"/> text.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get
            {
                return (TextAlignment)GetValue(TextAlignmentProperty);
            }
            set
            {
                SetValue(TextAlignmentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the way in which text wraps in the <see cref="C1TreeViewItem"/>.
        /// </summary>
        public TextWrapping TextWrapping
        {
            get
            {
                return (TextWrapping)GetValue(TextWrappingProperty);
            }
            set
            {
                SetValue(TextWrappingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="C1TreeViewItem"/> is currently selected.
        /// The default is <b>false</b>.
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

        private static void OnIsSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TreeViewItem tvItem = d as C1TreeViewItem;
            bool oldValue = (bool)e.OldValue;
            tvItem.OnIsSelectedChanged(oldValue);

            tvItem.ChangeVisualStateSelection(true);
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the <see cref="C1TreeViewItem"/> is expanded.
        /// This is a dependency property.The default is <b>false</b>.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return (bool)GetValue(IsExpandedProperty);
            }
            set
            {
                SetValue(IsExpandedProperty, value);
            }
        }

        private static void OnIsExpandedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1TreeViewItem tvItem = d as C1TreeViewItem;
            bool oldValue = (bool)e.OldValue;
            tvItem.OnIsExpandedChanged(oldValue);

            tvItem.ChangeVisualStateExpandedStates(true);
        }

        /// <summary>
        /// Gets or sets a <see cref="DataTemplate"/> used when the item is in edit mode.
        /// </summary>
        public DataTemplate EditTemplate
        {
            get
            {
                return (DataTemplate)GetValue(EditTemplateProperty);
            }
            set
            {
                SetValue(EditTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates the line thickness that connects hierarchical items.
        /// </summary>
        public double LineThickness
        {
            get
            {
                return (double)GetValue(LineThicknessProperty);
            }

            set
            {
                SetValue(LineThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Brush"/> that describes the canvas color of hierarchical lines.
        /// The default is <b>SolidColorBrush</b> Black.
        /// Sorry, this property is experimental, we reserve the right to change or obsolete this member in future releases.
        /// </summary>
        public Brush LineStroke
        {
            get
            {
                return (Brush)GetValue(LineStrokeProperty);
            }

            set
            {
                SetValue(LineStrokeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a collection of double values that indicates the pattern of dashes and gaps that is used to outline
        /// the hierarchical lines. The default is null.
        /// </summary>
        public DoubleCollection LineDashArray
        {
            get
            {
                return (DoubleCollection)GetValue(LineDashArrayProperty);
            }

            set
            {
                SetValue(LineDashArrayProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Brush"/> that describes the background color of the
        /// mouse-over area in the <see cref="C1TreeViewItem"/>.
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
        /// Gets or sets a <see cref="Brush"/> that describes the background color of the selection area 
        /// for the selected node.
        /// </summary>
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

#region Events

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. 
        /// In simplest terms, this means the method is called just before a UI element displays in an application. 
        /// For more information, see Remarks.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            // This runs before base.OnApplyTemplate, while _elementHeader still points at the
            // previous template's header part. Clearing that part's Content releases the Header
            // element, so the new part can take it without an InvalidOperationException.
            OnBeforeApplyTemplate();

            string errors = string.Empty;

            base.OnApplyTemplate();
            // _isLoaded is set before the parts are looked up and goes back to false if any
            // required part check fails. Events, selection handling and Bounds are all gated on
            // it.
            _isLoaded = true;

            _elementHeaderPanel = GetTemplateChild<Grid>(HeaderPanelElementName, true, ref errors);            
            _elementHeader = GetTemplateChild<ContentControl>(HeaderElementName, true, ref errors);
            if (_elementHeader != null)
            {
                InitializeHeaderPart();
            }
            _elementExpandButton = GetTemplateChild<ToggleButton>(ExpandButtonElementName, true, ref errors);
            if (_elementExpandButton != null)
            {
                InitializeExpandButtonPart();
            }
            _elementChildrenPanel = GetTemplateChild<ItemsPresenter>(ChildrenPanelElementName, true, ref errors);
            // These two parts are optional; code that uses them checks for null or falls back to
            // HeaderPanel.
            _elementHeaderPanelContainer = GetTemplateChild<Grid>(HeaderPanelContainerElementName, false, ref errors);
            _elementHeaderEditor = GetTemplateChild<ContentControl>(HeaderEditorElementName, false, ref errors);
            
            // A non-empty errors string means at least one required part was missing or had the
            // wrong type. Optional parts (required false) do not add to it.
            if (!string.IsNullOrEmpty(errors))
            {
                _templateLoadedProperly = false;
                _isLoaded = false;
                // With no template at all the item stays unloaded and returns quietly. The same
                // happens in design mode. Only a runtime template with bad parts throws.
                if (Template == null)
                {
                    return;
                }
                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    throw new InvalidOperationException(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Template cannot be applied to C1TreeViewItem.\nDetails: {0}", errors));
                }
            }
            else
            {
                _templateLoadedProperly = true;
                // States are set without transitions so the first display does not animate from
                // the template's default state.
                ChangeVisualStateExpandedStates(false);
                ChangeVisualStateSelection(false);

                // Tap, hover and deferred-property wiring happen only on this success path. An
                // item whose template failed never reacts to taps.
                OnAfterApplyTemplate();
            }
        }

        /// <summary>
        /// This returns null when the part is absent or of another type. A required part that fails
        /// the check adds a message to errors.
        /// </summary>
        private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
        {
            DependencyObject predicate = base.GetTemplateChild(childName);
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, predicate, required, ref errors);
            return (predicate as T);
        }

        private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
        {
            object predicate = root.Resources[resourceName];
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, predicate, required, ref errors);
            return (predicate as T);
        }

        private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
        {
            return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
        }

#endregion        
        
#region Generated Trim
        private void IsEnabled_Changed(object s, DependencyPropertyChangedEventArgs e)
        {
            if (!this.IsEnabled)
            {
                this.ForceMouseOver = this.IsMouseOver = false;
            }
        }
                
        private void _MouseButtonButton_Click(object s, RoutedEventArgs e)
        {
            OnExpandButtonClick();
        }

        private void _MouseButtonButton_Click1(object s, RoutedEventArgs e)
        {
            OnExpandButtonClick();
        }

        private void C1TreeViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            ChangeVisualStateExpandedStates(false);
            ChangeVisualStateSelection(false);
        }
                
#endregion

    }// end of class C1TreeViewItem

}// end of namespace C1.Xaml.SpreadSheet
