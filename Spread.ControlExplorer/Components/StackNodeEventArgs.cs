using System;

namespace Spread.ControlExplorer.Components
{
    /// <summary>Tells a StackNodeEventHandler which way the navigation moved.</summary>
    public class StackNodeEventArgs : EventArgs
    {
        public StackNodeEventArgs(NavigationDirectionEnum direction)
        {
            Direction = direction;
        }

        public NavigationDirectionEnum Direction { get; }
    }
}
