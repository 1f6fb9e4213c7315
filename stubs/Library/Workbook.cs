// Stand-in for the spreadsheet control library (not to be had here): the workbook view of a control (AsWorkbook):
// worksheets, ranges, named styles, borders, names, tables, hyperlinks and shapes, held on the control's sheets.
// A named style shows through the colours, font, alignment and border it holds; nothing is computed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using FarPoint.Win.Spread;
using GrapeCity.Spreadsheet.Drawing;
using Gdi = System.Drawing;

namespace GrapeCity.Core
{
    public enum KnownColor { Black }
}

namespace GrapeCity.Spreadsheet.Drawing
{
    public enum AutoShapeType { HomePlate }

    public interface IShape { }

    internal class Shape : IShape
    {
        public object Kind;
        public int Row, Column;
        public double Width, Height;
    }
}

namespace GrapeCity.Spreadsheet.Win
{
    public class SpreadFeatures
    {
        public bool AutoCreateHyperlink { get; set; }
        public bool EnhancedShapeEngine { get; set; }
        public bool ExcelCompatibleKeyboardShortcuts { get; set; }
    }
}

namespace GrapeCity.Spreadsheet
{
    public enum YesNoGuess { No, Yes, Guess }
    public enum BorderLineStyle { None, Thin, Medium, Thick }
    public enum HorizontalAlignment { General, Left, Center, Right }
    public enum VerticalAlignment { Top, Center, Bottom }

    public enum BuiltInStyle
    {
        Normal, Bad, Good, Neutral, Calculation, CheckCell, ExplanatoryText, Input, LinkedCell, Note, Output, WarningText,
        Heading1, Heading2, Heading3, Heading4, Title, Total,
        Accent1_20, Accent2_20, Accent3_20, Accent4_20, Accent5_20, Accent6_20,
        Accent1_40, Accent2_40, Accent3_40, Accent4_40, Accent5_40, Accent6_40,
        Accent1_60, Accent2_60, Accent3_60, Accent4_60, Accent5_60, Accent6_60,
        Accent1, Accent2, Accent3, Accent4, Accent5, Accent6,
        Comma, Comma_0, Currency, Currency_0, Percent
    }

    public struct Color
    {
        internal Gdi.Color Value;
        public static Color FromArgb(int red, int green, int blue) => new Color { Value = Gdi.Color.FromArgb(red, green, blue) };
        public static Color FromKnownColor(GrapeCity.Core.KnownColor color) => new Color { Value = Gdi.Color.FromName(color.ToString()) };
    }

    public class BorderLine
    {
        public BorderLine(BorderLineStyle style, Color color) { Style = style; Color = color; }
        public BorderLineStyle Style { get; }
        public Color Color { get; }
    }

    /// <summary>A border with the same line on every side.</summary>
    public class Border
    {
        public Border(BorderLine line) { Line = line; }
        public BorderLine Line { get; }
        internal FarPoint.Win.IBorder ToCellBorder()
            => Line == null || Line.Style == BorderLineStyle.None ? null
                : new FarPoint.Win.ComplexBorder(new FarPoint.Win.ComplexBorderSide(Line.Color.Value, (int)Line.Style));
    }

    public class Fill
    {
        public Color? Color { get; set; }
    }

    public interface IFont
    {
        string Name { get; set; }
        double Size { get; set; }
        bool Bold { get; set; }
        Color Color { get; set; }
        void ApplyFont(IFont font);
    }

    public interface IBorders { void ApplyBorder(Border border); }

    public interface IInterior
    {
        Color Color { get; set; }
        void ApplyInterior(Fill fill);
    }

    public interface IStyle
    {
        string Name { get; }
        bool BuiltIn { get; }
        bool IncludeBorder { get; set; }
        bool IncludeAlignment { get; set; }
        bool IncludeProtection { get; set; }
        bool IncludePatterns { get; set; }
        bool IncludeNumber { get; set; }
        bool IncludeFont { get; set; }
        IFont Font { get; }
        int IndentLevel { get; set; }
        HorizontalAlignment HorizontalAlignment { get; set; }
        VerticalAlignment VerticalAlignment { get; set; }
        bool ShrinkToFit { get; set; }
        bool WrapText { get; set; }
        int Orientation { get; set; }
        bool Locked { get; set; }
        string NumberFormat { get; set; }
        IBorders Borders { get; }
        IInterior Interior { get; }
    }

    public interface IStyles
    {
        IStyle this[string name] { get; }
        IStyle Add(string name);
        IStyle Add(string name, string basedOn);
    }

