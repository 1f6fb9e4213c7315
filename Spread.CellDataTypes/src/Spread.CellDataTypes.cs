/*
 * Sample customer and vehicle objects that a GrapeCity spreadsheet can hold as cell values, each
 * shown with a PNG glyph. Customer and Vehicle supply the glyph through IMedia by opening an image
 * file from a relative Images folder whenever Data is read. Vehicle also implements IRichValue and
 * acts as a rich primitive value. It exposes six fields by index or by name, gives its Name as
 * text and itself as object, and throws for number, date, time, logical and error reads.
 * GCCustomers holds a static array of three sample customers with their vehicles.
 */
namespace Spread.CellDataTypes
{
  using System;
  using System.Drawing;
  using System.IO;
  using System.Reflection;
  using GrapeCity.CalcEngine;
  using GrapeCity.Spreadsheet;
  using Color = System.Drawing.Color;

  /// <summary>
  /// Marks Name as the type's default member for reflection lookups.
  /// </summary>
  [DefaultMember("Name")]
  public class Customer : IMedia
  {
    public string? Name { get; set; }         // Rich value property 1

    public string? Email { get; set; }        // Rich value property 2

    public Vehicle[]? Vehicles { get; set; }  // Rich value property 3

    string IMedia.ContentType
    {
      get
      {
        return "image/png";
      }
    }

    /// <summary>
    /// Each read opens a new file stream, with the path resolved against the process's current
    /// directory, so a missing file throws here.
    /// </summary>
    Stream IMedia.Data
    {
      get
      {
        return File.OpenRead("Images/CustomerGlyph.png");
      }
    }
  }

  static class GCCustomers
  {
    /// <summary>
    /// Public mutable static array of three customers: the first two own two vehicles each and the
    /// third owns one.
    /// </summary>
    public static Customer[] customers =
    {
      new Customer()
      {
        Name = "Jordan Fairway",
        Email = "jfairway@alpha.example",
        Vehicles = new Vehicle[]
        {
          new Vehicle()  // Home office vehicle
          {
            Name  = "Honda CRV",
            Type  = VehicleType.SportUtilityVehicle,
            Color =  Color.Silver,
            Make  = VehicleMake.Honda,
            Model = "CRV",
            Year  = 2003,
          },
          new Vehicle()  // New office vehicle
          {
            Name  = "Saab 97-X",
            Type  = VehicleType.SportUtilityVehicle,
            Color = Color.Black,
            Make  = VehicleMake.GMC,
            Model = "97-X",
            Year  = 2006,
          },
        }
      },
      new Customer()
      {
        Name = "Morgan Lakewood",
        Email = "mlakewood@beta.example",
        Vehicles = new Vehicle[]
        {
          new Vehicle()  // Home office vehicle
          {
            Name  = "ToyotaPrius",
            Type  = VehicleType.Hatchback,
            Color = Color.Blue,
            Make  = VehicleMake.Toyota,
            Model = "Prius",
            Year  = 2013,
          },
          new Vehicle()  // New office vehicle
          {
            Name  = "HondaOdyssey",
            Type  = VehicleType.Minivan,
            Color = Color.Silver,
            Make  = VehicleMake.Honda,
            Model = "Odyssey LX",
            Year  = 2008,
          },
        }
      },
      new Customer()
      {
        Name = "Casey Brookfield",
        Email = "cbrookfield@gamma.example",
        Vehicles = new Vehicle[]
        {
          new Vehicle()  // Only office vehicle
          {
            Name  = "Tesla Model X",
            Type = VehicleType.Coupe,
            Color = Color.Black,
            Make = VehicleMake.Tesla,
            Model = "Model X",
            Year = 2018,
          },
        }
      },
    };  // public static Customer[] customers ...
  }  // static class GCCustomers

  /// <summary>
  /// Same default-member marking as Customer, so Name is also what GetText returns.
  /// </summary>
  [DefaultMember("Name")]
  public class Vehicle: IMedia, IRichValue
  {
    public string? Name { get; set; }  // Rich value field 0

    public VehicleType Type { get; set; }  // Rich value field 1

    public Color Color { get; set; }  // Rich value field 2

    public VehicleMake Make { get; set; }  // Rich value field 3

    public string? Model { get; set; }  // Rich value field 4

    public int Year { get; set; }  // Rich value field 5

    string IMedia.ContentType
    {
      get
      {
        return "image/png";
      }
    }

    Stream IMedia.Data
    {
      get
      {
        // Opens a fresh stream on every access, like Customer's glyph, and throws if the file is
        // absent.
        return File.OpenRead("Images/VehicleGlyph.png");
      }
    }

