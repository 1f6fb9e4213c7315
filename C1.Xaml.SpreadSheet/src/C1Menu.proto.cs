/*
 * Input handlers: pointer enter and leave set IsMouseOver, and key events are wrapped in
 * C1KeyEventArgs for the menu's own key handling.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Input;

namespace C1.Xaml.SpreadSheet
{
      public  partial class C1Menu
  {

    #region Event Handlers

private void C1Control_MouseEnter(object s, PointerRoutedEventArgs e)
{
	IsMouseOver = true;
}

private void C1Control_MouseLeave(object s, PointerRoutedEventArgs e)
{
	IsMouseOver = false;
}

private void C1Control_KeyDown(object s, KeyRoutedEventArgs e)
{
	// Escape closes the whole menu; any other key except Enter moves the highlight and opens
	// parents as needed.
	OnKeyDown(new C1KeyEventArgs(e));
}

private void C1Control_KeyUp(object s, KeyRoutedEventArgs e)
{
	OnKeyUp(new C1KeyEventArgs(e));
}

private void C1Control_LostFocusVisualState(object s, RoutedEventArgs e)
{
	// Re-applies the Focused or Unfocused state without transitions.
	ChangeVisualStateFocus(false);
}

    #endregion Event Handlers

  }
}
