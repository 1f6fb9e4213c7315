/*
 * Draws one tree line through a Shape named "Line" in its template and exposes Stroke,
 * StrokeThickness and StrokeDashArray for it; only the dash pattern is copied onto the shape in
 * code. When the template is applied the part is looked up, problems with it are collected into an
 * error string, and the dash pattern is copied. Later StrokeDashArray changes travel from the
 * static property callback through the StrokeDashArrayChanged event, which the control handles
 * itself, back into the same copy step.
 */
using System;
using System.Globalization;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Shapes;

namespace C1.Xaml.SpreadSheet
{
  /// <summary>
  /// Representing a TreeView line containing the styles, and visual state management logic.
  /// </summary>
  [TemplatePart(Name = LineElementName, Type = typeof(Shape))]
  public class C1TreeViewLine : Control
  {
    /// <summary>
    /// The constant for the Stroke part name.
    /// </summary>
    internal const string LineElementName = "Line";

    /// <summary>
    /// Value to show whether the loaded has been changed.
    /// </summary>
    internal bool _isLoaded;

    /// <summary>Line shape.  This property is read-only.</summary>
    internal Shape _elementLine;

    /// <summary>
    /// DefaultStyleKey makes the default style for this type supply the template; the
    /// self-subscription in SetCustomDefaultValues is what carries later StrokeDashArray changes to
    /// the shape.
    /// </summary>
    public C1TreeViewLine()
    {
      this.DefaultStyleKey = typeof(C1TreeViewLine);
      SetCustomDefaultValues();
    }

    private void SetCustomDefaultValues()
    {
      this.StrokeDashArrayChanged += this.C1TreeViewLine_StrokeDashArrayChanged;
    }
    /// <summary>
    /// Raised by OnStrokeDashArrayPropertyChanged with this control as sender; it re-copies the
    /// current StrokeDashArray instead of reading e.NewValue.
    /// </summary>
    private void C1TreeViewLine_StrokeDashArrayChanged(object sender, PropertyChangedEventArgs<DoubleCollection> e)
    {
      C1TreeViewLine treeViewLine = sender as C1TreeViewLine;
      treeViewLine.SetLineDashArray();
    }
    #region appling template
    /// <summary>
    /// Builds the visual tree and looks up the template parts.
    /// </summary>
    protected override void OnApplyTemplate()
    {
      string errors = string.Empty;
      base.OnApplyTemplate();
      // _isLoaded is set before the lookup and reset to false below when errors is not empty, so
      // it stays true only after an error-free apply.
      _isLoaded = true;
      // If the child is absent or not a Shape, the as-cast yields null and InitializeLinePart is
      // skipped.
      _elementLine = GetTemplateChild<Shape>(LineElementName, true, ref errors);
      if (_elementLine != null)
      {
        InitializeLinePart();
      }
      if (!string.IsNullOrEmpty(errors))
      {
        _isLoaded = false;
        // Without a template there is nothing to apply, so the method returns quietly; with one, a
        // template error throws at run time but is tolerated in the designer.
        if (this.Template == null)
        {
          return;
        }
        if (!PlatformIndependent.IsInDesignMode(this))
        {
          throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Template cannot be applied to C1TreeViewLine.\nDetails: {0}", errors));
        }
      }
    }

    /// <summary>
    /// Fetches a named template child, passes it with T and the required flag to
    /// ApplyTemplateHelper.VerifyTemplateChild, which works on errors, and returns the child cast
    /// to T or null.
    /// </summary>
    private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
    {
      DependencyObject child = GetTemplateChild(childName);
      ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, child, required, ref errors);
      return child as T;
    }

    private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
    {
      object resource = root.Resources[resourceName];
      ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
      return resource as T;
    }

    private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
    {
      return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
    }

    /// <summary>
    /// Should to initialize the appearance, styles and visual part.
    /// </summary>
    private void InitializeLinePart()
    {
      SetLineDashArray();
    }
    /// <summary>
    /// Copies each value of StrokeDashArray into a new DoubleCollection and assigns it to the
    /// shape; a null StrokeDashArray gives an empty collection. Nothing happens until the template
    /// part is found, so a value set before OnApplyTemplate is applied there through
    /// InitializeLinePart.
    /// </summary>
    private void SetLineDashArray()
    {
      if (this._elementLine != null)
      {
        DoubleCollection dblColl = new DoubleCollection();
        if (this.StrokeDashArray != null)
        {
          foreach (double s in this.StrokeDashArray)
          {
            double d = (double)s;
            dblColl.Add(d);
          }
        }
        this._elementLine.StrokeDashArray = dblColl;
      }
    }
    #endregion applting template

    #region public properties
    public static readonly DependencyProperty StrokeProperty =
        DependencyProperty.Register("Stroke", typeof(Brush), typeof(C1TreeViewLine), new PropertyMetadata(new SolidColorBrush(Windows.UI.Colors.Black)));

    /// <summary>
    /// Gets or sets the line color.
    /// </summary>
    /// <remarks>
    /// Default is Colors.Black.
    /// </remarks>
    public Brush Stroke
    {
      get { return (Brush)GetValue(StrokeProperty); }
      set { SetValue(StrokeProperty, value); }
    }

    public static readonly DependencyProperty StrokeThicknessProperty =
        DependencyProperty.Register("StrokeThickness", typeof(double), typeof(C1TreeViewLine), new PropertyMetadata(1.0));

    /// <summary>
    /// Gets or sets the thickness of the line.
    /// </summary>
    /// <remarks>
    /// Default is 1.
    /// </remarks>
    public double StrokeThickness
    {
      get { return (double)GetValue(StrokeThicknessProperty); }
      set { SetValue(StrokeThicknessProperty, value); }
    }

    public static readonly DependencyProperty StrokeDashArrayProperty =
        DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection), typeof(C1TreeViewLine), new PropertyMetadata(null, OnStrokeDashArrayPropertyChanged));

    /// <summary>
    /// Gets or sets custom dash custom DashStyle array (a collection of double).
    /// </summary>
    public DoubleCollection StrokeDashArray
    {
      get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
      set { SetValue(StrokeDashArrayProperty, value); }
    }
    public event EventHandler<PropertyChangedEventArgs<DoubleCollection>> StrokeDashArrayChanged;

    private static void OnStrokeDashArrayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      C1TreeViewLine line = d as C1TreeViewLine;
      // The event fires only when a handler is attached and _throwStrokeDashArrayChanged is true,
      // carrying the old and new collections from the property change.
      if (line.StrokeDashArrayChanged != null && line._throwStrokeDashArrayChanged)
      {
        line.StrokeDashArrayChanged(line, new PropertyChangedEventArgs<DoubleCollection>()
        {
          OldValue = (DoubleCollection)e.OldValue,
          NewValue = (DoubleCollection)e.NewValue,
        });
      }
    }
    private bool _throwStrokeDashArrayChanged = true;
    #endregion public properties
  }
}