    public interface IRange
    {
        IRange this[int row, int column] { get; }
        IRange this[int row, int column, int row2, int column2] { get; }
        IRange this[string reference] { get; }
        IStyle Style { get; set; }
        IBorders Borders { get; }
        IFont Font { get; }
        string Text { get; set; }
        string Formula { get; set; }
        double ColumnWidth { get; }
        double RowHeight { get; }
        void ApplyStyle(BuiltInStyle style);
        void ApplyStyle(string styleName);
        void Merge(bool across, bool mergeCells);
        void AutoFit();
    }

    public interface IWorksheet
    {
        IWorkbook Workbook { get; }
        string Name { get; set; }
        int RowCount { get; }
        int ColumnCount { get; }
        IRange Cells { get; }
        IColumns Columns { get; }
        IRows Rows { get; }
        IHyperlinks Hyperlinks { get; }
        ITables Tables { get; }
        IShapes Shapes { get; }
        StyleFormat GetStyleFormat(int row, int column);
    }

    public interface IColumns
    {
        IRange this[int column] { get; }
        IRange this[int column, int column2] { get; }
        IRange this[string columns] { get; }
    }

    public interface IRows
    {
        IRange this[int row] { get; }
        IRange this[int row, int row2] { get; }
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
        IWorksheet Add(string name);
    }

    public interface INames { void Add(string name, string refersTo); }
    public interface ITables { void Add(string range, YesNoGuess hasHeaders); }
    public interface IShapes
    {
        IShape AddShapeToCell(AutoShapeType type, int row, int column, double width, double height);
        IShape AddPictureToCell(string fileName, bool linkToFile, bool saveWithDocument, int row, int column, int width, int height);
    }

    public interface IHyperlinks
    {
        void Add(string cell, string address, string subAddress, string screenTip, string textToDisplay);
        void Add(IShape shape, string address, string subAddress, string screenTip);
    }

    public interface IThemeScheme { void Load(string fileName); }

    public interface ITheme
    {
        IThemeScheme ColorScheme { get; }
        IThemeScheme EffectScheme { get; }
        IThemeScheme FontScheme { get; }
    }

    public interface IWorkbook
    {
        IWorksheet ActiveSheet { get; }
        IWorksheets Worksheets { get; }
        IStyles Styles { get; }
        INames Names { get; }
        ITheme Theme { get; }
        void ApplyTheme(string fileName);
        void ApplyTheme(ITheme theme);
    }

    /// <summary>The format a cell's style gives it, part by part.</summary>
    public class StyleFormat
    {
        internal StyleFormat(Style style)
        {
            Font = new FontFormat(); Font.ApplyFont(style.Font);
            Alignment = new AlignmentFormat
            {
                Indent = style.IndentLevel, HAlignment = style.HorizontalAlignment, VAlignment = style.VerticalAlignment,
                ShrinkToFit = style.ShrinkToFit, WrapText = style.WrapText, TextRotation = style.Orientation
            };
            Protection = new ProtectionFormat { Locked = style.Locked };
            NumberFormat = new NumberFormatInfo { FormatCode = style.NumberFormat };
            Border = style.border;
            Fill = new Fill { Color = style.interior.color };
        }
        public IFont Font { get; }
        public AlignmentFormat Alignment { get; }
        public ProtectionFormat Protection { get; }
        public NumberFormatInfo NumberFormat { get; }
        public Border Border { get; }
        public Fill Fill { get; }

        public class AlignmentFormat
        {
            public int Indent { get; set; }
            public HorizontalAlignment HAlignment { get; set; }
            public VerticalAlignment VAlignment { get; set; }
            public bool ShrinkToFit { get; set; }
            public bool WrapText { get; set; }
            public int TextRotation { get; set; }
        }

        public class ProtectionFormat { public bool Locked { get; set; } }
        public class NumberFormatInfo { public string FormatCode { get; set; } }
    }

    internal class FontFormat : IFont
    {
        public string name;
        public double? size;
        public bool? bold;
        public Color? color;
        public string Name { get => name; set => name = value; }
        public double Size { get => size ?? 11; set => size = value; }
        public bool Bold { get => bold ?? false; set => bold = value; }
        public Color Color { get => color ?? default; set => color = value; }
        public void ApplyFont(IFont font)
        {
            var f = (FontFormat)font;
            name = f.name; size = f.size; bold = f.bold; color = f.color;
        }
    }

    internal class Interior : IInterior
    {
        public Color? color;
        public Color Color { get => color ?? default; set => color = value; }
        public void ApplyInterior(Fill fill) => color = fill.Color;
    }

