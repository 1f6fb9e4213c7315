/*
 * Renderer that draws a filled circle at the right edge of a cell when the row's actual value is
 * above its target. The values are read from cells next to the sparkline's column.
 */
using System;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;
using System.Drawing;

namespace GrapeCity.DashBoard.Sparklines
{
    class CircleSparkline : ExcelBaseSparkLineRenderer
    {
        private Color _color;
        private bool _isUnitPrinted;

        public CircleSparkline(Color color, bool isUnitPrinted)
        {
            _color = color;
            _isUnitPrinted = isUnitPrinted;
        }

        public override void PaintSparkline(Graphics g, Rectangle r, FarPoint.Win.Spread.Sparkline sparkline)
        {
            var sg = sparkline.Data.GetSparkLineData() as CellRangeSegmentData;
            var shv = sg.SheetView;
            var column = sg.Column;
            // A non-numeric cell or an out-of-range column throws, and the catch swallows it, so
            // no circle is drawn.
            try
            {
                var actual = Convert.ToDouble(shv.Cells[sg.Row, column].Value);
                var target = Convert.ToDouble(shv.Cells[sg.Row, column + 1].Value);
                double actualUnit = 0;
                double targetUnit = 0;
                // Unit cells are two and one columns to the left of the actual value. When units
                // are off, both stay 0, so only actual and target decide.
                if(_isUnitPrinted)
                {   
                    actualUnit = Convert.ToDouble(shv.Cells[sg.Row, column - 2].Value);
                    targetUnit = Convert.ToDouble(shv.Cells[sg.Row,column-1].Value);
                }
                if(actual > target || actualUnit > targetUnit)
                {
                    // The diameter is the height minus 5, and the circle sits 5 pixels in from the
                    // right: a 100×20 cell at (0,0) gets a 15-pixel circle at (75, 2).
                    g.FillEllipse(new SolidBrush(_color), r.X + r.Width - r.Height - 5, r.Y + 2, r.Height - 5, r.Height - 5);
                }
            }
            catch
            { }
        }
    }
}
