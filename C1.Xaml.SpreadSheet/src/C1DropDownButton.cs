using System;
using System.Collections.Generic;
using System.Globalization;
using Windows.ApplicationModel;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
#if !WPF
using Windows.UI.Xaml.Media.Animation;
#endif

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents a control that pops up pickers, menus, galleries, color pickers, and calendars.
    /// </summary>
    [TemplateVisualState(GroupName = "DropDownOpenStates", Name = "Closed")]
    [TemplateVisualState(GroupName = "FocusStates", Name = "Focused")]
    [TemplatePart(Name = C1DropDownButton.ArrowToggleElementName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = C1DropDownButton.DropDownPopupElementName, Type = typeof(Popup))]
    [TemplateVisualState(GroupName = "DropDownOpenStates", Name = "Opened")]
    [TemplateVisualState(GroupName = "ValidationStatesStates", Name = "Valid")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "MouseOver")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Disabled")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    [TemplateVisualState(GroupName = "ValidationStatesStates", Name = "InvalidFocused")]
    [TemplateVisualState(GroupName = "ValidationStatesStates", Name = "InvalidUnfocused")]
    [TemplateVisualState(GroupName = "FocusStates", Name = "Unfocused")]
    public class C1DropDownButton : C1HeaderedContentControl
    {
        /// <summary>
        /// Represents the ArrowToggle element of the drop-down button.
        /// </summary>
        internal const string ArrowToggleElementName = "ArrowToggle";
        /// <summary>
        /// Represents the DropDownPopup element of the drop-down button.
        /// </summary>
        internal const string DropDownPopupElementName = "DropDownPopup";

        C1RelativePopupPresenter _relativePopupPresenter;
        internal C1RelativePopup _relPopup;
        internal bool _dontConstrainPopup;
        private bool _isToggling;
        private Popup _autoClosePopup;
        private Canvas _canvas;
        internal bool _isLoaded;
        internal ToggleButton _elementArrowToggle;
        internal Popup _elementDropDownPopup;

#region C1DropDownButton

        /// <summary>
        /// Loaded event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_elementDropDownPopup != null)
            {
                _elementDropDownPopup.Child = _relativePopupPresenter;
            }
        }

        /// <summary>
        /// Unloaded event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (_elementDropDownPopup != null)
            {
                _elementDropDownPopup.Child = null;
            }
        }

#endregion C1DropDownButton

