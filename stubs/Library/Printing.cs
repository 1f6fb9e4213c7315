// Stand-in for the spreadsheet control library (not to be had here): a sheet's print settings, held as set.
namespace FarPoint.Win.Spread
{
    public enum PrintHeader { Show, Hide }

    public class PrintInfo
    {
        public int RowStart { get; set; }
        public int RowEnd { get; set; }
        public int ColStart { get; set; }
        public int ColEnd { get; set; }
        public int RepeatRowStart { get; set; }
        public int RepeatRowEnd { get; set; }
        public int RepeatColStart { get; set; }
        public int RepeatColEnd { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }
        public PrintHeader ShowRowHeader { get; set; }
        public PrintHeader ShowColumnHeader { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowGrid { get; set; }
        public bool ShowColor { get; set; }
        public bool UseMax { get; set; }
    }

    public partial class SheetView
    {
        public PrintInfo PrintInfo { get; set; } = new PrintInfo();
    }
}
