// Stand-in for the spreadsheet control library (not to be had here): the workbook API (IWorkbook, IWorksheet,
// IRange, tables) over the control's own sheets, as far as the code calls it. It holds what is set and gives it back.
using System;
using System.Collections.Generic;
using System.Linq;
using FarPoint.Win.Spread;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet.Drawing;
using GrapeCity.Spreadsheet.Slicers;

namespace GrapeCity.Spreadsheet
{
    public interface IWorkbook
    {
        IWorksheet ActiveSheet { get; }
        IWorksheets Worksheets { get; }
        IWorkbookSet WorkbookSet { get; }
        ISlicerCaches SlicerCaches { get; }
        ITableStyles TableStyles { get; }
    }

    public interface IWorkbookSet
    {
        UIManager UIManager { get; }
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
    }

    public interface IWorksheet
    {
        ITables Tables { get; }
        ISlicers Slicers { get; }
        IRange Range(string address);
        void Activate();
    }

    public interface IRange
    {
        int Row { get; }
        int Column { get; }
        int Row2 { get; }
        int Column2 { get; }
        ITable CreateTable();
    }

    public interface ITable
    {
        IRange Range { get; }
    }

    public interface ITables
    {
        int Count { get; }
        ITable this[int index] { get; }
    }

    public enum ShapeChangeType { Select }

    public class ShapeEventArgs : EventArgs
    {
        internal ShapeEventArgs(ShapeChangeType type, IShape shape, IShape[] shapes) { Type = type; Shape = shape; Shapes = shapes; }
        public ShapeChangeType Type { get; }
        /// <summary>The shape clicked, or null when the click fell on the cells.</summary>
        public IShape Shape { get; }
        /// <summary>The shapes whose selection changed.</summary>
        public IShape[] Shapes { get; }
    }

    /// <summary>Tells of what the user does to shapes.</summary>
    public class UIManager
    {
        public event EventHandler<ShapeEventArgs> ShapeChanged;
        internal void RaiseShapeChanged(ShapeEventArgs e) => ShapeChanged?.Invoke(this, e);
    }

    public partial class Workbook : IWorksheets, IWorkbookSet
    {
        internal readonly List<SlicerCache> slicerCaches = new List<SlicerCache>();
        private readonly Dictionary<BuiltInSlicerStyles, ITableStyle> styles = new Dictionary<BuiltInSlicerStyles, ITableStyle>();

        public IWorksheet ActiveSheet => Worksheet.Of(spread.ActiveSheet);
        public IWorksheets Worksheets => this;
        public IWorkbookSet WorkbookSet => this;
        public UIManager UIManager { get; } = new UIManager();
        public ISlicerCaches SlicerCaches => new SlicerCaches(this);
        public ITableStyles TableStyles => new TableStyles(styles);
        public IWorksheet this[int index] => Worksheet.Of(spread.Sheets[index]);
    }

    /// <summary>A sheet seen through the workbook API; the formula engine takes it as the sheet it names.</summary>
    internal class Worksheet : SheetSource, IWorksheet, ITables
    {
        private Worksheet(SheetView sheet) : base(sheet) { }
        internal static Worksheet Of(SheetView sheet) => sheet == null ? null : sheet.worksheet ?? (sheet.worksheet = new Worksheet(sheet));

        public ITables Tables => this;
        public ISlicers Slicers => new SlicerList(Sheet.slicers, null);
        public IRange Range(string address) => new Range(Sheet, RangeText.Resolve(address, Sheet, 0, 0).Range);
        public void Activate() => Sheet.FpSpread.ActiveSheet = Sheet;
        int ITables.Count => Sheet.tables.Count;
        ITable ITables.this[int index] => Sheet.tables.Values.ElementAt(index);
    }

    internal class Range : IRange
    {
        private readonly SheetView sheet;
        private readonly FarPoint.Win.Spread.Model.CellRange range;
        internal Range(SheetView sheet, FarPoint.Win.Spread.Model.CellRange range) { this.sheet = sheet; this.range = range; }

        public int Row => range.Row;
        public int Column => range.Column;
        public int Row2 => range.Row + range.RowCount - 1;
        public int Column2 => range.Column + range.ColumnCount - 1;

        /// <summary>Makes the block a table with a header row; a new table takes a medium style.</summary>
        public ITable CreateTable()
            => sheet.AddTable("Table" + (sheet.tables.Count + 1), range.Row, range.Column, range.RowCount, range.ColumnCount, "TableStyleMedium2");
    }
}

namespace FarPoint.Win.Spread
{
    public partial class TableView : GrapeCity.Spreadsheet.ITable
    {
        GrapeCity.Spreadsheet.IRange GrapeCity.Spreadsheet.ITable.Range => new GrapeCity.Spreadsheet.Range(sheet, Range);
    }

    public partial class SheetView
    {
        internal GrapeCity.Spreadsheet.Worksheet worksheet;
    }
}
