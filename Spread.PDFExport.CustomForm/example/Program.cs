/*
 * Shows a window with a 20-row, 8-column sheet, a button that opens PrintingInformation on that
 * sheet's print settings, and a label that lists those settings. The label is filled once at start
 * and again each time the dialog closes, so it always shows what the dialog left in the sheet's
 * PrintInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace Spread.PDFExport.CustomForm.Example
{
    /// <summary>Opens 024's print settings dialog for a sheet and shows the sheet's print settings after it.</summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var spread = new FpSpread { Dock = DockStyle.Fill };
            var sheet = new SheetView("Sheet1") { RowCount = 20, ColumnCount = 8 };
            spread.Sheets.Add(sheet);
            var settings = new Label { Dock = DockStyle.Bottom, Height = 60 };
            var open = new Button { Dock = DockStyle.Top, Text = "Print settings..." };
            void Show()
            {
                // PrintInfo is read afresh on every call rather than captured once, so the label
                // shows the settings the sheet holds after the dialog.
                var p = sheet.PrintInfo;
                settings.Text = $"Rows {p.RowStart}-{p.RowEnd}, columns {p.ColStart}-{p.ColEnd}; repeat rows {p.RepeatRowStart}-{p.RepeatRowEnd}, columns {p.RepeatColStart}-{p.RepeatColEnd}\n" +
                                $"Header \"{p.Header}\", footer \"{p.Footer}\"; row header {p.ShowRowHeader}, column header {p.ShowColumnHeader}\n" +
                                $"Border {p.ShowBorder}, grid {p.ShowGrid}, color {p.ShowColor}";
            }
            open.Click += (s, e) =>
            {
                // ShowDialog blocks until the dialog closes, and the using disposes the dialog
                // before Show reads the settings.
                using (var dialog = new PrintingInformation(sheet, sheet.PrintInfo)) dialog.ShowDialog(open.FindForm());
                Show();
            };
            Show();
            var form = new Form { Text = "024 Print settings", Size = new Size(700, 450) };
            // The spread is added first so it docks last: WinForms docks controls in reverse of
            // their order in Controls. The Top button and Bottom label take their strips first,
            // and Fill then gets only the space between them.
            form.Controls.Add(spread);
            form.Controls.Add(open);
            form.Controls.Add(settings);
            Application.Run(form);
        }
    }
}
