/*
 * Checks four samples (Introduction, AutoCompleteDemo, GCInputManDemo and CustomHeaderCells) by
 * opening each through Helpers, taking its sheet, and then driving it the way a user would.
 * Private event handlers are invoked through reflection, editors are opened with key presses or
 * BeginEdit, and combo selections are committed through OnSelectionChangeCommitted. Each test then
 * reads the cell types, values, texts and tips the sample produced. Tests that need real screen
 * geometry first place the sample in a shown Form and pump messages.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using GrapeCity.Win.Spread.InputMan.CellType;
using Spread.CellTypes.Features;
using Spread.Common.DataStore;
using Xunit;

namespace Spread.Tests
{
    public class CellTypesTests
    {
        /// <summary>
        /// Finds the sample's non-public instance method by name and calls it with a null sender
        /// and the given args, so the handler under test must not need its sender. A renamed
        /// handler makes GetMethod return null, and the Invoke then throws.
        /// </summary>
        private static void Raise(object sample, string handler, object args)
            => sample.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sample, new[] { null, args });

        [Fact]
        public void IntroductionShowsProductsInTheirCellTypesAndTheButtonOrdersTenUnits()
        {
            var sample = Helpers.Open<Introduction>();
            var sheet = Helpers.Sheet(sample, "spread");
            // Columns 0 to 10, where the last one (index 10) is the order button column that the
            // clicks below target.
            Assert.Equal(11, sheet.ColumnCount);
            Assert.Equal("Place Order", sheet.Columns[10].Label);
            Assert.IsType<ButtonCellType>(sheet.Columns[10].CellType);
            Assert.IsType<CurrencyCellType>(sheet.Columns[5].CellType);
            Assert.Equal("Checked", ((CheckBoxCellType)sheet.Columns[9].CellType).TextTrue);
            Assert.Equal("Chai", sheet.Cells[0, 1].Value);

            // The stock is read before the click so the assert can expect exactly stock + 10,
            // whatever row 0 started with.
            var stock = Convert.ToInt32(sheet.Cells[0, 6].Value);
            Raise(sample, "Spread_ButtonClicked", new EditorNotifyEventArgs(null, null, 0, 10));
            Assert.Equal(stock + 10, sheet.Cells[0, 6].Value);
            // A ButtonClicked reported for column 9, the check box column, must leave the stock
            // unchanged, so only column 10 places an order.
            Raise(sample, "Spread_ButtonClicked", new EditorNotifyEventArgs(null, null, 0, 9));
            Assert.Equal(stock + 10, sheet.Cells[0, 6].Value);

            // The tip asked for at row 1, column 10 names that row's product, Chang, and the fixed
            // ten units. The same request below with the last argument true (the header case) must
            // show no tip.
            var tip = new TextTipFetchEventArgs(sheet, 1, 10, false);
            Raise(sample, "Spread_TextTipFetch", tip);
            Assert.True(tip.ShowTip);
            Assert.Equal("Place order for 10 units of Chang", tip.TipText);
            var header = new TextTipFetchEventArgs(sheet, 0, 10, true);
            Raise(sample, "Spread_TextTipFetch", header);
            Assert.False(header.ShowTip);
        }

        /// <summary>
        /// Two edge cases for the stock cell. Letters typed into it don't spoil an order: the click
        /// still gives the old stock + 10. A cell emptied with Delete counts as zero: the click
        /// leaves exactly 10.
        /// </summary>
        [Fact]
        public void PlaceOrderAfterLettersTypedInAStockCellAddsTenAndOnACellEmptiedWithDeleteOrdersTen()
        {
            var sample = Helpers.Open<Introduction>();
            var spread = Helpers.Field<FpSpread>(sample, "spread");
            var sheet = spread.Sheets[0];
            var stock = Convert.ToInt32(sheet.Cells[0, 6].Value);
            // "ten" is not a number, so the cell's numeric value must stay what it was for the
            // stock + 10 assert to hold.
            DataValidationTests.Type(spread, sheet, 0, 6, "ten");
            Raise(sample, "Spread_ButtonClicked", new EditorNotifyEventArgs(null, null, 0, 10));
            Assert.Equal(stock + 10, sheet.Cells[0, 6].Value);
            sheet.ActiveColumnIndex = 6;
            Helpers.Key(spread, Keys.Delete);
            Raise(sample, "Spread_ButtonClicked", new EditorNotifyEventArgs(null, null, 0, 10));
            // Empty + 10 = 10, so the handler treats a missing stock as 0.
            Assert.Equal(10, sheet.Cells[0, 6].Value);
        }

        [Fact]
        public void TheSupplierColumnShowsEachProductsSupplierAndKeepsTheChosenOnesID()
        {
            var sample = Helpers.Open<Introduction>();
            var spread = Helpers.Field<FpSpread>(sample, "spread");
            var sheet = spread.Sheets[0];
            // Keyed by the ID as a string, because the cell values are compared through
            // Convert.ToString. This makes the check work whether the cell holds a number or a
            // string.
            var suppliers = new DataService().AccessDataSource.GetNWINDData("Suppliers").Tables[0].Rows.Cast<DataRow>()
                .ToDictionary(r => Convert.ToString(r["SupplierID"]), r => (string)r["CompanyName"]);
            // For every row, the cell's Value is the supplier ID and its Text is that supplier's
            // CompanyName.
            for (int r = 0; r < sheet.RowCount; r++)
                Assert.Equal(suppliers[Convert.ToString(sheet.Cells[r, 2].Value)], sheet.Cells[r, 2].Text);

            sheet.ActiveRowIndex = 0;
            sheet.ActiveColumnIndex = 2;
            // BeginEdit opens the editor on the active cell (0, 2). Single then requires that
            // exactly one ComboBox has been added to the spread.
            typeof(FpSpread).GetMethod("BeginEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { null });
            var list = spread.Controls.OfType<ComboBox>().Single();
            list.SelectedItem = suppliers["3"];
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the commit
            // is raised by hand; only then does the cell take the choice.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            // The chosen supplier is stored as its ID "3", while the shown text is the company
            // name.
            Assert.Equal("3", sheet.Cells[0, 2].Value);
            Assert.Equal(suppliers["3"], sheet.Cells[0, 2].Text);
        }

        [Fact]
        public void AutoCompleteGoesToTheChosenColumnWithTheChosenModeAndSource()
        {
            var sample = Helpers.Open<AutoCompleteDemo>();
            var sheet = Helpers.Sheet(sample, "spread");
            // At the start, column 0 (CustomerID) carries the autocomplete cell type in
            // SuggestAppend mode, filled from the column's own items.
            Assert.Equal("CustomerID", sheet.Columns[0].Label);
            var first = (GeneralCellType)sheet.Columns[0].CellType;
            Assert.Equal(AutoCompleteMode.SuggestAppend, first.AutoCompleteMode);
            Assert.True(first.AutoFillAutoCompleteCustomSource);

            // Choosing index 2 as the column and index 1 as the mode moves the autocomplete type
            // to column 2 in Suggest mode. Column 0 falls back to a TextCellType.
            Helpers.Field<ComboBox>(sample, "applyColumnComboBox").SelectedIndex = 2;
            Helpers.Field<ComboBox>(sample, "modeComboBox").SelectedIndex = 1;
            var chosen = (GeneralCellType)sheet.Columns[2].CellType;
            Assert.Equal(AutoCompleteMode.Suggest, chosen.AutoCompleteMode);
            Assert.Contains("Benjamin", chosen.AutoCompleteCustomSource.Cast<string>());
            Assert.IsType<TextCellType>(sheet.Columns[0].CellType);
        }

        [Fact]
        public void AColumnLeftAsTextKeepsTypedDigitsAsText()
        {
            var sample = Helpers.Open<AutoCompleteDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "spread");
            var sheet = spread.ActiveSheet;
            // Finds PostalCode by its label; Single throws if no column, or more than one, has
            // that label.
            int postalCode = Enumerable.Range(0, sheet.ColumnCount).Single(c => sheet.Columns[c].Label == "PostalCode");
            var column = Helpers.Field<ComboBox>(sample, "applyColumnComboBox");
            column.SelectedIndex = postalCode;
            // Applying autocomplete to PostalCode and then moving it on leaves PostalCode as a
            // text column, which is the case under test.
            column.SelectedIndex = postalCode + 1;   // Country: PostalCode becomes a text column
            sheet.SetActiveCell(0, postalCode);
            Helpers.Key(spread, Keys.F2);
            // F2 opened the cell's TextBox editor. Its text is set and then committed with Enter,
            // so "05023" keeps its leading zero instead of becoming a number.
            spread.Controls.OfType<TextBox>().Single().Text = "05023";
            Helpers.Key(spread.Controls.OfType<TextBox>().Single(), Keys.Enter);
            Assert.Equal("05023", sheet.Cells[0, postalCode].Value);
        }

        [Fact]
        public void TheSourceChoiceTakesCustomItemsColumnItemsOrBoth()
        {
            var sample = Helpers.Open<AutoCompleteDemo>();
            var sheet = Helpers.Sheet(sample, "spread");
            var source = Helpers.Field<ComboBox>(sample, "dataSourceComboBox");
            // Source index 1 turns off the autofill from column items and keeps a custom item
            // list. Index 2 reverses both: autofill on and no custom list. Index 0 is not checked
            // here.
            source.SelectedIndex = 1;
            var custom = (GeneralCellType)sheet.Columns[0].CellType;
            Assert.False(custom.AutoFillAutoCompleteCustomSource);
            Assert.NotNull(custom.AutoCompleteCustomSource);
            source.SelectedIndex = 2;
            var column = (GeneralCellType)sheet.Columns[0].CellType;
            Assert.True(column.AutoFillAutoCompleteCustomSource);
            Assert.Null(column.AutoCompleteCustomSource);
        }

        [Fact]
        public void InputManDemoGivesEachSheetItsInputCellType()
        {
            var sample = Helpers.Open<GCInputManDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "spread");
            // Seven sheets in this order, one per InputMan cell type, with the first sheet active.
            Assert.Equal(new[] { "GCCharMask", "GCComboBox", "GCDateTime", "GCMask", "GCNumber", "GCTextBox", "GCTimeSpan" }, spread.Sheets.Select(s => s.SheetName));
            Assert.Equal(0, spread.ActiveSheetIndex);
            Assert.IsType<GcCharMaskCellType>(spread.Sheets[0].Columns[0].CellType);
            Assert.IsType<GcComboBoxCellType>(spread.Sheets[1].Columns[0].CellType);
            Assert.IsType<GcDateTimeCellType>(spread.Sheets[2].Columns[3].CellType);
            Assert.Equal("Required", spread.Sheets[2].Columns[4].Label);
            // The Required date column of the GCDateTime sheet prompts with '#'.
            Assert.Equal('#', Assert.IsType<GcDateTimeCellType>(spread.Sheets[2].Columns[4].CellType).PromptChar);
            Assert.Equal("Phone", spread.Sheets[3].Columns[5].Label);
            Assert.IsType<GcMaskCellType>(spread.Sheets[3].Columns[5].CellType);
            Assert.IsType<GcNumberCellType>(spread.Sheets[4].Columns[3].CellType);
            Assert.IsType<GcTextBoxCellType>(spread.Sheets[5].Columns[1].CellType);

            var spans = spread.Sheets[6];
            Assert.Equal("Buffer", spans.Columns[5].Label);
            // On the GCTimeSpan sheet, every row's Buffer (column 5) equals column 4's date minus
            // column 3's date, as a TimeSpan.
            for (int r = 0; r < spans.RowCount; r++)
                Assert.Equal((DateTime)spans.Cells[r, 4].Value - (DateTime)spans.Cells[r, 3].Value, spans.Cells[r, 5].Value);
        }

        [Fact]
        public void TheBoundOrderDatesShowTheirShortDate()
        {
            var orders = Helpers.Sheet(Helpers.Open<GCInputManDemo>(), "spread", 1);
            Assert.Equal("OrderDate", orders.Columns[3].Label);
            // The bound OrderDate shows the current culture's short date ("{0:d}") of the value it
            // holds, not a full date and time.
            Assert.Equal(string.Format("{0:d}", (DateTime)orders.Cells[0, 3].Value), orders.Cells[0, 3].Text);
        }

        [Fact]
        public void TheInputDateAndNumberCellsTakeOnlyDatesAndNumbers()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<GCInputManDemo>(), "spread");
            // A valid date, written in the current culture's short form, goes in first. The
            // following "notadate" must be rejected, leaving the shown text at that date.
            DataValidationTests.Type(spread, spread.Sheets[2], 0, 3, new DateTime(2024, 5, 6).ToShortDateString());
            DataValidationTests.Type(spread, spread.Sheets[2], 0, 3, "notadate");
            Assert.Equal("2024-05-06 00:00:00", spread.Sheets[2].Cells[0, 3].Text);
            DataValidationTests.Type(spread, spread.Sheets[4], 0, 2, "7");
            DataValidationTests.Type(spread, spread.Sheets[4], 0, 2, "abc");
            // Likewise "7" is accepted and shown as "07", and the later "abc" leaves it unchanged.
            Assert.Equal("07", spread.Sheets[4].Cells[0, 2].Text);
        }

        [Fact]
        public void HeaderCellsToggleTheirColumnsFilterAndFormat()
        {
            var sample = Helpers.Open<CustomHeaderCells>();
            var sheet = Helpers.Sheet(sample, "spread");
            var spread = Helpers.Field<FpSpread>(sample, "spread");
            // The sample is hosted in a shown 1000 by 600 form and messages are pumped. This gives
            // the header controls a real size and screen position, which Click needs below.
            using (var form = new Form { Size = new System.Drawing.Size(1000, 600) })
            {
                sample.Dock = DockStyle.Fill;
                form.Controls.Add(sample);
                form.Show();
                Application.DoEvents();
                void Click(int column)
                {
                    var header = (CustomHeaderCells.ColumnHeaderCellType)sheet.ColumnHeader.Columns[column].CellType;
                    // The cursor is put on the centre of the header's control before OnClick is
                    // raised, so anything that reads Cursor.Position during the click finds it
                    // over that header.
                    Cursor.Position = header.Control.PointToScreen(new System.Drawing.Point(header.Control.Width / 2, header.Control.Height / 2));
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(header.Control, new object[] { EventArgs.Empty });
                }
                // Counts the visible rows; a filter hides rows rather than removing them.
                int Shown() => Enumerable.Range(0, sheet.RowCount).Count(r => sheet.Rows[r].Visible);

                Click(3);
                // The first click on column 3 leaves 10 to 12 of the 50 rows visible. The range
                // allows for ties at the cut-off.
                Assert.InRange(Shown(), 10, 12);
                // Each hidden row's value is at most the smallest visible value, so the filter
                // keeps the top values of column 3.
                Assert.All(Enumerable.Range(0, sheet.RowCount).Where(r => !sheet.Rows[r].Visible),
                    r => Assert.True((int)sheet.Cells[r, 3].Value <= Enumerable.Range(0, sheet.RowCount).Where(v => sheet.Rows[v].Visible).Min(v => (int)sheet.Cells[v, 3].Value)));
                Click(3);
                // The second click takes the filter off, and all 50 rows show again.
                Assert.Equal(50, Shown());

                Click(1);
                // Column 1's header toggles a conditional format: one click adds exactly one unary
                // comparison rule over the whole column, and the next removes it
                // (GetConditionalFormatting then returns null).
                Assert.IsType<UnaryComparisonConditionalFormattingRule>(sheet.GetConditionalFormatting(0, 1, sheet.RowCount, 1).Single().Rules.Single());
                Click(1);
                Assert.Null(sheet.GetConditionalFormatting(0, 1, sheet.RowCount, 1));
            }
        }

        [Fact]
        public void FilterThatLeavesNoRowComesOffAgain()
        {
            var sample = Helpers.Open<CustomHeaderCells>();
            var sheet = Helpers.Sheet(sample, "spread");
            using (var form = new Form { Size = new System.Drawing.Size(1000, 600) })
            {
                sample.Dock = DockStyle.Fill;
                form.Controls.Add(sample);
                form.Show();
                Application.DoEvents();
                var header = (CustomHeaderCells.ColumnHeaderCellType)sheet.ColumnHeader.Columns[5].CellType;
                // Every row of column 5 is set to the same value, 5, before its header is clicked.
                for (int r = 0; r < sheet.RowCount; r++) sheet.Cells[r, 5].Value = 5;
                for (int i = 0; i < 2; i++)
                {
                    Cursor.Position = header.Control.PointToScreen(new System.Drawing.Point(header.Control.Width / 2, header.Control.Height / 2));
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(header.Control, new object[] { EventArgs.Empty });
                    // For i = 0 the first click leaves 0 rows visible; for i = 1 the second click
                    // brings back all 50.
                    Assert.Equal(i * 50, Enumerable.Range(0, sheet.RowCount).Count(r => sheet.Rows[r].Visible));
                }
            }
        }
    }
}
