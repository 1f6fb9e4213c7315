using System;
using System.Globalization;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents the tab strip button of a tab item.
    /// </summary>
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Selected", GroupName = "SelectionStates")]
    [TemplateVisualState(Name = "Unselected", GroupName = "SelectionStates")]
    [TemplateVisualState(Name = "LeftTabStripPlacement", GroupName = "TabStripPlacementStates")]
    [TemplateVisualState(Name = "TopTabStripPlacement", GroupName = "TabStripPlacementStates")]
    [TemplateVisualState(Name = "RightTabStripPlacement", GroupName = "TabStripPlacementStates")]
    [TemplateVisualState(Name = "BottomTabStripPlacement", GroupName = "TabStripPlacementStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    public class C1TabItemPresenter : Windows.UI.Xaml.Controls.ContentControl
    {
        #region Fields

        internal bool _isLoaded;
        private bool _throwIsMouseOverChanged;
        #endregion


        /// <summary>
        /// Called whenever the IsSelected property changes to update the visual state ("Selected" or "Unselected").
        /// </summary>
        protected void ChangeVisualStateSelection(bool useTransitions)
        {
            // Enters "Unselected" first, so when cues are hidden a selected tab still shows as
            // unselected. "Selected" then overrides this only when both flags are true.
            VisualStateHelper.GoToState(this, "Unselected", useTransitions);
            if (IsSelected && ShowSelectedCues)
            {
                VisualStateHelper.GoToState(this, "Selected", useTransitions);
            }
        }

        /// <summary>
        /// Called whenever the TabStripPlacement property changes to update the visual state
        /// ("LeftTabStripPlacement", "TopTabStripPlacement", "RightTabStripPlacement" or "BottomTabStripPlacement").
        /// </summary>
        protected void ChangeVisualStateTabStripPlacement(bool useTransitions)
        {
            // Each placement maps to one state in the TabStripPlacementStates group. The checks do
            // not exclude each other, but only one can match a given Dock value.
            if (TabStripPlacement == Dock.Right)
            {
                VisualStateHelper.GoToState(this, "RightTabStripPlacement", useTransitions);
            }

            if (TabStripPlacement == Dock.Bottom)
            {
                VisualStateHelper.GoToState(this, "BottomTabStripPlacement", useTransitions);
            }

            if (TabStripPlacement == Dock.Left)
            {
                VisualStateHelper.GoToState(this, "LeftTabStripPlacement", useTransitions);
            }

            if (TabStripPlacement == Dock.Top)
            {
                VisualStateHelper.GoToState(this, "TopTabStripPlacement", useTransitions);
            }
        }

        /// <summary>
        /// Called whenever the enabled or pointer-over state changes to update the visual state
        /// ("Disabled", "MouseOver" or "Normal").
        /// </summary>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            // A disabled tab stops at "Disabled". Both later checks need IsEnabled, so the last
            // state entered decides the result.
            if (!IsEnabled)
            {
                VisualStateHelper.GoToState(this, "Disabled", useTransitions);
            }

            if (IsEnabled)
            {
                VisualStateHelper.GoToState(this, "MouseOver", useTransitions);
            }

            // An enabled tab always passes through "MouseOver" first. It ends in "Normal" only
            // when neither the real pointer-over flag nor the forced flag is set. Setting
            // ForceMouseOver keeps the hover look without the pointer being over the tab.
            if (IsEnabled && !IsMouseOver && !ForceMouseOver)
            {
                VisualStateHelper.GoToState(this, "Normal", useTransitions);
            }
        }

        #region Properties

        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected",
                typeof(bool),
                typeof(C1TabItemPresenter),
                new PropertyMetadata(
                    false,
                    OnIsSelectedPropertyChanged));

        /// <summary>
        /// Gets or sets a value that indicates whether the tab item is selected.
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
            var ti = d as C1TabItemPresenter;
            ti.ChangeVisualStateSelection(true);
        }

        /// <summary>
        /// Identifies the <see cref="TabShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabShapeProperty =
            DependencyProperty.Register("TabShape",
                typeof(C1TabItemShape),
                typeof(C1TabItemPresenter),
                null);

        /// <summary>
        /// Gets the shape of the tab item.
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
        /// Identifies the <see cref="CornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius",
                typeof(double),
                typeof(C1TabItemPresenter),
                new PropertyMetadata((double)15));

        /// <summary>
        /// Gets the corner radius of the tab item.
        /// </summary>
        public double CornerRadius
        {
            get
            {
                return (double)GetValue(CornerRadiusProperty);
            }

            set
            {
                SetValue(CornerRadiusProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="TabStripPlacement"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabStripPlacementProperty =
            DependencyProperty.Register("TabStripPlacement",
                typeof(Dock),
                typeof(C1TabItemPresenter),
                new PropertyMetadata(Dock.Top,
                    OnTabStripPlacementPropertyChanged));

        /// <summary>
        /// Gets the tab item's tab strip placement.
        /// </summary>
        public Dock TabStripPlacement
        {
            get
            {
                return (Dock)GetValue(TabStripPlacementProperty);
            }

            set
            {
                SetValue(TabStripPlacementProperty, value);
            }
        }

        private static void OnTabStripPlacementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ti = d as C1TabItemPresenter;
            ti.ChangeVisualStateTabStripPlacement(true);
        }

        /// <summary>
        /// Identifies the <see cref="ShowSelectedCues"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowSelectedCuesProperty =
            DependencyProperty.Register("ShowSelectedCues",
                typeof(bool),
                typeof(C1TabItemPresenter),
                new PropertyMetadata(true,
                    OnShowSelectedCuesPropertyChanged));

        /// <summary>
        /// Gets or sets a value indicating whether the tab item presenter shows the selected cues.
        /// </summary>
        public bool ShowSelectedCues
        {
            get
            {
                return (bool)GetValue(ShowSelectedCuesProperty);
            }

            set
            {
                SetValue(ShowSelectedCuesProperty, value);
            }
        }

        private static void OnShowSelectedCuesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ti = d as C1TabItemPresenter;
            // Toggling the cues reruns selection, so a selected tab switches between "Selected"
            // and "Unselected" without its IsSelected value changing.
            ti.ChangeVisualStateSelection(true);
        }

        /// <summary>
        /// Identifies the <see cref="IsMouseOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverProperty =
            DependencyProperty.Register("IsMouseOver",
                typeof(bool),
                typeof(C1TabItemPresenter),
                new PropertyMetadata(
                    false,
                    OnIsMouseOverPropertyChanged));

        /// <summary>
        /// Gets a value indicating whether the pointer is over the tab item.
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
        /// Occurs when the value of <see cref="IsMouseOver"/> changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<bool>> IsMouseOverChanged;

        private static void OnIsMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ti = d as C1TabItemPresenter;
            // The event is raised only when _throwIsMouseOverChanged is set and there is a
            // subscriber. The visual state is refreshed either way.
            if (ti.IsMouseOverChanged != null && ti._throwIsMouseOverChanged)
            {
                ti.IsMouseOverChanged(
                    ti,
                    new PropertyChangedEventArgs<bool>()
                    {
                        OldValue = (bool)e.OldValue,
                        NewValue = (bool)e.NewValue,
                    });
            }
            // Hover changes also recompute the common state, so "Normal" and "MouseOver" follow
            // the pointer.
            ti.ChangeVisualStateCommon(true);
        }

        /// <summary>
        /// Identifies the <see cref="ForceMouseOver"/> property.
        /// </summary>
        internal static readonly DependencyProperty ForceMouseOverProperty =
            DependencyProperty.Register("ForceMouseOver",
                typeof(bool),
                typeof(C1TabItemPresenter),
                new PropertyMetadata(
                    false,
                    OnForceMouseOverPropertyChanged));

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

        private static void OnForceMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ti = d as C1TabItemPresenter;
            // The forced hover flag feeds the same common-state logic as the real pointer-over
            // flag, so either one keeps "MouseOver".
            ti.ChangeVisualStateCommon(true);
        }

        /// <summary>
        /// Identifies the <see cref="MouseOverBrushProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty =
            DependencyProperty.Register("MouseOverBrush",
                typeof(Brush),
                typeof(C1TabItemPresenter),
                null);

        /// <summary>
        /// Gets the brush of the tab item when the mouse pointer is over the tab item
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
        /// Identifies the <see cref="PressedBrushProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedBrushProperty =
            DependencyProperty.Register("PressedBrush",
                typeof(Brush),
                typeof(C1TabItemPresenter),
                null);

        /// <summary>
        /// Gets the brush of the tab item when the tab item pressed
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
        /// Identifies the <see cref="SelectedBackgroundProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedBackgroundProperty =
            DependencyProperty.Register("SelectedBackground",
                typeof(Brush),
                typeof(C1TabItemPresenter),
                null);

        /// <summary>
        /// Gets the background of the tab item when the tab item is selected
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
        #endregion

        /// <summary>
        /// Builds the visual tree for the <see cref="C1TabItemPresenter"/> when a 
        /// new template is applied.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            // The message stays empty here, so the error branch is not taken. All three state
            // groups are initialized on every template apply.
            var message = string.Empty;

            base.OnApplyTemplate();
            _isLoaded = true;

            if (!string.IsNullOrEmpty(message))
            {
                _isLoaded = false;

                // Template handler is null in VSDesignMode thus test for Template whether it is ready
                if (this.Template == null) return;

                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture,
                        "Template cannot be applied to {0}.\nDetails: {1}",
                        "C1TabItemPresenter",
                        message));
                }
            }
            else
            {
                // Each state group is independent, so the order only matters within
                // ChangeVisualStateSelection and ChangeVisualStateCommon, where later states
                // override earlier ones.
                ChangeVisualStateSelection(false);
                ChangeVisualStateTabStripPlacement(false);
                ChangeVisualStateCommon(false);
            }
        }

        #region Events

        /// <summary>
        /// Called when the control is loaded
        /// to initialize states.
        /// </summary>
        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            // Repeats the template initialization on load without transitions, so states set
            // before the template existed are applied once the control is shown.
            ChangeVisualStateSelection(false);
            ChangeVisualStateTabStripPlacement(false);
            ChangeVisualStateCommon(false);
        }

        private void OwnerIsEnabledChanged(object s, DependencyPropertyChangedEventArgs a)
        {
            // An enabled change on the owner only affects the common states, and it animates
            // because it happens while the tab is visible.
            ChangeVisualStateCommon(true);
        }

        #endregion
    }
}
