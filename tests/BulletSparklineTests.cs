/*
 * Draws one bullet sparkline into a bitmap and reads single pixels to check that its measure bar
 * stretches in proportion to the measure value. The sparkline in G1 takes its six inputs from
 * A1:F1, which SetClip fills from tab-separated text. Pixel positions are worked out from the
 * cell's bounds.
 */
using System.Drawing;
using System.Reflection;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;
using Spread.Sparkline;
using Xunit;

namespace Spread.Tests
{
    public class BulletSparklineTests
    {
        [Fact]
        public void TheMeasureBarIsDrawnAsLongAsItsCellsValue()
        {
            var spread = new FpSpread { Size = new Size(700, 200) };
            var sheet = new SheetView();
            spread.Sheets.Add(sheet);
            sheet.SetClip(0, 0, 1, 6, "50\t80\t60\t70\t40\t100");
            sheet.SetColumnWidth(6, 200);
            sheet.SetRowHeight(0, 40);
            SheetCellRange Cell(int column) => new SheetCellRange(sheet, 0, column, 1, 1);
            var group = new BulletSparklineGroup();
            group.Add(new BulletSparkline(sheet, 0, 6, Cell(0), Cell(1), Cell(2), Cell(3), Cell(4), Cell(5)));
            sheet.SparklineContainer.Add(group);
            // CellBounds is not public, so it is invoked by reflection to get G1's rectangle in
            // control coordinates.
            var cell = (Rectangle)typeof(FpSpread).GetMethod("CellBounds", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { sheet, 0, 6 });
            // The pixel positions assume a 5% margin on each side, which leaves 90% of the cell
            // width for the scale.
            float left = cell.X + cell.Width * 0.05f, width = cell.Width * 0.9f;
            // y sits 40% of the way down a band that runs from 20% to 80% of the cell height.
            int y = (int)(cell.Y + cell.Height * 0.2f + cell.Height * 0.6f * 0.4f);
            Color At(float share)
            {
                // Each call repaints the whole control, so the pixel reflects the latest cell
                // values.
                using (var picture = new Bitmap(700, 200))
                {
                    spread.DrawToBitmap(picture, new Rectangle(0, 0, 700, 200));
                    return picture.GetPixel((int)(left + share * width), y);
                }
            }
            // With a measure of 50 on a scale taken to reach 100, the bar ends halfway: black at
            // 45%, not at 55%. Raising the measure to 65 carries black to 60%.
            Assert.Equal(Color.Black.ToArgb(), At(0.45f).ToArgb());
            Assert.NotEqual(Color.Black.ToArgb(), At(0.55f).ToArgb());
            sheet.Cells[0, 0].Value = 65;
            Assert.Equal(Color.Black.ToArgb(), At(0.6f).ToArgb());
            sheet.Cells[0, 0].Value = 90;
            Assert.Equal(Color.FromArgb(135, 44, 65).ToArgb(), At(0.85f).ToArgb());
        }
    }
}
