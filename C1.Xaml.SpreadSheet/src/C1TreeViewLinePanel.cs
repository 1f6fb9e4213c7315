/*
 * Fills a Canvas with a vertical stack of C1TreeViewLine controls. Each line's style, stroke,
 * thickness and dash pattern are bound to this panel's LineStyle, LineStroke, LineThickness and
 * LineDashArray. On a size change the panel clips itself to its bounds, discards all existing
 * lines and stacks new ones from the top until their measured heights cover the panel. A change to
 * any of the four properties that alters the value invalidates measure.
 */
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace C1.Xaml.SpreadSheet
{
  /// <summary>
  /// Panel supporting hierarchical data items separated by gridlines.
  /// </summary>
  public partial class C1TreeViewLinePanel : Canvas
  {

    private void LinePanel_SizeChanged(object sender, Windows.UI.Xaml.SizeChangedEventArgs e)
    {
      // Clipping to the current bounds hides the part of the last line that extends past the
      // bottom edge.
      var clip = new RectangleGeometry();
      clip.Rect = new Windows.Foundation.Rect(0, 0, this.ActualWidth, this.ActualHeight);
      this.Clip = clip;

      // Lines are rebuilt from scratch on every resize, so the number of children follows the new
      // height.
      this.Children.Clear();
      double top = 0;
      // Example: with ActualHeight 50 and a line DesiredSize.Height of 20, lines are placed at
      // tops 0, 20 and 40; after the third, top is 60 >= 50 and the loop ends with three lines,
      // the last one clipped. A height of 0 adds no lines.
      while(this.ActualHeight > 0.0)
      {
        var line = new C1TreeViewLine();
        // Each line is bound to the panel's properties, so later changes to them reach the
        // existing lines without a rebuild.
        line.SetBinding(FrameworkElement.StyleProperty, this, x => x.LineStyle);
        line.SetBinding(C1TreeViewLine.StrokeProperty, this, x => x.LineStroke);
        line.SetBinding(C1TreeViewLine.StrokeThicknessProperty, this, x => x.LineThickness);
        line.SetBinding(C1TreeViewLine.StrokeDashArrayProperty, this, x => x.LineDashArray);
        this.Children.Add(line);
        // C1TreeViewLinePanel.TopProperty is the Canvas.Top attached property inherited from
        // Canvas; it places the line at the running offset.
        line.SetValue(C1TreeViewLinePanel.TopProperty, top);
        // DesiredSize is only meaningful after Measure, so the line is measured against the
        // panel's full size before its height advances top.
        line.Measure(new Size(this.ActualWidth, this.ActualHeight));
        top += line.DesiredSize.Height;
        // A zero desired height would leave top unchanged and loop forever, so the loop ends after
        // that single line.
        if(top >= this.ActualHeight || line.DesiredSize.Height == 0){
          break;
        }
      }
    }
    #region dependency properties
    public static readonly DependencyProperty LineStrokeProperty =
        DependencyProperty.Register("LineStroke", typeof(Brush), typeof(C1TreeViewLinePanel), new PropertyMetadata(new SolidColorBrush(Windows.UI.Colors.Black), OnLineStrokePropertyChanged));

    /// <summary>
    /// Gets or sets the Brush used to paint Line to any other UIElement.
    /// </summary>
    public Brush LineStroke
    {
      get { return (Brush)GetValue(LineStrokeProperty); }
      set { SetValue(LineStrokeProperty, value); }
    }

    private static void OnLineStrokePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var p = d as C1TreeViewLinePanel;
      var oldValue = (Brush)e.OldValue;
      var newValue = (Brush)e.NewValue;
      // Brushes compare by reference here, so assigning an equal but distinct brush still
      // invalidates measure.
      if(newValue != oldValue)
      {
        p.InvalidateMeasure();
      }
    }

    public static readonly DependencyProperty LineThicknessProperty =
        DependencyProperty.Register("LineThickness", typeof(double), typeof(C1TreeViewLinePanel), new PropertyMetadata(1.0, OnLineThicknessPropertyChanged));

    /// <summary>
    /// Gets or sets the thickness of Line.
    /// </summary>
    public double LineThickness
    {
      get { return (double)GetValue(LineThicknessProperty); }
      set { SetValue(LineThicknessProperty, value); }
    }

    private static void OnLineThicknessPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var p = d as C1TreeViewLinePanel;
      var oldValue = (double)e.OldValue;
      var newValue = (double)e.NewValue;
      if(newValue != oldValue)
      {
        p.InvalidateMeasure();
      }
    }

    public static readonly DependencyProperty LineDashArrayProperty =
         DependencyProperty.Register("LineDashArray", typeof(DoubleCollection), typeof(C1TreeViewLinePanel), new PropertyMetadata(null, OnLineDashArrayPropertyChanged));

    /// <summary>
    /// Gets or sets custom dash custom DashStyle array (a collection of double).
    /// </summary>
    public DoubleCollection LineDashArray
    {
      get { return (DoubleCollection)GetValue(LineDashArrayProperty); }
      set { SetValue(LineDashArrayProperty, value); }
    }

    private static void OnLineDashArrayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var p = d as C1TreeViewLinePanel;
      var oldValue = (DoubleCollection)e.OldValue;
      var newValue = (DoubleCollection)e.NewValue;
      if(newValue != oldValue)
      {
        p.InvalidateMeasure();
      }
    }

    public static readonly DependencyProperty LineStyleProperty =
         DependencyProperty.Register("LineStyle", typeof(Style), typeof(C1TreeViewLinePanel), new PropertyMetadata(null, OnLineStylePropertyChanged));

    /// <summary>
    /// Gets or sets style custom for Line.
    /// </summary>
    public Style LineStyle
    {
      get { return (Style)GetValue(LineStyleProperty); }
      set { SetValue(LineStyleProperty, value); }
    }

    private static void OnLineStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var p = d as C1TreeViewLinePanel;
      var oldValue = (Style)e.OldValue;
      var newValue = (Style)e.NewValue;
      if(newValue != oldValue)
      {
        p.InvalidateMeasure();
      }
    }
    #endregion dependency properties
    public C1TreeViewLinePanel()
    {
      SetCustomDefaultValues();
    }
  }
}
