using Windows.UI.Xaml;
using System.ComponentModel;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Provides data for cancellable events that potentially modify the source of the operation.
    /// </summary>
    public class CancelSourceEventArgs: CancelEventArgs
    {
        /// <summary>
        /// Gets or sets the source for this operation.
        /// </summary>
        public object Source { get; set; }
    }
}
