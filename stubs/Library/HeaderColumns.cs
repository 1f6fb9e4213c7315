// Stand-in for the spreadsheet control library (not to be had here): a header's columns (their cell types), and its
// size through its columns' default (the row header's width).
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

    public partial class SheetHeader
    {
        private HeaderColumns columns;
        public HeaderColumns Columns => columns ?? (columns = new HeaderColumns(this));
    }
}
