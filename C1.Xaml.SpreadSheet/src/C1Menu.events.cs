/*
 * Focus handlers that copy got and lost focus into IsFocused, whose change callback switches the
 * Focused or Unfocused visual state.
 */
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet
{
 public partial class C1Menu
  {
		private void C1Control_LostFocus(object sender, RoutedEventArgs e)
		{
			IsFocused = false;
		}

		private void C1Control_GotFocus(object sender, RoutedEventArgs e)
		{
			IsFocused = true;
		}
  }
}