    internal class Style : IStyle, IBorders
    {
        public FontFormat font = new FontFormat();
        public Interior interior = new Interior();
        public Border border;

        public Style(string name, bool builtIn) { Name = name; BuiltIn = builtIn; }
        public string Name { get; private set; }
        public bool BuiltIn { get; private set; }
        public bool IncludeBorder { get; set; } = true;
        public bool IncludeAlignment { get; set; } = true;
        public bool IncludeProtection { get; set; } = true;
        public bool IncludePatterns { get; set; } = true;
        public bool IncludeNumber { get; set; } = true;
        public bool IncludeFont { get; set; } = true;
        public IFont Font => font;
        public int IndentLevel { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Bottom;
        public bool ShrinkToFit { get; set; }
        public bool WrapText { get; set; }
        public int Orientation { get; set; }
        public bool Locked { get; set; } = true;
        public string NumberFormat { get; set; } = "General";
        public IBorders Borders => this;
        public IInterior Interior => interior;
        public void ApplyBorder(Border border) => this.border = border;

        /// <summary>A copy under another name, as a style based on this one starts.</summary>
        public Style CopyAs(string name)
        {
            var copy = (Style)MemberwiseClone();
            copy.Name = name;
            copy.BuiltIn = false;
            copy.font = new FontFormat();
            copy.font.ApplyFont(font);
            copy.interior = new Interior { color = interior.color };
            return copy;
        }

        /// <summary>Puts the style's look (as its Include flags allow) on a cell.</summary>
        internal void Show(StyleInfo cell)
        {
            if (IncludePatterns && interior.color != null) cell.BackColor = interior.color.Value.Value;
            if (IncludeFont && font.color != null) cell.ForeColor = font.color.Value.Value;
            if (IncludeFont && (font.name != null || font.size != null || font.bold != null))
                cell.Font = Fonts.Get(font.name ?? cell.Font?.Name, (float?)font.size ?? cell.Font?.Size, font.bold ?? cell.Font?.Bold ?? false);
            if (IncludeAlignment) cell.HorizontalAlignment = (CellHorizontalAlignment)HorizontalAlignment;
            if (IncludeProtection) cell.Locked = Locked;
            if (IncludeBorder) cell.Border = border?.ToCellBorder();
        }
    }

    /// <summary>Fonts made once for each name, size and weight.</summary>
    internal static class Fonts
    {
        private static readonly Dictionary<(string, float, bool), Gdi.Font> made = new Dictionary<(string, float, bool), Gdi.Font>();
        public static Gdi.Font Get(string name, float? size, bool bold)
        {
            var key = (name ?? Gdi.SystemFonts.DefaultFont.Name, size ?? Gdi.SystemFonts.DefaultFont.Size, bold);
            if (!made.TryGetValue(key, out var font))
                made[key] = font = new Gdi.Font(key.Item1, key.Item2, bold ? Gdi.FontStyle.Bold : Gdi.FontStyle.Regular);
            return font;
        }
    }

    internal class Styles : IStyles
    {
        private readonly List<Style> styles = new List<Style>();
        public Styles()
        {
            foreach (BuiltInStyle s in Enum.GetValues(typeof(BuiltInStyle))) styles.Add(new Style(NameOf(s), true));
        }

        /// <summary>A built-in style's name: Accent1_20 is "20% - Accent1", Comma_0 is "Comma [0]", CheckCell is "Check Cell".</summary>
        internal static string NameOf(BuiltInStyle style)
        {
            var parts = style.ToString().Split('_');
            if (parts.Length == 2) return parts[1] == "0" ? parts[0] + " [0]" : parts[1] + "% - " + parts[0];
            return Regex.Replace(parts[0], "(?<=[a-z])(?=[A-Z])", " ");
        }

        public IStyle this[string name] => styles.Find(s => s.Name == name);
        public IStyle Add(string name) => Add(name, "Normal");
        public IStyle Add(string name, string basedOn)
        {
            var style = ((Style)this[basedOn]).CopyAs(name);
            styles.Add(style);
            return style;
        }
    }

    internal class Range : IRange, IBorders, IFont
    {
        private readonly Worksheet sheet;
        private readonly int row, column, row2, column2;
        public Range(Worksheet sheet, int row, int column, int row2, int column2)
        {
            this.sheet = sheet; this.row = row; this.column = column; this.row2 = row2; this.column2 = column2;
        }

        private SheetView View => sheet.View;
        private Cell Cells => View.Cells[row, column, row2, column2];

