// Stand-in for the spreadsheet control library (not to be had here): its dialogs (border editor, format cells,
// hyperlink) as plain forms that only let the caller go on; the cursor held as set.
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.Spreadsheet;

namespace FarPoint.Win.Spread
{
    public enum CursorType { Normal }

    /// <summary>A library dialog: its title and an OK button, nothing more.</summary>
    public class StandInDialog : Form
    {
        public StandInDialog(string title)
        {
            Text = title;
            ClientSize = new Size(260, 90);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 50) };
            Controls.Add(new Label { Text = title, AutoSize = true, Location = new Point(12, 15) });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    public class FormatCells : StandInDialog
    {
        public FormatCells(IRange range) : base("Format Cells") { Range = range; }
        internal IRange Range { get; }
    }

    public class HyperlinkForm : StandInDialog
    {
        public HyperlinkForm(IWorksheet sheet) : base("Edit Hyperlink") { Sheet = sheet; }
        internal IWorksheet Sheet { get; }
    }

    public partial class FpSpread
    {
        public void SetCursor(CursorType type, Cursor cursor) { if (type == CursorType.Normal) Cursor = cursor; }
    }
}

namespace FarPoint.Win.Spread.Design
{
    public static class ExternalDialogs
    {
        public static DialogResult BorderEditor(FpSpread spread) => new StandInDialog("Border Editor").ShowDialog(spread);
    }
}
