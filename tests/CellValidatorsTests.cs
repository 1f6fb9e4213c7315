/*
 * Checks the CellValidators sample through its private state. Marks reads the sheet's lineMarks
 * set of (row, column) pairs flagged as invalid, and the schedule sheet's rules dictionary maps
 * each cell to its ValidationRule. Typing, clicks and key presses go through the
 * DataValidationTests and Helpers methods. The employee tests open the drop-down on B2 of the
 * schedule sheet and drive its ComboBox directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Spread.DataValidation;
using Xunit;

namespace Spread.Tests
{
    public class CellValidatorsTests
    {
        private static HashSet<(int, int)> Marks(SheetView sheet) => Helpers.Field<HashSet<(int, int)>>(sheet, "lineMarks");

        /// <summary>A click on an employee cell (B2) of the schedule sheet: its open list of names.</summary>
        private static ComboBox EmployeeList(FpSpread spread)
        {
            // Sheet 1 is the schedule sheet; the click must leave exactly one ComboBox on the
            // spread, or Single throws.
            spread.ActiveSheetIndex = 1;
            Helpers.Click(spread, 1, 1);
            return spread.Controls.OfType<ComboBox>().Single();
        }

        [Fact]
        public void IntroductionValidatorsMarkBadEntriesUntilMendedOrCleared()
        {
            var sample = Helpers.Open<CellValidators>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.Sheets[0];
            // "7" in (2, 1) and "hey" in (11, 1) both break their rules and get marked. "hey" is
            // still kept as the cell's value.
            DataValidationTests.Type(spread, sheet, 2, 1, "7");
            DataValidationTests.Type(spread, sheet, 11, 1, "hey");
            Assert.Equal("hey", sheet.Cells[11, 1].Value);
            Assert.Equal(new[] { (2, 1), (11, 1) }, Marks(sheet));
            // A valid "hello" in (11, 1) removes only that cell's mark.
            DataValidationTests.Type(spread, sheet, 11, 1, "hello");
            Assert.Equal(new[] { (2, 1) }, Marks(sheet));

            sheet.ActiveRowIndex = 2; sheet.ActiveColumnIndex = 1;
            // With (2, 1) active, the clear button removes every mark. A later "9" in that cell
            // marks nothing, so the validators are gone and not just the marks.
            DataValidationTests.Click(sample, "_bClearValidators_Click");
            Assert.Empty(Marks(sheet));
            DataValidationTests.Type(spread, sheet, 2, 1, "9");
            Assert.Empty(Marks(sheet));
        }

        [Fact]
        public void ASchedulingDateGivesItsWorkDayTheListOfNames()
        {
            var sample = Helpers.Open<CellValidators>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sched = spread.Sheets[1];
            var rules = Helpers.Field<Dictionary<(int, int), ValidationRule>>(sched.Validations, "rules");
            Assert.Equal(new[] { (1, 1) }, rules.Keys);
            // A date two days ahead typed into (3, 5) replaces the only rule at (1, 1) with one at
            // (3, 1), the employee cell of that row. The new rule takes its list from =SchedNames
            // and ignores blanks.
            DataValidationTests.Type(spread, sched, 3, 5, DateTime.Now.AddDays(2).ToShortDateString());
            Assert.Equal(new[] { (3, 1) }, rules.Keys);
            Assert.Equal("=SchedNames", rules[(3, 1)].Formula1);
            Assert.True(rules[(3, 1)].IgnoreBlank);
        }

        [Fact]
        public void TextTypedIntoAnEmployeesOpenListGoesInAsTypedAndTheStopRuleJudgesIt()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<CellValidators>(), "fpSpread");
            var list = EmployeeList(spread);
            string first = (string)list.Items[0];
            list.Text = first.Substring(0, 2);
            typeof(ComboBox).GetMethod("OnTextUpdate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            list.SelectedIndex = 0;   // as the open list does on Enter: the first item the text begins
            Helpers.Key(list, Keys.Enter);
            // The cell stays empty: the typed two-letter prefix, not the selected item, is what
            // went in, and the stop rule rejected it.
            Assert.Null(spread.Sheets[1].Cells[1, 1].Value);
        }

        [Fact]
        public void AnEmployeeLeftByBackSpaceInTheOpenListGoesInAndTypingReplacesItsName()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<CellValidators>(), "fpSpread");
            var list = EmployeeList(spread);
            string name = (string)list.Items[1];
            list.Text = name;   // the name and an x typed, then BackSpace: a change that raises no TextUpdate
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new KeyEventArgs(Keys.Back) });
            Helpers.Key(list, Keys.Enter);
            Assert.Equal(name, spread.Sheets[1].Cells[1, 1].Value);
            list = EmployeeList(spread);
            // When the list is reopened, it shows the stored name fully selected: start 0, length
            // = the name's length.
            Assert.Equal((name, 0, name.Length), (list.Text, list.SelectionStart, list.SelectionLength));
        }
    }
}
