// Stand-in for the spreadsheet control library (not to be had here): the selection, the block from the active cell
// to where the mouse was dragged.
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        internal (int Row, int Column)? selectionEnd;

        /// <summary>The selected block; without a drag, the active cell. Only one block is held.</summary>
        public CellRange GetSelection(int index)
        {
            if (index != 0) return null;
            var (row, column) = selectionEnd ?? (ActiveRowIndex, ActiveColumnIndex);
            int top = System.Math.Min(row, ActiveRowIndex), left = System.Math.Min(column, ActiveColumnIndex);
            return new CellRange(top, left, System.Math.Abs(row - ActiveRowIndex) + 1, System.Math.Abs(column - ActiveColumnIndex) + 1);
        }
    }
}
