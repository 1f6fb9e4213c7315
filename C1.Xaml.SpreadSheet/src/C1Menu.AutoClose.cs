/*
 * State for the auto-close overlay: a root-sized popup canvas with four transparent strips that
 * surround the menu.
 */
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace C1.Xaml.SpreadSheet
{
	public partial class C1Menu
	{
		private Canvas _leftArea;
		private Canvas _rightArea;
		private Canvas _topArea;
		private Canvas _bottomArea;
		private Canvas _mainArea;

		private Popup _autoClosePopup;
	}
}
