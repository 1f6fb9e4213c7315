/*
 * Adds a settable Cancel flag to property-change event arguments.
 */
using System.ComponentModel;

namespace C1.Xaml.SpreadSheet
{
    public class PropertyChangingEventArgs<T> : PropertyChangedEventArgs<T>
    {
        public bool Cancel { get; set; }
    }
}
