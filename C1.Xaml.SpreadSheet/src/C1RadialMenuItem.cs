using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using System.Globalization;
using Windows.Foundation;

#if WPF
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;


using FlowDirection = System.Windows.FlowDirection;
using VirtualKey = System.Windows.Input.Key;
using System.Windows.Media.Animation;
using PointerDeviceType = System.Windows.Input.PointerDeviceType;
using IList = System.Collections.IList;
using ICommand = System.Windows.Input.ICommand;

#elif SILVERLIGHT
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

using FlowDirection = System.Windows.FlowDirection;
using VirtualKey = System.Windows.Input.Key;
using System.Windows.Media.Animation;
using PointerDeviceType = System.Windows.Input.PointerDeviceType;
using IList = System.Collections.IList;
using ICommand = System.Windows.Input.ICommand;

#elif NETFX_CORE
using System.Windows.Input;
using Windows.Devices.Input;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

#endif


namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents a radial menu item in a <see cref="C1RadialMenu"/> control.
    /// </summary>
    [TemplateVisualState(Name = "NonHighlighted", GroupName = "HighlightedStates")]
    [TemplateVisualState(Name = "PointerOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplatePart(Name = IconPresenterElementName, Type = typeof(ContentControl))]
    [TemplatePart(Name = HeaderPresenterElementName, Type = typeof(ContentControl))]
    [TemplatePart(Name = HeaderPanelElementName, Type = typeof(Grid))]
    [TemplatePart(Name = ExpandButtonElementName, Type = typeof(Button))]
    [TemplatePart(Name = CheckElementElementName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = EnterStoryboardElementName, Type = typeof(Storyboard))]
    [TemplateVisualState(Name = "Highlighted", GroupName = "HighlightedStates")]
    public class C1RadialMenuItem : ItemsControl
    {
        #region ** fields

        /// <summary>
        /// Occurs when the item is clicked.
        /// </summary>
        public event EventHandler<SourcedEventArgs> Click;

        /// <summary>
        /// Occurs when the item is checked.
        /// </summary>
        public event EventHandler<SourcedEventArgs> Checked;

        /// <summary>
        /// Occurs when the item is unchecked.
        /// </summary>
        public event EventHandler<SourcedEventArgs> Unchecked;

        /// <summary>
        /// Occurs when the value of the <see cref="IsPointerOver"/> property changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<bool>> IsPointerOverChanged;

        /// <summary>
        /// Identifies the <see cref="Angle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle", typeof(double), typeof(C1RadialMenuItem),
            new PropertyMetadata(0d));

        /// <summary>
        /// Identifies the <see cref="ExpandAreaThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ExpandAreaThicknessProperty =
            DependencyProperty.Register("ExpandAreaThickness", typeof(double), typeof(C1RadialMenuItem),
            new PropertyMetadata(25d));

        /// <summary>
        /// Identifies the <see cref="CenterPoint"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CenterPointProperty =
            DependencyProperty.Register("CenterPoint", typeof(Point), typeof(C1RadialMenuItem), null);

        /// <summary>
        /// Identifies the <see cref="OuterArc"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OuterArcProperty =
            DependencyProperty.Register("OuterArc", typeof(ArcSegmentDef), typeof(C1RadialMenuItem), null);

        /// <summary>
        /// Identifies the <see cref="ExpandArc"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ExpandArcProperty =
            DependencyProperty.Register("ExpandArc", typeof(ArcSegmentDef), typeof(C1RadialMenuItem), null);

        /// <summary>
        /// Identifies the <see cref="CheckArc"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CheckArcProperty =
            DependencyProperty.Register("CheckArc", typeof(ArcSegmentDef), typeof(C1RadialMenuItem), null);

        /// <summary>
        /// Identifies the <see cref="Command"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(C1RadialMenuItem),
            new PropertyMetadata(null, OnCommandPropertyChanged));
        /// <summary>
        /// Identifies the <see cref="CommandParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(C1RadialMenuItem),
            new PropertyMetadata(null, OnCommandParameterPropertyChanged));

        internal static readonly DependencyProperty ForcePointerOverProperty =
            DependencyProperty.Register("ForcePointerOver", typeof(bool), typeof(C1RadialMenuItem),
            new PropertyMetadata(false, OnForcePointerOverPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="GroupName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register("GroupName", typeof(string), typeof(C1RadialMenuItem),
            new PropertyMetadata(null, OnGroupNamePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="Header"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(C1RadialMenuItem),
            new PropertyMetadata(null, OnHeaderPropertyChanged));
        /// <summary>
        /// Identifies the <see cref="HeaderTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(C1RadialMenuItem),
            new PropertyMetadata(null, OnHeaderTemplatePropertyChanged));
        /// <summary>
        /// Identifies the <see cref="AccentBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(C1RadialMenuItem), null);
        /// <summary>
        /// Identifies the <see cref="Icon"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(object), typeof(C1RadialMenuItem),
            new PropertyMetadata(null, OnIconPropertyChanged));
        /// <summary>
        /// Identifies the <see cref="IconStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IconStyleProperty =
            DependencyProperty.Register("IconStyle", typeof(Style), typeof(C1RadialMenuItem),
            new PropertyMetadata(null, OnIconStylePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="IsCheckable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCheckableProperty =
            DependencyProperty.Register("IsCheckable", typeof(bool), typeof(C1RadialMenuItem), null);

        /// <summary>
        /// Identifies the <see cref="IsChecked"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(C1RadialMenuItem),
            new PropertyMetadata(false, OnIsCheckedPropertyChanged));
        /// <summary>
        /// Identifies the <see cref="IsHighlighted"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(C1RadialMenuItem),
            new PropertyMetadata(false, OnIsHighlightedPropertyChanged));
        /// <summary>
        /// Identifies the <see cref="IsPointerOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPointerOverProperty =
            DependencyProperty.Register("IsPointerOver", typeof(bool), typeof(C1RadialMenuItem),
            new PropertyMetadata(false, OnIsPointerOverPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TextAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(C1RadialMenuItem), null);

        /// <summary>
        /// Identifies the <see cref="TextWrapping"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(C1RadialMenuItem), null);

        /// <summary>
        /// Identifies the <see cref="ToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ToolTipProperty =
            DependencyProperty.Register("ToolTip", typeof(object), typeof(C1RadialMenuItem), null);
        /// <summary>
        /// Identifies the <see cref="ShowSelectedItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowSelectedItemProperty =
            DependencyProperty.Register("ShowSelectedItem", typeof(bool), typeof(C1RadialMenuItem), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="SelectedIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(C1RadialMenuItem),
            new PropertyMetadata(0, OnSelectedIndexPropertyChanged));
        /// <summary>
        /// Identifies the <see cref="AutoSelect"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoSelectProperty =
            DependencyProperty.Register("AutoSelect", typeof(bool), typeof(C1RadialMenuItem), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsSelectable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectableProperty =
            DependencyProperty.Register("IsSelectable", typeof(bool), typeof(C1RadialMenuItem), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="SectorCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SectorCountProperty =
            DependencyProperty.Register("SectorCount", typeof(int), typeof(C1RadialMenuItem), new PropertyMetadata(-1));

        /// <summary>
        /// Identifies the <see cref="DisplayIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayIndexProperty =
            DependencyProperty.Register("DisplayIndex", typeof(int), typeof(C1RadialMenuItem), new PropertyMetadata(-1));

        /// <summary>
        /// Identifies the <see cref="FocusCuesVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusCuesVisibilityProperty =
            DependencyProperty.Register("FocusCuesVisibility", typeof(Visibility), typeof(C1RadialMenuItem), new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Identifies the <see cref="DisabledCuesVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisabledCuesVisibilityProperty =
            DependencyProperty.Register("DisabledCuesVisibility", typeof(Visibility), typeof(C1RadialMenuItem), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Identifies the <see cref="HeaderBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty =
            DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(C1RadialMenuItem), null);

        /// <summary>
        /// Identifies the <see cref="HeaderForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty =
            DependencyProperty.Register("HeaderForeground", typeof(Brush), typeof(C1RadialMenuItem), null);

        #endregion ** fields

        #region ** initializers

        internal const string IconPresenterElementName = "IconPresenter";
        internal const string HeaderPresenterElementName = "HeaderPresenter";
        internal const string HeaderPanelElementName = "HeaderPanel";
        internal const string ExpandButtonElementName = "ExpandButton";
        internal const string CheckElementElementName = "CheckElement";
        internal const string EnterStoryboardElementName = "EnterStoryboard";

        private ItemsControl _parent;
        private C1RadialMenuItem _selectedItem;
        private bool _isLeftMouseButtonDown;
        internal bool _isLoaded;
        internal bool _templateLoadedProperly;
        internal ContentControl _elementIconPresenter;
        internal ContentControl _elementHeaderPresenter;
        internal Grid _elementHeaderPanel;
        internal Button _elementExpandButton;
        internal FrameworkElement _elementCheckElement;
        internal Storyboard _elementEnterStoryboard;

        #endregion ** initializers

        #region ** common state variables

        /// <summary>
        /// Indicates whether the control raises the <see cref="IsPointerOverChanged"/> event.
        /// </summary>
        private bool _throwIsPointerOverChanged = false;

        /// <summary>
        /// Updates the visual state of the control when the control does or does not have data.
        /// </summary>
        /// <param name="useTransitions">true to use visual state transitions; otherwise, false.</param>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            bool enabled = IsEnabled;
            if (HasItems)
            {
                if (enabled)
                {
                    // if the command can execute, it will be highlighted
                    if (this.Command != null)
                    {
                        enabled = Command.CanExecute(CommandParameter);
                    }
                    else if (ShowSelectedItem && SelectedItem != null)
                    {
                        enabled = SelectedItem.IsEnabled;
                    }
                }
                _elementHeaderPanel.IsHitTestVisible = enabled;
            }
            // Perform the pointerstates
            if (enabled)
            {
                VisualStateHelper.GoToState(this, "PointerOver", useTransitions);
            }
            if (!enabled)
            {
                VisualStateHelper.GoToState(this, "Disabled", useTransitions);
            }
            if (enabled && !this.IsPointerOver && !ForcePointerOver)
            {
                VisualStateHelper.GoToState(this, "Normal", useTransitions);
            }
        }

        private void OnIsPointerOverChanged(bool oldValue)
        {
            ChangeVisualStateCommon(true);
        }

        private void OnForcePointerOverChanged(bool oldValue)
        {
            ChangeVisualStateCommon(true);
        }

        #endregion ** common state variables

        #region ** event raising

        /// <summary>
        /// Called when the item is clicked.
        /// </summary>
        /// <param name="e">The <see cref="SourcedEventArgs"/> that contains the event data.</param>
        protected virtual void OnClick(SourcedEventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
            Menu.OnItemClick(e);

            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }

        /// <summary>
        /// Called when the item is checked.
        /// </summary>
        /// <param name="e">The <see cref="SourcedEventArgs"/> that contains the event data.</param>
        protected virtual void OnChecked(SourcedEventArgs e)
        {
            if (Checked != null)
            {
                Checked(this, e);
            }
            if (Menu != null)
            {
                Menu.OnItemChecked(e);
            }
        }

        /// <summary>
        /// Called when the item is unchecked.
        /// </summary>
        /// <param name="e">The <see cref="SourcedEventArgs"/> that contains the event data.</param>
        protected virtual void OnUnchecked(SourcedEventArgs e)
        {
            if (Unchecked != null)
            {
                Unchecked(this, e);
            }
            if (Menu != null)
            {
                Menu.OnItemUnchecked(e);
            }
        }

        #endregion ** event raising

        #region ** object model

        /// <summary>
        /// Gets the item index.
        /// </summary>
        public int Index
        {
            get
            {
                var presenter = Menu._elementCurrentItemPresenter;
                return presenter != null ? 
                    presenter.ItemContainerGenerator.IndexFromContainer(this) : 0;
            }
        }

        /// <summary>
        /// Gets a value that determines whether the item contains items.
        /// </summary>
        public bool HasItems
        {
            get
            {
                return Items.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value that determines whether the item contains content.
        /// </summary>
        public bool HasContent { get { return HasItems || Header != null || Icon != null; } }
        internal C1RadialMenuItemBehavior MenuBehavior { get; set; }
        private C1RadialMenu _menu;

        /// <summary>
        /// Gets a reference to the parent item.
        /// </summary>
        public ItemsControl ParentItem
        {
            get
            {
                if (_parent == null)
                {
                    _parent = VTreeHelper.GetParentOfType(this, typeof(ItemsControl)) as ItemsControl;
                }
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference to the parent menu control.
        /// </summary>
        public C1RadialMenu Menu
        {
            get
            {
                if (_menu == null)
                {
                    _menu = VTreeHelper.GetParentOfType(this, typeof(C1RadialMenu)) as C1RadialMenu;
                }
                return _menu;
            }
            internal set
            {
                _menu = value;
            }
        }

        internal IList<C1RadialMenuItem> MenuItems
        {
            get
            {
                IList<C1RadialMenuItem> list = new List<C1RadialMenuItem>();
                foreach (var o in Items)
                {
                    var c = C1RadialMenuExtensions.GetContainer(this, o) as C1RadialMenuItem;
                    if (c != null)
                    {
                        list.Add(c);
                    }
                }
                return list;
            }
        }

        internal object ToolTipInternal
        {
            get
            {
                object result = null;
                if (SelectedItem != null)
                {
                    result = SelectedItem.ToolTipInternal;
                }
                result = result ?? ToolTip;
                if (result == null && Header != null)
                {
                    if (Header is TextBlock)
                    {
                        result = ((TextBlock)Header).Text;
                    }
                    else if (!(Header is FrameworkElement))
                    {
                        result = Header;
                    }
                }
                return result;
            }
        }

        #endregion ** object model

        #region ** template

        private C1RadialMenuItem SelectedItem
        {
            get
            {
                if (_selectedItem == null && ShowSelectedItem &&
                    SelectedIndex >= 0 && SelectedIndex < MenuItems.Count)
                {
                    _selectedItem = MenuItems[SelectedIndex];
                    if (_selectedItem.Menu == null)
                    {
                        _selectedItem.Menu = this.Menu;
                    }
                }
                return _selectedItem;
            }
        }

        private void InitializeHeaderPanelPart()
        {
        }

        private void InitializeHeaderPresenterPart()
        {
        }

        private void InitializeIconPresenterPart()
        {
        }

        private void InitializeExpandButtonPart()
        {
            _elementExpandButton.PointerEntered += delegate(object s, PointerRoutedEventArgs e)
            {
                {
                    UpdateIsHighlighted();
                    if (!e.Handled && e.GetCurrentPoint(this).IsInContact)
                    {
                        Menu.OpenSubmenu(this);
                        e.Handled = true;
                    }
                }
            };
            _elementExpandButton.PointerExited += delegate(object s, PointerRoutedEventArgs e)
            {
                {
                    UpdateIsHighlighted();
                }
            };
            _elementExpandButton.Tapped += delegate(object s, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
            {
                if (!e.Handled)
                {
                    Menu.OpenSubmenu(this);
                    e.Handled = true;
                }
            };
        }

        #endregion ** template

        #region ** Header

        /// <summary>
        /// Gets or sets the item header content.
        /// </summary>
        public object Header
        {
            get
            {
                return GetValue(HeaderProperty);
            }
            set
            {
                SetValue(HeaderProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the template used to display the header of the item.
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

        private static void OnHeaderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = e.OldValue;
            item.OnHeaderChanged(oldValue);
        }
        private static void OnHeaderTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (DataTemplate)e.OldValue;
            item.OnHeaderTemplateChanged(oldValue);
        }

        /// <summary>
        /// Called when the value of the <see cref="Header"/> property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="Header"/> property.</param>
        protected virtual void OnHeaderChanged(object oldValue)
        {
            if (_elementHeaderPresenter != null)
            {
                var item = (SelectedItem != null && SelectedItem.Header != null) ? SelectedItem : this;
                if (SelectedItem != null && SelectedItem.Header != null)
                {
                    SelectedItem.Cleanup();
                }
                _elementHeaderPresenter.ContentTemplate = item.HeaderTemplate ?? HeaderTemplate;
                _elementHeaderPresenter.Content = item.Header;
            }
        }

        private void OnHeaderTemplateChanged(DataTemplate oldValue)
        {
            OnHeaderChanged(null);
            var item = ParentItem as C1RadialMenuItem;
            if (item != null && item.SelectedItem == this)
            {
                item.OnHeaderChanged(null);
            }
        }

        #endregion

        #region ** Icon

        /// <summary>
        /// Gets or sets an accent brush used for header part theming.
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
        /// Gets or sets the icon content.
        /// </summary>
        public object Icon
        {
            get
            {
                return GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the icon style.
        /// </summary>
        public Style IconStyle
        {
            get
            {
                return (Style)GetValue(IconStyleProperty);
            }
            set
            {
                SetValue(IconStyleProperty, value);
            }
        }

        private static void OnIconPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = e.OldValue;
            item.OnIconChanged(oldValue);
        }
        private static void OnIconStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (Style)e.OldValue;
            item.OnIconStyleChanged(oldValue);
        }

        private void OnIconChanged(object oldValue)
        {
            if (_elementIconPresenter != null)
            {
                var item = (SelectedItem != null && SelectedItem.Icon != null) ? SelectedItem : this;
                if (SelectedItem != null && SelectedItem.Icon != null)
                {
                    SelectedItem.Cleanup();
                }
                _elementIconPresenter.Style = item.IconStyle ?? IconStyle;
                _elementIconPresenter.Content = item.Icon;
            }
        }

        private void OnIconStyleChanged(Style oldValue)
        {
            OnIconChanged(null);
            var item = ParentItem as C1RadialMenuItem;
            if (item != null && item.SelectedItem == this)
            {
                item.OnIconChanged(null);
            }
        }

        #endregion

        #region ** overrides

        private void OnBeforeApplyTemplate()
        {
            Cleanup();
        }

        private void OnAfterApplyTemplate()
        {
#if !WPF
            if (_templateLoadedProperly)
            {
#endif
                if (_elementHeaderPanel.Resources.ContainsKey(EnterStoryboardElementName))
                {
                    _elementEnterStoryboard = _elementHeaderPanel.Resources[EnterStoryboardElementName] as Storyboard;
                }

                OnIsHighlightedChanged(false);
                OnIconChanged(null);
                OnHeaderChanged(null);
                ChangeVisualStateCommon(false);
                UpdateCheckSign();
#if !WPF
            }
#endif
        }

        internal void Cleanup()
        {
            if (_elementIconPresenter != null)
            {
                _elementIconPresenter.Content = null;
            }
            if (_elementHeaderPresenter != null)
            {
                _elementHeaderPresenter.Content = null;
            }
        }

        internal void AnimateEnter()
        {
            if (_elementEnterStoryboard != null &&
                PlatformIndependent.IsInVisualTree(this))
            {
                _elementEnterStoryboard.Begin();
            }
        }

        #endregion ** overrides

        #region ** selection

        private void OnSelectedIndexChanged(int oldValue)
        {
            _selectedItem = null;
        }
        /// <summary>
        /// Gets or sets a value which determines whether the item will be shown in the current menu level.
        /// </summary>
        public bool ShowSelectedItem
        {
            get
            {
                return (bool)GetValue(ShowSelectedItemProperty);
            }
            set
            {
                SetValue(ShowSelectedItemProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the index of the selected item.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return (int)GetValue(SelectedIndexProperty);
            }
            set
            {
                SetValue(SelectedIndexProperty, value);
            }
        }
        private static void OnSelectedIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (int)e.OldValue;
            item.OnSelectedIndexChanged(oldValue);
        }
        /// <summary>
        /// Gets or sets a value indicating whether selecting item when opening submenu.
        /// </summary>
        public bool AutoSelect
        {
            get
            {
                return (bool)GetValue(AutoSelectProperty);
            }
            set
            {
                SetValue(AutoSelectProperty, value);
            }
        }
        #endregion

        #region ** CheckBehavior

        private void OnIsCheckedChanged(bool oldValue)
        {
            UpdateCheckSign();
            if (Menu != null)
            {
                Menu.UpdateGroupChecks(this);
            }
            if (IsChecked)
            {
                OnChecked(new SourcedEventArgs { Source = this });
            }
            else
            {
                OnUnchecked(new SourcedEventArgs { Source = this });
            }

        }
        /// <summary>
        /// Gets or sets a value indicating whether the item can be checked.
        /// </summary>
        public bool IsCheckable
        {
            get
            {
                return (bool)GetValue(IsCheckableProperty);
            }
            set
            {
                SetValue(IsCheckableProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return (bool)GetValue(IsCheckedProperty);
            }
            set
            {
                SetValue(IsCheckedProperty, value);
            }
        }

        private static void OnIsCheckedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (bool)e.OldValue;
            item.OnIsCheckedChanged(oldValue);
        }

        private void UpdateCheckSign()
        {
            if (_elementCheckElement != null)
            {
                _elementCheckElement.Visibility = Visibility.Collapsed;
                var item = this;
                if (HasItems && SelectedItem != null)
                {
                    item = SelectedItem;
                }
                if (item.IsCheckable && item.IsChecked)
                {
                    _elementCheckElement.Visibility = Visibility.Visible;
                }
            }
        }

        #endregion

        #region ** GroupChecks

        /// <summary>
        /// Gets or sets the name of the group the item belongs to.
        /// </summary>
        public string GroupName
        {
            get
            {
                return (string)GetValue(GroupNameProperty);
            }
            set
            {
                SetValue(GroupNameProperty, value);
            }
        }

        private static void OnGroupNamePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (string)e.OldValue;
            item.OnGroupNameChanged(oldValue);
        }

        private void OnGroupNameChanged(string oldGroup)
        {
            if (_isLoaded)
            {
                UpdateGroupChecks(oldGroup, GroupName);
            }
        }

        /// <summary>
        /// Updates the group checks.
        /// </summary>
        /// <param name="oldGroup">
        /// The old group.
        /// </param>
        /// <param name="newGroup">
        /// The new group.
        /// </param>
        internal void UpdateGroupChecks(string oldGroup, string newGroup)
        {
            Menu.MoveToGroupName(oldGroup, newGroup, this);
            Menu.UpdateGroupChecks(this);
        }


        #endregion

        #region ** Highlighting

        /// <summary>
        /// Gets or sets a value indicating whether the item is highlighted.
        /// </summary>
        public bool IsHighlighted
        {
            get
            {
                return (bool)GetValue(IsHighlightedProperty);
            }
            set
            {
                SetValue(IsHighlightedProperty, value);
            }
        }

        private static void OnIsHighlightedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (bool)e.OldValue;
            item.OnIsHighlightedChanged(oldValue);
            item.ChangeVisualStateHighlighted(true);
        }

        private void OnIsHighlightedChanged(bool oldValue)
        {
            if (_isLoaded && IsHighlighted)
            {
                Menu.HighlightedItem = this;
            }
        }

        private void UpdateIsHighlighted()
        {
            if (_elementExpandButton != null && _elementExpandButton.IsPointerOver)
            {
                IsPointerOver = true;
            }
            if (HasContent)
            {
                if (IsPointerOver)
                {
                    Menu.HighlightedItem = this;
                }
                IsHighlighted = IsPointerOver && !(_elementExpandButton != null && _elementExpandButton.IsPointerOver);
            }
        }
        #endregion ** Highlighting

        #region ** pointer

        /// <summary>
        /// Called when the ItemsSource property has been updated.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnItemsChanged(object e)
        {
            foreach (var item in Items)
            {
                if (item is C1RadialMenuItem)
                {
                    ((C1RadialMenuItem)item).ParentItem = this;
                }
            }
            base.OnItemsChanged(e);
        }


        /// <summary>
        /// Called before the PointerEntered event is raised.
        /// </summary>
        /// <param name="e">The event data</param>
        protected override void OnPointerEntered(PointerRoutedEventArgs e)
        {
            if (e.Pointer.PointerDeviceType == PointerDeviceType.Mouse &&
                e.GetCurrentPoint(this).Properties.IsLeftButtonPressed)
            {
                _isLeftMouseButtonDown = true;
            }
            IsPointerOver = true;
            base.OnPointerEntered(e);
            if (MenuBehavior == null)
            {
                return;
            }
            MenuBehavior.OnPointerEntered(this, e);
            UpdateIsHighlighted();
        }

        /// <summary>
        /// Called before the PointerExited event is raised.
        /// </summary>
        /// <param name="e">The event data</param>
        protected override void OnPointerExited(PointerRoutedEventArgs e)
        {
            _isLeftMouseButtonDown = false;
            IsPointerOver = false;
            base.OnPointerExited(e);
            if (MenuBehavior == null)
            {
                return;
            }
            MenuBehavior.OnPointerExited(this, e);
            UpdateIsHighlighted();
        }

        /// <summary>
        /// Called before the RightTapped event is raised.
        /// </summary>
        /// <param name="e">The event data</param>
        protected override void OnRightTapped(Windows.UI.Xaml.Input.RightTappedRoutedEventArgs e)
        {
            base.OnRightTapped(e);
            e.Handled = true;
        }

        /// <summary>
        /// Called before the PointerReleased event is raised.
        /// </summary>
        /// <param name="e">The event data</param>
        protected override void OnPointerReleased(PointerRoutedEventArgs e)
        {
            HandlePointerReleased(e);
            base.OnPointerReleased(e);
        }

        /// <summary>
        /// Called before the PointerPressed event is raised.
        /// </summary>
        /// <param name="e">The event data</param>
        protected override void OnPointerPressed(PointerRoutedEventArgs e)
        {
            if (e.Pointer.PointerDeviceType == PointerDeviceType.Mouse &&
                e.GetCurrentPoint(this).Properties.IsLeftButtonPressed)
            {
                _isLeftMouseButtonDown = true;
            }
            base.OnPointerPressed(e);
        }

        private void HandlePointerReleased(PointerRoutedEventArgs e)
        {
            if (!HasContent ||
                e != null && e.Pointer.PointerDeviceType == PointerDeviceType.Mouse && !_isLeftMouseButtonDown)
            {
                return;
            }
            _isLeftMouseButtonDown = false;
            var item = this;
            if (HasItems && SelectedItem != null)
            {
                item = SelectedItem;
            }
            if (item.IsCheckable)
            {
                item.IsChecked = !item.IsChecked;
                Menu.UpdateGroupChecks(item);
                UpdateCheckSign();
            }

            MenuBehavior.OnPointerReleased(item, e);
            this.Menu.Focus(FocusState.Programmatic);

            if (e != null)
            {
                e.Handled = true;
            }
            SourcedEventArgs args = new SourcedEventArgs();
            args.Source = item;
            HandleSelection();
            item.OnClick(args);
        }
        #endregion ** pointer

        #region ** selection

        private void HandleSelection()
        {
            var parentItem = ParentItem as C1RadialMenuItem;
            if (parentItem != null && IsSelectable && parentItem.AutoSelect)
            {
                parentItem.SelectedIndex = Index;
            }
        }

        #endregion

        #region ** keyboard

        internal C1RadialMenuItem HandleKey(Windows.System.VirtualKey e)
        {
            if (e == Windows.System.VirtualKey.Enter)
            {
                if (_elementExpandButton != null && _elementExpandButton.IsPointerOver)
                {
                    Menu.OpenSubmenu(this);
                }
                else
                {
                    PlatformIndependent.C1BeginInvoke(this, () =>
                    {
                        {
                            HandlePointerReleased(null);
                        }
                    }
                    );
                }
                return null;
            }
            return MenuBehavior.HandleKey(e);
        }


        #endregion

        #region ** command

        private void OnCommandChanged(System.Windows.Input.ICommand oldValue)
        {
            if (oldValue != null)
            {
                oldValue.CanExecuteChanged -= new EventHandler(RefreshCommandCanExecute);
            }
            if (this.Command != null)
            {
                Command.CanExecuteChanged += new EventHandler(RefreshCommandCanExecute);
            }
            RefreshCommandCanExecute(this, EventArgs.Empty);
        }

        private void OnCommandParameterChanged(object oldValue)
        {
            RefreshCommandCanExecute(this, EventArgs.Empty);
        }

        private void RefreshCommandCanExecute(object sender, EventArgs e)
        {
            if (!HasItems)
            {
                IsEnabled = Command == null || Command.CanExecute(CommandParameter);
            }
            else
            {
                ChangeVisualStateCommon(false);
            }
            var item = ParentItem as C1RadialMenuItem;
            if (item != null && item.ShowSelectedItem && item.SelectedItem == this)
            {
                item.ChangeVisualStateCommon(false);
            }
        }

        /// <summary>
        /// Gets or sets the ICommand to invoke when this button is pressed.
        /// </summary>
        public System.Windows.Input.ICommand Command
        {
            get
            {
                return (System.Windows.Input.ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        private static void OnCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (System.Windows.Input.ICommand)e.OldValue;
            item.OnCommandChanged(oldValue);
        }
        /// <summary>
        /// Gets or sets the parameter to pass to the Command property of a ButtonBase.
        /// </summary>
        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        private static void OnCommandParameterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = e.OldValue;
            item.OnCommandParameterChanged(oldValue);
        }
        #endregion ** command

        #region ** States


        internal bool ForcePointerOver
        {
            get
            {
                return (bool)GetValue(ForcePointerOverProperty);
            }
            set
            {
                SetValue(ForcePointerOverProperty, value);
            }
        }

        private static void OnForcePointerOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (bool)e.OldValue;
            item.OnForcePointerOverChanged(oldValue);
        }


        /// <summary>
        /// Updates the visual state of the control when the item is or is not highlighted.
        /// </summary>
        /// <param name="useTransitions">true to use visual state transitions; otherwise, false.</param>
        protected void ChangeVisualStateHighlighted(bool useTransitions)
        {
            if (!IsHighlighted)
            {
                VisualStateHelper.GoToState(this, "NonHighlighted", useTransitions);
            }
            if (IsHighlighted)
            {
                VisualStateHelper.GoToState(this, "Highlighted", useTransitions);
            }
        }


        #endregion ** States

        #region ** Angle

        /// <summary>
        /// Gets or sets the angle of the item.
        /// </summary>
        public double Angle
        {
            get
            {
                return (double)GetValue(AngleProperty);
            }
            set
            {
                SetValue(AngleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the 'expand area' thickness of the item.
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
        /// Gets or sets the center point.
        /// </summary>
        public Point CenterPoint
        {
            get
            {
                return (Point)this.GetValue(CenterPointProperty);
            }
            set
            {
                this.SetValue(CenterPointProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the outer arc of the item.
        /// </summary>
        public ArcSegmentDef OuterArc
        {
            get
            {
                return (ArcSegmentDef)GetValue(OuterArcProperty);
            }
            set
            {
                SetValue(OuterArcProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the expand area arc of the item.
        /// </summary>
        public ArcSegmentDef ExpandArc
        {
            get
            {
                return (ArcSegmentDef)GetValue(ExpandArcProperty);
            }
            set
            {
                SetValue(ExpandArcProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the arc to place check sign into.
        /// </summary>
        public ArcSegmentDef CheckArc
        {
            get
            {
                return (ArcSegmentDef)GetValue(CheckArcProperty);
            }
            set
            {
                SetValue(CheckArcProperty, value);
            }
        }
        #endregion

        #region ** Header

        /// <summary>
        /// Gets or sets the text alignment for header.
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
        /// Gets or sets the text wrapping.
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
        /// Gets or sets the tool tip.
        /// </summary>
        public object ToolTip
        {
            get
            {
                return GetValue(ToolTipProperty);
            }
            set
            {
                SetValue(ToolTipProperty, value);
            }
        }

        #endregion

        #region ** PointerOver state

        /// <summary>
        /// Gets a value indicating whether the mouse pointer is currently positioned over the control.
        /// </summary>
        public bool IsPointerOver
        {
            get
            {
                return (bool)GetValue(IsPointerOverProperty);
            }
            internal set
            {
                SetValue(IsPointerOverProperty, value);
            }
        }

        private static void OnIsPointerOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialMenuItem;
            var oldValue = (bool)e.OldValue;
            item.OnIsPointerOverChanged(oldValue);
            if (item.IsPointerOverChanged != null && item._throwIsPointerOverChanged)
            {
                item.IsPointerOverChanged(item, new PropertyChangedEventArgs<bool>()
                {
                    OldValue = (bool)e.OldValue,
                    NewValue = (bool)e.NewValue
                });
            }
        }

        #endregion

        #region ** Selectable

        /// <summary>
        /// Gets or sets a value whether the item can be selected and opens submenu.
        /// </summary>
        public bool IsSelectable
        {
            get
            {
                return (bool)GetValue(IsSelectableProperty);
            }
            set
            {
                SetValue(IsSelectableProperty, value);
            }
        }

        #endregion

        #region ** Arcs

        /// <summary>
        /// Gets or sets the sector count.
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
        /// <summary>
        /// Gets or sets the display index.
        /// </summary>
        public int DisplayIndex
        {
            get
            {
                return (int)GetValue(DisplayIndexProperty);
            }
            set
            {
                SetValue(DisplayIndexProperty, value);
            }
        }
        #endregion

        #region ** Cues

        /// <summary>
        /// Gets or sets the visibility of the element when the item is in focus.
        /// </summary>
        public Visibility FocusCuesVisibility
        {
            get
            {
                return (Visibility)GetValue(FocusCuesVisibilityProperty);
            }
            set
            {
                SetValue(FocusCuesVisibilityProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the visibility of the element when the item is disabled.
        /// </summary>
        public Visibility DisabledCuesVisibility
        {
            get
            {
                return (Visibility)GetValue(DisabledCuesVisibilityProperty);
            }
            set
            {
                SetValue(DisabledCuesVisibilityProperty, value);
            }
        }
        #endregion

        #region ** Theming

        /// <summary>
        /// Gets or sets the header background.
        /// </summary>
        public Brush HeaderBackground
        {
            get
            {
                return (Brush)GetValue(HeaderBackgroundProperty);
            }
            set
            {
                SetValue(HeaderBackgroundProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the header foreground.
        /// </summary>
        public Brush HeaderForeground
        {
            get
            {
                return (Brush)GetValue(HeaderForegroundProperty);
            }
            set
            {
                SetValue(HeaderForegroundProperty, value);
            }
        }
        #endregion

#if !WPF

        /// <summary>
        /// Called when the XAML is applied to match the style and behavior of the RadialMenu.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            OnBeforeApplyTemplate();
            var errors = string.Empty;

            // Base
            base.OnApplyTemplate();
            _isLoaded = true;

            // Template Elements
            _elementIconPresenter = GetTemplateChild<ContentControl>(IconPresenterElementName, false, ref errors);
            if (_elementIconPresenter != null)
                InitializeIconPresenterPart();

            _elementHeaderPresenter = GetTemplateChild<ContentControl>(HeaderPresenterElementName, false, ref errors);
            if (_elementHeaderPresenter != null)
                InitializeHeaderPresenterPart();

            _elementHeaderPanel = GetTemplateChild<Grid>(HeaderPanelElementName, true, ref errors);
            if (_elementHeaderPanel != null)
                InitializeHeaderPanelPart();

            _elementExpandButton = GetTemplateChild<Button>(ExpandButtonElementName, false, ref errors);
            if (_elementExpandButton != null)
                InitializeExpandButtonPart();

            _elementCheckElement = GetTemplateChild<FrameworkElement>(CheckElementElementName, false, ref errors);
            _elementEnterStoryboard = GetTemplateChild<Storyboard>(EnterStoryboardElementName, false, ref errors);

            // Template Element Validation
            if (!string.IsNullOrEmpty(errors))
            {
                _templateLoadedProperly = false;
                _isLoaded = false;
                if (Template == null)
                    return;
                if (!PlatformIndependent.IsInDesignMode(this))
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Template cannot be applied to C1RadialMenuItem.\nDetails: {0}", errors));
            }
            else
            {
                _templateLoadedProperly = true;

                ChangeVisualStateHighlighted(false);

                OnAfterApplyTemplate();
            }
        }

        private T GetTemplateChild<T>(string childName, bool required, ref string errors)
            where T : class
        {
            var child = GetTemplateChild(childName);

            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, child, required, ref errors);
            return child as T;
        }

        private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors
)
            where T : class
        {
            var resource = root.Resources[resourceName];

            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
            return resource as T;
        }

        private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors
)
        {
            return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
        }
#endif

    }
}
