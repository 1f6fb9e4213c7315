/*
 * Defines two XAML value converters. ColorConverter turns a brush, a color or a hue number into a
 * Color or a SolidColorBrush, chosen by the target type's name, and works the same way in both
 * directions. CommandConverter maps between command objects and "Type.Name" strings. It resolves a
 * name by looking up the type through CommandManager, then reading a static property or field of
 * that name by reflection.
 */
using System.Reflection;

namespace C1.Xaml.SpreadSheet {
    public class ColorConverter : Windows.UI.Xaml.Data.IValueConverter {
        object Windows.UI.Xaml.Data.IValueConverter.Convert(object value, System.Type targetType, object parameter, string language) {
            return ColorConverter.Convert(value, targetType);
        }
        object Windows.UI.Xaml.Data.IValueConverter.ConvertBack(object value, System.Type targetType, object parameter, string language) {
            return ColorConverter.Convert(value, targetType);
        }
        internal static object Convert(object value, System.Type targetType) {
           // White is the result for any unrecognized input, and for a gradient brush with no
           // stops.
           Windows.UI.Color color = Windows.UI.Colors.White;
            if (value is Windows.UI.Xaml.Media.SolidColorBrush) {
                color = ((Windows.UI.Xaml.Media.SolidColorBrush)value).Color;
            }            
            else if (value is Windows.UI.Xaml.Media.GradientBrush) {
                Windows.UI.Xaml.Media.GradientBrush brush = (Windows.UI.Xaml.Media.GradientBrush)value;
                if (brush.GradientStops.Count > 0) {
                    color = brush.GradientStops[0].Color;
                }
            }
            else if (value is Windows.UI.Color) {
                color = (Windows.UI.Color)value;
            }            
            else if (value is double) {
               // A double is taken as a hue and passed to C1HslColor, with the other two
               // components fixed at 1 and 0.5.
               double hue = (double)value;
               C1HslColor hsl = new C1HslColor((float)hue, 1f, 0.5f);
                color = hsl.ToColor();
            }

            // Only the type name is compared, so any type named Color or Brush matches. For any
            // other target the input is returned unconverted.
            if (targetType.Name == "Color") {
                return color;
            }
            if (targetType.Name == "Brush") {
                return new Windows.UI.Xaml.Media.SolidColorBrush(color);
            }

            return value;
        }
    }

    public sealed class CommandConverter : Windows.UI.Xaml.Data.IValueConverter {
        internal static System.Windows.Input.ICommand ConvertFromHelper(System.Type ownerType, string localName) {
            System.Windows.Input.ICommand command = null;

            if (ownerType != null) {
                // A static property is tried first. A static field of the same name is tried only
                // if the property yields no ICommand. A null owner type yields null.
                System.Reflection.PropertyInfo staticPropertyInfo = ownerType.GetRuntimeProperty(localName);
                if (staticPropertyInfo != null) {
                    command = staticPropertyInfo.GetValue(null, null) as System.Windows.Input.ICommand;
                }
                if (command == null) {
                    System.Reflection.FieldInfo staticFieldInfo = ownerType.GetRuntimeField(localName);
                    if (staticFieldInfo != null) {
                        command = staticFieldInfo.GetValue(null) as System.Windows.Input.ICommand;
                    }
                }
            }
            return command;
        }
        private System.Type GetTypeFromContext(string typeName) {
            return CommandManager.GetRegisteredType(typeName);
        }
        private void ParseUri(string source, out string typeName, out string localName) {
            typeName = null;
            localName = source.Trim();
            // Splits at the last dot: "A.B.Cut" gives type name "A.B" and local name "Cut". A
            // string with no dot keeps a null type name and uses the whole trimmed string as the
            // local name.
            int length = localName.LastIndexOf(".", System.StringComparison.Ordinal);
            if (length >= 0) {
                typeName = localName.Substring(0, length);
                localName = localName.Substring(length + 1);
            }
        }
        public object Convert(object value, System.Type targetType, object parameter, string language) {
            if (targetType == null) {
                throw new System.ArgumentNullException("destinationType");
            }
            // Only a C1Command is turned into text, through its ToString. Any other value or
            // target type gives an empty string.
            if (targetType == typeof(string)) {
                if (value == null) {
                    return string.Empty;
                }

                C1Command command = value as C1Command;
                if (command != null) {
                    return command.ToString();
                }
            }

            return string.Empty;
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, string language) {
            if ((value != null) && (value is string)) {
                // An empty string maps back to no command.
                if ((string)value == string.Empty) {
                    return null;
                }

                string typeName;
                string localName;

                ParseUri((string)value, out typeName, out localName);
                System.Windows.Input.ICommand command = ConvertFromHelper(GetTypeFromContext(typeName), localName);
                if (command != null) {
                    return command;
                }
            }
            // Non-strings and names that resolve to no command come back unchanged, which
            // TryResolveCommand relies on.
            return value;
        }
    }
}