#region FromCombo
        
        /// <summary>
        /// Occurs when the ApplyTemplate is called.
        /// </summary>
        private void OnAfterApplyTemplate()
        {
            PlatformIndependent.C1BeginInvoke(this, () => this.UpdateIsDropDownOpen());
        }
        
        /// <summary>
        /// Initializes the arrow toggle template part, setting state and adding events.
        /// </summary>
        private void InitializeArrowTogglePart()
        {
            _elementArrowToggle.IsThreeState = false;
            _elementArrowToggle.IsChecked = false;
            _elementArrowToggle.Checked += arrow_Checked;
            _elementArrowToggle.Unchecked += arrow_Unchecked;
        }

        /// <summary>
        /// Initializes the dropdown popup part, setting state and adding events.
        /// </summary>
        private void InitializeDropDownPopupPart()
        {
            var toRelativePopup = _elementDropDownPopup.Child;
            _elementDropDownPopup.Child = null;
            _relativePopupPresenter = new C1RelativePopupPresenter{ Content = toRelativePopup };
            _relativePopupPresenter.SetBinding(C1RelativePopupPresenter.AutoSizeModeProperty, this, x => x.AutoSizeMode);
            _elementDropDownPopup.Child = _relativePopupPresenter;
            _elementDropDownPopup.Closed += _popup_Closed;

            InitializeAutoClosePopup();

            _relPopup = new C1RelativePopup(this, this.GetPreferedLocations, _elementDropDownPopup);
            _relPopup._dontConstrain = this._dontConstrainPopup;

            if (!DesignMode.DesignModeEnabled)
            {
                _relPopup.UpdateLocation(false);
            }
        }

        /// <summary>
        /// Called when the <see cref="IsDropDownOpen"/> property changes.
        /// </summary>
        /// <param name="oldValue"></param>
        private void OnIsDropDownOpenChanged(bool oldValue)
        {
            if (IsDropDownOpen && _relativePopupPresenter != null)
            {
                _relativePopupPresenter.InvalidateAutoSize();
            }

            this.UpdateIsDropDownOpen();
        }

        /// <summary>
        /// Notifies the control that the open state has changed.
        /// </summary>
        void UpdateIsDropDownOpen()
        {
            if (!this.IsEnabled)
            {
                this.IsDropDownOpen = false;
            }

            this._isToggling = true;
            if (_isLoaded)
            {
                if (this.IsDropDownOpen && !PlatformIndependent.IsInDesignMode(this))
                {
                    ShowAutoClosePopup();
                    if (this._relPopup != null)
                    {
                        this._relPopup.UpdateLocation(true);
                    }

                    this._elementDropDownPopup.IsOpen = true;
                    this._elementArrowToggle.IsChecked = true;
                }
                else
                {
                    HideAutoClosePopup();
                    if (_elementDropDownPopup != null)
                    {
                        _elementDropDownPopup.IsOpen = false;
                    }

                    this._elementArrowToggle.IsChecked = false;
                }
            }

            this._isToggling = false;
        }

        private void OnDropDownDirectionChanged(DropDownDirection oldValue)
        {
        }

        /// <summary>
        /// Occurs when the arrow toggle is unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void arrow_Unchecked(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == this._elementArrowToggle)
            {
                this.arrow_Toggle(false);
            }
        }

        /// <summary>
        /// Occurs when the arrow toggle is checked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void arrow_Checked(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == this._elementArrowToggle)
            {
                this.arrow_Toggle(true);
            }
        }

        /// <summary>
        /// Opens or closes the dropdown popup when the arrow toggle is used.
        /// </summary>
        /// <param name="open">If False close the popup, otherwise, it opens the popup.</param>
        void arrow_Toggle(bool open)
        {
            if (_isToggling)
            {
                return;
            }

            this.IsDropDownOpen = open;
        }

        private void _popup_Closed(object sender, object e)
        {
            if (!_isToggling)
            {
                this.IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Returns the list of anchor points where the popup should be placed.
        /// </summary>
        protected virtual List<AnchorMatching> GetPreferedLocations()
        {
            var list = new List<AnchorMatching>();
            switch (this.DropDownDirection)
            {
                case DropDownDirection.AboveOrBelow:
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.TopLeft, MoveableElementAnchor = Anchor.BottomLeft });
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.TopRight, MoveableElementAnchor = Anchor.BottomRight });
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.BottomLeft, MoveableElementAnchor = Anchor.TopLeft });
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.BottomRight, MoveableElementAnchor = Anchor.TopRight });
                    break;
                case DropDownDirection.ForceAbove:
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.TopLeft, MoveableElementAnchor = Anchor.BottomLeft });
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.TopRight, MoveableElementAnchor = Anchor.BottomRight });
                    break;
                case DropDownDirection.BelowOrAbove:
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.BottomLeft, MoveableElementAnchor = Anchor.TopLeft });
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.BottomRight, MoveableElementAnchor = Anchor.TopRight });
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.TopLeft, MoveableElementAnchor = Anchor.BottomLeft });
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.TopRight, MoveableElementAnchor = Anchor.BottomRight });
                    break;
                case DropDownDirection.ForceBelow:
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.BottomLeft, MoveableElementAnchor = Anchor.TopLeft });
                    list.Add(new AnchorMatching { FixedElementAnchor = Anchor.BottomRight, MoveableElementAnchor = Anchor.TopRight });
                    break;
            }
            if (list.Count > 0)
            {
                list.Add(list[0]);
            }

            return list;
        }

        private void HideAutoClosePopup()
        {
            if (_autoClosePopup == null)
            {
                return;
            }

            _autoClosePopup.IsOpen = false;

            var root = PlatformIndependent.C1GetRootVisual(this) as FrameworkElement;
            _canvas.PointerPressed -= Canvas_PointerPressed;

            root.SizeChanged -= updateAutoClosePopupSize;
        }

        private void ShowAutoClosePopup()
        {
            var zIndex = (int)_elementDropDownPopup.GetValue(Canvas.ZIndexProperty);
            _autoClosePopup.SetValue(Canvas.ZIndexProperty, zIndex - 1);

            _autoClosePopup.IsOpen = true;
            updateAutoClosePopupSize(null, null);

            var root = PlatformIndependent.C1GetRootVisual(this) as FrameworkElement;
            _canvas.PointerPressed += Canvas_PointerPressed;
            root.SizeChanged += updateAutoClosePopupSize;
        }

        private void InitializeAutoClosePopup()
        {
            if (_autoClosePopup == null && !DesignMode.DesignModeEnabled)
            {
                _canvas = new Canvas();
                _canvas.Background = new SolidColorBrush(Colors.Transparent);
                var root = PlatformIndependent.C1GetRootVisual(this) as FrameworkElement;
                _canvas.Width = root.ActualWidth;
                _canvas.Height = root.ActualHeight;
                _canvas.SetBinding(IsHitTestVisibleProperty, new Binding().From(this, x => x.AutoClose));

                _autoClosePopup = new Popup();
                _autoClosePopup.Child = _canvas;
            }
        }

        private void Canvas_PointerPressed(object sender, PointerRoutedEventArgs e)
        {
            if (this.AutoClose)
            {
                _elementArrowToggle.IsChecked = false;
            }
        }

        private void updateAutoClosePopupSize(object sender, SizeChangedEventArgs e)
        {
            var root = PlatformIndependent.C1GetRootVisual(this) as FrameworkElement;
            _canvas.Width = root.ActualWidth;
            _canvas.Height = root.ActualHeight;
        }

        /// <summary>
        /// Vsm for C1DropDownButton.
        /// </summary>
        /// <param name="useTransitions"></param>
        protected void ChangeVisualStateDropDownOpen(bool useTransitions)
        {
            if (!this.IsDropDownOpen)
            {
                VisualStateHelper.GoToState(this, "Closed", useTransitions);
            }

            if (this.IsDropDownOpen)
            {
                VisualStateHelper.GoToState(this, "Opened", useTransitions);
            }
        }

        /// <summary>
        /// Vsm for C1DropDownButton.
        /// </summary>
        /// <param name="useTransitions"></param>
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

        /// <summary>
        /// Vsm for C1DropDownButton.
        /// </summary>
        /// <param name="useTransitions"></param>
        protected void ChangeVisualStateFocus(bool useTransitions)
        {
            if (!this.IsFocused)
            {
                VisualStateHelper.GoToState(this, "Unfocused", useTransitions);
            }

            if (this.IsFocused)
            {
                VisualStateHelper.GoToState(this, "Focused", useTransitions);
            }
        }

