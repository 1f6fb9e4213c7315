/*
 * Checks two table samples: the introduction's styled product table with its total row and extent,
 * and the styles sample, whose combo and check boxes restyle the selected table. In that sample
 * the combo is enabled only while the last click fell inside a table. Click turns a cell position
 * into a simulated mouse press.
 */
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Spread.Table.Features;
using Xunit;

namespace Spread.Tests
{
    public class TableFeaturesTests
    {
        /// <summary>
        /// Aims 3 pixels inside the cell's top-left corner by summing widths and heights after an
        /// assumed 40-pixel row header and 20-pixel column header. OnMouseDown is protected, so it
        /// is called by reflection.
        /// </summary>
        private static void Click(FpSpread spread, int row, int column)
        {
            var sheet = spread.ActiveSheet;
            float x = sheet.RowHeader.Visible ? 40 : 0, y = 20;
            for (int c = 0; c < column; c++) x += sheet.GetColumnWidth(c);
            for (int r = 0; r < row; r++) y += sheet.GetRowHeight(r);
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(spread, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)x + 3, (int)y + 3, 0) });
        }

        [Fact]
        public void IntroductionShowsTheProductsAsAStyledTableWithATotalRow()
        {
            var sheet = Helpers.Sheet(Helpers.Open<IntroTable>());
            Assert.Equal("ProductID", sheet.Cells[1, 1].Text);
            Assert.Equal("Chai", sheet.Cells[2, 2].Value);
            var table = sheet.GetTable(1, 1);
            Assert.Equal("TableStyleMedium2", table.StyleName);
            Assert.True(table.TotalRowVisible && table.FirstColumn);
            // The table reaches row 32 and column 10; row 33 is past it, so GetTable returns null
            // there.
            Assert.Same(table, sheet.GetTable(32, 10));
            Assert.Null(sheet.GetTable(33, 1));
        }

        [Fact]
        public void TableStylesAppliesTheChosenStyleAndFlagsToTheSelectedTable()
        {
            var sample = Helpers.Open<TableStyles>();
            using (var form = new Form())
            {
                // The form parents the sample, and disposing it at the end disposes the sample
                // with it.
                form.Controls.Add(sample);
                var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
                var combo = Helpers.Field<ComboBox>(sample, "comboStyle");
                var table = spread.ActiveSheet.GetTable(2, 1);
                Assert.Equal("TableStyleLight1", combo.SelectedItem);
                Assert.Equal("None", combo.Items[0]);

                combo.SelectedItem = "TableStyleDark3";
                Helpers.Field<CheckBox>(sample, "chkBandedRow").Checked = false;
                Helpers.Field<CheckBox>(sample, "chkTotalRow").Checked = true;
                Assert.Equal("TableStyleDark3", table.StyleName);
                Assert.False(table.BandedRows);
                Assert.True(table.TotalRowVisible);

                // Row 40 lies outside the table and disables the combo; row 5, column 3 is inside
                // and enables it again.
                Click(spread, 40, 1);
                Assert.False(combo.Enabled);
                Click(spread, 5, 3);
                Assert.True(combo.Enabled);
            }
        }
    }
}
