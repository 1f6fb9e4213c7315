using System;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Provides parameters for the <see cref="ScrollContainer.DragOver"/> event.
    /// </summary>
    /// <seealso cref="ScrollContainer.DragOver"/>
    public class DragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the drag source control.
        /// </summary>
        public UIElement DragSource { get; internal set; }
        /// <summary>
        /// Gets the drop target control.
        /// </summary>
        public UIElement DropTarget { get; internal set; }
        /// <summary>
        /// Gets or sets allowed/performed drag and drop operation.
        /// </summary>
        public DragDropEffect Effect { get; set; }
        /// <summary>
        /// Gets or sets scroll viewer to scroll content.
        /// </summary>
        public ScrollViewer ScrollViewer { get; set; }

        /// <summary>
        /// Kept as the base RoutedEventArgs so mouse and other input events can share this class;
        /// only GetPosition reads it.
        /// </summary>
        private RoutedEventArgs _mouseArgs;

        /// <summary>
        /// Provides parameters for the <see cref="ScrollContainer.DragOver"/> event.
        /// </summary>
        /// <param name="e">Mouse event args that require processing.</param>
        /// <param name="source">Drag source control (<see cref="DragSource"/>).</param>
        /// <param name="target">Drop target control (<see cref="DropTarget"/>).</param>
        /// <param name="effect">Allowed/performed drag and drop operation (<see cref="Effect"/>).</param>
        /// <param name="scrollViewer">Scroll viewer to scroll content.</param>
        public DragDropEventArgs(RoutedEventArgs e, UIElement source, UIElement target, DragDropEffect effect, ScrollViewer scrollViewer)
        {
            // DragSource and DropTarget have internal setters, so handlers can read them but only
            // this assembly can reassign them.
            DragSource = source;
            DropTarget = target;
            // Effect and ScrollViewer stay publicly settable so a handler can change the allowed
            // operation or the view to scroll.
            Effect = effect;
            ScrollViewer = scrollViewer;
            _mouseArgs = e;
        }

        /// <summary>
        /// Gets the position of the mouse relative to a specified UI element.
        /// </summary>
        /// <param name="relativeTo">A UIElement object that represents
        /// the container to use as the frame of reference when determining the mouse position.</param>
        /// <returns> A Point value that represents the x- and y-coordinates
        /// of the mouse cursor.</returns>
        public Point GetPosition(UIElement relativeTo)
        {
            // Position is computed on each call from the stored pointer event, so the same args
            // can give coordinates in any element's frame; C1InputEventArgs decides how the stored
            // event is read.
            return C1InputEventArgs.GetPosition(_mouseArgs, relativeTo);
        }
    }

}
