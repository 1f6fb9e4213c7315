/*
 * Opens the slicers introduction sample and checks its supplier table, its Country slicer, the
 * slicer menu and filtering by clicks on a slicer. MouseDown calls the grid's protected
 * OnMouseDown with a single left click at a pixel, so every click is placed by its coordinates. A
 * hidden row is how the tests see that a slicer filtered it out.
 */
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.Spreadsheet;
using Spread.Slicers.Features;
using Xunit;

namespace Spread.Tests
{
    public class SlicersTests
    {
        private static void MouseDown(Control control, int x, int y)
            => typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

        [Fact]
        public void IntroductionShowsTenSuppliersWithASelectedCountrySlicer()
        {
            var sample = Helpers.Open<Introduction>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var sheet = spread.ActiveSheet;
            Assert.Equal("Country", sheet.Cells[0, 8].Text);
            // The ten suppliers fill rows 1 to 10 below the header row, so row 11 is empty.
            Assert.Equal("Refrescos Americanas LTDA", sheet.Cells[10, 1].Value);
            Assert.Null(sheet.Cells[11, 1].Value);
            Assert.False(sheet.Columns[6].Visible || sheet.Columns[10].Visible || sheet.Columns[11].Visible);
            var slicer = spread.AsWorkbook().ActiveSheet.Slicers[0];
            Assert.Equal("SlicerStyleDark5", slicer.Style.Name);
            Assert.True(slicer.Shape.Selected);
            var style = Helpers.Field<ToolStripMenuItem>(sample, "styleToolStripMenuItem");
            // Item 12 of the style menu starts checked, to match the slicer's starting style.
            Assert.True(((ToolStripMenuItem)style.DropDownItems[12]).Checked);
        }

        [Fact]
        public void TheSlicerMenuFollowsTheSelectionAndStylesAndRemovesTheSelectedSlicer()
        {
            var sample = Helpers.Open<Introduction>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var remove = Helpers.Field<ToolStripMenuItem>(sample, "removeToolStripMenuItem");
            var slicers = spread.AsWorkbook().ActiveSheet.Slicers;

            // A click away from the slicer clears its selection and disables Remove, and a click
            // on it enables Remove again.
            MouseDown(spread, 45, 25);
            Assert.False(slicers[0].Shape.Selected);
            Assert.False(remove.Enabled);
            MouseDown(spread, 40 + 230, 20 + 110);
            Assert.True(remove.Enabled);

            // Style and Remove act on the selected slicer: menu item 1 sets SlicerStyleLight2, and
            // Remove leaves no slicers.
            Helpers.Field<ToolStripMenuItem>(sample, "styleToolStripMenuItem").DropDownItems[1].PerformClick();
            Assert.Equal("SlicerStyleLight2", slicers[0].Style.Name);
            remove.PerformClick();
            Assert.Equal(0, slicers.Count);
        }

        [Fact]
        public void TextTheSupplierIdColumnCantHoldStaysInTheCell()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "fpSpread1");
            DataValidationTests.Type(spread, spread.ActiveSheet, 3, 0, "abc");
            // Text that is not a number still stays in the supplier ID cell.
            Assert.Equal("abc", spread.ActiveSheet.Cells[3, 0].Text);
        }

        [Fact]
        public void ASupplierIdSlicerListsItsNumbersByValue()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "fpSpread1");
            var worksheet = spread.AsWorkbook().ActiveSheet;
            // A new cache on the table's first column gets a slicer at a set place and size. The
            // click lands on one of its item buttons, which keeps row 2 shown and hides row 10, so
            // the items run in number order.
            spread.AsWorkbook().SlicerCaches.Add(worksheet.Tables[0], 0, "SupplierID", true).Slicers.Add(worksheet, "SupplierID", "SupplierID", 100, 500, 200, 300);
            MouseDown(spread, 40 + 600, 20 + 100 + 26 + 23 + 10);
            Assert.True(spread.ActiveSheet.Rows[2].Visible);
            Assert.False(spread.ActiveSheet.Rows[10].Visible);
        }

        [Fact]
        public void ASlicerTheInsertDialogAddsReachesEveryItemOfItsField()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "fpSpread1");
            // The insert form adds a slicer for each checked field when its accept button is
            // clicked. The click then picks a later item, so row 10 stays shown and row 1 is
            // hidden.
            var form = new SlicerInsertForm(spread.AsWorkbook().ActiveSheet.Tables[0], new System.Drawing.Point(25, 25));
            Helpers.Field<CheckedListBox>(form, "fields").SetItemChecked(0, true);
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.AcceptButton, new object[] { System.EventArgs.Empty });
            MouseDown(spread, 40 + 25 + 100, 20 + 25 + 26 + 9 * 23 + 10);
            Assert.True(spread.ActiveSheet.Rows[10].Visible);
            Assert.False(spread.ActiveSheet.Rows[1].Visible);
        }

        [Fact]
        public void InsertIsEnabledOnlyWhileTheActiveCellIsInTheTable()
        {
            var sample = Helpers.Open<Introduction>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var insert = Helpers.Field<ToolStripMenuItem>(sample, "addToolStripMenuItem");
            // Eleven Down keys move the active cell below the table, which disables Insert, and
            // one Up key brings it back into the table.
            for (int row = 0; row < 11; row++) Helpers.Key(spread, Keys.Down);
            Assert.False(insert.Enabled);
            Helpers.Key(spread, Keys.Up);
            Assert.True(insert.Enabled);
        }
    }
}
