// Stand-in for the spreadsheet control library (not to be had here): widths of column runs, blocks of values,
// outline borders, text indents (held), the drag and input settings of the control (held; drag fill acts, in
// SheetFeatures.cs) and its input map.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public enum DragFillMode { FillWithSeriesAuto }

    public partial class SheetView
    {
        internal readonly Dictionary<(int, int), int> textIndents = new Dictionary<(int, int), int>();

        public void SetMultipleColumnWidths(int column, int count, int width)
        {
            for (int c = column; c < column + count; c++) SetColumnWidth(c, width);
        }

        /// <summary>Puts a block of values into the cells from (row, column) on.</summary>
        public void SetArray(int row, int column, object[,] values)
        {
            for (int r = 0; r < values.GetLength(0); r++)
                for (int c = 0; c < values.GetLength(1); c++)
                    Cells[row + r, column + c].Value = values[r, c];
        }

        /// <summary>Gives the cells on the edges of the range the border's sides on those edges.</summary>
        public void SetOutlineBorder(CellRange range, FarPoint.Win.ComplexBorder border)
        {
            for (int r = range.Row; r < range.Row + range.RowCount; r++)
                for (int c = range.Column; c < range.Column + range.ColumnCount; c++)
                {
                    var old = Cells[r, c].Border as FarPoint.Win.ComplexBorder;
                    Cells[r, c].Border = new FarPoint.Win.ComplexBorder(
                        c == range.Column ? border.Left : old?.Left,
                        r == range.Row ? border.Top : old?.Top,
                        c == range.Column + range.ColumnCount - 1 ? border.Right : old?.Right,
                        r == range.Row + range.RowCount - 1 ? border.Bottom : old?.Bottom);
                }
        }
    }

    public partial class Cell
    {
        public int TextIndent
        {
            get => sheet.textIndents.TryGetValue((Row1, Column1), out var indent) ? indent : 0;
            set { for (int r = Row1; r <= Row2; r++) for (int c = Column1; c <= Column2; c++) sheet.textIndents[(r, c)] = value; }
        }
    }

    public partial class FpSpread
    {
        public bool AllowDragDrop { get; set; }
        public bool AllowDragFill { get; set; }
        public bool AllowEditOverflow { get; set; }
        public bool DragFillDataOnly { get; set; }
        public DragFillMode RangeDragFillMode { get; set; }

        /// <summary>The key map last loaded, held as read.</summary>
        internal XDocument InputMap { get; private set; }

        public void LoadXmlInputMapFile(Stream stream) => InputMap = XDocument.Load(stream);
    }
}
