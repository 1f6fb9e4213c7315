/*
 * Maps an ItemsControl's items to their containers and provides two value converters for XAML
 * bindings. GetContainers walks Items in order and resolves each one through
 * ItemContainerGenerator, falling back to the item itself. It keeps only results of type T, which
 * is how the menu item behavior obtains its navigable item list. AngleConverter multiplies a
 * double by a numeric parameter, and DoubleToThicknessConverter turns a double into a uniform
 * Thickness. Both return the value unchanged from ConvertBack.
 */
using Windows.Foundation;
using Windows.UI.Xaml.Data;

namespace C1.Xaml.SpreadSheet
{
    using System;
    using System.Collections.Generic;

    using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;

    internal static class C1RadialMenuExtensions {
        /// <summary>
        /// Returns null when neither the generated container nor the item itself is an
        /// ItemsControl.
        /// </summary>
        internal static ItemsControl GetContainer(this ItemsControl control, object item) {
            var res = control.ItemContainerGenerator.ContainerFromItem(item) as ItemsControl;
            return res ?? item as ItemsControl;
        }
        /// <summary>
        /// A null control yields an empty list. Items whose container is missing or is not a T are
        /// skipped, so list indexes can differ from Items indexes.
        /// </summary>
        internal static IList<T> GetContainers<T>(this ItemsControl control)
        {
            IList<T> r = new List<T>();
            if (control != null) {
                foreach (var item in control.Items) {
                    object container = GetContainer(control, item);
                    if (container != null && container is T) {
                        r.Add((T)container);
                    }
                }
            }
            return r;
        }
    }
    #region Converters

    /// <summary>
    /// Multiplies a double value by the angle given as parameter
    /// </summary>
    public class AngleConverter : IValueConverter
    {
        /// <summary>
        /// A double value of 2 with parameter "45" returns 90. A string that fails to parse leaves
        /// the angle at 0, so the result is 0. Any other parameter type, or a non-double value, is
        /// returned unchanged.
        /// </summary>
        public object Convert(object value, Type targetType,
            object parameter, string language)
        {
            if (value is double && parameter != null)
            {
                double angle = double.NaN;
                if (parameter is double)
                    angle = (double)parameter;
                else if (parameter is string && !string.IsNullOrEmpty((string)parameter))
                    double.TryParse((string)parameter, out angle);
                if (value is double && !double.IsNaN(angle))
                    return (double)value * angle;
            }
            return value;
        }

        public object ConvertBack(object value, 
            Type targetType, object parameter, string language)
        {
            return value;
        }
    }

    /// <summary>
    /// Converts to thichness values
    /// </summary>
    public class DoubleToThicknessConverter : IValueConverter
    {
        /// <summary>
        /// A value of 2.0 becomes Thickness(2) on all four sides, and any non-double value passes
        /// through unchanged.
        /// </summary>
        public object Convert(object value, Type targetType,
            object parameter, string language)
        {
            if (value is double)
            {
                return new Thickness((double)value);
            }
            return value;
        }

        public object ConvertBack(object value, 
            Type targetType, object parameter, string language)
        {
            return value;
        }
    }

    #endregion
}
