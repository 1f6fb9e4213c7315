/*
 * Fills a sheet with three products and their measure, target, forecast, good and bad values. It
 * then draws one bullet sparkline per row in column 6, built from that row's cells. All three
 * sparklines sit in one group that shares a setting with tick unit 25, and the group goes into the
 * sheet's sparkline container once it is full.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;

namespace Spread.Sparkline.Example
{
    /// <summary>Puts 026's bullet sparkline in a column of a sheet, one bullet per row drawn from the row's values.</summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var spread = new FpSpread { Dock = DockStyle.Fill };
            var sheet = new SheetView("Bullets");
            spread.Sheets.Add(sheet);
            // Tabs split columns and newlines split rows. The header has 8 names, but each data
            // row has only 6 values, so the Bullet and Max columns stay empty until the loop sets
            // Max.
            sheet.SetClip(0, 0, 4, 8, "Product\tMeasure\tTarget\tForecast\tGood\tBad\tBullet\tMax\nPens\t62\t75\t80\t70\t40\nMarkers\t88\t80\t90\t70\t40\nPaper\t35\t60\t50\t70\t40");
            sheet.SetColumnWidth(6, 220);
            var group = new BulletSparklineGroup { Setting = new BulletSparklineSetting(25, Color.LightGray, false) };
            for (int row = 1; row <= 3; row++)
            {
                sheet.SetRowHeight(row, 36);
                sheet.Cells[row, 7].Value = 100;
                // The local function captures the current row, so every range it makes is one cell
                // of that row. The ranges go in column order 1 to 5, then 7, passing over the
                // sparkline's own column 6.
                SheetCellRange Cell(int column) => new SheetCellRange(sheet, row, column, 1, 1);
                group.Add(new BulletSparkline(sheet, row, 6, Cell(1), Cell(2), Cell(3), Cell(4), Cell(5), Cell(7)));
            }
            sheet.SparklineContainer.Add(group);
            var form = new Form { Text = "026 Bullet Sparkline", Size = new Size(720, 300) };
            form.Controls.Add(spread);
            Application.Run(form);
        }
    }
}
