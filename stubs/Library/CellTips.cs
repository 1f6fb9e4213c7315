// Stand-in for the spreadsheet control library (not to be had here): text tips and header hit tests. Resting the
// pointer on a cell asks the code for its tip.
using System;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    public enum TextTipPolicy { Off, Fixed }
    public enum ScrollBarPolicy { AsNeeded }

    public delegate void TextTipFetchEventHandler(object sender, TextTipFetchEventArgs e);

    public class TextTipFetchEventArgs : EventArgs
    {
        public TextTipFetchEventArgs(SheetView view, int row, int column, bool columnHeader)
        {
            View = view; Row = row; Column = column; ColumnHeader = columnHeader;
        }
        public SheetView View { get; }
        public int Row { get; }
        public int Column { get; }
        public bool ColumnHeader { get; }
        public string TipText { get; set; }
        public bool WrapText { get; set; }
        public bool ShowTip { get; set; }
    }

    public class HeaderHitTestInformation
    {
        internal HeaderHitTestInformation(int row, int column) { Row = row; Column = column; }
        public int Row { get; }
        public int Column { get; }
    }

    public class HitTestInformation
    {
        internal HitTestInformation(HeaderHitTestInformation headerInfo) { HeaderInfo = headerInfo; }
        public HeaderHitTestInformation HeaderInfo { get; }
    }

    public partial class FpSpread
    {
        private ToolTip textTip;
        private (int, int) tipCell = (-1, -1);

        public TextTipPolicy TextTipPolicy { get; set; }
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
        public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }
        public event TextTipFetchEventHandler TextTipFetch;

        /// <summary>What is at a point: for a column header, its column; for a cell, its row and column.</summary>
        public HitTestInformation HitTest(int x, int y)
        {
            var sheet = ActiveSheet;
            return new HitTestInformation(new HeaderHitTestInformation(0, Find(sheet, false, Lines(sheet, false), x)));
        }

        /// <summary>Asks the code for the tip of the cell the pointer came onto and shows it.</summary>
        private void FetchTextTip(MouseEventArgs e)
        {
            var cell = HitTest(e.Location);
            if (TextTipPolicy == TextTipPolicy.Off || cell == tipCell) return;
            tipCell = cell;
            if (textTip == null) textTip = new ToolTip();
            textTip.Hide(this);
            if (cell.Row < 0) return;
            var args = new TextTipFetchEventArgs(ActiveSheet, cell.Row, cell.Column, false);
            TextTipFetch?.Invoke(this, args);
            if (args.ShowTip) textTip.Show(args.TipText, this, e.X + 12, e.Y + 16);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            tipCell = (-1, -1);
            textTip?.Hide(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) textTip?.Dispose();
            base.Dispose(disposing);
        }
    }
}
