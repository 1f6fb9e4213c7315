/*
 * Tests the cost-of-goods-sold control by opening it, reading its sheet and comparing cells with
 * statistics taken straight from COGSDataSource. Fiscal date changes go through ChangeFiscalDate.
 * It writes the named cell and then calls the control's private change handler, so the refill runs
 * without a user edit. One test asks the grid's private Fitted routine which text a cell would be
 * painted with. Each test opens its own control, so no state passes between tests.
 */
using System;
using System.Drawing;
using System.Reflection;
using FarPoint.Win.Spread;
using GrapeCity.CostOfGoodsSold;
using Spread.Common.DataStore.DataSourceEntities;
using Xunit;

namespace Spread.Tests
{
    public class CostOfGoodsSoldTests
    {
        /// <summary>
        /// Setting Text alone does not run the refill, so the private handler is invoked by
        /// reflection with a null sender and a ChangeEventArgs for row 1, column 17. If the handler
        /// is renamed or made public, GetMethod returns null and the Invoke call throws a
        /// NullReferenceException.
        /// </summary>
        private static void ChangeFiscalDate(CostOfGoodsControl sample, SheetView sheet, string date)
        {
            sheet.Cells["FiscalDate"].Text = date;
            typeof(CostOfGoodsControl).GetMethod("FpSpread_Change", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(sample, new object[] { null, new ChangeEventArgs(sheet, 1, 17) });
        }

        [Fact]
        public void LoadFillsEachMonthOfTheTemplateFromItsDate()
        {
            var sheet = Helpers.Sheet(Helpers.Open<CostOfGoodsControl>());
            // The expected January figures come from a second COGSDataSource called with 1 January
            // 2025 and 7, 7. The comparisons therefore hold only while the source returns the same
            // statistics for the same arguments.
            var january = new COGSDataSource().GetCOGSStats(new DateTime(2025, 1, 1), 7, 7);
            Assert.Equal("COGS", sheet.SheetName);
            // The default fiscal date is December 31 of the year before the current one, formatted
            // with the current culture's short date pattern ("{0:d}").
            Assert.Equal(string.Format("{0:d}", new DateTime(DateTime.Now.Year - 1, 12, 31)), sheet.Cells["FiscalDate"].Text);
            Assert.Equal("Category 1", sheet.Cells[5, 1].Value);
            // Row 5 holds the first category revenue, row 21 the seventh category cost, rows 39,
            // 44 and 45 the taxes, third other expense and miscellaneous expense, all in column 3,
            // the January column.
            Assert.Equal(january.CategoryRevenues[0], sheet.Cells[5, 3].Value);
            Assert.Equal(january.CategoryCosts[6], sheet.Cells[21, 3].Value);
            Assert.Equal("Taxes (real estate, etc.)", sheet.Cells[39, 1].Value);
            Assert.Equal(january.Expenses.Taxes, sheet.Cells[39, 3].Value);
            Assert.Equal(january.Expenses.Others[2], sheet.Cells[44, 3].Value);
            Assert.Equal(january.Expenses.Miscellaneous, sheet.Cells[45, 3].Value);
        }

        [Fact]
        public void TotalsWiderThanTheirCellAreDrawnAsNumberSignsAndLabelsAsText()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<CostOfGoodsControl>(), "fpSpread");
            var sheet = spread.ActiveSheet;
            // Fitted is a private static member of FpSpread. Drawn hands it a Graphics from a 1x1
            // bitmap, used only to measure text. Its last argument is true when the cell's value
            // is not a string, so numbers and labels are fitted differently.
            var fitted = typeof(FpSpread).GetMethod("Fitted", BindingFlags.Static | BindingFlags.NonPublic);
            using (var bitmap = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bitmap))
            {
                // What the grid draws in a cell, as it paints it: the cell's text in its bounds and font.
                string Drawn(int row, int column) => (string)fitted.Invoke(null, new object[] { g, Helpers.Bounds(spread, row, column),
                    new Appearance { Font = sheet.Cells[row, column].Font ?? spread.Font }, sheet.Cells[row, column].Text, !(sheet.Cells[row, column].Value is string) });
                // The totals in rows 12 and 48 of column 27 are too wide and come back as number
                // signs only. Row 11's value fits and comes back unchanged. The long label in row
                // 39 is a string and is returned whole.
                Assert.Matches("^#+$", Drawn(12, 27));
                Assert.Matches("^#+$", Drawn(48, 27));
                Assert.Equal(sheet.Cells[11, 27].Text, Drawn(11, 27));
                Assert.Equal("Taxes (real estate, etc.)", Drawn(39, 1));
            }
        }

        [Fact]
        public void APastFiscalDateRefillsTheMonthsUpToTheFirstOneAfterToday()
        {
            var sample = Helpers.Open<CostOfGoodsControl>();
            var sheet = Helpers.Sheet(sample);
            // A far-future month label, a marker value 1 and AutoCalculation off are planted
            // first. The test can then see which month columns were rewritten, and that the
            // handler turns calculation back on.
            sheet.Cells[3, 13].Value = "Jun 2999";
            sheet.Cells[5, 3].Value = 1;
            sheet.AutoCalculation = false;
            // With 6/30/2025 the first month column becomes July 2024 and is refilled from the
            // source. Column 11 still receives a value, while columns 13 and 15 are cleared to
            // null.
            ChangeFiscalDate(sample, sheet, "6/30/2025");
            Assert.Equal("Jul 2024", sheet.Cells[3, 3].Text);   // the twelve months end at the fiscal date
            Assert.Equal(new COGSDataSource().GetCOGSStats(new DateTime(2024, 7, 1), 7, 7).CategoryRevenues[0], sheet.Cells[5, 3].Value);
            Assert.NotNull(sheet.Cells[5, 11].Value);
            Assert.Null(sheet.Cells[5, 13].Value);
            Assert.Null(sheet.Cells[5, 15].Value);
            Assert.True(sheet.AutoCalculation);
        }

        [Fact]
        public void AFiscalDateWhoseEarlierMonthsCannotBeDatedSkipsThemAndLoadsTheMonthThatCan()
        {
            var sample = Helpers.Open<CostOfGoodsControl>();
            var sheet = Helpers.Sheet(sample);
            // For 1/1/1900 the header of column 23 cannot be dated and shows #NUM!, and its data
            // stays empty. Column 25 is loaded with the January 1900 statistics.
            ChangeFiscalDate(sample, sheet, "1/1/1900");
            Assert.Equal("#NUM!", sheet.Cells[3, 23].Text);
            Assert.Null(sheet.Cells[5, 23].Value);
            Assert.Equal(new COGSDataSource().GetCOGSStats(new DateTime(1900, 1, 1), 7, 7).CategoryRevenues[0], sheet.Cells[5, 25].Value);
        }
    }
}
