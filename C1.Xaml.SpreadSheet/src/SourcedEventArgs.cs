/*
 * Event arguments carrying a settable Source object beyond the base EventArgs.
 */
using System;

namespace C1.Xaml.SpreadSheet
{
    public class SourcedEventArgs : EventArgs
    {
        public object Source { get; set; }
    }
}
