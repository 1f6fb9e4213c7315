// Stand-in for the spreadsheet control library (not to be had here): rows added and removed, trailing frozen
// rows, cell padding and scroll bar settings, held as set.
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public enum ScrollBarPolicy { AsNeeded, Never, Always }

    public class Inset
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    public partial class SheetView
    {
        public int FrozenTrailingRowCount { get; set; }

        /// <summary>Inserts (count &gt; 0) or removes (count &lt; 0) rows at <paramref name="row"/>; what lies below moves with them.</summary>
        internal void MoveRows(int row, int count)
        {
            int Moved(int r) => r < row ? r : r + count;
            bool Gone(int r) => count < 0 && r >= row && r < row - count;
            void Shift<T>(Dictionary<(int, int), T> cells)
            {
                var old = new List<KeyValuePair<(int, int), T>>(cells);
                cells.Clear();
                foreach (var pair in old)
                    if (!Gone(pair.Key.Item1)) cells[(Moved(pair.Key.Item1), pair.Key.Item2)] = pair.Value;
            }
            Shift(data);
            Shift(bound);
            var lines = new List<KeyValuePair<int, LineData>>(rowData);
            rowData.Clear();
            foreach (var pair in lines)
                if (pair.Key < 0 || !Gone(pair.Key)) rowData[pair.Key < 0 ? pair.Key : Moved(pair.Key)] = pair.Value;
            var kept = spans.FindAll(s => !Gone(s.Row));
            spans.Clear();
            foreach (var s in kept) spans.Add(new CellRange(Moved(s.Row), s.Column, s.RowCount, s.ColumnCount));
            RowCount += count;
            FpSpread?.Invalidate();
        }
    }

    public partial class Cell
    {
        public Inset CellPadding => sheet.Data(Row1, Column1, true).Padding;
    }

    public partial class FpSpread
    {
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
        public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }
    }
}
