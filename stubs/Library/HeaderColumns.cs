// Stand-in for the spreadsheet control library (not to be had here): the row header's width through its columns' default.
namespace FarPoint.Win.Spread
{
    public class HeaderColumns
    {
        internal HeaderColumns(SheetHeader header) { Default = new HeaderColumn(header); }
        public HeaderColumn Default { get; }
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
