/*
 * Tests the expense budget sample: the layout, formulas and cell types it builds on load, the
 * differences and totals computed from typed values, and how a too-wide status ratio is painted.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using GrapeCity.ExpenseBudget;
using Xunit;

namespace Spread.Tests
{
    public class ExpenseBudgetTests
    {
        [Fact]
        public void LoadBuildsTheBudgetSheet()
        {
            var sheet = Helpers.Sheet(Helpers.Open<ExpenseBudget>());
            Assert.Equal("Expense Budget", sheet.Cells[0, 1].Value);
            Assert.Equal("Advertising", sheet.Cells[5, 2].Value);
            Assert.Equal(1000, sheet.Cells[10, 3].Value);
            Assert.Equal("Total Expenses", sheet.Cells[15, 2].Value);
            Assert.Equal("Sum($D$6:$D$15)", sheet.Cells[15, 3].Formula);
            Assert.Equal("[BUDGET] - [ACTUAL]", sheet.Cells[9, 5].Formula);
            Assert.Equal(4, sheet.GetSpanCell(0, 4).ColumnCount);
            Assert.True(((CurrencyCellType)sheet.Cells[15, 5].CellType).NegativeRed);
            Assert.Equal("$545.00", sheet.Cells[5, 4].Text);
        }

        [Fact]
        public void AStatusRatioTooWideForItsCellIsDrawnWithTheDecimalsThatFit()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<ExpenseBudget>(), "fpSpread");
            // Painted captures what the grid draws for the cell. Writing 0.90833333 must paint the
            // same text, so the wide ratio was cut to the decimals that fit.
            var drawn = Helpers.Painted(spread, 5, 1);   // 545 / 600, General: 0.9083333333 is too wide
            spread.ActiveSheet.Cells[5, 1].Value = 0.90833333;
            Assert.Equal(Helpers.Painted(spread, 5, 1), drawn);
        }

        [Fact]
        public void DifferencesAndTotalsAreComputedFromTheValuesTypedIn()
        {
            var sheet = Helpers.Sheet(Helpers.Open<ExpenseBudget>());
            // Typing 700 as actual advertising turns the difference into 600 - 700 = -100 and the
            // ratio into -100/600 (about -0.1667, checked to 6 places). Total actual becomes 3995
            // and the total difference -170.
            Assert.Equal(55.0, sheet.Cells[5, 5].Value);   // advertising: 600 budget, 545 actual
            sheet.Cells[5, 4].Text = "700";
            Assert.Equal(-100.0, sheet.Cells[5, 5].Value);
            Assert.Equal(-100.0 / 600, (double)sheet.Cells[5, 6].Value, 6);
            Assert.Equal(3995.0, sheet.Cells[15, 4].Value);
            Assert.Equal(-170.0, sheet.Cells[15, 5].Value);
        }
    }
}
