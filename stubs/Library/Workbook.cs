// Stand-in for the spreadsheet control library (not to be had here): the workbook API (IWorkbook, IWorksheet,
// IRange, named styles, borders, names, tables, hyperlinks, shapes) over the control's own sheets. It holds what is
// set and gives it back; a named style shows through the colours, font, alignment, border and number format it
// holds (the built-in styles' looks and the theme: Themes.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using FarPoint.Win.Spread;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet.Drawing;

namespace GrapeCity.Core
{
    public enum KnownColor { Black, Yellow }
}

namespace GrapeCity.Spreadsheet.Drawing
{
    public enum AutoShapeType { HomePlate }

    /// <summary>A shape or picture put on a cell, held and not drawn.</summary>
    internal class Shape : IShape
    {
        public object Kind;
        public int Row, Column;
        public double Width, Height;
        public ShapeType Type { get; set; }
        public bool Selected { get; private set; }
        /// <summary>
        /// In this stub, replace is ignored and no other shape is ever unselected, and the shape
        /// can never become unselected again; in the library, Select(true) makes this shape the
        /// only selected one.
        /// </summary>
        public void Select(bool replace) => Selected = true;
    }
}

namespace GrapeCity.Spreadsheet.Win
{
    public class SpreadFeatures
    {
        public bool AutoCreateHyperlink { get; set; }
        public bool EnhancedShapeEngine { get; set; }
        public bool ExcelCompatibleKeyboardShortcuts { get; set; }
        public bool RichClipboard { get; set; }
    }
}

namespace GrapeCity.Spreadsheet
{
    public enum BuiltInStyle
    {
        Normal, Bad, Good, Neutral, Calculation, CheckCell, ExplanatoryText, Input, LinkedCell, Note, Output, WarningText,
        Heading1, Heading2, Heading3, Heading4, Headings, Title, Total,
        Accent1_20, Accent2_20, Accent3_20, Accent4_20, Accent5_20, Accent6_20,
        Accent1_40, Accent2_40, Accent3_40, Accent4_40, Accent5_40, Accent6_40,
        Accent1_60, Accent2_60, Accent3_60, Accent4_60, Accent5_60, Accent6_60,
        Accent1, Accent2, Accent3, Accent4, Accent5, Accent6,
        Comma, Comma_0, Currency, Currency_0, Percent
    }
    public enum VerticalAlignment { General, Top, Center, Bottom }
    public enum HorizontalAlignment { General, Left, Center, Right }
    public enum YesNoGuess { No, Yes, Guess }
    public enum BorderLineStyle { None, Thin, Medium, Thick }
    public enum ReferenceStyle { A1, R1C1 }
    [Flags]
    public enum CalcFeatures { None = 0, LetFunction = 1, FieldValue = 2, DynamicArray = 4 }

    public struct Color
    {
        internal System.Drawing.Color Value;
        public static Color FromArgb(int red, int green, int blue) => new Color { Value = System.Drawing.Color.FromArgb(red, green, blue) };
        /// <summary>
        /// The tint argument is ignored in this stub, so the colour always comes back untinted; in
        /// the library, a nonzero tint lightens or darkens the known colour.
        /// </summary>
        public static Color FromKnownColor(GrapeCity.Core.KnownColor color, double tint = 0) => Of(System.Drawing.Color.FromName(color.ToString()));
        internal static Color Of(System.Drawing.Color color) => new Color { Value = System.Drawing.Color.FromArgb(color.ToArgb()) };
    }

    public class Fill
    {
        public Fill(Color color) { Color = color; }
        public Color Color { get; }
    }

    public class BorderLine
    {
        public BorderLine(BorderLineStyle style, Color color) { Style = style; Color = color; }
        public BorderLineStyle Style { get; }
        public Color Color { get; }
    }

    /// <summary>A border with the same line on every side (or, for a built-in style's look, on the bottom only).</summary>
    public class Border
    {
        public Border(BorderLine line) { Line = line; }
        internal Border(BorderLine line, bool bottom) : this(line) { this.bottom = bottom; }
        private readonly bool bottom;
        public BorderLine Line { get; }
        internal FarPoint.Win.IBorder ToCellBorder()
        {
            if (Line == null || Line.Style == BorderLineStyle.None) return null;
            var side = new FarPoint.Win.ComplexBorderSide(Line.Color.Value, (int)Line.Style);
            return bottom ? new FarPoint.Win.ComplexBorder(null, null, null, side) : new FarPoint.Win.ComplexBorder(side);
        }
    }

