// Stand-in for the spreadsheet control library (not to be had here): clearing a block of cells.
using System.Linq;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public enum ClipboardCopyOptions { All }

    public partial class SheetView
    {
        /// <summary>Empties the block: its values and formulas only, or, with dataOnly false, its styles too.</summary>
        public void ClearRange(int row, int column, int rowCount, int columnCount, bool dataOnly, ClipboardCopyOptions options)
        {
            var block = new CellRange(row, column, rowCount, columnCount);
            foreach (var key in data.Keys.Where(k => block.Contains(k.Item1, k.Item2)).ToList())
            {
                if (dataOnly) { data[key].Value = null; data[key].Formula = null; }
                else data.Remove(key);
            }
            FpSpread?.Invalidate();
        }

        public void ClearRange(int row, int column, int rowCount, int columnCount, bool dataOnly)
            => ClearRange(row, column, rowCount, columnCount, dataOnly, ClipboardCopyOptions.All);
    }
}
