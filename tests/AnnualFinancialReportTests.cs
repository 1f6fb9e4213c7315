/*
 * Opens the annual financial report sample and checks the four sheets it builds in code. It also
 * checks the formulas that tie the report sheet to the Calculations sheet, and how the year in K2
 * of the report drives them. Cell indexes are zero-based, so Cells[1, 10] is K2 and Cells[15, 3]
 * is D16. Several tests enter text through the grid's editor or the formula bar, so the year
 * validation, locked cells and the currency cell see the text as a user would type it.
 */
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.AnnualFinancialReport;
using Xunit;

namespace Spread.Tests
{
    public class AnnualFinancialReportTests
    {
        [Fact]
        public void TheFourSheetsAreBuiltInCode()
        {
            var sample = Helpers.Open<AnnualFinancialReport>();
            var sheets = Helpers.Field<FpSpread>(sample, "fpSpread").Sheets;
            Assert.Equal(new[] { "Financial Report", "Financial Data Input", "Key Metric Settings", "Calculations" }, sheets.ConvertAll(s => s.SheetName));
            var report = sheets[0];
            var input = sheets[1];
            Assert.Equal(2016, input.Cells[4, 8].Value);
            Assert.Equal("REVENUES", input.Cells[5, 1].Value);
            Assert.Equal(180583.88, input.Cells[5, 8].Value);
            Assert.False(input.Cells[5, 2].Locked);
            Assert.Equal("REVENUES", sheets[2].Cells[4, 2].Value);
            // MATCH with 0 finds the exact position of the year in C3 within lstYears, counting
            // from 1, and the formula adds one to it.
            Assert.Equal("MATCH(C3,lstYears,0)+1", sheets[3].Cells[2, 3].Formula);
            Assert.Equal(2016, report.Cells[1, 10].Value);
            Assert.False(report.Cells[1, 10].Locked);
            Assert.True(report.Cells[2, 1].Locked);
            Assert.Equal("IFERROR(Calculations!G8,\"\")", report.Cells[7, 1].Formula);
            Assert.Equal("IF($B16=\"\",\"\",Calculations!G15)", report.Cells[15, 3].Formula);
            // The merged cell starting at J7 must cover three columns.
            Assert.Equal(3, report.GetSpanCell(6, 9).ColumnCount);
            Assert.Equal(2, report.SparklineContainer.Count);
        }

        [Fact]
        public void TheReportComputesTheSelectedYearThroughTheOffsetOfItsYearList()
        {
            var report = Helpers.Field<FpSpread>(Helpers.Open<AnnualFinancialReport>(), "fpSpread").Sheets[0];
            Assert.Equal(180583.88, report.Cells[15, 3].Value);
            // Setting the value directly skips validation but still recalculates, so both the
            // heading and D16 follow the new year.
            report.Cells[1, 10].Value = 2015;
            Assert.Equal("PREVIOUS YEAR (2014)", report.Cells[14, 5].Value);
            Assert.Equal(180027.0, System.Math.Round((double)report.Cells[15, 3].Value));
        }

        [Fact]
        public void AGeneralNumberRoundedToFitItsCellRoundsHalfAwayFromZero()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<AnnualFinancialReport>(), "fpSpread");
            // With 2011 chosen, G8 on Calculations gets a value too wide for its column, so the
            // number is rounded to fit.
            spread.Sheets[0].Cells[1, 10].Value = 2011;
            spread.ActiveSheetIndex = 3;
            var drawn = Helpers.Painted(spread, 7, 6);   // Calculations!G8: 134137.45 is too wide
            // If the cell has room for one decimal place, 134137.45 rounded half away from zero
            // shows as 134137.5. Writing 134137.5 must then leave the painted pixels unchanged.
            spread.ActiveSheet.Cells[7, 6].Value = 134137.5;
            Assert.Equal(Helpers.Painted(spread, 7, 6), drawn);
        }

        [Fact]
        public void TheYearCellRefusesAYearWithNoData()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<AnnualFinancialReport>(), "fpSpread");
            var report = spread.Sheets[0];
            // Type enters the text as a user would. 2020 is refused and the year stays 2016, while
            // 2013 is accepted.
            DataValidationTests.Type(spread, report, 1, 10, "2020");
            Assert.Equal(2016, report.Cells[1, 10].Value);
            DataValidationTests.Type(spread, report, 1, 10, "2013");
            // The accepted entry may be stored as a double, so it is converted before the
            // comparison.
            Assert.Equal(2013.0, System.Convert.ToDouble(report.Cells[1, 10].Value));
        }

        [Fact]
        public void TheFormulaBarsEnterMeetsTheLockTheYearRuleAndTheCurrencyCellAsTheGridsEditorDoes()
        {
            var sample = Helpers.Open<AnnualFinancialReport>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var bar = Helpers.Field<FormulaTextBox>(sample, "formulaTextBox1");
            // Enter selects the cell on the given sheet, puts the text in the formula bar and
            // presses Enter there. It returns the cell's formula and value joined by a bar, so a
            // refused entry shows the cell's earlier state.
            string Enter(int sheet, int row, int column, string text)
            {
                spread.ActiveSheetIndex = sheet;
                spread.ActiveSheet.SetActiveCell(row, column);
                bar.Text = text;
                Helpers.Key(bar, Keys.Enter);
                return spread.ActiveSheet.Cells[row, column].Formula + "|" + spread.ActiveSheet.Cells[row, column].Value;
            }
            // The expected results are read before any entry is made. One is a locked formula cell
            // on the report, the other a currency cell on the input sheet, and neither may change.
            Cell locked = spread.Sheets[0].Cells[16, 5], currency = spread.Sheets[1].Cells[5, 3];
            Assert.Equal(locked.Formula + "|" + locked.Value, Enter(0, 16, 5, "5"));
            // The refused 2020 must come before 2013, because once 2013 is accepted the year no
            // longer holds 2016.
            Assert.Equal("|2016", Enter(0, 1, 10, "2020"));
            Assert.Equal("|" + currency.Value, Enter(1, 5, 3, "abc"));
            Assert.Equal("|2013", Enter(0, 1, 10, "2013"));
        }

        [Fact]
        public void TheFormulaBarsEnterOutlastsTheCellsOpenEditorWhenAnotherCellIsClicked()
        {
            var sample = Helpers.Open<AnnualFinancialReport>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var bar = Helpers.Field<FormulaTextBox>(sample, "formulaTextBox1");
            spread.ActiveSheetIndex = 1;
            // D7 on the input sheet is clicked and F2 opens its editor, then the new number goes
            // in through the formula bar instead.
            Helpers.Click(spread, 6, 3);
            Helpers.Key(spread, Keys.F2);
            bar.Text = "71000";
            Helpers.Key(bar, Keys.Enter);
            // Clicking D9 closes the editor still open on D7. The number entered from the bar must
            // survive this rather than be overwritten by the editor's text.
            Helpers.Click(spread, 8, 3);
            Assert.Equal(71000.0, spread.ActiveSheet.Cells[6, 3].Value);
        }
    }
}
