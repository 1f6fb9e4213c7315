/*
 * Tests the Excel samples. Introduction loads a workbook into its "spread" field, and
 * DocumentCaching opens a template and builds save flags from a checked list. The round-trip tests
 * save a sample's grid under a GUID name in the temp folder and open it in a new FpSpread. They
 * then compare values or recompute a formula. The last test feeds OpenExcel a text file and checks
 * that nothing is replaced.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Excel;
using FarPoint.Win.Spread;
using Spread.ExcelIO;
using Xunit;

namespace Spread.Tests
{
    public class ExcelIOTests
    {
        [Fact]
        public void IntroductionOpensTheEmbeddedWorkbook()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "spread");
            Assert.Equal("Financial KPIs", spread.ActiveSheet.SheetName);
            Assert.Equal("Gross Margin", spread.ActiveSheet.Cells[3, 0].Value);
            Assert.Equal(0.42, spread.ActiveSheet.Cells[3, 1].Value);
        }

        [Fact]
        public void DocumentCachingOpensTheTemplateAndCombinesTheTickedSaveFlags()
        {
            var sample = Helpers.Open<DocumentCaching>();
            var sheet = Helpers.Field<FpSpread>(sample, "spread").ActiveSheet;
            Assert.Equal("Annual Financial Report", sheet.SheetName);
            Assert.Equal(150000.0, sheet.Cells[3, 3].Value);
            var list = Helpers.Field<CheckedListBox>(sample, "saveListBox");
            // With the first two items ticked, the private GetSaveFlag is invoked and must return
            // exactly NoFlushEngine.
            list.SetItemChecked(0, true);
            list.SetItemChecked(1, true);
            var flag = sample.GetType().GetMethod("GetSaveFlag", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sample, null);
            Assert.Equal(ExcelSaveFlags.NoFlushEngine, flag);
        }

        [Fact]
        public void ASavedWorkbookOpensAgainWithTheSameValues()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "spread");
            spread.ActiveSheet.Cells[9, 4].Value = "added";
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".xls");
            // The grid is saved as .xls with one extra value at row 9, column 4. The whole 10 by 5
            // block, including that cell, must come back unchanged.
            spread.SaveExcel(file, ExcelSaveFlags.NoFlushEngine);
            var again = new FpSpread();
            Assert.True(again.OpenExcel(file));
            Assert.Equal("Financial KPIs", again.ActiveSheet.SheetName);
            for (int r = 0; r < 10; r++)
                for (int c = 0; c < 5; c++)
                    Assert.Equal(spread.ActiveSheet.Cells[r, c].Value, again.ActiveSheet.Cells[r, c].Value);
        }

        [Fact]
        public void ASavedFormulaComputesAfterReopening()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<DocumentCaching>(), "spread");
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".xlsx");
            spread.SaveExcel(file, ExcelSaveFlags.NoFlushEngine);
            var again = new FpSpread();
            Assert.True(again.OpenExcel(file));
            // B8 must still hold the formula B6-B7. Setting B4 to 130000 must then yield 35000 in
            // B8, so the reopened workbook recalculates and does not just keep saved results.
            Assert.Equal("B6-B7", again.ActiveSheet.Cells[7, 1].Formula);
            again.ActiveSheet.Cells[3, 1].Value = 130000;
            Assert.Equal(35000.0, again.ActiveSheet.Cells[7, 1].Value);
        }

        [Fact]
        public void AFileThatIsNotAWorkbookOpensNothing()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "spread");
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".xlsx");
            // Plain text with an .xlsx extension makes OpenExcel return false instead of throwing,
            // and the sheet keeps what it had.
            File.WriteAllText(file, "not a workbook");
            Assert.False(spread.OpenExcel(file));
            Assert.Equal("Gross Margin", spread.ActiveSheet.Cells[3, 0].Value);
        }
    }
}
