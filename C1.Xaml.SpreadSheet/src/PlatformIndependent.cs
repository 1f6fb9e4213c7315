/*
 * Platform helpers and extension methods: loading XAML from strings, checking whether an element
 * is attached to the window content or an open popup, queuing actions on an element's dispatcher
 * at low priority, and reading focus, root content, scan codes and design mode. C1BeginInvoke uses
 * IsInDesignMode to pick its path.
 */
using System;
using System.Windows;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Core;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Shapes;
using Windows.UI.Xaml.Media.Imaging;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.ApplicationModel;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Controls.Primitives;

namespace C1.Xaml.SpreadSheet
{
    internal static class PlatformIndependent
    {
        internal static T C1LoadXaml<T>(string strXaml) where T : class
        {
            return (T)(object)XamlReader.Load(strXaml);
        }

        internal static bool IsInVisualTree(this FrameworkElement elem)
        {
            FrameworkElement cur = elem;
            FrameworkElement parent = null;
            // Climbs by logical Parent, falling back to the visual parent, until the next ancestor
            // is not a FrameworkElement.
            while ((parent = (cur.Parent ?? VisualTreeHelper.GetParent(cur)) as FrameworkElement) != null)
            {
                if (Window.Current.Content == parent)
                {
                    return true;
                }
                cur = parent;
            }
            // At the top without meeting the window content, the element still counts if it is
            // that content itself or an open Popup.
            return cur == Window.Current.Content || (cur is Popup && ((Popup)cur).IsOpen);
        }

        internal static void C1BeginInvoke(this FrameworkElement elem, Action action)
        {
            // In design mode reading Dispatcher may throw; the action then waits for the Loaded
            // event, whose handler unhooks itself before queuing it.
            if (IsInDesignMode(elem))
            {
                CoreDispatcher disp;
                try
                {
                    disp = elem.Dispatcher;
                }
                catch
                {
                    RoutedEventHandler loadedEH = null;
                    loadedEH = (s, e) =>
                    {
                        try
                        {
                            disp = elem.Dispatcher;
                            elem.Loaded -= loadedEH;
                            disp.RunAsync(CoreDispatcherPriority.Low, () =>
                              {
                                  action();
                              });
                        }
                        catch { }
                    };
                    elem.Loaded += loadedEH;
                    return;
                }
            }
            // RunAsync is not awaited, so this method returns before the action runs.
            elem.Dispatcher.RunAsync(CoreDispatcherPriority.Low, () =>
                    {
                        action();
                    });
        }

        internal static UIElement C1GetRootVisual(this UIElement element)
        {
            try
            {
                // The element argument is ignored; null comes back if reading the window content
                // throws.
                return Window.Current.Content;
            }
            catch
            {
                return null;
            }
        }

        internal static FrameworkElement C1GetLogicalFocusedElement(this FrameworkElement relativeToElement)
        {
            // relativeToElement is unused; the result is null when focus is not on a
            // FrameworkElement.
            return FocusManager.GetFocusedElement() as FrameworkElement;
        }

        internal static FrameworkElement GetKeyboardFocusedElement()
        {
            return FocusManager.GetFocusedElement() as FrameworkElement;
        }

        internal static int C1GetPlatformKeyCode(this KeyEventArgs e)
        {
            // Reads the hardware scan code, not the virtual key.
            return (int)e.KeyStatus.ScanCode;
        }

        public static double DPI = 1.3333333333333333;

        internal static ControlTemplate AdjustContentControlTemplate(ControlTemplate template)
        {
            return template;
        }

        internal static bool IsInDesignMode(DependencyObject obj)
        {
            // obj is unused; the answer is the app-wide design-mode flag.
            return DesignMode.DesignModeEnabled;
        }
    }
}