#endregion FromCombo

#region IsDropDownOpen

        /// <summary>
        /// Gets or sets a value indicating whether the 
        /// <see cref="C1DropDownButton"/> is currently open.
        /// </summary>
        /// <value>
        /// Returns true if the drop-down is currently open, 
        /// otherwise false. The default is false.
        /// </value>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// Identifies the IsDropDownOpen dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(C1DropDownButton), new PropertyMetadata(false, OnIsDropDownOpenPropertyChanged));

        /// <summary>
        /// Occurs when the <see cref="IsDropDownOpenProperty"/> changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<bool>> IsDropDownOpenChanged;

        private bool _throwIsDropDownOpenChanged;

        /// <summary> 
        /// IsDropDownOpenProperty property changed handler. 
        /// </summary> 
        /// <param name="d">C1DropDownButton that changed its IsDropDownOpen.</param> 
        /// <param name="e">Event arguments.</param>
        private static void OnIsDropDownOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1DropDownButton;
            var oldValue = (bool)e.OldValue;
            source.OnIsDropDownOpenChanged(oldValue);
            if (source.IsDropDownOpenChanged != null && source._throwIsDropDownOpenChanged)
            {
                source.IsDropDownOpenChanged(source, new PropertyChangedEventArgs<bool> { OldValue = (bool)e.OldValue, NewValue = (bool)e.NewValue });
            }

            source.ChangeVisualStateDropDownOpen(true);
        }

