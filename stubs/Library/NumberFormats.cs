// Stand-in for the spreadsheet control library (not to be had here): a cell's number format shapes the text the
// grid draws and Text gives, through the NuGet package ExcelNumberFormat (the version ClosedXML brings), where the
// cell has no cell type that formats its value itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using FarPoint.Win.Spread.CellType;
using GrapeCity.Win.Spread.InputMan.CellType;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        private static readonly Dictionary<string, ExcelNumberFormat.NumberFormat> formats = new Dictionary<string, ExcelNumberFormat.NumberFormat>();

        /// <summary>A number or date shown through the cell's number format (General where it has none; a fraction
        /// then shows ten significant digits at most, but all its whole digits, and a date its short date, with its time where it has one, as a
        /// worksheet cell does); null for other values, and where the cell type formats the value.</summary>
        internal string Formatted(int row, int column, ICellType type, object value)
        {
            if (!Unshaped(type, value)) return null;
            var code = Code(row, column);
            if (code == "General")
            {
                if (value is DateTime date) return date.ToString(date.TimeOfDay == TimeSpan.Zero ? "d" : "g", CultureInfo.CurrentCulture);
                if (!(value is double d) || d == Math.Floor(d)) return null;
                value = Math.Abs(d) >= 1e10 ? Math.Round(d, MidpointRounding.AwayFromZero) : double.Parse(d.ToString("G10", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            var format = Format(code);
            return format.IsValid ? format.Format(value, CultureInfo.CurrentCulture) : null;
        }

        private static ExcelNumberFormat.NumberFormat Format(string code)
            => formats.TryGetValue(code, out var format) ? format : formats[code] = new ExcelNumberFormat.NumberFormat(code);

        /// <summary>Whether the cell shows a number as a date: a date cell type, or a date number format that no cell type overrides.</summary>
        internal bool ShowsDate(int row, int column)
        {
            var type = GetStyle(row, column).CellType;
            return type is DateTimeCellType || type is GcDateTimeCellType || Unshaped(type, 0.0) && Format(Code(row, column)).IsDateTimeFormat;
        }

        /// <summary>Whether a number shows as General: no number format and no cell type shape it.</summary>
        internal bool General(int row, int column, ICellType type, object value)
            => Unshaped(type, value) && !(value is DateTime) && Code(row, column) == "General";

        /// <summary>Whether a value is a number or date that the cell type leaves to the number format (none, General or mask).</summary>
        private static bool Unshaped(ICellType type, object value)
            => (type == null || type is GeneralCellType || type is MaskCellType) && value is IConvertible && !(value is string) && !(value is bool);

        /// <summary>The cell's number format; General where it has none.</summary>
        private string Code(int row, int column)
            => numberFormats.TryGetValue((row, column), out var code) && !string.IsNullOrEmpty(code) ? code : "General";
    }
}
