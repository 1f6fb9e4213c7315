// Stand-in for the spreadsheet control library (not to be had here): the selection, the blocks the code adds or the
// mouse drags out (see FpSpread.OnMouseMove); without one, the active cell.
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        /// <summary>A selected block; without any, block 0 is the active cell.</summary>
        public CellRange GetSelection(int index)
            => index < selections.Count ? selections[index] : index == 0 && selections.Count == 0 ? new CellRange(ActiveRowIndex, ActiveColumnIndex, 1, 1) : null;
    }
}
