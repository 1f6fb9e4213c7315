using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet
{
  public partial class C1Menu
  {
		/// <summary>
		/// Identifies the <see cref="IsFocused"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.Register(
			"IsFocused", typeof(bool), typeof(C1Menu), new PropertyMetadata(false, OnIsFocusedPropertyChanged));

		/// <summary>
		/// Gets a value that indicates whether the menu has the focus.
		/// </summary>
		public bool IsFocused
		{
			get { return (bool)GetValue(IsFocusedProperty); }
			internal set { SetValue(IsFocusedProperty, value); }
		}

		private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var owner = d as C1Menu;
			// Transitions are used only when focus itself changes, not when a template is applied.
			owner.ChangeVisualStateFocus(true);
		}
  }
}
