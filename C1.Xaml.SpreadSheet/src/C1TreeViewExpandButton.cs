/*
 * Drives a ToggleButton's visual states for a tree expand button. One state pair picks a plus or a
 * triangle icon from ShowLines, and another reflects IsChecked. Both are set without transitions
 * when the template is applied. The check state is refreshed after every toggle, and a ShowLines
 * change switches the icon with transitions.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Controls;

namespace C1.Xaml.SpreadSheet
{
  /// <summary>
  /// Representing an expand button used to show/hide sub items of a C1TreeViewItem.
  /// </summary>
  public class C1TreeViewExpandButton : ToggleButton
  {
    #region override
    protected override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // States are set after base.OnApplyTemplate so the template's visual states are available to
      // the state manager; transitions are off so the first appearance shows without animation.
      ChangeVisualStateShowIcon(false);
      ChangeCheckState(false);
    }
    /// <summary>Called when the button is toggled.</summary>
    protected override void OnToggle()
    {
      base.OnToggle();
      ChangeCheckState(false);
    }
    #endregion override

    #region expand button state
    internal void ChangeCheckState(bool useTransitions)
    {
      // A checked button maps to the "Checked" state; an unchecked one maps to "CheckedPointOver",
      // not to a separate unchecked state.
      VisualStateManager.GoToState(this, IsChecked.Value ? "Checked" : "CheckedPointOver", useTransitions);
    }
    #endregion expand button state

    #region public properties
    /// <summary>
    /// Indicating whether to show lines or not.
    /// </summary>
    internal bool ShowLines
    {
      get { return (bool)GetValue(ShowLinesProperty); }
      set { SetValue(ShowLinesProperty, value); }
    }
    internal static readonly DependencyProperty ShowLinesProperty =
        DependencyProperty.Register("ShowLines", typeof(bool), typeof(C1TreeViewExpandButton),
            new PropertyMetadata(false, ShowLinesChanged));
    private static void ShowLinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
    {
      var control = d as C1TreeViewExpandButton;
      control.ChangeVisualStateShowIcon(true);
    }

    protected void ChangeVisualStateShowIcon(bool useTransitions)
    {
      if(ShowLines)
      {
        VisualStateHelper.GoToState(this, "ShowPlusIcon", useTransitions);
      }
      else
      {
        VisualStateHelper.GoToState(this, "ShowTriangleIcon", useTransitions);
      }
    }

    #endregion public properties
  }
}
