/*
 * Tests the data validation sample through the paths a user takes. Type hands text to the grid's
 * private SetCellText the way its editor does, so the rules run on it. Click calls a private
 * button handler by name. Sheet 0 holds the introduction and the stop rules, and sheet 1 the order
 * form, whose product list depends on the chosen category. Circled cells are read from the private
 * circles set of a sheet's Validations as (row, column) pairs. Type and Click are internal, and
 * the absence schedule tests reuse Type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Spread.DataValidation;
using Xunit;

namespace Spread.Tests
{
    public class DataValidationTests
    {
        /// <summary>Types text into a cell as the grid's editor hands it on.</summary>
        internal static void Type(FpSpread spread, SheetView sheet, int row, int column, string text)
            => typeof(FpSpread).GetMethod("SetCellText", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { sheet, row, column, text, false });

        /// <summary>
        /// The handler is looked up on the runtime type of sample, so any sample class works. It
        /// must take two parameters that accept a null sender and EventArgs.Empty.
        /// </summary>
        internal static void Click(object sample, string handler)
            => sample.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sample, new object[] { null, EventArgs.Empty });

        [Fact]
        public void IntroductionRulesRefuseBadEntriesAndCircleInvalidCells()
        {
            var sample = Helpers.Open<DataValidation.DataValidation>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.Sheets[0];
            // "12" is refused and the cell keeps its int 5. "7" is accepted and stored as the
            // double 7.0, so typed text reaches the cell as a number.
            Type(spread, sheet, 3, 1, "12");
            Assert.Equal(5, sheet.Cells[3, 1].Value);
            Type(spread, sheet, 3, 1, "7");
            Assert.Equal(7.0, sheet.Cells[3, 1].Value);

            // Clear Validation acts on the active cell, so B4 is made active first. Once its rule
            // is gone, the same "12" is accepted.
            sheet.ActiveRowIndex = 3; sheet.ActiveColumnIndex = 1;
            Click(sample, "_bClearValidation_Click");
            Type(spread, sheet, 3, 1, "12");
            Assert.Equal(12.0, sheet.Cells[3, 1].Value);
            // Writing Value directly skips validation, so B6 can hold 101 until CircleInvalid
            // finds it.
            sheet.Cells[5, 1].Value = 101;
            Click(sample, "_bCircleInvalid_Click");
            // B6 over 100 breaks its own rule, and B8's 30 falls under its computed bound B6/2.
            Assert.Equal(new[] { (5, 1), (7, 1) }, Helpers.Field<System.Collections.Generic.HashSet<(int, int)>>(sheet.Validations, "circles"));
            Click(sample, "_bRemoveCircles_Click");
            Assert.Empty(Helpers.Field<System.Collections.Generic.HashSet<(int, int)>>(sheet.Validations, "circles"));
            // After Clear All Validations, 500 stands in B6 as well.
            Click(sample, "_bClearAllValidations_Click");
            Type(spread, sheet, 5, 1, "500");
            Assert.Equal(500.0, sheet.Cells[5, 1].Value);
        }

        [Theory]
        [InlineData(13, 0, "A product name far too long", "Apple")]
        [InlineData(13, 2, "0.2", "0.1")]
        [InlineData(23, 0, "Banana", "Coconut")]
        public void StopRulesKeepOnlyValuesTheirBoundsOrListsAllow(int row, int column, string refused, string allowed)
        {
            var sample = Helpers.Open<DataValidation.DataValidation>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.Sheets[0];
            var before = sheet.Cells[row, column].Value;
            Type(spread, sheet, row, column, refused);
            // Each case types the refused text and expects the previous value to remain, then
            // types the allowed text. Invariant culture makes a stored 0.1 compare as "0.1" under
            // any locale.
            Assert.Equal(before, sheet.Cells[row, column].Value);
            Type(spread, sheet, row, column, allowed);
            Assert.Equal(allowed, Convert.ToString(sheet.Cells[row, column].Value, System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void OrderFormPricesTheProductOfTheChosenCategoryAndListsItsProducts()
        {
            var sample = Helpers.Open<DataValidation.DataValidation>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.Sheets[1];
            Type(spread, sheet, 5, 1, "Pen");
            Type(spread, sheet, 5, 2, "Gripper ball");
            Type(spread, sheet, 6, 1, "Marker");
            Type(spread, sheet, 6, 2, "Gold");
            // Values are compared as doubles to 9 decimal places: 1.29 is the Pen/Gripper ball
            // price in row 5, 42.9 the Marker/Gold amount in row 6, and 55.8 the total in row 13,
            // all read after the rows are typed.
            Assert.Equal(1.29, Convert.ToDouble(sheet.Cells[5, 3].Value), 9);
            Assert.Equal(42.9, Convert.ToDouble(sheet.Cells[6, 5].Value), 9);
            Assert.Equal(55.8, Convert.ToDouble(sheet.Cells[13, 5].Value), 9);
            // Gripper ball is not among the Marker products, so CircleInvalid circles only that
            // product cell.
            Type(spread, sheet, 6, 2, "Gripper ball");
            sheet.Validations.CircleInvalid();
            Assert.Equal(new[] { (6, 2) }, Helpers.Field<System.Collections.Generic.HashSet<(int, int)>>(sheet.Validations, "circles"));
        }

        [Fact]
        public void OrderFormProductDropDownOffersTheCategorysProductsAndPricesThePick()
        {
            var sample = Helpers.Open<DataValidation.DataValidation>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            spread.ActiveSheetIndex = 1;
            var sheet = spread.Sheets[1];
            Type(spread, sheet, 5, 1, "Pen");
            sheet.ActiveRowIndex = 5; sheet.ActiveColumnIndex = 2;
            // Alt+Down opens the drop-down as a ComboBox child of the grid, and Single requires
            // exactly one. Setting SelectedItem does not commit the pick, so
            // OnSelectionChangeCommitted is invoked as the list does when the user chooses. The
            // cell then holds the product and its price.
            Helpers.Key(spread, Keys.Alt | Keys.Down);
            var list = spread.Controls.OfType<ComboBox>().Single();
            list.SelectedItem = "Gripper ball";
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            Assert.Equal("Gripper ball", sheet.Cells[5, 2].Value);
            Assert.Equal(1.29, Convert.ToDouble(sheet.Cells[5, 3].Value), 9);
        }

        [Fact]
        public void EnterOnAnOrderProductsOpenListKeepsTheTextLeftInIt()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<DataValidation.DataValidation>(), "fpSpread");
            spread.ActiveSheetIndex = 1;
            var sheet = spread.Sheets[1];
            Type(spread, sheet, 7, 1, "Pen");
            Type(spread, sheet, 7, 2, "Stick pen");
            // Adding "Stick pen XL" to the product table on sheet 2 gives the list two items that
            // begin with "Stick pen". Enter must keep the cell's own text rather than the longer
            // selected item.
            Type(spread, spread.Sheets[2], 8, 5, "Stick pen XL");
            Helpers.Click(spread, 7, 2);
            var list = spread.Controls.OfType<ComboBox>().Single();
            list.SelectedIndex = list.FindStringExact("Stick pen XL");   // as the open list does on Enter: the first item the text begins
            Helpers.Key(list, Keys.Enter);
            Assert.Equal("Stick pen", sheet.Cells[7, 2].Value);
        }

        [Fact]
        public void OrderFormListWarnsButKeepsAnEntryOutsideTheNamedCategories()
        {
            var sample = Helpers.Open<DataValidation.DataValidation>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.Sheets[1];
            var rule = sheet.Validations;
            // "Pencil" lies outside the named categories, but the rule only warns, so the value is
            // kept. After the valid "Marker" is typed, its circle is gone.
            Type(spread, sheet, 5, 1, "Pencil");
            Assert.Equal("Pencil", sheet.Cells[5, 1].Value);
            rule.CircleInvalid();
            Type(spread, sheet, 5, 1, "Marker");
            Assert.Empty(Helpers.Field<System.Collections.Generic.HashSet<(int, int)>>(sheet.Validations, "circles"));
        }
    }
}
