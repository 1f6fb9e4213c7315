namespace C1.Xaml.SpreadSheet
{
    using System;
    using Windows.UI.Xaml;

    /// <summary>
    /// Contains all necessary information about the <see cref="IC1ContextMenu.ItemPrepared"/> event.
    /// </summary>
    public class ItemPreparedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating the element associated with this event.
        /// </summary>
        public DependencyObject Element { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the item associated with this event.
        /// </summary>
        public object Item { get; set; }
    }
}