        private void Each(Action<int, int> act)
        {
            for (int r = row; r <= row2; r++)
                for (int c = column; c <= column2; c++)
                    act(r, c);
            View.FpSpread?.Invalidate();
        }

        public IRange this[int r, int c] => new Range(sheet, row + r, column + c, row + r, column + c);
        public IRange this[int r, int c, int r2, int c2] => new Range(sheet, row + r, column + c, row + r2, column + c2);
        /// <summary>An A1 reference: "B2" or "B14:B15".</summary>
        public IRange this[string reference]
        {
            get
            {
                var ends = reference.Split(':').Select(Parse).ToArray();
                return this[ends[0].Row, ends[0].Column, ends[ends.Length - 1].Row, ends[ends.Length - 1].Column];
            }
        }

        internal static (int Row, int Column) Parse(string a1)
        {
            var m = Regex.Match(a1, @"^\$?([A-Za-z]+)\$?(\d+)$");
            return (int.Parse(m.Groups[2].Value) - 1, SheetView.ColumnIndex(m.Groups[1].Value));
        }

        public IStyle Style
        {
            get => View.Data(row, column, false)?.NamedStyle as IStyle ?? sheet.Book.Styles["Normal"];
            set => Each((r, c) =>
            {
                var d = View.Data(r, c, true);
                d.NamedStyle = value;
                ((Style)value).Show(d.Style);
            });
        }

        public void ApplyStyle(BuiltInStyle style) => ApplyStyle(GrapeCity.Spreadsheet.Styles.NameOf(style));
        public void ApplyStyle(string styleName) => Style = sheet.Book.Styles[styleName];
        public IBorders Borders => this;
        public void ApplyBorder(Border border) => Each((r, c) => View.Data(r, c, true).Style.Border = border?.ToCellBorder());
        public IFont Font => this;

        string IFont.Name
        {
            get => View.GetStyle(row, column).Font?.Name;
            set => Each((r, c) => { var s = View.Data(r, c, true).Style; s.Font = Fonts.Get(value, s.Font?.Size, s.Font?.Bold ?? false); });
        }

        double IFont.Size
        {
            get => View.GetStyle(row, column).Font?.Size ?? 11;
            set => Each((r, c) => { var s = View.Data(r, c, true).Style; s.Font = Fonts.Get(s.Font?.Name, (float)value, s.Font?.Bold ?? false); });
        }

        bool IFont.Bold { get => View.GetStyle(row, column).Font?.Bold ?? false; set => Each((r, c) => { var s = View.Data(r, c, true).Style; s.Font = Fonts.Get(s.Font?.Name, s.Font?.Size, value); }); }
        Color IFont.Color { get => new Color { Value = View.GetStyle(row, column).ForeColor }; set => Each((r, c) => View.Data(r, c, true).Style.ForeColor = value.Value); }
        void IFont.ApplyFont(IFont font) => throw new NotSupportedException();

        public string Text { get => Cells.Text; set => Cells.Value = value; }
        public string Formula { get => Cells.Formula; set => Cells.Formula = value; }
        public double ColumnWidth => View.GetColumnWidth(column);
        public double RowHeight => View.GetRowHeight(row);
        public void Merge(bool across, bool mergeCells) => View.AddSpanCell(row, column, row2 - row + 1, column2 - column + 1);
        /// <summary>Fitting sizes to contents is the library's own layout; the stand-in keeps the sizes as they are.</summary>
        public void AutoFit() { }
    }

    /// <summary>A worksheet, which the formula engine also takes as the sheet its references are read in.</summary>
    internal class Worksheet : IWorksheet, IColumns, IRows, IHyperlinks, ITables, IShapes, GrapeCity.CalcEngine.IReferenceSource
    {
        internal readonly List<(object Anchor, string Address, string SubAddress, string ScreenTip)> hyperlinks = new List<(object, string, string, string)>();
        internal readonly List<IShape> shapes = new List<IShape>();
        public Worksheet(Workbook book, SheetView view) { Book = book; View = view; }
        internal Workbook Book { get; }
        internal SheetView View { get; }

        public IWorkbook Workbook => Book;
        public string Name { get => View.SheetName; set => View.SheetName = value; }
        public int RowCount => View.RowCount;
        public int ColumnCount => View.ColumnCount;
        public IRange Cells => new Range(this, 0, 0, RowCount - 1, ColumnCount - 1);
        public IColumns Columns => this;
        public IRows Rows => this;
        public IHyperlinks Hyperlinks => this;
        public ITables Tables => this;
        public IShapes Shapes => this;
        public StyleFormat GetStyleFormat(int row, int column) => new StyleFormat((Style)new Range(this, row, column, row, column).Style);