    public interface IBorders { void ApplyBorder(Border border); }

    /// <summary>The format a cell's style gives it, part by part, with the cell's own font, colours and number format over it.</summary>
    public class StyleFormat
    {
        internal StyleFormat(Style style, StyleInfo own = null, string numberFormat = null)
        {
            Font = new Style(null);
            Font.ApplyFont(style.Font);
            Alignment = new AlignmentFormat
            {
                Indent = style.IndentLevel, HAlignment = style.HorizontalAlignment, VAlignment = style.VerticalAlignment,
                ShrinkToFit = style.ShrinkToFit, WrapText = style.WrapText, TextRotation = style.Orientation
            };
            Protection = new ProtectionFormat { Locked = style.Locked };
            NumberFormat = new NumberFormatInfo { FormatCode = style.NumberFormat };
            Border = style.border;
            Fill = style.interior == null ? null : new Fill(style.interior.Value);
            if (own?.Font != null) { Font.Name = own.Font.Name; Font.Size = own.Font.Size; Font.Bold = own.Font.Bold; }
            if (own != null && !own.ForeColor.IsEmpty) Font.Color = Color.Of(own.ForeColor);
            if (own != null && !own.BackColor.IsEmpty) Fill = new Fill(Color.Of(own.BackColor));
            if (numberFormat != null) NumberFormat.FormatCode = numberFormat;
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

    public struct CellReference
    {
        public CellReference(int row, int column) { Row = row; Column = column; }
        public int Row { get; }
        public int Column { get; }
    }

    public interface IWorkbook
    {
        string Name { get; set; }
        IWorksheet ActiveSheet { get; }
        IWorksheets Worksheets { get; }
        IWorkbookSet WorkbookSet { get; }
        IStyles Styles { get; }
        INames Names { get; }
        ITheme Theme { get; }
        void ApplyTheme(string fileName);
        void ApplyTheme(ITheme theme);
        Slicers.ISlicerCaches SlicerCaches { get; }
        ITableStyles TableStyles { get; }
    }

    public interface IWorkbookSet
    {
        CalculationEngine CalculationEngine { get; }
        Localization.LanguagePackage LanguagePackage { get; set; }
        UIManager UIManager { get; }
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
        IWorksheet Add(string name);
    }

    public interface IWorksheet : IReferenceSource
    {
        IWorkbook Workbook { get; }
        string Name { get; set; }
        int RowCount { get; set; }
        int ColumnCount { get; }
        IRange Cells { get; }
        IRange Rows { get; }
        IRange Columns { get; }
        INames Names { get; }
        IHeaderArea ColumnHeader { get; }
        IHeaderArea RowHeader { get; }
        IHeaderArea ColumnFooter { get; }
        IHyperlinks Hyperlinks { get; }
        IShapes Shapes { get; }
        void SetValue(int row, int column, object value);
        void Unprotect(string password);
        StyleFormat GetStyleFormat(int row, int column);
        ITables Tables { get; }
        Slicers.ISlicers Slicers { get; }
        IRange Range(string address);
        void Activate();
    }

    public interface IHeaderArea
    {
        IRange Cells { get; }
    }

    public partial interface INames
    {
        void Add(string name, string refersTo);
    }

    public interface IRange
    {
        IRange this[int index] { get; }
        IRange this[int row, int column] { get; }
        IRange this[int row, int column, int row2, int column2] { get; }
        IRange this[string address] { get; }
        object Value { get; set; }
        string Text { get; set; }
        string Formula { get; set; }
        string Formula2 { get; set; }
        string FormulaArray { get; set; }
        bool? HasFormula { get; }
        bool HasArray { get; }
        IStyle Style { get; set; }
        IStyle DisplayFormat { get; }
        string NumberFormat { get; set; }
        IFont Font { get; }
        double ColumnWidth { get; set; }
        double RowHeight { get; set; }
        IAreas Areas { get; }
        IRange DirectDependents { get; }
        IRange DirectPrecedents { get; }
        IRange Dependents { get; }
        IRange Precedents { get; }
        IBorders Borders { get; }
        void ApplyStyle(BuiltInStyle style);
        void ApplyStyle(string styleName);
        void Merge(bool across, bool mergeCells);
        void Merge();
        void AutoFit();
        void AutoFit(bool includeMergedCells, bool includeColumnHeader);
        void Activate();
        void CreateTable(bool hasHeaders, string name, string styleName = null);
        void AutoFilter(bool visibleDropDown);
        void AutoFilter(int field, Fill fill);
        string Address(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external, IRange relativeTo);
        int Row { get; }
        int Column { get; }
        int Row2 { get; }
        int Column2 { get; }
        ITable CreateTable();
    }

    public interface ITable
    {
        IRange Range { get; }
        string Name { get; }
    }

    public interface ITables
    {
        void Add(string range, YesNoGuess hasHeaders);
        ITable Add(int row, int column, int row2, int column2, YesNoGuess hasHeaders, object tableStyle, object name);
        int Count { get; }
        ITable this[int index] { get; }
    }

    public interface IAreas
    {
        int Count { get; }
        IRange this[int index] { get; }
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
        IInterior Interior { get; }
        IBorders Borders { get; }
        int IndentLevel { get; set; }
        HorizontalAlignment HorizontalAlignment { get; set; }
        VerticalAlignment VerticalAlignment { get; set; }
        bool ShrinkToFit { get; set; }
        bool WrapText { get; set; }
        int Orientation { get; set; }
        bool Locked { get; set; }
        string NumberFormat { get; set; }
    }

    public interface IStyles
    {
        IStyle this[string name] { get; }
        IStyle this[BuiltInStyle style] { get; }
        IStyle Add(string name);
        IStyle Add(string name, string basedOn);
    }

    public interface IFont
    {
        string Name { get; set; }
        double Size { get; set; }
        bool Bold { get; set; }
        Color Color { get; set; }
        void ApplyFont(IFont font);
    }

    public interface IInterior
    {
        Color Color { get; set; }
        void ApplyInterior(Fill fill);
    }

    /// <summary>The calculation engine of a workbook set: its settings, and evaluation of a formula text.</summary>
    public class CalculationEngine
    {
        public CalcFeatures CalcFeatures { get; set; }
        public bool Iterative { get; set; }
        public int MaximumIterations { get; set; }
        public bool CalculationOnDemand { get; set; }
        public IEvaluationContext EvaluationContext { get; } = new EvaluationContext();

        /// <summary>The value of a formula in the context of a cell; a formula the stand-in does not compute gives an empty value.</summary>
        public IValue Evaluate(string formula, IWorksheet worksheet, CellReference cell)
        {
            Formulas.TryEvaluate(((Worksheet)worksheet).Sheet, cell.Row, cell.Column, formula, out var result);
            if (!(result is object[,] cells)) return new Value(result);
            var array = new Value[cells.GetLength(0), cells.GetLength(1)];
            for (int r = 0; r < array.GetLength(0); r++)
                for (int c = 0; c < array.GetLength(1); c++)
                    array[r, c] = new Value(cells[r, c]);
            return new Value(array);
        }
    }

    /// <summary>The control's workbook; it is also its own workbook set, worksheet list, style list and name list.</summary>
    public partial class Workbook : IWorkbook, IWorkbookSet, IWorksheets, IStyles, INames
    {
        private readonly FpSpread spread;
        private readonly List<Style> styles = new List<Style>();
        internal readonly Dictionary<string, string> names = new Dictionary<string, string>();
        internal int tableCount;
        private static readonly List<WeakReference<Workbook>> live = new List<WeakReference<Workbook>>();
        private string name;
        internal Workbook(FpSpread spread)
        {
            this.spread = spread;
            lock (live) live.Add(new WeakReference<Workbook>(this));
            FormulaEngine = new FormulaEngine(spread);
            foreach (BuiltInStyle style in Enum.GetValues(typeof(BuiltInStyle))) styles.Add(new Style(NameOf(style)) { builtIn = true });
            styles.ForEach(s => s.Look(theme));
            theme.Changed = Retheme;
        }

        /// <summary>A built-in style's name: Accent1_20 is "20% - Accent1", Comma_0 is "Comma [0]", CheckCell is "Check Cell".</summary>
        internal static string NameOf(BuiltInStyle style)
        {
            var parts = style.ToString().Split('_');
            if (parts.Length == 2) return parts[1] == "0" ? parts[0] + " [0]" : parts[1] + "% - " + parts[0];
            return Regex.Replace(parts[0], "(?<=[a-z])(?=[A-Z])", " ");
        }

        public FormulaEngine FormulaEngine { get; }
        public string Name { get => name; set { name = value; ComputedCopy.Changed(); } }
        public IWorksheet ActiveSheet => Worksheet.Of(spread.ActiveSheet);

        /// <summary>The live control whose workbook has a name (as a reference [Name]Sheet!A1 writes it); null for none.</summary>
        internal static FpSpread Named(string name)
        {
            lock (live)
            {
                live.RemoveAll(w => !w.TryGetTarget(out var b) || b.spread.IsDisposed);
                return live.Select(w => w.TryGetTarget(out var b) ? b : null).FirstOrDefault(b => b != null && string.Equals(b.name, name, StringComparison.OrdinalIgnoreCase))?.spread;
            }
        }
        public IWorksheets Worksheets => this;
        public IWorkbookSet WorkbookSet => this;
        public IStyles Styles => this;
        public INames Names => this;
        void INames.Add(string name, string refersTo) { names[name] = refersTo; ComputedCopy.Changed(); }
        public CalculationEngine CalculationEngine { get; } = new CalculationEngine();
        public Localization.LanguagePackage LanguagePackage { get; set; } = new Localization.LanguagePackage("English", "English");

        public IWorksheet this[int index] => Worksheet.Of(spread.Sheets[index]);
        public IWorksheet Add(string name)
        {
            var sheet = new SheetView(name);
            spread.Sheets.Add(sheet);
            return Worksheet.Of(sheet);
        }

        public IStyle this[string name] => styles.Find(s => s.Name == name);
        public IStyle this[BuiltInStyle style] => this[NameOf(style)];
        IStyle IStyles.Add(string name) => Add(name, null);

        /// <summary>A new style that starts as a copy of another (of Normal, without one).</summary>
        public IStyle Add(string name, string basedOn)
        {
            var style = ((Style)this[basedOn ?? "Normal"]).CopyAs(name);
            styles.Add(style);
            return style;
        }
    }

    internal partial class Worksheet : IWorksheet, INames, IHyperlinks, IShapes
    {
        internal readonly List<(object Anchor, string Address, string SubAddress, string ScreenTip)> hyperlinks = new List<(object, string, string, string)>();
        internal readonly List<IShape> shapes = new List<IShape>();
        internal readonly SheetView Sheet;
        private Worksheet(SheetView sheet) { Sheet = sheet; }
        internal static Worksheet Of(SheetView sheet) => sheet == null ? null : sheet.worksheet ?? (sheet.worksheet = new Worksheet(sheet));

        public IWorkbook Workbook => Sheet.FpSpread.AsWorkbook();
        public string Name { get => Sheet.SheetName; set => Sheet.SheetName = value; }
        public int RowCount { get => Sheet.RowCount; set => Sheet.RowCount = value; }
        public int ColumnCount => Sheet.ColumnCount;
        public IRange Cells => new Range(Sheet, 0, 0, Sheet.RowCount - 1, Sheet.ColumnCount - 1);
        public IRange Rows => new Range(Sheet, 0, 0, Sheet.RowCount - 1, Sheet.ColumnCount - 1) { lines = 'R' };
        public IRange Columns => new Range(Sheet, 0, 0, Sheet.RowCount - 1, Sheet.ColumnCount - 1) { lines = 'C' };
        public INames Names => this;
        public IHeaderArea ColumnHeader => new HeaderArea(Sheet.ColumnHeader.store);
        public IHeaderArea RowHeader => new HeaderArea(Sheet.RowHeader.store);
        public IHeaderArea ColumnFooter => new HeaderArea(Sheet.ColumnFooter.store);

        public void Add(string name, string refersTo) { Sheet.names[name] = refersTo; ComputedCopy.Changed(); }
        public IHyperlinks Hyperlinks => this;
        public IShapes Shapes => this;
        public StyleFormat GetStyleFormat(int row, int column)
            => new StyleFormat(((Style)Cells[row, column].Style).named, Sheet.Data(row, column, false)?.Style, Sheet.numberFormats.TryGetValue((row, column), out var f) ? f : null);

        public void Add(string cell, string address, string subAddress, string screenTip, string textToDisplay)
        {
            Cells[cell].Text = textToDisplay;
            hyperlinks.Add((cell, address, subAddress, screenTip));
        }

        public void Add(IShape shape, string address, string subAddress, string screenTip) => hyperlinks.Add((shape, address, subAddress, screenTip));

        /// <summary>A table named Table1, Table2, ... in the order the workbook's tables are added.</summary>
        public void Add(string range, YesNoGuess hasHeaders)
        {
            var r = Formulas.Resolve(Sheet, range);
            Sheet.AddTable("Table" + ++((Workbook)Workbook).tableCount, r.Row, r.Column, r.Row2 - r.Row + 1, r.Column2 - r.Column + 1, null);
        }

        public IShape AddShapeToCell(AutoShapeType type, int row, int column, double width, double height)
            => Keep(new Shape { Type = ShapeType.AutoShape, Kind = type, Row = row, Column = column, Width = width, Height = height });

        public IShape AddPictureToCell(string fileName, bool linkToFile, bool saveWithDocument, int row, int column, int width, int height)
            => Keep(new Shape { Type = ShapeType.Picture, Kind = Image.FromFile(fileName), Row = row, Column = column, Width = width, Height = height });

        private IShape Keep(IShape shape) { shapes.Add(shape); return shape; }
        public void Unprotect(string password) => Sheet.Protect = false;

        public void SetValue(int row, int column, object value)
        {
            if (value is Array array && array.Rank == 2)
            {
                for (int r = 0; r < array.GetLength(0); r++)
                    for (int c = 0; c < array.GetLength(1); c++)
                        Sheet.Cells[row + r, column + c].Value = array.GetValue(r, c);
            }
            else Sheet.Cells[row, column].Value = value;
        }
    }

    internal class HeaderArea : IHeaderArea
    {
        private readonly SheetView store;
        internal HeaderArea(SheetView store) { this.store = store; }
        public IRange Cells => new Range(store, 0, 0, store.RowCount - 1, store.ColumnCount - 1);
    }

    /// <summary>A block of cells of a sheet; the references found by tracing come as a range of several areas.</summary>
    internal class Range : IRange, IAreas, IBorders
    {
        private readonly SheetView sheet;
        private readonly int row, column, row2, column2;
        internal char lines;
        private List<Range> areas;

        internal Range(SheetView sheet, int row, int column, int row2, int column2)
        {
            this.sheet = sheet; this.row = row; this.column = column; this.row2 = row2; this.column2 = column2;
        }

        private Cell Cell => sheet.Cells[row, column, row2, column2];
        private bool WholeSheet => row == 0 && column == 0 && row2 >= sheet.RowCount - 1 && column2 >= sheet.ColumnCount - 1;

        public IRange this[int index] => lines == 'C' ? new Range(sheet, 0, index, sheet.RowCount - 1, index) : new Range(sheet, index, 0, index, sheet.ColumnCount - 1);
        /// <summary>A cell; of a sheet's rows or columns, the run of them from r to c.</summary>
        public IRange this[int r, int c]
            => lines == 'C' ? new Range(sheet, 0, r, sheet.RowCount - 1, c) : lines == 'R' ? new Range(sheet, r, 0, c, sheet.ColumnCount - 1)
                : new Range(sheet, row + r, column + c, row + r, column + c);
        public IRange this[int r, int c, int r2, int c2] => new Range(sheet, row + r, column + c, row + r2, column + c2);
        public IRange this[string address]
        {
            get
            {
                var whole = System.Text.RegularExpressions.Regex.Match(address, @"^([A-Za-z]+):([A-Za-z]+)$");
                if (whole.Success) address = whole.Groups[1].Value + "1:" + whole.Groups[2].Value + sheet.RowCount;
                var r = Formulas.Resolve(sheet, address);
                return new Range(r.Sheet, r.Row, r.Column, r.Row2, r.Column2);
            }
        }

        public object Value { get => Cell.Value; set => Cell.Value = value; }
        public string Text { get => Cell.Text; set => Cell.Text = value; }
        public string Formula { get => Cell.Formula; set => Cell.Formula = value; }
        public string Formula2 { get => Cell.Formula; set => Cell.Formula = value; }
        public string FormulaArray { get => Cell.FormulaArray; set => Cell.FormulaArray = value; }
        public bool HasArray => sheet.ArrayFormula(row, column) != null;

        public bool? HasFormula
        {
            get
            {
                var cells = Cells().Select(p => sheet.Data(p.Item1, p.Item2, false)?.Formula != null).Distinct().ToList();
                return cells.Count == 1 ? cells[0] : (bool?)null;
            }
        }

        private IEnumerable<(int, int)> Cells()
        {
            for (int r = row; r <= row2; r++)
                for (int c = column; c <= column2; c++)
                    yield return (r, c);
        }

        private Workbook Book => (Workbook)sheet.FpSpread?.AsWorkbook();

        /// <summary>The named style the first cell was given (Normal if none), seen through this range.</summary>
        public IStyle Style
        {
            get
            {
                var named = sheet.Data(row, column, false)?.NamedStyle as Style ?? Book?.Styles["Normal"] as Style;
                return new Style(named?.Name, this) { named = named };
            }
            set
            {
                var named = ((Style)value).named;
                named.ApplyTo(this);
                foreach (var (r, c) in Cells()) sheet.Data(r, c, true).NamedStyle = named;
            }
        }
        public IStyle DisplayFormat => new Style(null, this) { display = true };
        public IBorders Borders => this;
        public void ApplyBorder(Border border) => SetStyle(s => s.Border = border?.ToCellBorder());
        public string NumberFormat
        {
            get => sheet.numberFormats.TryGetValue((row, column), out var f) ? f : "General";
            set { foreach (var p in Cells()) sheet.numberFormats[p] = value; sheet.FpSpread?.Invalidate(); }
        }
        public IFont Font => new Font(this);

        internal void SetStyle(Action<StyleInfo> set)
        {
            if (WholeSheet) foreach (var s in sheet.data.Values.Select(d => d.Style).Concat(sheet.rowData.Values.Concat(sheet.columnData.Values).Select(l => l.Style)).Append(sheet.DefaultStyle)) set(s);
            else foreach (var (r, c) in Cells()) set(sheet.Data(r, c, true).Style);
            sheet.FpSpread?.Invalidate();
        }
        internal StyleInfo FirstStyle => sheet.GetStyle(row, column);

        /// <summary>The back colour a cell shows: a formula rule's that holds for it, else its style's.</summary>
        internal System.Drawing.Color DisplayBackColor(int r, int c)
        {
            var rule = sheet.RuleBackColor(r, c);
            return rule.IsEmpty ? sheet.GetStyle(r, c).BackColor : rule;
        }

        public double ColumnWidth { get => sheet.GetColumnWidth(column); set { for (int c = column; c <= column2; c++) sheet.SetColumnWidth(c, (int)value); } }
        public double RowHeight { get => sheet.GetRowHeight(row); set { for (int r = row; r <= row2; r++) sheet.SetRowHeight(r, (int)value); } }

        public void AutoFit(bool includeMergedCells, bool includeColumnHeader)
        {
            if (lines == 'R' || (column == 0 && column2 >= sheet.ColumnCount - 1))
                for (int r = row; r <= row2; r++) sheet.SetRowHeight(r, Math.Max(20, sheet.GetPreferredRowHeight(r)));
            else
                for (int c = column; c <= column2; c++) sheet.SetColumnWidth(c, (int)sheet.GetPreferredColumnWidth(c));
        }

        public void ApplyStyle(BuiltInStyle style) => Style = Book.Styles[style];
        public void ApplyStyle(string styleName) => Style = Book.Styles[styleName];
        /// <summary>
        /// In this stub, across is ignored and the whole block always becomes one span; in the
        /// library, Merge(true, ...) merges each row of the range on its own.
        /// </summary>
        public void Merge(bool across, bool mergeCells) => sheet.AddSpanCell(row, column, row2 - row + 1, column2 - column + 1);
        public void Merge() => Merge(false, true);
        public void AutoFit() => AutoFit(false, false);
        public void Activate()
        {
            sheet.ActiveRowIndex = row;
            sheet.ActiveColumnIndex = column;
            sheet.FpSpread?.Invalidate();
        }
        public void CreateTable(bool hasHeaders, string name, string styleName = null)
            => sheet.AddTable(name, row, column, row2 - row + 1, column2 - column + 1, styleName);

        public int Row => row;
        public int Column => column;
        public int Row2 => row2;
        public int Column2 => column2;

        /// <summary>Makes the block a table with a header row; a new table takes a medium style.</summary>
        public ITable CreateTable()
            => sheet.AddTable("Table" + (sheet.tables.Count + 1), row, column, row2 - row + 1, column2 - column + 1, "TableStyleMedium2");

        /// <summary>The filter buttons are not drawn by the stand-in.</summary>
        public void AutoFilter(bool visibleDropDown) { }

        /// <summary>Keeps the rows below the header whose cell in the field column shows that fill; hides the others.</summary>
        public void AutoFilter(int field, Fill fill)
        {
            for (int r = row + 1; r <= row2; r++)
                sheet.Rows[r].Visible = DisplayBackColor(r, column + field).ToArgb() == fill.Color.Value.ToArgb();
            sheet.FpSpread?.Invalidate();
        }

        public string Address(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external, IRange relativeTo)
        {
            string One(int r, int c) => (columnAbsolute ? "$" : "") + FpSpread.ColumnName(c) + (rowAbsolute ? "$" : "") + (r + 1);
            var text = row == row2 && column == column2 ? One(row, column) : One(row, column) + ":" + One(row2, column2);
            return external || (relativeTo is Range other && other.sheet != sheet) ? sheet.SheetName + "!" + text : text;
        }

        public IAreas Areas => this;
        public int Count => areas?.Count ?? 1;
        IRange IAreas.this[int index] => areas == null ? this : areas[index];

        public IRange DirectDependents => Traced(sheet.Dependents(row, column));
        public IRange DirectPrecedents => Traced(sheet.Precedents(row, column));
        public IRange Dependents => Traced(Closure(x => x.Sheet.Dependents(x.Row, x.Column)));
        public IRange Precedents => Traced(Closure(x => x.Sheet.Precedents(x.Row, x.Column)));

        /// <summary>Every reference reached by following one step after another from this cell.</summary>
        private List<Reference> Closure(Func<Reference, List<Reference>> step)
        {
            var found = new List<Reference>();
            var queue = new Queue<Reference>(new[] { new Reference { Sheet = sheet, Row = row, Column = column, Row2 = row, Column2 = column } });
            var seen = new HashSet<(SheetView, int, int)>();
            while (queue.Count > 0)
            {
                var area = queue.Dequeue();
                for (int r = area.Row; r <= area.Row2; r++)
                    for (int c = area.Column; c <= area.Column2; c++)
                    {
                        if (!seen.Add((area.Sheet, r, c))) continue;
                        foreach (var next in step(new Reference { Sheet = area.Sheet, Row = r, Column = c, Row2 = r, Column2 = c }))
                        {
                            if (!found.Any(f => f.Sheet == next.Sheet && f.Row == next.Row && f.Column == next.Column && f.Row2 == next.Row2 && f.Column2 == next.Column2))
                                found.Add(next);
                            queue.Enqueue(next);
                        }
                    }
            }
            return found;
        }

        private Range Traced(List<Reference> references)
        {
            var list = references.Select(x => new Range(x.Sheet, x.Row, x.Column, x.Row2, x.Column2)).ToList();
            return new Range(sheet, row, column, row, column) { areas = list };
        }
    }

    /// <summary>A named style, or (with a target) a range's cells seen as a style, which also tells the named one they have.</summary>
    internal partial class Style : IStyle, IFont, IInterior, IBorders
    {
        private readonly Range target;
        private string fontName;
        private double? size;
        private bool? bold;
        private Color? fontColor;
        internal Color? interior;
        private VerticalAlignment? alignment;
        private HorizontalAlignment? horizontal;
        private bool? locked;
        private string numberFormat;
        internal Border border;
        internal Style named;
        internal bool display;   // the range's displayed format, conditional rules counted

        internal Style(string name, Range target = null) { Name = name; this.target = target; if (target == null) named = this; }

        public string Name { get; private set; }
        internal bool builtIn;
        public bool BuiltIn => named != null && named.builtIn;
        public bool IncludeBorder { get; set; } = true;
        public bool IncludeAlignment { get; set; } = true;
        public bool IncludeProtection { get; set; } = true;
        public bool IncludePatterns { get; set; } = true;
        public bool IncludeNumber { get; set; } = true;
        public bool IncludeFont { get; set; } = true;
        public IFont Font => target != null ? new Font(target) : (IFont)this;
        public IInterior Interior => this;
        public IBorders Borders => this;
        public bool WrapText { get; set; }
        public int IndentLevel { get; set; }
        public bool ShrinkToFit { get; set; }
        public int Orientation { get; set; }
        public bool Locked { get => locked ?? true; set => locked = value; }

        public HorizontalAlignment HorizontalAlignment
        {
            get => horizontal ?? HorizontalAlignment.General;
            set { horizontal = value; target?.SetStyle(s => s.HorizontalAlignment = (CellHorizontalAlignment)value); }
        }

        public void ApplyBorder(Border border) { this.border = border; target?.ApplyBorder(border); }
        /// <summary>Takes a fill's colour; no fill leaves none.</summary>
        public void ApplyInterior(Fill fill)
        {
            interior = fill?.Color;
            target?.SetStyle(s => s.BackColor = fill?.Color.Value ?? System.Drawing.Color.Empty);
        }

        public void ApplyFont(IFont font)
        {
            var from = (Style)font;
            fontName = from.fontName; size = from.size; bold = from.bold; fontColor = from.fontColor;
        }

        /// <summary>A copy under another name, as a style based on this one starts.</summary>
        internal Style CopyAs(string name)
        {
            var copy = (Style)MemberwiseClone();
            copy.Name = name;
            copy.builtIn = false;
            copy.named = copy;
            return copy;
        }

        string IFont.Name { get => fontName; set => fontName = value; }
        double IFont.Size { get => size ?? 11; set => size = value; }
        bool IFont.Bold { get => bold ?? false; set => bold = value; }
        Color IFont.Color { get => fontColor ?? default(Color); set => fontColor = value; }

        Color IInterior.Color
        {
            get => target != null ? Color.Of(display ? target.DisplayBackColor(target.Row, target.Column) : target.FirstStyle.BackColor) : interior ?? default(Color);
            set { interior = value; target?.SetStyle(s => s.BackColor = value.Value); }
        }

        public VerticalAlignment VerticalAlignment
        {
            get => alignment ?? VerticalAlignment.General;
            set { alignment = value; target?.SetStyle(s => s.VerticalAlignment = (CellVerticalAlignment)value); }
        }

        public string NumberFormat
        {
            get => target?.NumberFormat ?? numberFormat;
            set { numberFormat = value; if (target != null) target.NumberFormat = value; }
        }

        /// <summary>Gives the cells of a range what this named style sets, as its Include flags allow.</summary>
        internal void ApplyTo(Range range)
        {
            if (IncludeFont)
            {
                range.SetStyle(s => { s.Font = null; s.ForeColor = fontColor?.Value ?? System.Drawing.Color.Empty; });
                var font = range.Font;
                if (fontName != null) font.Name = fontName;
                if (size != null) font.Size = size.Value;
                if (bold != null) font.Bold = bold.Value;
            }
            if (IncludePatterns) range.SetStyle(s => s.BackColor = interior?.Value ?? System.Drawing.Color.Empty);
            if (IncludeAlignment && alignment != null) range.SetStyle(s => s.VerticalAlignment = (CellVerticalAlignment)alignment.Value);
            if (IncludeAlignment && horizontal != null) range.SetStyle(s => s.HorizontalAlignment = (CellHorizontalAlignment)horizontal.Value);
            if (IncludeProtection && locked != null) range.SetStyle(s => s.Locked = locked.Value);
            if (IncludeBorder) range.ApplyBorder(border);
            if (IncludeNumber) range.NumberFormat = numberFormat ?? "General";
        }
    }

    /// <summary>The font of a range's cells: each setter gives every cell (or the sheet, for all of it) a new font.</summary>
    internal class Font : IFont
    {
        private static readonly Dictionary<(string, float, FontStyle), System.Drawing.Font> fonts = new Dictionary<(string, float, FontStyle), System.Drawing.Font>();
        private readonly Range range;
        internal Font(Range range) { this.range = range; }

        private System.Drawing.Font Current => range.FirstStyle.Font ?? SystemFonts.DefaultFont;

        private void Set(string name, float? size, bool? bold)
            => range.SetStyle(s =>
            {
                var f = s.Font ?? Current;
                var key = (name ?? f.OriginalFontName ?? f.Name, size ?? f.Size, bold == null ? f.Style : bold.Value ? FontStyle.Bold : FontStyle.Regular);
                if (!fonts.TryGetValue(key, out var font)) fonts[key] = font = new System.Drawing.Font(key.Item1, key.Item2, key.Item3);
                s.Font = font;
            });

        public string Name { get => Current.Name; set => Set(value, null, null); }
        public double Size { get => Current.Size; set => Set(null, (float)value, null); }
        public bool Bold { get => Current.Bold; set => Set(null, null, value); }
        public Color Color
        {
            get => Color.Of(range.FirstStyle.ForeColor);
            set => range.SetStyle(s => s.ForeColor = value.Value);
        }

        public void ApplyFont(IFont font)
        {
            Name = font.Name;
            Size = font.Size;
            Bold = font.Bold;
            Color = font.Color;
        }
    }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        internal GrapeCity.Spreadsheet.Workbook workbook;

        /// <summary>The control's sheets seen through the workbook API.</summary>
        public GrapeCity.Spreadsheet.IWorkbook AsWorkbook() => workbook ?? (workbook = new GrapeCity.Spreadsheet.Workbook(this));
    }

    public partial class SheetView
    {
        internal GrapeCity.Spreadsheet.Worksheet worksheet;
        internal readonly Dictionary<(int, int), string> numberFormats = new Dictionary<(int, int), string>();
        internal readonly Dictionary<string, string> names = new Dictionary<string, string>();
    }
}
