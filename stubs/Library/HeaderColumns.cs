// Stand-in for the spreadsheet control library (not to be had here): a header's own cells (notes, cell types), and its
// size through its columns' default (the row header's width) or its first row (the column header's height).
namespace FarPoint.Win.Spread
{
    public class HeaderColumns
    {
        private readonly SheetHeader header;
        internal HeaderColumns(SheetHeader header) { this.header = header; Default = new HeaderColumn(header); }
        public HeaderColumn Default { get; }
        public Column this[int index] => header.store.Columns[index];
    }

    public class HeaderColumn
    {
        private readonly SheetHeader header;
        internal HeaderColumn(SheetHeader header) { this.header = header; }
        public float Width { get => header.Size; set => header.Size = (int)value; }
        public bool Resizable { get; set; } = true;
    }

    public class HeaderRows
    {
        private readonly SheetHeader header;
        internal HeaderRows(SheetHeader header) { this.header = header; }
        public HeaderRow this[int index] => new HeaderRow(header);
    }

    public class HeaderRow
    {
        private readonly SheetHeader header;
        internal HeaderRow(SheetHeader header) { this.header = header; }
        public float Height { get => header.Size; set => header.Size = (int)value; }
    }

    public partial class SheetHeader
    {
        private HeaderColumns columns;
        private SheetView store_;

        /// <summary>The header's own cells, held apart from the sheet's.</summary>
        internal SheetView store => store_ ?? (store_ = new SheetView("") { RowCount = 1 });

        public HeaderColumns Columns => columns ?? (columns = new HeaderColumns(this));
        public HeaderRows Rows => new HeaderRows(this);
        public Cells Cells => store.Cells;
    }
}
