/*
 * Checks the DashBoard sample. Sheet 0 is the dashboard with its year selector at (1, 24) and its
 * sparkline groups. Sheet 1 is the data sheet that its formulas read. Expected figures are worked
 * out here from the sample's JSON files, so the sheet values are compared with an independent sum.
 * Private state (_companyShare and its list) is reached through reflection, either to sample
 * random market figures or to change the data before a year is switched.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.DashBoard.Sparklines;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Spread.Tests
{
    public class DashBoardTests
    {
        /// <summary>
        /// The path is relative to the working directory, so the Data folder must sit beside the
        /// running tests.
        /// </summary>
        private static JArray Data(string file) => JArray.Parse(File.ReadAllText(Path.Combine("Data", file)));

        [Fact]
        public void BuildsTheDataSheetAndTheDashboardsSparklinesForThisYear()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<GrapeCity.DashBoard.DashBoard>(), "fpSpread");
            var dashboard = spread.Sheets[0];
            var data = spread.Sheets[1];
            Assert.Equal(DateTime.Now.Year.ToString(), dashboard.Cells[1, 24].Text);
            Assert.Equal("Key Matrics", data.Cells[0, 0].Text);
            Assert.Equal("Spreadsheet Suite", data.Cells[2, 1].Text);
            Assert.Equal("Jan", data.Cells[1, 6].Text);
            Assert.Equal("Product Sales", data.Cells[8, 0].Text);
            Assert.Equal("IF(Data!B3 = \"GrapeCity\",\"Our Company\",Data!B3)", dashboard.Cells[9, 4].Formula);
            var bullets = dashboard.SparklineContainer.OfType<BulletChartSparklineGroup>().Single();
            // One bullet chart group holds 5 + 5 + 4 + 5 + 4 + 7 = 30 sparklines, and its first
            // sparkline is at row 9, column 5.
            Assert.Equal(5 + 5 + 4 + 5 + 4 + 7, bullets.Count);
            Assert.Equal(new[] { 9, 5 }, new[] { bullets[0].Row, bullets[0].Column });
            // 14 line groups and 14 circle groups; the circle renderer is recognised by its type
            // name alone.
            Assert.Equal(5 + 5 + 4, dashboard.SparklineContainer.OfType<ExcelSparklineGroup>().Count(g => g.Renderer is LineSparklineRenderer));
            Assert.Equal(5 + 5 + 4, dashboard.SparklineContainer.OfType<ExcelSparklineGroup>().Count(g => g.Renderer.GetType().Name == "CircleSparkline"));
        }

        [Fact]
        public void ProductSalesCountThisYearsUnitsAgainstLastYearsAndCustomersRankByRevenue()
        {
            var data = Helpers.Field<FpSpread>(Helpers.Open<GrapeCity.DashBoard.DashBoard>(), "fpSpread").Sheets[1];
            // Invoice n falls in month ceil(n / 4): the first 48 in this year, the rest in last year.
            int Year(int id) => id <= 48 ? (((id + 3) / 4) <= DateTime.Now.Month ? DateTime.Now.Year : DateTime.Now.Year - 2) : DateTime.Now.Year - 1;
            var sales = Data("Sales.json").Where(s => (int)s["ProdId"] == 1).ToList();
            int units = sales.Where(s => Year((int)s["InvoiceId"]) == DateTime.Now.Year).Sum(s => (int)s["TotalUnit"]);
            int lastYear = sales.Where(s => Year((int)s["InvoiceId"]) == DateTime.Now.Year - 1).Sum(s => (int)s["TotalUnit"]);
            Assert.Equal("Spreadsheet Suite", data.Cells[10, 1].Text);
            // Row 10, columns 2 to 5 hold last year's units, this year's units, and each of those
            // times 420.
            Assert.Equal(new[] { (double)lastYear, units, lastYear * 420.0, units * 420.0 }, Enumerable.Range(2, 4).Select(c => (double)data.Cells[10, c].Value));
            // The twelve month columns 6 to 17 add up to this year's units times 420.
            Assert.Equal(units * 420.0, Enumerable.Range(6, 12).Sum(c => (double)data.Cells[10, c].Value));
            Assert.Equal("Max(C2:F7)", data.Cells[2, 20].Formula);      // the block's value columns: target 2 to actual 5

            // The top five customers in rows 25 to 29 must be in descending order of column 3.
            var top = Enumerable.Range(0, 5).Select(i => (double)data.Cells[25 + i, 3].Value).ToList();
            Assert.Equal(top.OrderByDescending(v => v), top);
            var byRegion = Enumerable.Range(0, 4).Select(i => data.Cells[33 + i, 1].Text).ToList();
            var regionOf = Data("DashBoardCustomers.json").ToDictionary(c => (string)c["Name"], c => (int)c["RegionID"]);
            // The four customers in rows 33 to 36 belong to four different regions.
            Assert.Equal(4, byRegion.Select(n => regionOf[n]).Distinct().Count());
        }

        [Fact]
        public void NoCompanysMarketSalesAreNegative()
        {
            var share = Helpers.Field<object>(Helpers.Open<GrapeCity.DashBoard.DashBoard>(), "_companyShare");
            // Our company's total for a year is far below 1,500,000, the spread of the others' figures around it; three draws of six.
            var values = Enumerable.Range(0, 3).SelectMany(_ => ((System.Collections.IEnumerable)share.GetType().GetMethod("GetListByYear").Invoke(share, new object[] { DateTime.Now.Year })).Cast<object>())
                .Select(s => (double)s.GetType().GetProperty("Actualvalue").GetValue(s)).ToList();
            // Three calls for this year together must give 21 entries, and none of them may be
            // negative.
            Assert.Equal(21, values.Count);
            Assert.All(values, v => Assert.True(v >= 0));
        }

        [Fact]
        public void AYearWithoutOurCompanysSalesListsTheOtherCompaniesAndKeepsNoRowOfTheYearBefore()
        {
            var sample = Helpers.Open<GrapeCity.DashBoard.DashBoard>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var data = spread.Sheets[1];
            object P(object o, string name) => o.GetType().GetProperty(name).GetValue(o);
            var shares = Helpers.Field<System.Collections.IList>(Helpers.Field<object>(sample, "_companyShare"), "_companyShareList");
            // ToList takes a copy first, so removing company 3's last-year entries does not change
            // the list while it is being enumerated.
            foreach (var share in shares.Cast<object>().Where(s => (int)P(s, "CompId") == 3 && (int?)P(s, "Year") == DateTime.Now.Year - 1).ToList()) shares.Remove(share);
            Assert.Equal("Tailspin Toys", data.Cells[46, 1].Text);   // the seventh company of this year's block, rows 40 to 46
            spread.Sheets[0].SetActiveCell(1, 24);
            // BeginEdit opens the year combo on (1, 24). The commit below is raised by hand,
            // because setting SelectedIndex in code raises no SelectionChangeCommitted.
            typeof(FpSpread).GetMethod("BeginEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { null });
            var list = spread.Controls.OfType<ComboBox>().Single();
            list.SelectedIndex = 1;   // last year
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            Assert.Equal((DateTime.Now.Year - 1).ToString(), spread.Sheets[0].Cells[1, 24].Text);
            // With company 3 missing from last year, rows 40 to 45 list the other six companies.
            Assert.Equal(new[] { "Northwind Traders", "Contoso", "Fabrikam", "Adventure Works", "Litware", "Tailspin Toys" }, Enumerable.Range(40, 6).Select(r => data.Cells[r, 1].Text));
            // Row 46, columns 0 to 3, must be blank, so this year's seventh row is cleared rather
            // than left behind.
            Assert.All(Enumerable.Range(0, 4), c => Assert.Equal("", data.Cells[46, c].Text));   // no company or share left over from this year
        }
    }
}
