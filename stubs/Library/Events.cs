// Stand-in for the spreadsheet control library (not to be had here): the events the grid raises.
using System.ComponentModel;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);
    public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
    public delegate void LeaveCellEventHandler(object sender, LeaveCellEventArgs e);
    public delegate void EnterCellEventHandler(object sender, EnterCellEventArgs e);
    public delegate void SheetTabClickEventHandler(object sender, SheetTabClickEventArgs e);
    public delegate void EditorNotifyEventHandler(object sender, EditorNotifyEventArgs e);

    public class EditorNotifyEventArgs : System.EventArgs
    {
        public EditorNotifyEventArgs(SheetView view, Control editingControl, int row, int column)
        {
            View = view; EditingControl = editingControl; Row = row; Column = column;
        }
        public SheetView View { get; }
        public Control EditingControl { get; }
        public int Row { get; }
        public int Column { get; }
    }

    public class CellClickEventArgs : CancelEventArgs
    {
        public CellClickEventArgs(SheetView view, int row, int column, int x, int y, MouseButtons button, bool columnHeader, bool rowHeader)
        {
            View = view; Row = row; Column = column; X = x; Y = y; Button = button; ColumnHeader = columnHeader; RowHeader = rowHeader;
        }
        public SheetView View { get; }
        public int Row { get; }
        public int Column { get; }
        public int X { get; }
        public int Y { get; }
        public MouseButtons Button { get; }
        public bool ColumnHeader { get; }
        public bool RowHeader { get; }
    }

    public class ChangeEventArgs : System.EventArgs
    {
        private readonly SheetView sheet;
        public ChangeEventArgs(SheetView view, int row, int column) { sheet = view; Row = row; Column = column; }
        /// <summary>The view of the spread the changed sheet is in.</summary>
        public SpreadView View => new SpreadView(sheet.FpSpread);
        public int Row { get; }
        public int Column { get; }
    }

    public class LeaveCellEventArgs : CancelEventArgs
    {
        public LeaveCellEventArgs(SheetView view, int row, int column, int newRow, int newColumn)
        {
            View = view; Row = row; Column = column; NewRow = newRow; NewColumn = newColumn;
        }
        public SheetView View { get; }
        public int Row { get; }
        public int Column { get; }
        public int NewRow { get; }
        public int NewColumn { get; }
    }

    public class SheetTabClickEventArgs : CancelEventArgs
    {
        public SheetTabClickEventArgs(int sheetTabIndex) { SheetTabIndex = sheetTabIndex; }
        public int SheetTabIndex { get; }
    }

    public class EnterCellEventArgs : System.EventArgs
    {
        public EnterCellEventArgs(SheetView view, int row, int column) { View = view; Row = row; Column = column; }
        public SheetView View { get; }
        public int Row { get; }
        public int Column { get; }
    }
}
