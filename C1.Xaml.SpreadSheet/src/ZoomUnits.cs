using System;
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet
{
  /// <summary>
  /// Specifies values that represent the zoom unit in DetailsZoomModeValues.
  /// </summary>
  public enum C1ZoomUnitType
  {
    /// <summary>
    /// The Viewport size is set to the size that the DetailsZoomModeValues.Width property defines.
    /// </summary>
    Fixed,
    /// <summary>
    /// The Viewport size fills the C1ViewportPanel and its size is proprotional according to the DetailsZoomModeValues.Width.
    /// </summary>
    Fill,
    /// <summary>
    /// The Viewport size is set to the size of one item in the collection. This size equals to the maximum size of the items, so all of the items in the viewport can be displayed clearly next to each other without the span.
    /// </summary>
    OneItem
  }

  /// <summary>
  /// Represents the width of the detail area item in C1VirtualizingStackPanel.
  /// </summary>
  public struct C1ZoomUnit
  {
    /// <summary>
    /// A default C1ZoomUnit has value 0 and type Fixed, since Fixed is the enum's zero value.
    /// </summary>
    private double _value;
    private C1ZoomUnitType _type;
    /// <summary>
    /// Constructs an instance of C1ZoomUnit structure with given width.
    /// </summary>
    /// <param name="zoom">The width of the details area item.</param>
    public C1ZoomUnit(double zoom)
    {
      // A unit built from a width alone is always Fixed.
      this._type = C1ZoomUnitType.Fixed;
      this._value = zoom;
    }

    /// <summary>
    /// Constructs an instance of C1ZoomUnit structure with given width.
    /// </summary>
    /// <param name="value">The width of the details area item.</param>
    /// <param name="type">Width unit of the details area item.</param>
    public C1ZoomUnit(double value, C1ZoomUnitType type)
    {
      this._type = type;
      this._value = value;
    }

    #region public property
    /// <summary>
    /// Gets the unit of the zoom.
    /// </summary>
    public C1ZoomUnitType Type
    {
      get { return this._type; }
    }

    /// <summary>
    /// Gets the value of the width according to the Type of unit.
    /// </summary>
    public double Value
    {
      get { return this._value; }
    }

    /// <summary>
    /// Gets a value indicating whether the unit is Fixed.
    /// </summary>
    public bool IsFixed
    {
      get { return this._type == C1ZoomUnitType.Fixed; }
    }

    /// <summary>
    /// Gets a value indicating whether the unit is Fill.
    /// </summary>
    public bool IsFill
    {
      get { return this._type == C1ZoomUnitType.Fill; }
    }

    /// <summary>
    /// Gets a value indicating whether the unit is OneItem.
    /// </summary>
    public bool IsOneItem
    {
      get { return this._type == C1ZoomUnitType.OneItem; }
    }

    /// <summary>
    /// Gets the DataTemplate.Width that fills the C1ViewportPanel.
    /// </summary>
    public static C1ZoomUnit Fill
    {
      get
      {
        // Fill and OneItem always carry 1.0, so a unit built with another value does not equal
        // these. For example, new C1ZoomUnit(2, C1ZoomUnitType.Fill) != C1ZoomUnit.Fill.
        return new C1ZoomUnit(1.0, C1ZoomUnitType.Fill);
      }
    }

    /// <summary>
    /// Gets the width of one item in C1ViewportPanel.
    /// </summary>
    public static C1ZoomUnit OneItem
    {
      get
      {
        return new C1ZoomUnit(1.0, C1ZoomUnitType.OneItem);
      }
    }
    #endregion public property

    #region overrides
    /// <summary>
    /// Implements the == (equal) operator.
    /// </summary>
    public static bool operator ==(C1ZoomUnit gl1, C1ZoomUnit gl2)
    {
      // The doubles are compared exactly. A NaN value is never equal, not even to the same unit,
      // and Equals behaves the same way.
      return gl1._type == gl2._type && gl1._value == gl2._value;
    }

    /// <summary>
    /// Implements the != (not equal) operator.
    /// </summary>
    public static bool operator !=(C1ZoomUnit gl1, C1ZoomUnit gl2)
    {
      return !(gl1 == gl2);
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to a specified object.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj is C1ZoomUnit && this == (C1ZoomUnit)obj;
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    public override int GetHashCode()
    {
      return this._type.GetHashCode() ^ this._value.GetHashCode();
    }

    /// <summary>
    /// Returns a string representing the width of the detail area item.
    /// </summary>
    public override string ToString()
    {
      // Any type not listed, including out-of-range enum values, prints as "Fill". Only Fixed
      // shows its value, formatted with the current culture, so 1.5 may print as "1,5".
      switch(this._type)
      {
        default:
          return "Fill";

        case C1ZoomUnitType.OneItem:
          return "OneItem";

        case C1ZoomUnitType.Fixed:
          return string.Format("{0}", this._value);
      }
    }
    #endregion override
  }
}
