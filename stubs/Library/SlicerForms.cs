// Stand-in for the spreadsheet control library (not to be had here): its slicer dialogs, plain. The insert dialog
// lists the table's header texts and adds a slicer for each one ticked; the settings dialog sets the caption.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.Spreadsheet;
using GrapeCity.Spreadsheet.Slicers;

namespace FarPoint.Win.Spread
{
    public class SlicerInsertForm : Form
    {
        private readonly CheckedListBox fields = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public SlicerInsertForm(ITable table, Point location)
        {
            var view = (TableView)table;
            Text = "Insert Slicers";
            ClientSize = new Size(240, 300);
            for (int c = view.Range.Column; c < view.Range.Column + view.Range.ColumnCount; c++)
                fields.Items.Add(view.sheet.Cells[view.Range.Row, c].Text);
            var ok = Buttons(this);
            Controls.Add(fields);
            ok.Click += (s, e) =>
            {
                var workbook = view.sheet.FpSpread.AsWorkbook();
                var worksheet = Worksheet.Of(view.sheet);
                int n = 0;
                foreach (int field in fields.CheckedIndices)
                {
                    string name = (string)fields.Items[field];
                    var cache = (SlicerCache)workbook.SlicerCaches.Add(table, field, name, true);
                    // Tall enough for every item of the field, and at least 200.
                    cache.Slicers.Add(worksheet, name, name, location.Y + n * 20, location.X + n * 20, 200, System.Math.Max(200, Slicer.CaptionHeight + cache.Items.Count * (Slicer.ItemHeight + Slicer.Gap) + Slicer.Margin));
                    n++;
                }
            };
        }

        /// <summary>OK and Cancel at the foot of a dialog; gives OK.</summary>
        internal static Button Buttons(Form form)
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var foot = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(4) };
            foot.Controls.AddRange(new Control[] { ok, cancel });
            form.Controls.Add(foot);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            return ok;
        }
    }

    public class SlicerSettingsForm : Form
    {
        public SlicerSettingsForm(ISlicer[] slicers, IWorkbook workbook)
        {
            Text = "Slicer Settings";
            ClientSize = new Size(280, 90);
            var caption = new TextBox { Dock = DockStyle.Top, Text = slicers.Cast<Slicer>().FirstOrDefault()?.Caption };
            Controls.Add(caption);
            Controls.Add(new Label { Text = "Caption:", Dock = DockStyle.Top });
            SlicerInsertForm.Buttons(this).Click += (s, e) =>
            {
                foreach (Slicer slicer in slicers)
                {
                    slicer.Caption = caption.Text;
                    slicer.Sheet.FpSpread?.Invalidate();
                }
            };
        }
    }
}
