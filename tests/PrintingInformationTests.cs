/*
 * Checks the print settings dialog for a sheet. OK copies the dialog's controls into the sheet's
 * PrintInfo, and the row and column spin boxes are capped by the sheet's size. Controls are
 * reached through their private fields, and the OK handler is invoked directly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Spread.PDFExport.CustomForm;
using Xunit;

namespace Spread.Tests
{
    public class PrintingInformationTests
    {
        [Fact]
        public void OkWritesTheDialogsSettingsToTheSheetsPrintInfo()
        {
            var sheet = new SheetView { RowCount = 20, ColumnCount = 8 };
            var dialog = new PrintingInformation(sheet, new PrintInfo { UseMax = true });
            // The dialog's controls are created without showing it, before their values are set.
            dialog.CreateControl();
            Helpers.Field<NumericUpDown>(dialog, "rowStartUpDown").Value = 2;
            Helpers.Field<NumericUpDown>(dialog, "rowEndUpDown").Value = 10;
            Helpers.Field<NumericUpDown>(dialog, "repeatCEndUpDown").Value = 3;
            Helpers.Field<TextBox>(dialog, "customHeaderTxtBox").Text = "Quarterly";
            Helpers.Field<CheckBox>(dialog, "gridLineCKB").Checked = true;
            Helpers.Field<ComboBox>(dialog, "rowHeaderCBX").SelectedItem = PrintHeader.Hide;
            typeof(PrintingInformation).GetMethod("OkButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
            var info = sheet.PrintInfo;
            // ColStart stays at -1 because it was never set.
            Assert.Equal((2, 10, -1, 3), (info.RowStart, info.RowEnd, info.ColStart, info.RepeatColEnd));
            Assert.Equal("Quarterly", info.Header);
            Assert.Equal(PrintHeader.Hide, info.ShowRowHeader);
            // Column headers, left alone, read Show, and UseMax, true in the PrintInfo passed in,
            // comes out false.
            Assert.Equal(PrintHeader.Show, info.ShowColumnHeader);
            Assert.True(info.ShowGrid);
            Assert.False(info.UseMax);
        }

        [Fact]
        public void SpinBoxesStopAtTheSheetsLastRowAndColumn()
        {
            var dialog = new PrintingInformation(new SheetView { RowCount = 20, ColumnCount = 8 }, new PrintInfo());
            // With 20 rows and 8 columns, the zero-based maximums are 19 and 7.
            Assert.Equal(19, Helpers.Field<NumericUpDown>(dialog, "repeatREndUpDown").Maximum);
            Assert.Equal(7, Helpers.Field<NumericUpDown>(dialog, "columnStartUpDown").Maximum);
        }
    }
}
