using System;
using System.Globalization;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Displays the content of a <see cref="C1.Xaml.C1TabItem"/> in a border. 
    /// </summary>
    [TemplateVisualState(Name = "Ribbon", GroupName = "ShapeStates")]
    [TemplateVisualState(Name = "Rectangle", GroupName = "ShapeStates")]
    [TemplateVisualState(Name = "Rounded", GroupName = "ShapeStates")]
    [TemplateVisualState(Name = "Sloped", GroupName = "ShapeStates")]
    public class C1TabItemBorder : Windows.UI.Xaml.Controls.ContentControl
    {
        internal bool _isLoaded;

        /// <summary>
        /// Called whenever the Shape property changes to update the visual state ("Sloped", "Ribbon", "Rectangle", Rounded").
        /// </summary>
        protected void ChangeVisualStateShape(bool useTransitions)
        {
            // The four checks are independent, so exactly one state is entered for a known shape.
            // A shape outside these four leaves the current state unchanged.
            if (Shape == C1TabItemShape.Sloped)
            {
                VisualStateHelper.GoToState(this, "Sloped", useTransitions);
            }

            if (Shape == C1TabItemShape.Ribbon)
            {
                VisualStateHelper.GoToState(this, "Ribbon", useTransitions);
            }

            if (Shape == C1TabItemShape.Rectangle)
            {
                VisualStateHelper.GoToState(this, "Rectangle", useTransitions);
            }

            if (Shape == C1TabItemShape.Rounded)
            {
                VisualStateHelper.GoToState(this, "Rounded", useTransitions);
            }
        }

        #region public

        /// <summary>
        /// Gets or sets a value indicating the <see cref="Shape"/> property of a <see cref="C1.Xaml.C1TabItem"/>.
        /// This is a dependency property.
        /// </summary>
        public static readonly DependencyProperty ShapeProperty =
            DependencyProperty.Register("Shape",
                typeof(C1TabItemShape),
                typeof(C1TabItemBorder),
                new PropertyMetadata(C1TabItemShape.Rectangle,
                    new PropertyChangedCallback(OnShapePropertyChanged)));

        /// <summary>
        /// Gets or sets a value indicating the shape of the <see cref="C1.Xaml.C1TabItem"/> header.
        /// </summary>
        public C1TabItemShape Shape
        {
            get
            {
                return (C1TabItemShape)GetValue(ShapeProperty);
            }

            set
            {
                SetValue(ShapeProperty, value);
            }
        }

        private static void OnShapePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Assumes the callback is only raised for C1TabItemBorder instances. Any other sender
            // makes c null and throws.
            var c = d as C1TabItemBorder;
            c.ChangeVisualStateShape(true);
        }

        /// <summary>
        /// Gets or sets a value indicating The <see cref="CornerRadius"/> property of the 
        /// <see cref="C1.Xaml.C1TabItem"/>.
        /// This is a dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(
                "CornerRadius",
                typeof(double),
                typeof(C1TabItemBorder),
                new PropertyMetadata((double)15));

        /// <summary>
        /// Gets or sets a value indicating the corner radius of the <see cref="C1.Xaml.C1TabItem"/> header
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
        #endregion

        /// <summary>
        /// Builds the visual tree for the <see cref="C1TabItemBorder"/> when a 
        /// new template is applied.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            // The message stays empty here, so the error branch is not taken and the shape state
            // is always applied.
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
                        "C1TabItemBorder",
                        message));
                }
            }
            else
            {
                // Transitions are off so the initial shape appears at once instead of animating
                // from the default state.
                ChangeVisualStateShape(false);
            }
        }

        /// <summary>
        /// Reapplies the shape without transitions when the control loads, so the state matches
        /// even if Shape was set before the template existed.
        /// </summary>
        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            ChangeVisualStateShape(false);
        }
    }

    /// <summary>
    /// Converts the top thickness of <see cref="C1.Xaml.C1TabItemBorder"/> to the clip region.
    /// </summary>
    public class C1TabItemBorderClipConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, string language)
        {
            Thickness thickness = (Thickness)value;
            // The clip starts just below the top border thickness and runs 999 units wide and
            // tall, so only the top strip is cut away. For example, a top of 4 gives the rectangle
            // (0, 4, 999, 999). The value must be a Thickness, or the unboxing cast throws.
            return new Rect(0, thickness.Top, 999, 999);
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Converts the top thickness of <see cref="C1.Xaml.C1TabItemBorder"/> to the negative thickness 
    /// for offsetting the bounds to cover the sloped tab item.
    /// </summary>
    public class C1SlopedBorderAdjustConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, string language)
        {
            Thickness thickness = (Thickness)value;
            // Half the top thickness, negated, pushes the left, right and bottom edges outward so
            // the border covers the slant of a sloped tab. For example, a top of 10 gives a margin
            // of (-5, 0, -5, -5). The top edge stays at zero.
            double newTopL = thickness.Top * -0.5;
            return new Thickness(newTopL, 0, newTopL, newTopL); //not -topThickness to let right and bottom side not be out of the edge of the thickness
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
