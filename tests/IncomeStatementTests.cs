/*
 * Opens the income statement sample and compares its sheet with the business stats that a fresh
 * DataService gives. Product reads one month's product revenue, and it counts a month of the
 * current year only up to the current month, so later months expect null. Row 9 holds that
 * revenue, with month m in column 3 + m, so January is column 4 and December column 15.
 */
using System;
using System.Linq;
using System.Reflection;
using GrapeCity.IncomeStatement;
using Spread.Common.DataStore;
using Xunit;

namespace Spread.Tests
{
    public class IncomeStatementTests
    {
        private static readonly DateTime Now = DateTime.Now;

        private static object Product(int year, int month)
            => new DataService().IncomeStatementDataSource.GetAllBusinessStats()
                .Where(s => s.Year == year && s.Month == month && (year < Now.Year || month <= Now.Month))
                .Select(s => (object)s.Revenue.Product).FirstOrDefault();

        [Fact]
        public void LoadFillsThisYearsMonthsIntoTheTemplate()
        {
            var sheet = Helpers.Sheet(Helpers.Open<IncomeStatementControl>());
            Assert.Equal("Income Statement", sheet.SheetName);
            Assert.Equal("Jan", sheet.Cells[7, 4].Value);
            Assert.Equal(Now.Year.ToString(), sheet.Cells["YearCell"].Value);
            Assert.Equal(Product(Now.Year, 1), sheet.Cells[9, 4].Value);
            Assert.Equal(Product(Now.Year, Now.Month), sheet.Cells[9, 3 + Now.Month].Value);
        }

        [Fact]
        public void AYearChangeRefillsEveryMonthAndLeavesNoStaleMonths()
        {
            var sample = Helpers.Open<IncomeStatementControl>();
            var sheet = Helpers.Sheet(sample);
            var handler = typeof(IncomeStatementControl).GetMethod("ComboCell_EditingStopped", BindingFlags.Instance | BindingFlags.NonPublic);
            sheet.Cells["YearCell"].Value = (Now.Year - 1).ToString();
            handler.Invoke(sample, new object[] { null, EventArgs.Empty });
            // December is first filled for last year and then for this year, which has no data for
            // December unless the current month is December. The second check shows that no value
            // from the previous year stays behind.
            Assert.Equal(Product(Now.Year - 1, 12), sheet.Cells[9, 15].Value);
            sheet.Cells["YearCell"].Value = Now.Year.ToString();
            handler.Invoke(sample, new object[] { null, EventArgs.Empty });
            Assert.Equal(Product(Now.Year, 12), sheet.Cells[9, 15].Value);
        }

        [Fact]
        public void DepreciationAndAmortizationShareOneRow()
        {
            var sheet = Helpers.Sheet(Helpers.Open<IncomeStatementControl>());
            var january = new DataService().IncomeStatementDataSource.GetAllBusinessStats().First(s => s.Year == Now.Year && s.Month == 1);
            // The two costs are summed into the one row at index 32, while interest expense has
            // its own row at index 30.
            Assert.Equal(32, sheet.Cells["DepreciationCost"].Row.Index);
            Assert.Equal(january.Expense.DepreciationCost + january.Expense.AmortizationCost, sheet.Cells[32, 4].Value);
            Assert.Equal(january.Expense.InterestExpense, sheet.Cells[30, 4].Value);
        }
    }
}