        IRange IColumns.this[int c] => new Range(this, 0, c, RowCount - 1, c);
        IRange IColumns.this[int c, int c2] => new Range(this, 0, c, RowCount - 1, c2);
        IRange IColumns.this[string columns]
        {
            get
            {
                var ends = columns.Split(':');
                return new Range(this, 0, SheetView.ColumnIndex(ends[0]), RowCount - 1, SheetView.ColumnIndex(ends[ends.Length - 1]));
            }
        }
        IRange IRows.this[int r] => new Range(this, r, 0, r, ColumnCount - 1);
        IRange IRows.this[int r, int r2] => new Range(this, r, 0, r2, ColumnCount - 1);

        public void Add(string cell, string address, string subAddress, string screenTip, string textToDisplay)
        {
            Cells[cell].Text = textToDisplay;
            hyperlinks.Add((cell, address, subAddress, screenTip));
        }

        public void Add(IShape shape, string address, string subAddress, string screenTip) => hyperlinks.Add((shape, address, subAddress, screenTip));

        /// <summary>A table named Table1, Table2, ... in the order the workbook's tables are added.</summary>
        public void Add(string range, YesNoGuess hasHeaders)
        {
            var ends = range.Split(':').Select(Range.Parse).ToArray();
            View.AddTable("Table" + ++Book.tableCount, ends[0].Row, ends[0].Column, ends[1].Row - ends[0].Row + 1, ends[1].Column - ends[0].Column + 1, null);
        }

        public IShape AddShapeToCell(AutoShapeType type, int row, int column, double width, double height)
            => Keep(new Shape { Kind = type, Row = row, Column = column, Width = width, Height = height });

        public IShape AddPictureToCell(string fileName, bool linkToFile, bool saveWithDocument, int row, int column, int width, int height)
            => Keep(new Shape { Kind = Gdi.Image.FromFile(fileName), Row = row, Column = column, Width = width, Height = height });

        private IShape Keep(IShape shape) { shapes.Add(shape); return shape; }
    }

    internal class Theme : ITheme
    {
        internal class Scheme : IThemeScheme
        {
            public string File;
            public void Load(string fileName) => File = fileName;
        }
        public string File;
        public IThemeScheme ColorScheme { get; } = new Scheme();
        public IThemeScheme EffectScheme { get; } = new Scheme();
        public IThemeScheme FontScheme { get; } = new Scheme();
    }

    public class Workbook : IWorkbook, IWorksheets, INames
    {
        private readonly FpSpread spread;
        private readonly Dictionary<SheetView, Worksheet> sheets = new Dictionary<SheetView, Worksheet>();
        internal readonly Dictionary<string, string> names = new Dictionary<string, string>();
        internal int tableCount;
        internal Workbook(FpSpread spread) { this.spread = spread; FormulaEngine = new GrapeCity.CalcEngine.FormulaEngine(spread); }
        public GrapeCity.CalcEngine.FormulaEngine FormulaEngine { get; }

        private Worksheet Of(SheetView view)
        {
            if (!sheets.TryGetValue(view, out var sheet)) sheets[view] = sheet = new Worksheet(this, view);
            return sheet;
        }

        public IWorksheet ActiveSheet => Of(spread.ActiveSheet);
        public IWorksheets Worksheets => this;
        public IStyles Styles { get; } = new Styles();
        public INames Names => this;
        public ITheme Theme { get; private set; } = new Theme();
        public void ApplyTheme(string fileName) => Theme = new Theme { File = fileName };
        public void ApplyTheme(ITheme theme) => Theme = theme;

        IWorksheet IWorksheets.this[int index] => Of(spread.Sheets[index]);
        IWorksheet IWorksheets.Add(string name)
        {
            var view = new SheetView(name);
            spread.Sheets.Add(view);
            return Of(view);
        }

        void INames.Add(string name, string refersTo) => names[name] = refersTo;
    }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        private GrapeCity.Spreadsheet.Workbook workbook;

        /// <summary>The workbook view of this control's sheets.</summary>
        public GrapeCity.Spreadsheet.IWorkbook AsWorkbook() => workbook ?? (workbook = new GrapeCity.Spreadsheet.Workbook(this));

        public GrapeCity.Spreadsheet.Win.SpreadFeatures Features { get; } = new GrapeCity.Spreadsheet.Win.SpreadFeatures();
    }
}
