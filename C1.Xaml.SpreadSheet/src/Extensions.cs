/*
 * Static extension helpers for the spreadsheet's XAML layer. They walk the visual tree up and
 * down, and some walks step across open popups into the element that hosts them. They work out the
 * clip rectangle an element ends up with after its ancestors' clips, layout slots and render
 * sizes. They create bindings from lambda expressions, and read or write properties through dotted
 * and indexed path strings by reflection. They also answer small type, enum, scrolling, hit-test
 * and collection-change questions. The methods share no state except the marker object attached to
 * bindings, and several build on each other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Controls.Primitives;

namespace C1.Xaml.SpreadSheet
{
    public static class Extensions
    {
        /// <summary>
        /// Runs a once the window has root content. If Window.Current.Content is already set, a
        /// runs at once and synchronously. Otherwise the check is queued again on the dispatcher
        /// taken from a new Grid, so it repeats on each dispatcher pass until content appears. If
        /// no dispatcher is available, a DispatcherTimer polls every 200 ms instead.
        /// </summary>
        internal static void OnRootVisualSetted(Action a)
        {
            // TryRoot must be defined first, since it is captured (in closure) in delegates passed to RunAsync method
            DispatchedHandler tryRoot = null;

            tryRoot = () =>
            {
                if (Window.Current.Content != null)
                {
                    a();
                    return;
                }

                // The Grid is created only to reach the current thread's dispatcher; it is never
                // added to any tree.
                var currentDispatcher = new Grid().Dispatcher;

                // Dispatcher is already acquired, use it
                if (currentDispatcher != null)
                {
                    // Queues this same delegate, so the content check keeps rescheduling itself at
                    // Normal priority until it succeeds, and a then runs on this dispatcher.
                    currentDispatcher.RunAsync(CoreDispatcherPriority.Normal, tryRoot);
                    return;
                }

                // Dispatcher is not ready. Use timer to run the action later, when the root content is set.
                {
                    var timer = new DispatcherTimer();
                    EventHandler<object> tryRootTick = delegate(object o, object e)
                    {
                        if (Window.Current.Content != null)
                        {
                            // The timer is stopped before a runs, so no later tick can invoke a a
                            // second time.
                            timer.Stop();
                            a();
                        }
                    };

                    timer.Tick += tryRootTick;
                    timer.Interval = TimeSpan.FromMilliseconds(200);
                    timer.Start();
                }
            };

            // Call tryRoot for the first time
            tryRoot();
        }

        /// <summary>
        /// Replaces FindAncestor and AncestorType which don't exist
        /// </summary>
        public static T FindParent<T>(this FrameworkElement elem) where T : FrameworkElement
        {
            // The search starts at elem's visual parent, so elem itself never matches. The loop
            // also ends at the first parent that is not a FrameworkElement, so a T above such a
            // node is not found. Null input or no match returns null.
            if (elem == null)
            {
                return default(T);
            }

            FrameworkElement current = elem;
            while (VisualTreeHelper.GetParent(current) is FrameworkElement)
            {
                current = VisualTreeHelper.GetParent(current) as FrameworkElement;
                if (current is T)
                {
                    return current as T;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Replaces FindAncestor and AncestorType which don't exist
        /// </summary>
        public static IList<FrameworkElement> GetAllParents(this FrameworkElement elem)
        {
            // Collects ancestors nearest first, excluding elem. The walk ends at the first parent
            // that is not a FrameworkElement, and null input gives an empty list.
            var list = new List<FrameworkElement>();

            if (elem == null)
            {
                return list;
            }

            FrameworkElement current = elem;
            while (VisualTreeHelper.GetParent(current) is FrameworkElement)
            {
                current = VisualTreeHelper.GetParent(current) as FrameworkElement;
                list.Add(current);
            }

            return list;
        }

        /// <summary>
        /// A lazy version of the ancestor walk: nothing runs until it is enumerated. With the
        /// default includeSelf it yields elem first, then each visual parent until one is not a
        /// FrameworkElement. A null elem yields nothing.
        /// </summary>
        internal static IEnumerable<FrameworkElement> GetParents(this FrameworkElement elem, bool includeSelf = true)
        {
            if (elem != null)
            {
                if (includeSelf)
                {
                    yield return elem;
                }

                var current = elem;
                while ((current = VisualTreeHelper.GetParent(current) as FrameworkElement) != null)
                {
                    yield return current;
                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order search of the visual subtree, elem included when it is a T. Each
        /// level adds a nested iterator, so deep trees cost more per yielded item.
        /// </summary>
        internal static IEnumerable<T> GetAllChildren<T>(this FrameworkElement elem) where T : FrameworkElement
        {
            if (elem == null)
            {
                yield break;
            }

            if (elem is T)
            {
                yield return (elem as T);
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(elem); i++)
            {
                FrameworkElement child = VisualTreeHelper.GetChild(elem, i) as FrameworkElement;
                // Children that are not FrameworkElements are skipped together with their whole
                // subtrees.
                if (child == null)
                {
                    continue;
                }

                foreach (var b in GetAllChildren<T>(child))
                {
                    yield return b;
                }
            }
        }

        public static VisualStateGroup GetVisualStateGroup(this FrameworkElement root, string groupName)
        {
            // GetParents includes root itself, so groups declared on root are checked first, then
            // each ancestor outward. The first group with a matching name wins.
            var parents = GetParents(root);
            foreach (var parent in parents)
            {
                var groups = VisualStateManager.GetVisualStateGroups(parent);
                foreach (var obj in groups)
                {
                    var group = obj as VisualStateGroup;
                    // Names are compared with string ==, which is ordinal and case-sensitive. If
                    // no element in the chain has a matching group, the method returns null.
                    if (group != null && group.Name == groupName)
                    {
                        return group;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the chain from current outward, current included. When the visual parent runs out
        /// and the element's logical Parent is an open Popup, the walk continues from the popup's
        /// own Parent. This lets the chain cross from popup content to the element hosting the
        /// popup. A closed popup, or no popup, ends the list.
        /// </summary>
        internal static List<FrameworkElement> GetParentsPopup(this FrameworkElement current)
        {
            var parents = new List<FrameworkElement>();

            while (true)
            {
                if (current == null)
                {
                    break;
                }

                parents.Add(current);
                FrameworkElement parent = VisualTreeHelper.GetParent(current) as FrameworkElement;

                if (parent != null)
                {
                    current = parent;
                }
                else
                {
                    var popup = current.Parent as Popup;
                    if (popup == null || !popup.IsOpen)
                    {
                        break;
                    }
                    // A popup with no logical parent gives null here, and the null check at the
                    // top of the next pass then ends the loop.
                    current = (FrameworkElement)popup.Parent;
                }
            }

            return parents;
        }

        /// <summary>
        /// Follows the logical Parent, not the visual one, for as long as it is a FrameworkElement.
        /// If elem has no such parent, elem itself is returned; elem must not be null.
        /// </summary>
        internal static FrameworkElement GetRoot(this FrameworkElement elem)
        {
            var current = elem;
            while (current.Parent is FrameworkElement)
            {
                current = (FrameworkElement)current.Parent;
            }
            return current;
        }

        internal static void RemoveFromParent(this FrameworkElement elem)
        {
            if (elem == null)
            {
                return;
            }

            // The visual parent decides how to detach the element; a null elem or an element with
            // no visual parent is left as is.
            var parent = VisualTreeHelper.GetParent(elem);
            if (parent == null)
            {
                return;
            }

            // The checks run in this order and the first matching container type is used. A Border
            // gets a new empty Border as its child rather than null. Any parent type not listed
            // throws ArgumentException.
            if (parent is Panel)
            {
                (parent as Panel).Children.Remove(elem);
            }
            else if (parent is ContentControl)
            {
                (parent as ContentControl).Content = null;
            }
            else if (parent is ContentPresenter)
            {
                (parent as ContentPresenter).Content = null;
            }
            else if (parent is ItemsControl)
            {
                (parent as ItemsControl).Items.Remove(elem);
            }
            else if (parent is Border)
            {
                (parent as Border).Child = new Border();
            }
            else if (parent is Popup)
            {
                (parent as Popup).Child = null;
            }
            else
            {
                throw new ArgumentException(string.Format("Cannot remove an element from a {0}", elem.Parent.GetType().Name));
            }
        }

        /// <summary>
        /// Breadth-first search that includes root, so the shallowest match is returned, and among
        /// siblings the lower child index wins. Nodes that are not FrameworkElements are never
        /// tested against pred, but their children are still queued.
        /// </summary>
        internal static FrameworkElement FindChild(this FrameworkElement root, Predicate<FrameworkElement> pred)
        {
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(root);

            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                if (current is FrameworkElement && pred(current as FrameworkElement))
                {
                    return current as FrameworkElement;
                }

                // A null root is dequeued once and skipped here, so the method returns null
                // without calling pred.
                if (current != null)
                {
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(current); i++)
                    {
                        queue.Enqueue(VisualTreeHelper.GetChild(current, i));
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Starts from a rectangle of DomUtil.SilverlightSize at the origin. It then narrows it by
        /// every element from element outward through open popups, all in the coordinates of the
        /// outermost element in that chain. Each element can narrow it by its Clip, its layout slot
        /// adjusted by margins, and its RenderSize. The result is finally shifted so that location
        /// becomes the origin.
        /// </summary>
        internal static Rect GetAccumulatedClip(
          this FrameworkElement element,
          Point location,
          Predicate<FrameworkElement> clipParentRenderSize = null)
        {
            var accumClip = new Rect(0.0, 0.0, DomUtil.SilverlightSize.Width, DomUtil.SilverlightSize.Height);
            // Moves clip by the element's offset and intersects it into accumClip. Width and
            // height are clamped at zero, so disjoint rectangles leave an empty size rather than a
            // negative one. Example: accumClip is (0,0,100,100), clip is (10,10,50,50) and local
            // is (20,0). The clip becomes (30,10,50,50); right is 80 and bottom is 60, so
            // accumClip becomes (30,10,50,50). Rect is a struct, so shifting clip does not touch
            // the caller's rectangle.
            Action<Rect, Point> clipIntersect = (clip, local) =>
              {
                  clip.X += local.X;
                  clip.Y += local.Y;
                  double right = Math.Min(accumClip.Right, clip.Right);
                  double bottom = Math.Min(accumClip.Bottom, clip.Bottom);
                  accumClip.X = Math.Max(accumClip.X, clip.X);
                  accumClip.Y = Math.Max(accumClip.Y, clip.Y);
                  accumClip.Width = Math.Max(right - accumClip.X, 0.0);
                  accumClip.Height = Math.Max(bottom - accumClip.Y, 0.0);
              };

            var parents = GetParentsPopup(element);
            foreach (FrameworkElement elem in parents)
            {
                // parents.Last() is the outermost element of the chain, so every offset is taken
                // relative to the same element. If the transform fails, C1TransformToVisual
                // returns identity and local becomes (0,0).
                var trans = elem.C1TransformToVisual(parents.Last());
                var local = trans.TransformPoint(new Point());

                if (elem.Clip != null)
                {
                    clipIntersect(elem.Clip.Bounds, local);
                }

                Rect slot = LayoutInformation.GetLayoutSlot(elem);
                if (slot.Height > 0 && slot.Width > 0)
                {
                    // r keeps the slot's origin but loses the margins from its size. If r fits
                    // inside the slot, the intersection equals r and the slot adds no clip. r is
                    // used only when it reaches past the slot, for example with negative margins,
                    // in which case the larger r is applied.
                    var r = new Rect(slot.X, slot.Y, slot.Width - elem.Margin.Left - elem.Margin.Right, slot.Height - elem.Margin.Bottom - elem.Margin.Top);
                    slot.Intersect(r);
                    if (slot == r)
                    {
                        slot = Rect.Empty;
                    }
                    else
                    {
                        slot = r;
                    }
                }
                else
                {
                    slot = Rect.Empty;
                }
                if (!slot.IsEmpty)
                {
                    clipIntersect(slot, local);
                }

                // Without a predicate, every element's render size narrows the clip; a predicate
                // limits this to the elements it accepts.
                if (clipParentRenderSize == null || clipParentRenderSize(elem))
                {
                    clipIntersect(new Rect(0.0, 0.0, elem.RenderSize.Width, elem.RenderSize.Height), local);
                }
            }

            // Shifts the rectangle by location. The width and height expressions reduce to
            // accumClip's own size: with X 30, width 50 and location X 10, the width is
            // (30+50)-10-(30-10), which is 50.
            return new Rect(
              accumClip.X - location.X,
              accumClip.Y - location.Y,
              (accumClip.Width + accumClip.X) - location.X - (accumClip.X - location.X),
              (accumClip.Height + accumClip.Y) - location.Y - (accumClip.Y - location.Y));
        }

        internal static Rect GetAccumulatedClip(
          this FrameworkElement element,
          Predicate<FrameworkElement> clipParentRenderSize = null)
        {
            // Uses the element's own origin in root-visual coordinates as location, so the result
            // is relative to the element itself.
            var point = new Point();
            try
            {
                point = element.C1TransformToVisual(PlatformIndependent.C1GetRootVisual(element))
                .TransformPoint(new Point(0, 0));
            }
            catch (ArgumentException)
            {
                // An ArgumentException while computing that origin yields a zero-sized Rect at
                // (0,0) instead of a clip.
                return new Rect();
            }

            return element.GetAccumulatedClip(point, clipParentRenderSize);
        }

        internal static Size ActualSize(this FrameworkElement element)
        {
            return new Size(element.ActualWidth, element.ActualHeight);
        }

        internal static void ApplyStyle(this FrameworkElement element, Style style)
        {
            // Copies the style's values onto element as local values instead of assigning
            // element.Style. Entries that are not Setter instances are ignored. Later setters for
            // the same property overwrite earlier ones.
            foreach (Setter setter in style.Setters.OfType<Setter>())
            {
                var value = setter.Value;
                // A DoubleCollection is copied into a new collection, so each element receives its
                // own instance rather than the one held by the style.
                if (setter.Value is DoubleCollection)
                {
                    var collection = new DoubleCollection();
                    var c = setter.Value as DoubleCollection;
                    foreach (var d in c)
                    {
                        double v = d;
                        collection.Add(v);
                    }
                    value = collection;
                }
                element.SetValue(setter.Property, value);
            }
        }

        internal static Binding From<T>(
          this Binding binding,
          T source,
          Expression<Func<T, object>> expr)
        {
            // Sets both Source and Path and returns the same Binding for chaining. The path comes
            // from the lambda, so x => x.Name.Length gives "Name.Length".
            binding.Source = source;
            binding.Path = new PropertyPath(GetPropertyPath(expr));
            return binding;
        }

        internal static Binding From<T>(
          this Binding binding,
          Expression<Func<T, object>> expr)
        {
            // Leaves Source untouched, so the binding resolves against whatever source it later
            // gets, such as the target's DataContext.
            binding.Path = new PropertyPath(GetPropertyPath(expr));
            return binding;
        }

        /// <summary>
        /// A shared object stored as the ConverterParameter of each binding that the string-based
        /// SetBinding creates. It carries no data; only its reference is meaningful.
        /// </summary>
        static object _bindingMarker = new object();

        public static void SetBinding<T>(
          this FrameworkElement target,
          DependencyProperty dp,
          T source,
          Expression<Func<T, object>> expr)
        {
            // Turns the lambda into a path string with GetPropertyPath, so a renamed or missing
            // property fails at compile time rather than silently at run time.
            target.SetBinding(dp, source, GetPropertyPath(expr), null);
        }

        public static void SetBinding<T>(
          this FrameworkElement target,
          DependencyProperty dp,
          T source,
          Expression<Func<T, object>> expr,
          IValueConverter converter)
        {
            target.SetBinding(dp, source, GetPropertyPath(expr), converter);
        }

        /// <summary>
        /// The true flag makes any call to this overload a compile error; the string overload with
        /// a converter stays usable internally.
        /// </summary>
        [Obsolete("Use generic overload instead in order to check sourceProperty existence at compilation time.", true)]
        public static void SetBinding(
          this FrameworkElement target,
          DependencyProperty dp,
          object source,
          string sourcePropertyName)
        {
            target.SetBinding(dp, source, sourcePropertyName, null);
        }

        internal static void SetBinding(
          this FrameworkElement target,
          DependencyProperty dp,
          object source,
          string sourcePropertyName,
          IValueConverter converter)
        {
            // The binding is created only when dp has no local value. An existing local value or
            // binding is left as it is, and the call then does nothing.
            var localValue = target.ReadLocalValue(dp);
            if (ReferenceEquals(localValue, DependencyProperty.UnsetValue))
            {
                target.SetBinding(dp, new Binding()
                {
                    Path = new PropertyPath(sourcePropertyName),
                    Source = source,
                    Converter = converter,
                    ConverterParameter = _bindingMarker
                });

                // ClearValue removes the local value, which is the binding just set. When the
                // element's Style has a setter for dp, that setter therefore takes effect instead.
                if (target.Style != null && target.Style.Contains(dp))
                {
                    target.ClearValue(dp);
                }
            }
        }

        internal static void InvalidateVisualTree(this FrameworkElement target)
        {
            // Invalidates measure on target and, recursively, on every FrameworkElement
            // descendant. The subtree under a child that is not a FrameworkElement is not visited.
            target.InvalidateMeasure();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(target); i++)
            {
                var child = VisualTreeHelper.GetChild(target, i) as FrameworkElement;
                if (child != null)
                {
                    InvalidateVisualTree(child);
                }
            }
        }

        internal static void InvalidateVisualTree(this FrameworkElement target, FrameworkElement from)
        {
            // Invalidates measure from from upward, from included, and stops after target. If
            // target is not in that chain, every ancestor up to the first one that is not a
            // FrameworkElement is invalidated.
            foreach (var parent in from.GetParents())
            {
                parent.InvalidateMeasure();
                if (parent == target)
                {
                    return;
                }
            }
        }

        internal static void InvalidateVisualTreeArrange(this FrameworkElement target)
        {
            // Same recursive walk as InvalidateVisualTree, but it invalidates arrange instead of
            // measure.
            target.InvalidateArrange();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(target); i++)
            {
                var child = VisualTreeHelper.GetChild(target, i) as FrameworkElement;
                if (child != null)
                {
                    InvalidateVisualTreeArrange(child);
                }
            }
        }

        internal static bool Contains(this Style style, DependencyProperty dependencyProperty)
        {
            // Only this style's own Setter entries are checked; a match requires the same
            // DependencyProperty object.
            foreach (var setter in style.Setters.OfType<Setter>())
            {
                if (setter.Property == dependencyProperty)
                {
                    return true;
                }
            }
            return false;
        }

        internal static void ScrollIntoView(this ScrollViewer sv, FrameworkElement elem)
        {
            // Maps the point (HorizontalOffset, VerticalOffset) from elem into sv, which gives
            // elem's position in scrolled-content coordinates. Example: an element shown 40 above
            // the viewport top with VerticalOffset 100 ends up at origin Y 60.
            var origin = elem.C1TransformToVisual(sv).TransformPoint(new Point(sv.HorizontalOffset, sv.VerticalOffset));
            var r = new Rect(origin, new Point(origin.X + elem.ActualWidth, origin.Y + elem.ActualHeight));
            sv.ScrollIntoView(r);
        }

        /// <summary>
        /// Scrolls as little as possible on each axis. If r starts before the viewport, its leading
        /// edge is aligned; otherwise, if it ends past the viewport, its trailing edge is aligned.
        /// Example: offset 100, viewport 200 and r spanning 250 to 350 give a scroll to 150. A rect
        /// wider than the viewport can keep its leading part hidden.
        /// </summary>
        internal static void ScrollIntoView(this ScrollViewer sv, Rect r)
        {
            // horizontal scroll
            if (sv.HorizontalOffset > r.Left)
            {
                sv.ScrollToHorizontalOffset(r.Left);
            }
            else if (sv.HorizontalOffset < r.Right - sv.ViewportWidth)
            {
                sv.ScrollToHorizontalOffset(r.Right - sv.ViewportWidth);
            }

            // vertical scroll
            if (sv.VerticalOffset > r.Top)
            {
                sv.ScrollToVerticalOffset(r.Top);
            }
            else if (sv.VerticalOffset < r.Bottom - sv.ViewportHeight)
            {
                sv.ScrollToVerticalOffset(r.Bottom - sv.ViewportHeight);
            }
        }

        /// <summary>
        /// True only if r lies wholly inside the viewport on both axes, with the bounds shifted by
        /// the viewer's left and top padding. Example: offset 0, viewport 200 and no padding accept
        /// r from 10 to 150, but reject r from 10 to 250.
        /// </summary>
        internal static bool IsVisible(this ScrollViewer sv, Rect r)
        {
            // horizontal scroll
            if (sv.HorizontalOffset <= r.Left + sv.Padding.Left && sv.HorizontalOffset >= r.Right - sv.ViewportWidth + sv.Padding.Left && sv.VerticalOffset <= r.Top + sv.Padding.Top && sv.VerticalOffset >= r.Bottom - sv.ViewportHeight + sv.Padding.Top)
            {
            return true;
            }

            return false;
        }

        internal static Orientation Opposite(this Orientation value)
        {
            return value == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal;
        }

        internal static Visibility ToVisibility(this bool b)
        {
            // false maps to Collapsed, never to Hidden.
            return b ? Visibility.Visible : Visibility.Collapsed;
        }

        internal static bool ToBool(this Visibility v)
        {
            // Only Visible gives true; Collapsed gives false.
            return v == Visibility.Visible;
        }

        internal static T GetPropertyValue<T>(this object target, string path)
        {
            if (target == null)
            {
                return default(T);
            }

            // An empty path returns target itself when it is a T, else default(T).
            if (string.IsNullOrEmpty(path))
            {
                return target is T ? (T)target : default(T);
            }

            object value = GetPropertyValue(target, path);

            // A null result becomes default(T). Otherwise this is a plain cast, so a boxed value
            // of another type, such as an int read as long, throws InvalidCastException.
            return value == null ? default(T) : (T)value;
        }

        /// <summary>
        /// Resolves paths such as "Rows[3].Name" by recursion. The path is split at its first dot,
        /// so "Rows[3]" is resolved and "Name" is read from the result. "Rows[3]" reads Rows, then
        /// passes "[3]" back in, and an empty prefix there means the target's own indexer is used.
        /// A null target at any step gives null.
        /// </summary>
        internal static object GetPropertyValue(this object target, string path)
        {
            if (target == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(path))
            {
                return target;
            }

            // Dots are handled before brackets, so the first dot in the whole path decides the
            // split.
            if (path.Contains("."))
            {
                var value = target.GetPropertyValue(path.Substring(0, path.IndexOf('.')));
                return GetPropertyValue(value, path.Substring(path.IndexOf('.') + 1));
            }

            if (path.Contains("["))
            {
                var p1 = path.Substring(0, path.IndexOf('['));
                // p1 is the text before the first '[' and p2 is the text between it and the first
                // ']'. Only that first bracket pair is used.
                var p2 = path.Substring(path.IndexOf('[') + 1, path.IndexOf(']') - path.IndexOf('[') - 1);

                PropertyInfo indexProp = null;
                int ndx;
                // A key that parses as an int selects an indexer taking one int, so "[07]" looks
                // up index 7. Any other key selects an indexer taking one string.
                if (int.TryParse(p2, out ndx))
                {
                    if (string.IsNullOrEmpty(p1))
                    {
                        indexProp = target.GetType().GetRuntimeProperty("Item");
                        if (indexProp == null || indexProp.GetIndexParameters().Length != 1 || indexProp.GetIndexParameters()[0].ParameterType != typeof(int))
                        {
                            indexProp = null;
                        }

                        return indexProp.GetValue(target, new object[] { ndx });
                    }
                    var value = GetPropertyValue(target, p1);
                    // Passes the bracket part back in with an empty prefix, so it is applied to
                    // the value read from p1.
                    return GetPropertyValue(value, path.Substring(path.IndexOf('['), path.IndexOf(']') - path.IndexOf('[') + 1));
                }
                else
                {
                    if (string.IsNullOrEmpty(p1))
                    {
                        indexProp = target.GetType().GetRuntimeProperty("Item");
                        if (indexProp == null || indexProp.GetIndexParameters().Length != 1 ||
                            indexProp.GetIndexParameters()[0].ParameterType != typeof(string))
                        {
                            indexProp = null;
                        }

                        return indexProp.GetValue(target, new object[] { p2 });
                    }

                    // target[p1][p2]
                    var value = GetPropertyValue(target, p1);
                    // Same as the numeric case: p1 is read first, then the string-keyed bracket
                    // part is applied to that value.
                    return GetPropertyValue(value, path.Substring(path.IndexOf('['), path.IndexOf(']') - path.IndexOf('[') + 1));
                }
            }

            // GetRuntimeProperty finds public properties, inherited ones included. An unknown name
            // returns null rather than throwing.
            var propInfo = target.GetType().GetRuntimeProperty(path);
            if (propInfo == null)
            {
                return null;
            }

            return propInfo.GetValue(target, null);
        }

        /// <summary>
        /// Navigates the path the same way GetPropertyValue does. Every step but the last is read,
        /// and the last is written through the SetValue extension below so the converter can adapt
        /// the value. A null target or an empty path does nothing.
        /// </summary>
        internal static void SetPropertyValue<T>(this object target, string path, T value, IValueConverter converter, object converterParameter, string culture)
        {
            if (target == null || string.IsNullOrEmpty(path))
            {
                return;
            }

            if (path.Contains("."))
            {
                // If an intermediate value is null, the recursive call returns at once and nothing
                // is written.
                var o = target.GetPropertyValue(path.Substring(0, path.IndexOf('.')));
                SetPropertyValue(o, path.Substring(path.IndexOf('.') + 1), value, converter, converterParameter, culture);
                return;
            }

            if (path.Contains("["))
            {
                var p1 = path.Substring(0, path.IndexOf('['));
                var p2 = path.Substring(path.IndexOf('[') + 1, path.IndexOf(']') - path.IndexOf('[') - 1);

                PropertyInfo indexProp = null;
                int ndx;
                if (int.TryParse(p2, out ndx))
                {
                    if (string.IsNullOrEmpty(p1))
                    {
                        indexProp = target.GetType().GetRuntimeProperty("Item");
                        if (indexProp == null || indexProp.GetIndexParameters().Length != 1 ||
                            indexProp.GetIndexParameters()[0].ParameterType != typeof(int))
                        {
                            indexProp = null;
                        }

                        // The extension overload is chosen here because of the extra converter
                        // arguments, so the value can be converted before it reaches the indexer.
                        indexProp.SetValue(target, value, new object[] { ndx }, converter, converterParameter, culture);
                        return;
                    }

                    // target[p1][p2]
                    var o = GetPropertyValue(target, p1);
                    SetPropertyValue(o, path.Substring(path.IndexOf('['), path.IndexOf(']') - path.IndexOf('[') + 1), value, converter, converterParameter, culture);
                }
                else
                {
                    if (string.IsNullOrEmpty(p1))
                    {
                        indexProp = target.GetType().GetRuntimeProperty("Item");
                        if (indexProp == null || indexProp.GetIndexParameters().Length != 1 ||
                            indexProp.GetIndexParameters()[0].ParameterType != typeof(string))
                        {
                            indexProp = null;
                        }

                        indexProp.SetValue(target, value, new object[] { p2 }, converter, converterParameter, culture);
                        return;
                    }

                    // target[p1][p2]
                    var o = GetPropertyValue(target, p1);
                    SetPropertyValue(o, path.Substring(path.IndexOf('['), path.IndexOf(']') - path.IndexOf('[') + 1), value, converter, converterParameter, culture);
                }
                return;
            }

            PropertyInfo propInfo = target.GetType().GetRuntimeProperty(path);
            // A plain property name is written directly, through the same conversion step.
            propInfo.SetValue(target, value, null, converter, converterParameter, culture);
        }

        internal static void SetValue(this PropertyInfo propertyInfo, object target, object value, object[] index, IValueConverter converter, object converterParameter, string culture)
        {
            // The converter runs only when the value's runtime type differs from the property
            // type. A value that already matches is stored unchanged, and culture is passed as the
            // converter's language argument.
            if (converter != null)
            {
                if (propertyInfo.PropertyType != value.GetType())
                {
                    value = converter.Convert(value, propertyInfo.PropertyType, converterParameter, culture);
                }
            }

            propertyInfo.SetValue(target, value, index);
        }

        public static T New<T>(this Type type)
        {
            // DeclaredConstructors lists only constructors declared on this type, non-public ones
            // included, so a private parameterless constructor can be used.
            var ctr = type.GetTypeInfo().DeclaredConstructors.Where(c => { return c.GetParameters().Length == 0; }).FirstOrDefault();
            if (ctr == null)
            {
                throw new InvalidOperationException(string.Format("Cannot find a default constructor for type {0}", type.FullName));
            }
            // The created object is cast to T, so a T the type does not derive from or implement
            // throws InvalidCastException.
            return (T)ctr.Invoke(new object[0]);
        }

        public static T New<T>(this Type type, Action<T> initializers)
        {
            var obj = type.New<T>();
            // initializers runs after construction and may be null, in which case the object is
            // returned as constructed.
            if (initializers != null)
            {
                initializers(obj);
            }

            return obj;
        }

        public static Type GetNonNullableType(this Type type)
        {
            // typeof(int?) gives typeof(int); any type that is not Nullable<> comes back as it is.
            if (IsNullableType(type))
            {
                return type.GetTypeInfo().GenericTypeArguments[0];
            }

            return type;
        }

        public static bool IsNullableType(this Type type)
        {
            // Only closed Nullable<X> types give true; a null type gives false.
            return type != null && type.GetTypeInfo().IsGenericType &&
              type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        public static bool IsNumeric(this Type type)
        {
            // Types are compared exactly, so typeof(int?) gives false; char and bool are not
            // counted as numeric.
            return type == typeof(double) ||
              type == typeof(float) ||
              type == typeof(int) ||
              type == typeof(uint) ||
              type == typeof(long) ||
              type == typeof(ulong) ||
              type == typeof(short) ||
              type == typeof(ushort) ||
              type == typeof(sbyte) ||
              type == typeof(byte) ||
              type == typeof(decimal);
        }

        public static bool IsNumericIntegral(this Type type)
        {
            // The eight types here are split into four signed and four unsigned below; together
            // with the three non-integral types they make up the eleven types that IsNumeric
            // accepts.
            return type == typeof(int) ||
              type == typeof(uint) ||
              type == typeof(long) ||
              type == typeof(ulong) ||
              type == typeof(short) ||
              type == typeof(ushort) ||
              type == typeof(sbyte) ||
              type == typeof(byte);
        }
        public static bool IsNumericIntegralSigned(this Type type)
        {
            return type == typeof(int) ||
              type == typeof(long) ||
              type == typeof(short) ||
              type == typeof(sbyte);
        }

        public static bool IsNumericIntegralUnsigned(this Type type)
        {
            return type == typeof(uint) ||
              type == typeof(ulong) ||
              type == typeof(ushort) ||
              type == typeof(byte);
        }

        public static bool IsNumericNonIntegral(this Type type)
        {
            // These three types are the members of IsNumeric that are not integral.
            return type == typeof(double) ||
              type == typeof(float) ||
              type == typeof(decimal);
        }

        public static IList<T> GetEnumValues<T>(this Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }

            if (!enumType.GetTypeInfo().IsEnum)
            {
                throw new InvalidOperationException(string.Format("{0} should be a an EnumType", enumType.Name));
            }

            var result = new List<T>();
            // The instance field that holds an enum's underlying value is marked special-name and
            // is skipped, so only the named constants are read. GetValue ignores its target
            // argument for these static fields.
            foreach (FieldInfo fi in enumType.GetRuntimeFields())
            {
                if (!fi.IsSpecialName)
                {
                    var value = (T)fi.GetValue(enumType);
                    // Aliases that share a value are added once, in the order the fields are
                    // returned.
                    if (!result.Contains(value))
                    {
                        result.Add(value);
                    }
                }
            }

            return result;
        }

        public static void MakeRelative(this Popup popup, FrameworkElement relativeElement, Func<List<AnchorMatching>> getLocations)
        {
            // Each overload only builds a C1RelativePopup from popup, relativeElement and the
            // delegates; this method does not keep the new object.
            new C1RelativePopup(relativeElement, getLocations, popup);
        }

        public static void MakeRelative(this Popup popup, FrameworkElement relativeElement, Func<List<AnchorMatching>> getLocations, Func<Point> getPosition, Func<Point> getReferencePosition)
        {
            new C1RelativePopup(relativeElement, getLocations, getPosition, getReferencePosition, popup);
        }

        internal static void MakeRelative(this Popup popup, FrameworkElement relativeElement, Func<List<AnchorMatching>> getLocations, bool ignoreFlowDirection)
        {
            new C1RelativePopup(relativeElement, getLocations, popup, ignoreFlowDirection);
        }

        internal static void MakeRelative(this Popup popup, FrameworkElement relativeElement, Func<List<AnchorMatching>> getLocations, Func<Point> getPosition, Func<Point> getReferencePosition, bool ignoreFlowDirection)
        {
            new C1RelativePopup(relativeElement, getLocations, getPosition, getReferencePosition, popup, ignoreFlowDirection);
        }

        internal static void Bind(FrameworkElement source, DependencyProperty sourceDProperty, FrameworkElement target, string targetPropertyPath)
        {
            // The source's dependency property is bound two-way to the path on target, so a change
            // on either side is written to the other.
            source.SetBinding(sourceDProperty, new Binding()
            {
                Path = new PropertyPath(targetPropertyPath),
                Mode = BindingMode.TwoWay,
                Source = target
            });
        }

        /// <summary>
        /// Climbs to the topmost ancestor first, through open popups too, and hit-tests within that
        /// whole subtree rather than only under element.
        /// </summary>
        internal static IEnumerable<UIElement> HitTestProjectionWorkaround(this UIElement element, Point intersectingPoint)
        {
            // Workaround for https://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=663279

            UIElement topMostParent = element.GetTopMostParent();

            return VisualTreeHelper.FindElementsInHostCoordinates(intersectingPoint, topMostParent);
        }

        /// <summary>
        /// Climbs visual parents of any DependencyObject type. When the visual chain ends at a
        /// FrameworkElement whose logical Parent is a Popup, it jumps to the popup and keeps
        /// climbing. The result is null if the final ancestor is not a UIElement.
        /// </summary>
        internal static UIElement GetTopMostParent(this UIElement element)
        {
            // Workaround for https://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=663279

            DependencyObject ancestor = element;
            while (true)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(ancestor);

                if (parent is UIElement)
                {
                    ancestor = (UIElement)parent;
                }
                else if (parent != null)
                {
                    ancestor = parent;
                }
                else
                {
                    if (ancestor is FrameworkElement && ((FrameworkElement)ancestor).Parent is Popup)
                    {
                        ancestor = ((FrameworkElement)ancestor).Parent;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return ancestor as UIElement;
        }

        internal static IEnumerable<UIElement> HitTest(this UIElement element, Point intersectingPoint)
        {
            try
            {
                // Any exception from the hit test yields an empty list, so callers always get a
                // sequence.
                return VisualTreeHelper.FindElementsInHostCoordinates(intersectingPoint, element);
            }
            catch (Exception)
            {
                return new List<UIElement>();
            }
        }

        internal static IEnumerable<UIElement> HitTest(this UIElement element, Windows.Foundation.Rect intersectingRect)
        {
            try
            {
                // Same as the point overload: elements intersecting the rectangle, or an empty
                // list on any exception.
                return VisualTreeHelper.FindElementsInHostCoordinates(intersectingRect, element);
            }
            catch (Exception)
            {
                return new List<UIElement>();
            }
        }

        public static GeneralTransform C1TransformToVisual(this UIElement element, UIElement visual)
        {
            try
            {
                // Any exception is swallowed and replaced by an identity transform. Callers then
                // get points unchanged rather than an error, as GetAccumulatedClip relies on.
                return element.TransformToVisual(visual);
            }
            catch
            {
                return new MatrixTransform { Matrix = Matrix.Identity };
            }
        }

        // Use this method in Debugger to format the focused element's name and type
        // It can be useful while investigating focus-related issues
        internal static void WriteFocusedElement()
        {
            var focusedElement = PlatformIndependent.GetKeyboardFocusedElement();
            var name = focusedElement != null ? (string)focusedElement.GetValue(FrameworkElement.NameProperty) : null;
            // An empty or missing name is shown as "no-name".
            var elementName = String.IsNullOrEmpty(name) ? "no-name" : name;
            if (focusedElement != null)
            {
                string.Format("{0} ({1})", elementName, focusedElement.GetType().Name);
            }
        }

        internal static bool TryCaptureMouse(this UIElement element, PointerRoutedEventArgs e)
        {
            // Returns the result of CapturePointer, which is false when the capture is not taken.
            return element.CapturePointer(e.Pointer);
        }

        internal static IEnumerable<FrameworkElement> GetVisualChildren(this FrameworkElement node)
        {
            int n = VisualTreeHelper.GetChildrenCount(node);
            for (int i = 0; i < n; ++i)
            {
                // Direct visual children only. A child that is not a FrameworkElement comes
                // through as a null entry, so callers must allow for nulls.
                yield return VisualTreeHelper.GetChild(node, i) as FrameworkElement;
            }
        }

        internal static IEnumerable<FrameworkElement> GetLogicalDescendents(this FrameworkElement node)
        {
            // Walks the visual tree through VisualTreeHelper, depth-first and pre-order, with each
            // child followed by its own descendants.
            int n = VisualTreeHelper.GetChildrenCount(node);
            for (int i = 0; i < n; ++i)
            {
                var fe = VisualTreeHelper.GetChild(node, i) as FrameworkElement;
                yield return fe;
                foreach (var c in fe.GetLogicalDescendents())
                {
                    yield return c;
                }
            }
        }

        internal static Panel GetItemsHost(this ItemsControl control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // Try ContainerFromIndex
            var dObj = control.ItemContainerGenerator.ContainerFromIndex(0);
            if (dObj != null)
            {
                return VisualTreeHelper.GetParent(dObj) as Panel;
            }

            // Get ItemsPresenter from visual children
            var firstChild = control.GetVisualChildren().FirstOrDefault();
            if (firstChild != null)
            {
                var itemsPresenter = firstChild.GetLogicalDescendents().OfType<ItemsPresenter>().FirstOrDefault();
                if (itemsPresenter != null && VisualTreeHelper.GetChildrenCount(itemsPresenter) > 0)
                {
                    return VisualTreeHelper.GetChild(itemsPresenter, 0) as Panel;
                }
            }
            return null;
        }

        public static int C1IndexOf(this ItemsControl itemsControl, object value)
        {
            // Like as List<T>.IndexOf, but ItemsControl items type is IList<object>
            // When object does not contain an IEquitable implementation than use the EqualityComparer<T>.Default to resolve it.
            for (var i = 0; i < itemsControl.Items.Count; i++)
            {
                var item = itemsControl.Items[i];
                if (item.Equals(value)) // the same as EqualityComparer<object>.Default.Equals(item, value);
                {
                    return i;
                }
            }

            // The first match wins; -1 means no item matched or the Items collection is empty.
            return -1;
        }

        /// <summary>
        /// Calculate distance between two points.
        /// </summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <returns>The result.</returns>
        public static double Distance(this Point p1, Point p2)
        {
            // Euclidean distance; for example, (0,0) and (3,4) give 5.
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
        }

        /// <summary>
        /// Check if List contains any of values
        /// </summary>
        public static bool ContainsAny<T>(this List<T> list, params T[] values)
        {
            // An empty values array gives false. The loop stops at the first value found, and each
            // check uses the list's default equality.
            bool bContains = false;
            foreach (var item in values)
            {
                bContains = list.Contains(item);
                if (bContains)
                {
                    break;
                }
            }
            return bContains;
        }

        /// <summary>
        /// Walks the lambda body from the outermost member back to the parameter, collecting member
        /// names. It then reverses them and joins them with dots. Example: x =&gt;
        /// (object)x.Cell.Value is Convert(Value(Cell(x))), which gives [Value, Cell] and then
        /// "Cell.Value". A chain that ends at anything other than the parameter, such as a captured
        /// variable, reaches the default case and throws.
        /// </summary>
        internal static string GetPropertyPath<T>(Expression<Func<T, object>> expression)
        {
            IList<string> res = new List<string>();
            Expression body = expression.Body;
            while (body.NodeType != ExpressionType.Parameter)
            {
                switch (body.NodeType)
                {
                    case ExpressionType.Convert:
                    case ExpressionType.MemberAccess:
                        {
                            // A Convert node is the boxing cast the compiler adds when a
                            // value-type member is returned as object; its operand is taken as the
                            // member access.
                            var unaryExpression = body.NodeType == ExpressionType.MemberAccess ? (MemberExpression)body : (MemberExpression)((UnaryExpression)body).Operand;
                            if (!(unaryExpression.Member is PropertyInfo) && !(unaryExpression.Member is FieldInfo))
                            {
                                throw new InvalidOperationException("The member '" + unaryExpression.Member.Name + "' is not a field or property");
                            }

                            res.Add(unaryExpression.Member.Name);
                            body = unaryExpression.Expression;
                        }
                        break;

                    // Method calls such as x => x.Name.ToString() are rejected, so only field and
                    // property chains make a path.
                    case ExpressionType.Call:
                        var operand = (MethodCallExpression)body;
                        throw new InvalidOperationException("The member '" + operand.Method.Name + "' is a method call but a Property or Field was expected.");

                    default:
                        throw new InvalidOperationException("The expression NodeType '" + body.NodeType.ToString() + "' is not supported, expected MemberAccess, Convert, or Call.");
                }
            }

            // res is typed as IList, so this is LINQ's Reverse, which returns a reversed copy and
            // leaves res unchanged.
            return string.Join(".", res.Reverse().ToArray());
        }

        internal static DependencyObject GetVisualOrLogicalParent(this DependencyObject obj)
        {
            // The visual parent is preferred; the logical Parent of a FrameworkElement is used
            // only when there is none, as for a popup's child.
            DependencyObject parent = VisualTreeHelper.GetParent(obj);
            if (parent != null)
            {
                return parent;
            }

            FrameworkElement fe = obj as FrameworkElement;
            if (fe == null)
            {
                return null;
            }

            return fe.Parent;
        }

        internal static bool IsVisualOrLogicalParentOf(this DependencyObject parent, DependencyObject descendant)
        {
            // Walks upward from descendant, descendant included, by reference comparison. It
            // returns true when parent is reached and false when the chain runs out.
            while (true)
            {
                if (descendant == null)
                {
                    return false;
                }

                if (descendant == parent)
                {
                    return true;
                }

                descendant = descendant.GetVisualOrLogicalParent();
            }
        }

        internal static System.Collections.Specialized.NotifyCollectionChangedEventArgs ToNotifyCollectionChanged<T>(this IVectorChangedEventArgs vectorArgs, IList<T> changedList)
        {
            // Maps a WinRT vector change to .NET collection-change arguments. changedList must
            // already hold the new state, because inserted and replaced items are read from it at
            // index, cast from uint to int.
            var index = vectorArgs.Index;
            switch (vectorArgs.CollectionChange)
            {
                case Windows.Foundation.Collections.CollectionChange.ItemChanged:
                    // The old item is unknown here, so the old-items array holds a single null.
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Replace, new object[] { changedList[(int)index] }, new object[1], (int)index);
                case Windows.Foundation.Collections.CollectionChange.ItemInserted:
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new object[] { changedList[(int)index] }, (int)index);
                case Windows.Foundation.Collections.CollectionChange.ItemRemoved:
                    // The removed item is no longer in changedList, so the removed-items array
                    // holds a single null.
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, new object[1], (int)index);
                default:
                    // A reset and any other change kind become Reset, which tells listeners to
                    // reread the whole list.
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset);
            }
        }
    }
}
