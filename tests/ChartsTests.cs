/*
 * Checks the chart samples. Each test opens one sample, changes its combo boxes or check box by
 * field name, and reads the resulting sheet data and the single chart on it. Chart throws unless
 * exactly one chart remains, so every switch is also checked to replace the chart rather than add
 * one.
 */
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Chart;
using FarPoint.Win.Spread.Chart;
using Spread.Charts;
using Xunit;

namespace Spread.Tests
{
    public class ChartsTests
    {
        private static ChartShape Chart(Control sample) => (ChartShape)Helpers.Sheet(sample, "fpSpread1").Charts.Single();

        [Fact]
        public void BasicChartsDrawsTheChosenTypeOverItsData()
        {
            var sample = Helpers.Open<BasicCharts>();
            var sheet = Helpers.Sheet(sample, "fpSpread1");
            Assert.Equal("US", sheet.Cells[0, 1].Value);
            // Row 1 starts with last year, taken from the clock at run time.
            Assert.Equal(System.DateTime.Now.Year - 1, sheet.Cells[1, 0].Value);
            var series = Chart(sample).Model.PlotAreas[0].Series;
            Assert.All(series, s => Assert.IsType<BarSeries>(s));
            Assert.Equal(new[] { 3, 3, 3, 3, 3 }, series.Select(s => s.Values.Count));

            Helpers.Field<ComboBox>(sample, "_cbChartType").SelectedItem = "Stock";
            Assert.IsType<CandlestickSeries>(Chart(sample).Model.PlotAreas[0].Series[0]);
            // The stock layout puts headers in columns 1 to 4 and leaves column 5, along with its
            // old bar data, empty.
            Assert.Equal(new object[] { "Open", "High", "Low", "Close", null }, Enumerable.Range(1, 5).Select(c => sheet.Cells[0, c].Value));
            Assert.Null(sheet.Cells[4, 5].Value);
        }

        [Fact]
        public void AdvancedChartsLoadsTheGroupsDataAndCharts()
        {
            var sample = Helpers.Open<AdvancedCharts>();
            var sheet = Helpers.Sheet(sample, "fpSpread1");
            var types = Helpers.Field<ComboBox>(sample, "_cbChartType");
            Assert.IsType<RadarPointSeries>(Chart(sample).Model.PlotAreas[0].Series[0]);

            Helpers.Field<ComboBox>(sample, "_cbChartGroup").SelectedItem = "Frequency";
            // The Frequency group narrows the type list to two entries.
            Assert.Equal(new[] { "Histogram", "Pareto" }, types.Items.Cast<string>());
            Assert.Equal("Class2", sheet.Cells[1, 0].Value);
            // Frequency data reaches at least row 20, where the value lies within 20 to 98.
            Assert.InRange((int)sheet.Cells[20, 1].Value, 20, 98);
            types.SelectedItem = "Pareto";
            Assert.IsType<ParetoSeries>(Chart(sample).Model.PlotAreas[0].Series[0]);
            Assert.Equal("Pareto Frequency", Chart(sample).Model.LabelAreas.Single().Text);
        }

        [Fact]
        public void TheViewBoxTurnsTheChartTo3DAndNewChartsFollowIt()
        {
            var sample = Helpers.Open<AdvancedCharts>();
            Helpers.Field<CheckBox>(sample, "_chbView").Checked = true;
            Assert.Equal(ChartViewType.View3D, Chart(sample).ViewType);
            Helpers.Field<ComboBox>(sample, "_cbChartType").SelectedItem = "Area";
            // A chart made after the box is checked is also 3D, so the view carries over to new
            // charts.
            Assert.Equal(ChartViewType.View3D, Chart(sample).ViewType);
            Helpers.Field<CheckBox>(sample, "_chbView").Checked = false;
            Assert.Equal(ChartViewType.View2D, Chart(sample).ViewType);
        }

        [Fact]
        public void ASmallerGroupLeavesNoRowsOfTheLargerOne()
        {
            var sample = Helpers.Open<AdvancedCharts>();
            var sheet = Helpers.Sheet(sample, "fpSpread1");
            Helpers.Field<ComboBox>(sample, "_cbChartGroup").SelectedItem = "Frequency";
            Helpers.Field<ComboBox>(sample, "_cbChartGroup").SelectedItem = "Funnel";
            Assert.Equal("Purchases", sheet.Cells[5, 0].Value);
            // Rows left over from the larger Frequency data, such as rows 6 and 20, must be
            // cleared when Funnel loads.
            Assert.Null(sheet.Cells[6, 0].Value);
            Assert.Null(sheet.Cells[20, 1].Value);
            Assert.Equal("Funnel", Chart(sample).Model.LabelAreas.Single().Text);
        }

        [Fact]
        public void TheWaterfallsLastPointIsItsTotal()
        {
            var sample = Helpers.Open<AdvancedCharts>();
            Helpers.Field<ComboBox>(sample, "_cbChartGroup").SelectedItem = "Waterfall";
            var series = (WaterfallSeries)Chart(sample).Model.PlotAreas[0].Series[0];
            Assert.Equal(10, series.Values.Count);
            // The series has ten points, and only the last one, index 9, is a total. Its value
            // equals the sum of the first nine.
            Assert.True(series.GetTotal(9));
            Assert.False(series.GetTotal(8));
            Assert.Equal(series.Values.Take(9).Sum(), series.Values[9]);
        }
    }
}