    /// <summary>
    /// Must stay equal to the number of indices handled by GetFieldName and both index-based
    /// TryGetFieldValue overloads, which are 0 through 5.
    /// </summary>
    int IRichValue.FieldCount
    {
      get
      {
        return 6;
      }
    }

    PrimitiveValueType IReadonlyPrimitiveValue.ValueType
    {
      get
      {
        return PrimitiveValueType.Rich;
      }
    }

    /// <summary>
    /// Only text and object reads are supported, and this and the other typed reads throw
    /// NotSupportedException.
    /// </summary>
    DateTime IReadonlyPrimitiveValue.GetDate(IEvaluationContext context)
    {
      throw new NotSupportedException();
    }

    CalcError IReadonlyPrimitiveValue.GetError(IEvaluationContext context)
    {
      throw new NotSupportedException();
    }

    string IRichValue.GetFieldName(int index)
    {
      // Out-of-range indices throw instead of returning a fallback name, unlike TryGetFieldValue,
      // which reports failure with false.
      return index switch
      {
        0 => "Name",
        1 => "Type",
        2 => "Color",
        3 => "Make",
        4 => "Model",
        5 => "Year",
        _ => throw new IndexOutOfRangeException("index must be between 0 and 5 inclusive")
      };
    }

    bool IReadonlyPrimitiveValue.GetLogical(IEvaluationContext context)
    {
      throw new NotSupportedException();
    }

    double IReadonlyPrimitiveValue.GetNumber(IEvaluationContext context)
    {
      throw new NotSupportedException();
    }

    object IReadonlyPrimitiveValue.GetObject(IEvaluationContext context)
    {
      // Hands the Vehicle instance itself to the engine.
      return this;
    }

    string IReadonlyPrimitiveValue.GetText(IEvaluationContext context)
    {
      // The null-forgiving operator only silences the compiler, so a null Name is returned as
      // null.
      return Name!;
    }

    TimeSpan IReadonlyPrimitiveValue.GetTime(IEvaluationContext context)
    {
      throw new NotSupportedException();
    }

    bool IRichValue.IsSameField(IRichValue value)
    {
      // Compares exact runtime types, so any other Vehicle counts as the same field regardless of
      // its contents, while a subclass instance does not.
      return value.GetType() == typeof(Vehicle);
    }

    bool? IRichValue.ShowDetailsIcon
    {
      get
      {
        return true;
      }
      // Assignments are discarded, so the getter keeps returning true.
      set
      {
      }
    }

    /// <summary>
    /// Enum and Color fields are written as strings from ToString, so Color.Silver becomes "Color
    /// [Silver]", while Year stays numeric. An unknown index stores the #VALUE! error and returns
    /// false.
    /// </summary>
    bool IRichValue.TryGetFieldValue(int index, IPrimitiveValue result)
    {
      switch (index)
      {
        case 0:
          result.SetValue(Name, false);
          return true;
        case 1:
          result.SetValue(Type.ToString(), false);
          return true;
        case 2:
          result.SetValue(Color.ToString(), false);
          return true;
        case 3:
          result.SetValue(Make.ToString(), false);
          return true;
        case 4:
          result.SetValue(Model, false);
          return true;
        case 5:
          result.SetValue(Year, false);
          return true;
        default:
          result.SetValue(CalcError.Value);
          return false;
      }
    }

    /// <summary>
    /// Mirrors the IPrimitiveValue overload for a CellValue: Year goes into Number, the other five
    /// fields into Text, and a bad index sets Error.
    /// </summary>
    bool IRichValue.TryGetFieldValue(int index, ref CellValue result)
    {
      switch (index)
      {
        case 0:
          result.Text = Name;
          return true;
        case 1:
          result.Text = Type.ToString();
          return true;
        case 2:
          result.Text = Color.ToString();
          return true;
        case 3:
          result.Text = Make.ToString();
          return true;
        case 4:
          result.Text = Model;
          return true;
        case 5:
          result.Number = Year;
          return true;
        default:
          result.Error = CalcError.Value;
          return false;
      }
    }

    /// <summary>
    /// Matching uses ToUpper, so "year" and "Year" both hit YEAR. This overload returns the raw
    /// typed values, such as the enum, Color or int, rather than strings.
    /// </summary>
    bool IRichValue.TryGetFieldValue(string name, out object? value)
    {
      switch (name.ToUpper())
      {
        case "NAME":
          value = Name;
          return true;
        case "TYPE":
          value = Type;
          return true;
        case "COLOR":
          value = Color;
          return true;
        case "MAKE":
          value = Make;
          return true;
        case "MODEL":
          value = Model;
          return true;
        case "YEAR":
          value = Year;
          return true;
        default:
          // An unknown name yields null and false, with no error value set.
          value = null;
          return false;
      }
    }
  }
}