#endregion IsDropDownOpen

        /// <summary>
        /// Gets or sets the height of the <see cref="C1DropDownButton"/> drop-down. 
        /// </summary>
        /// <value>The height of the drop-down.</value>
        public double DropDownHeight
        {
            get { return (double)GetValue(DropDownHeightProperty); }
            set { SetValue(DropDownHeightProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="DropDownHeight"/> dependency property.
        /// </summary>
        /// <value>The identifier for the <see cref="DropDownHeight"/> dependency property.</value>
        public static readonly DependencyProperty DropDownHeightProperty =
            DependencyProperty.Register("DropDownHeight", typeof(double), typeof(C1DropDownButton), new PropertyMetadata(double.NaN));

        /// <summary>
        /// Gets or sets the width of the <see cref="C1DropDownButton"/> drop-down. 
        /// </summary>
        /// <value>The width of the drop-down.</value>
        public double DropDownWidth
        {
            get { return (double)GetValue(DropDownWidthProperty); }
            set { SetValue(DropDownWidthProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="DropDownWidth"/> dependency property.
        /// </summary>
        /// <value>The identifier for the <see cref="DropDownWidth"/> dependency property.</value>
        public static readonly DependencyProperty DropDownWidthProperty =
            DependencyProperty.Register("DropDownWidth", typeof(double), typeof(C1DropDownButton), new PropertyMetadata(double.NaN));

        /// <summary>
        /// Gets or sets the maximum height of the <see cref="C1DropDownButton"/> drop-down. 
        /// </summary>
        /// <value>The maximum height of the drop-down.</value>
        public double MaxDropDownHeight
        {
            get { return (double)GetValue(MaxDropDownHeightProperty); }
            set { SetValue(MaxDropDownHeightProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="MaxDropDownHeight"/> dependency property.
        /// </summary>
        /// <value>The identifier for the <see cref="MaxDropDownHeight"/> dependency property.</value>
        public static readonly DependencyProperty MaxDropDownHeightProperty =
            DependencyProperty.Register("MaxDropDownHeight", typeof(double), typeof(C1DropDownButton), new PropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// Gets or sets the maximum width of the <see cref="C1DropDownButton"/> drop-down. 
        /// </summary>
        /// <value>The maximum width of the drop-down.</value>
        public double MaxDropDownWidth
        {
            get { return (double)GetValue(MaxDropDownWidthProperty); }
            set { SetValue(MaxDropDownWidthProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="MaxDropDownWidth"/> dependency property.
        /// </summary>
        /// <value>The identifier for the <see cref="MaxDropDownWidth"/> dependency property.</value>
        public static readonly DependencyProperty MaxDropDownWidthProperty =
            DependencyProperty.Register("MaxDropDownWidth", typeof(double), typeof(C1DropDownButton), new PropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// Gets or sets the minimum height of the <see cref="C1DropDownButton"/> drop-down. 
        /// </summary>
        /// <value>The minimum height of the drop-down.</value>
        public double MinDropDownHeight
        {
            get { return (double)GetValue(MinDropDownHeightProperty); }
            set { SetValue(MinDropDownHeightProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="MinDropDownHeight"/> dependency property.
        /// </summary>
        /// <value>The identifier for the <see cref="MinDropDownHeight"/> dependency property.</value>
        public static readonly DependencyProperty MinDropDownHeightProperty =
            DependencyProperty.Register("MinDropDownHeight", typeof(double), typeof(C1DropDownButton), new PropertyMetadata(0d));

        /// <summary>
        /// Gets or sets the minimum width of the <see cref="C1DropDownButton"/> drop-down. 
        /// </summary>
        /// <value>The minimum width of the drop-down.</value>
        public double MinDropDownWidth
        {
            get { return (double)GetValue(MinDropDownWidthProperty); }
            set { SetValue(MinDropDownWidthProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="MinDropDownWidth"/> dependency property.
        /// </summary>
        /// <value>The identifier for the <see cref="MinDropDownWidth"/> dependency property.</value>
        public static readonly DependencyProperty MinDropDownWidthProperty =
            DependencyProperty.Register("MinDropDownWidth", typeof(double), typeof(C1DropDownButton), new PropertyMetadata(0d));

#region DropDownDirection

        /// <summary>
        /// Gets or sets the direction of the drop-down button's pop up window.
        /// </summary>
        public DropDownDirection DropDownDirection
        {
            get { return (DropDownDirection)GetValue(DropDownDirectionProperty); }
            set { SetValue(DropDownDirectionProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="DropDownDirection"/> dependency property.
        /// </summary>
        /// <value>The identifier for the <see cref="DropDownDirection" /> dependency property.</value>
        public static readonly DependencyProperty DropDownDirectionProperty =
            DependencyProperty.Register("DropDownDirection", typeof(DropDownDirection), typeof(C1DropDownButton), new PropertyMetadata(DropDownDirection.BelowOrAbove, OnDropDownDirectionPropertyChanged));

        /// <summary>
        /// Occurs when DropDownDirectionProperty is changed.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void OnDropDownDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1DropDownButton;
            var oldValue = (DropDownDirection)e.OldValue;
            source.OnDropDownDirectionChanged(oldValue);
        }

#endregion DropDownDirection
#region AutoClose

        /// <summary>
        /// Gets or sets whether the drop-downs should close automatically.
        /// </summary>
        public bool AutoClose
        {
            get { return (bool)GetValue(AutoCloseProperty); }
            set { SetValue(AutoCloseProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="AutoClose" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCloseProperty =
            DependencyProperty.Register("AutoClose", typeof(bool), typeof(C1DropDownButton), new PropertyMetadata(false));

#endregion AutoClose
#region Corner Radius

        /// <summary>
        /// Gets or sets the corner radius of the control.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="CornerRadius" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(C1DropDownButton), null);

#endregion Corner Radius
#region AutoSizeMode

        /// <summary>
        /// Gets or sets the resizing behavior when the drop down size changes.
        /// </summary>
        /// <value>The size of the auto.</value>
        public AutoSizeMode AutoSizeMode
        {
            get { return (AutoSizeMode)GetValue(AutoSizeModeProperty); }
            set { SetValue(AutoSizeModeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="AutoSizeMode" /> dependency property.
        /// </summary>
        /// <value>The identifier for the <see cref="AutoSizeMode" /> dependency property.</value>
        public static readonly DependencyProperty AutoSizeModeProperty =
            DependencyProperty.Register("AutoSizeMode", typeof(AutoSizeMode), typeof(C1DropDownButton), new PropertyMetadata(AutoSizeMode.GrowAndShrink));

#endregion AutoSizeMode
#region IsMouseOver

        /// <summary>
        /// Gets a value that indicates whether mouse cursor is over the logical bounds of this element.
        /// </summary>
        public bool IsMouseOver
        {
            get { return (bool)GetValue(IsMouseOverProperty); }
            internal set { SetValue(IsMouseOverProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="IsMouseOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverProperty =
            DependencyProperty.Register("IsMouseOver", typeof(bool), typeof(C1DropDownButton), new PropertyMetadata(false, OnIsMouseOverPropertyChanged));

        /// <summary>
        /// Occurs when the <see cref="IsMouseOverProperty"/> changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<bool>> IsMouseOverChanged;
        private bool _throwIsMouseOverChanged;

        /// <summary> 
        /// IsMouseOverProperty property changed handler. 
        /// </summary> 
        /// <param name="d">C1DropDownButton that changed its IsMouseOver.</param> 
        /// <param name="e">Event arguments.</param>
        private static void OnIsMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1DropDownButton;
            if (source.IsMouseOverChanged != null && source._throwIsMouseOverChanged)
            {
                source.IsMouseOverChanged(source, new PropertyChangedEventArgs<bool> { OldValue = (bool)e.OldValue, NewValue = (bool)e.NewValue });
            }

            source.ChangeVisualStateCommon(true);
        }

#endregion IsMouseOver
#region ForceMouseOver

        /// <summary>
        /// Gets or sets a value that force the mouse over state of this element.
        /// </summary>
        internal bool ForceMouseOver
        {
            get { return (bool)GetValue(ForceMouseOverProperty); }
            set { SetValue(ForceMouseOverProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ForceMouseOver"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty ForceMouseOverProperty =
            DependencyProperty.Register("ForceMouseOver", typeof(bool), typeof(C1DropDownButton), new PropertyMetadata(false, OnForceMouseOverPropertyChanged));

        /// <summary> 
        /// ForceMouseOverProperty property changed handler. 
        /// </summary> 
        /// <param name="d">C1DropDownButton that changed its ForceMouseOver.</param> 
        /// <param name="e">Event arguments.</param>
        private static void OnForceMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1DropDownButton;
            source.ChangeVisualStateCommon(true);
        }

#endregion ForceMouseOver
#region IsFocused

        /// <summary>
        /// Gets a value that indicates whether this element has logical focus.
        /// </summary>
        public bool IsFocused
        {
            get { return (bool)GetValue(IsFocusedProperty); }
            internal set { SetValue(IsFocusedProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="IsFocused" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.Register("IsFocused", typeof(bool), typeof(C1DropDownButton), new PropertyMetadata(false, OnIsFocusedPropertyChanged));

        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = d as C1DropDownButton;
            source.ChangeVisualStateFocus(true);
        }

#endregion IsFocused
#region Validation

        /// <summary>
        /// What style should be used for the ValidationDecorator? If not set, here or in application
        /// resources, then no decoration will occur.
        /// </summary>
        public Style ValidationDecoratorStyle
        {
            get { return (Style)GetValue(ValidationDecoratorStyleProperty); }
            set { SetValue(ValidationDecoratorStyleProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ValidationDecoratorStyle" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationDecoratorStyleProperty =
            DependencyProperty.Register("ValidationDecoratorStyle", typeof(Style), typeof(C1DropDownButton), null);
#endregion

#region Mouse Over/Pressed Brush

        /// <summary>
        /// Gets and sets a brush for the mouse over state.
        /// </summary>
        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="MouseOverBrush" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty =
            DependencyProperty.Register("MouseOverBrush", typeof(Brush), typeof(C1DropDownButton), null);

        /// <summary>
        /// Gets and sets a brush for the pressed state.
        /// </summary>
        public Brush PressedBrush
        {
            get { return (Brush)GetValue(PressedBrushProperty); }
            set { SetValue(PressedBrushProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="PressedBrush" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedBrushProperty =
            DependencyProperty.Register("PressedBrush", typeof(Brush), typeof(C1DropDownButton), null);
#endregion

#region Focus Brush

        /// <summary>
        /// Gets or sets a brush to show focus.
        /// </summary>
        public Brush FocusBrush
        {
            get { return (Brush)GetValue(FocusBrushProperty); }
            set { SetValue(FocusBrushProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="FocusBrush"/> property.
        /// </summary>
        public static readonly DependencyProperty FocusBrushProperty =
            DependencyProperty.Register("FocusBrush", typeof(Brush), typeof(C1DropDownButton), null);

        void C1Control_LostFocus(object sender, RoutedEventArgs e)
        {
            this.IsFocused = false;
        }

        void C1Control_GotFocus(object sender, RoutedEventArgs e)
        {
            this.IsFocused = true;
        }
#endregion
        
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            string errors = string.Empty;
            base.OnApplyTemplate();
            _isLoaded = true;

            _elementArrowToggle = GetTemplateChild<ToggleButton>(C1DropDownButton.ArrowToggleElementName, true, ref errors);
            if (_elementArrowToggle != null)
            {
                InitializeArrowTogglePart();
            }

            _elementDropDownPopup = GetTemplateChild<Popup>(C1DropDownButton.DropDownPopupElementName, true, ref errors);
            if (_elementDropDownPopup != null)
            {
                InitializeDropDownPopupPart();
            }

            if (!string.IsNullOrEmpty(errors))
            {
                _isLoaded = false;
                if (Template == null)
                {
                    // design mode or some other scenario where the template is missing
                    return;
                }

                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Template cannot be applied to C1DropDownButton.\nDetails: {0}", errors));
                }
            }
            else
            {
                // initialize state to be consistent with templated control state
                ChangeVisualStateDropDownOpen(false);
                ChangeVisualStateCommon(false);
                ChangeVisualStateFocus(false);

                OnAfterApplyTemplate();
            }
        }

        private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
        {
            var templateChild = GetTemplateChild(childName);
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, templateChild, required, ref errors);
            return templateChild as T;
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

        private void C1Control_IsEnabledChanged(object s, DependencyPropertyChangedEventArgs a)
        {
            this.IsDropDownOpen = false;
        }

        private void C1Control_Loaded(object sender, RoutedEventArgs e)
        {
            ChangeVisualStateDropDownOpen(false);
            ChangeVisualStateCommon(false);
            ChangeVisualStateFocus(false);
        }

        private void C1Control_IsEnabledChanged_ChangeVisualState(object s, DependencyPropertyChangedEventArgs a)
        {
            this.ChangeVisualStateCommon(true);
        }
    }
}
