/*
 * Declares four navigation directions and a delegate type for handlers that take a sender and a
 * StackNodeEventArgs.
 */
namespace Spread.ControlExplorer.Components
{
    public enum NavigationDirectionEnum
    {
        Next,
        Previous,
        First,
        Last
    }
    public delegate void StackNodeEventHandler(object sender, StackNodeEventArgs e);
}
