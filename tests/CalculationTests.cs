/*
 * Opens the calculation samples and checks their cells, formulas and painted pixels. Private
 * handlers are called by reflection wherever a button or menu click would call them. The tests
 * cover the sample lists, array and spilling formulas, a reference between two workbooks, language
 * packages that rename functions, and the formula tracing report. They also cover the ZETA
 * function of the zeta calculator, the XLOOKUP and LET workbooks, the painting of an aggregate
 * chooser, and a QR code visualization. Some tests press keys in the grid's editor, the name box
 * or the formula bar, because ending an edit from those controls is the behaviour being checked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Visualization;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet;
using Spread.Calculation.Features;
using Spread.Common.Features.Sample;
using Xunit;

namespace Spread.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// Finds a non-public instance method on the object's own runtime type and invokes it with
        /// the given arguments, as an event would. Public methods are not found by these binding
        /// flags.
        /// </summary>
        private static void Call(object owner, string method, params object[] args)
            => owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        /// <summary>
        /// Evaluates a formula in the workbook's calculation engine as if it were entered in A1 of
        /// the active sheet. It returns the first row of the result, taking the first column as the
        /// real part and the second as the imaginary part.
        /// </summary>
        private static (double Re, double Im) Zeta(FpSpread spread, string formula)
        {
            var workbook = spread.AsWorkbook();
            var value = workbook.WorkbookSet.CalculationEngine.Evaluate(formula, workbook.ActiveSheet, new CellReference(0, 0)).GetValuesArray();
            return (((IReadonlyPrimitiveValue)value[0, 0]).GetNumber(null), ((IReadonlyPrimitiveValue)value[0, 1]).GetNumber(null));
        }

        [Fact]
        public void TheProgramListsEverySampleAndOpensEachOne()
        {
            using (var form = new Spread.Calculation.MainForm())
            {
                // Each of the ten samples is shown in turn. The form must then hold exactly one
                // panel, and its first control must be of that sample's type.
                Assert.Equal(10, form.Samples.Count);
                for (int i = 0; i < form.Samples.Count; i++)
                {
                    form.ShowSample(i);
                    var host = form.Controls.OfType<Panel>().Single();
                    Assert.IsType(form.Samples[i], host.Controls[0]);
                }
            }
        }

        [Fact]
        public void TheExplorerHostsEveryCalculationFeature()
        {
            // The explorer reads its list of samples from Config.xml next to the test program.
            var config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            using (var explorer = new Spread.ControlExplorer.MainForm(config))
            {
                var features = explorer.Samples.Where(s => s.ExeName == "Spread.Calculation").ToList();
                Assert.Equal(10, features.Count);
                foreach (var feature in features)
                {
                    explorer.ShowSample(feature);
                    // Each feature whose ExeName is Spread.Calculation must open as a type whose
                    // full name is that prefix plus its ClassName.
                    Assert.Equal("Spread.Calculation." + feature.ClassName, explorer.Current.GetType().FullName);
                }
            }
        }

        [Fact]
        public void BasicFunctionsBindsTheMoviesAndAddsTheSummaryFormulas()
        {
            var sheet = Helpers.Sheet(Helpers.Open<BasicFunctionDemo>(), "spread");
            Assert.Equal("AudienceScore", sheet.Columns[3].Label);
            Assert.IsType<int>(sheet.Cells[0, 3].Value);
            // The summary labels sit in the second-last column and their formulas in the last. The
            // formulas cover rows 1 to 74 of the bound movies.
            Assert.Equal("Audience Maximum Score", sheet.Cells[1, sheet.ColumnCount - 2].Value);
            Assert.Equal("MAX(D1:D74)", sheet.Cells[1, sheet.ColumnCount - 1].Formula);
            Assert.Equal("AVERAGE(F1:F74)", sheet.Cells[8, sheet.ColumnCount - 1].Formula);
        }

        [Fact]
        public void TheNameBoxsEnterEndsTheOpenEditIntoItsOwnCell()
        {
            var sample = Helpers.Open<BasicFunctionDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "spread");
            var nameBox = Helpers.Field<NameBox>(sample, "nameBox1");
            var sheet = spread.ActiveSheet;
            string d5 = sheet.Cells["D5"].Text;
            // D3 is clicked and its editor is opened with F2. 387 then goes into the editor's text
            // box, which is the only TextBox on the grid while editing.
            Helpers.Click(spread, 2, 3);
            Helpers.Key(spread, Keys.F2);
            spread.Controls.OfType<TextBox>().Single().Text = "387";
            nameBox.Text = "D5";
            // The name box's Enter moves to D5 while D3's edit is still open. The edit must land
            // in D3, and D5 must keep the text read before the edit.
            Helpers.Key(nameBox, Keys.Enter);
            Helpers.Click(spread, 8, 3);
            Assert.Equal("387", sheet.Cells["D3"].Text);
            Assert.Equal(d5, sheet.Cells["D5"].Text);
        }

        [Fact]
        public void ArrayFormulasSetsRowFormulasAndOneFormulaOverTheTotals()
        {
            var sheet = Helpers.Sheet(Helpers.Open<ArrayFormulasDemo>(), "spread");
            Assert.Equal("Lemon", sheet.Cells["B3"].Text);
            Assert.Equal("IFS(B5=\"Apple\",10,B5=\"Lemon\",20)", sheet.Cells["D5"].Formula);
            Assert.Equal("C9*D9", sheet.Cells["E9"].Formula);
            // F7 reads one member of the array formula, which multiplies the quantities and prices
            // of rows 2 to 9 by 1.08. F10 totals the same rows.
            Assert.Equal("C2:C9*D2:D9*1.08", sheet.Cells["F7"].FormulaArray);
            Assert.Equal("SUM(F2:F9)", sheet.Cells["F10"].Formula);
        }

        [Fact]
        public void DynamicArraysEntersEachSpillingFormulaOnce()
        {
            var sheet = Helpers.Sheet(Helpers.Open<DynamicArraysDemo>(), "spread");
            Assert.Equal("UNIQUE(B2:B9)", sheet.Cells["E2"].Formula);
            Assert.Equal("SORT(A2:C9,3,-1)", sheet.Cells["G2"].Formula);
            Assert.Equal("FILTER(A2:C9,B2:B9=\"East\")", sheet.Cells["K2"].Formula);
            // E3 lies in the spill of UNIQUE from E2, so it holds no formula of its own.
            Assert.Equal("", sheet.Cells["E3"].Formula);
        }

        [Fact]
        public void CrossWorkbookReferenceReadsTheSalesOfTheSecondWorkbook()
        {
            var sample = Helpers.Open<CrossWorkbookReferenceDemo>();
            var sales = Helpers.Field<FpSpread>(sample, "fpSpread2").AsWorkbook();
            // The second grid's workbook is named Book2, the name the summary formula uses to
            // reach it.
            Assert.Equal("Book2", sales.Name);
            Assert.Equal(1530, sales.ActiveSheet.Cells["B3"].Value);
            var summary = Helpers.Sheet(sample, "fpSpread1");
            Assert.Equal("SUM([Book2]Sales!B2:B5)", summary.Cells["B2"].Formula);
            Assert.Equal(new object[] { 1200.0, 5130.0, 1530.0 }, new[] { "B1", "B2", "B3" }.Select(c => summary.Cells[c].Value));
            sales.ActiveSheet.Cells["B4"].Value = 2000;
            // Raising Book2's B4 to 2000 lifts the sum in B2 from 5130 to 6140, an increase of
            // 1010, so B4 held 990 before. The summary recalculates without any call from the
            // test.
            Assert.Equal(new object[] { 6140.0, 2000.0 }, new[] { "B2", "B3" }.Select(c => summary.Cells[c].Value));
        }

        [Fact]
        public void AGeneralFractionKeepsAllItsWholeDigits()
        {
            var sales = Helpers.Sheet(Helpers.Open<CrossWorkbookReferenceDemo>(), "fpSpread2");
            sales.Cells["B2"].Value = 100000001643.5;
            // All twelve whole digits are shown. Only the fraction is rounded, and the .5 rounds
            // the last digit up to 1644.
            Assert.Equal("100000001644", sales.Cells["B2"].Text);
        }

        [Fact]
        public void AnEditOfANumberThatChangesNothingKeepsTheNumberInFull()
        {
            var sample = Helpers.Open<CrossWorkbookReferenceDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var sheet = spread.ActiveSheet;
            // The value has more digits than the cell shows. It must survive an unchanged editor
            // Enter and an unchanged formula bar Enter without being cut to its displayed text.
            DataValidationTests.Type(spread, sheet, 5, 1, "1234567890.55");
            Assert.Equal(new object[] { 1234567890.55, 1234567890.55 }, UnchangedEdits(sample, spread, 5, 1));
        }

        /// <summary>F2 and Enter on a cell, then Enter in the formula bar on it: the cell's value after each.</summary>
        private static object[] UnchangedEdits(Control sample, FpSpread spread, int row, int column)
        {
            // The first edit opens the cell's editor with F2 and presses Enter in it at once. The
            // second reselects the cell and presses Enter in the formula bar without changing its
            // text.
            var sheet = spread.ActiveSheet;
            sheet.SetActiveCell(row, column);
            Helpers.Key(spread, Keys.F2);
            Helpers.Key(spread.Controls.OfType<TextBox>().Single(), Keys.Enter);
            var edited = sheet.Cells[row, column].Value;
            sheet.SetActiveCell(row, column);
            spread.Invalidate();
            Helpers.Key(Helpers.Field<FormulaTextBox>(sample, "formulaTextBox1"), Keys.Enter);
            return new[] { edited, sheet.Cells[row, column].Value };
        }

        [Fact]
        public void AnEditOrAFormulaBarEnterThatChangesNothingLeavesAnArrayFormula()
        {
            var sample = Helpers.Open<ArrayFormulasDemo>();
            // C6, in the array {2;10;100;19;34;15;20;14}
            Assert.Equal(new object[] { 34.0, 34.0 }, UnchangedEdits(sample, Helpers.Field<FpSpread>(sample, "spread"), 5, 2));
        }

        [Fact]
        public void LanguagePackagesSwitchesTheFormulasToTheCustomFrenchNames()
        {
            var sample = Helpers.Open<LanguagePackagesDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var menu = Helpers.Field<ToolStripMenuItem>(sample, "languagePackageToolStripMenuItem").DropDownItems;
            var english = (ToolStripMenuItem)menu[0];
            // The first item is English and the last is Custom French, with a separator just
            // before it. Each item's Tag holds the package that choosing it applies.
            var french = (ToolStripMenuItem)menu[menu.Count - 1];
            Assert.Equal(new[] { "English", "Custom French" }, new[] { english.Text, french.Text });
            Assert.True(english.Checked);
            Assert.IsType<ToolStripSeparator>(menu[menu.Count - 2]);

            // onLanguageSelected takes the chosen item as sender. Afterwards only that item is
            // checked, and its Tag is the package of the workbook set.
            Call(sample, "onLanguageSelected", french, EventArgs.Empty);
            Assert.Equal(new[] { french }, menu.OfType<ToolStripMenuItem>().Where(i => i.Checked));
            Assert.Same(french.Tag, spread.AsWorkbook().WorkbookSet.LanguagePackage);
            var sheet = spread.Sheets[0];
            // Function names and the Totals keyword of a structured reference both show in the
            // chosen language. Switching back restores the English text.
            Assert.Equal("table[[#Totaux],[Value]]", sheet.Cells[0, 3].Formula);
            Assert.Equal("SOMME(A2:A10)", sheet.Cells[0, 0].Formula);

            Call(sample, "onLanguageSelected", english, EventArgs.Empty);
            Assert.Equal("SUM(A2:A10)", sheet.Cells[0, 0].Formula);
            Assert.Equal("table[[#Totals],[Value]]", sheet.Cells[0, 3].Formula);
        }

        [Fact]
        public void TheFrenchPackageNamesTheComplexCosecantsAndKeepsTypedNames()
        {
            var sample = Helpers.Open<LanguagePackagesDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var menu = Helpers.Field<ToolStripMenuItem>(sample, "languagePackageToolStripMenuItem").DropDownItems;
            Call(sample, "onLanguageSelected", menu[menu.Count - 1], EventArgs.Empty);
            var cells = spread.Sheets[0].Cells;

            // An English formula entered under the French package shows the French names the
            // package defines. IMCOT has no French name here and keeps its own.
            cells[12, 0].Formula = "IMCSC(A1)+IMCSCH(A1)+IMCOT(A1)";
            Assert.Equal("COMPLEXE.CSC(A1)+COMPLEXE.CSCH(A1)+IMCOT(A1)", cells[12, 0].Formula);
            // MOYENNE is entered as a French name, while "SOMME(" sits inside a string literal and
            // is only text.
            cells[13, 0].Formula = "MOYENNE(C3:C5)&\"SOMME(\"";
            cells[14, 0].Formula = "TEST.KHIDEUX(A1:A2,B1:B2)";

            Call(sample, "onLanguageSelected", menu[0], EventArgs.Empty);
            // After the return to English, the French names read as AVERAGE and CHITEST, while the
            // literal keeps SOMME( unchanged.
            Assert.Equal("AVERAGE(C3:C5)&\"SOMME(\"", cells[13, 0].Formula);
            Assert.Equal("CHITEST(A1:A2,B1:B2)", cells[14, 0].Formula);
        }

        [Fact]
        public void FormulaTracingReportsTheDependentsAndPrecedentsOfTheActiveCell()
        {
            var sample = Helpers.Open<FormulaTracing>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var sheet = spread.ActiveSheet;
            Assert.Equal(3, sheet.Cells["B5"].Value);
            Assert.Equal("COUNT(B5:J5)", sheet.Cells["W5"].Formula);
            // W5 (row 4, column 22) is made active before the report handler runs, since the
            // report traces the active cell.
            sheet.SetActiveCell(4, 22);

            Call(sample, "GenerateReportToolStripMenuItem_Click", null, EventArgs.Empty);
            var report = Helpers.Field<FpSpread>(sample, "fpSpread2").ActiveSheet;
            // Each report row is joined as first column, a bar, then second column, so a row with
            // an empty second column ends in a bar.
            var rows = Enumerable.Range(0, report.RowCount).Select(r => report.Cells[r, 0].Text + "|" + report.Cells[r, 1].Text).ToList();
            Assert.Equal("Tracing Formula in cell W5:|", rows[0]);
            Assert.Equal("COUNT(B5:J5)|", rows[1]);
            Assert.Equal("AW5|SUM(W5:W13)", rows[5]);
            // The precedent range B5:J5 appears with 3 beside it. Dependents follow and end with
            // BA5, and no All Precedents section appears.
            Assert.Contains("B5:J5|3", rows);
            Assert.Contains("All Dependents|", rows);
            Assert.Equal("BA5|IF(AW5=81,\"Solved\",\"Keep going\")", rows.Last());
            Assert.DoesNotContain("All Precedents|", rows);
        }

        [Fact]
        public void ZetaCalculatorFillsTheTableFromTheTypedInputsWithEitherFunction()
        {
            var sample = Helpers.Open<ZetaCalculator>();
            // A start of 14.0 and 20 steps of 0.1 give 21 rows, from 14.0 to 16.0, so row 1 holds
            // 14.1.
            Helpers.Field<TextBox>(sample, "textBoxStart").Text = "14.0";
            Helpers.Field<TextBox>(sample, "textBoxIncrement").Text = "0.1";
            Helpers.Field<TextBox>(sample, "textBoxCount").Text = "20";
            Helpers.Field<TextBox>(sample, "textBoxIter").Text = "10000";
            Call(sample, "buttonCalculate_Click", null, EventArgs.Empty);
            var sheet = Helpers.Sheet(sample, "fpSpread2");
            Assert.Equal(21, sheet.RowCount);
            Assert.Equal(14.1, (double)sheet.Cells[1, 0].Value, 9);
            // Row 20 holds the array formula in R1C1 form, where RC1 takes the start from column A
            // of its own row.
            Assert.Equal("ZETA(0.5,RC1,20,0.1,10000)", sheet.Cells[20, 2].FormulaArray);
            double re = (double)sheet.Cells[1, 1].Value, im = (double)sheet.Cells[1, 2].Value;
            // 14.1 lies close to the first zero on the critical line, near 14.1347, so the
            // magnitude is small. At 16.0 the imaginary part is above 0.5.
            Assert.True(Math.Sqrt(re * re + im * im) < 0.05);
            Assert.True((double)sheet.Cells[20, 2].Value > 0.5);
            Assert.True(Helpers.Field<Button>(sample, "buttonFilterRootsOnly").Enabled);

            // With checkBoxFunctionInfo checked, recalculating must give the same values to nine
            // places.
            Helpers.Field<CheckBox>(sample, "checkBoxFunctionInfo").Checked = true;
            Call(sample, "buttonCalculate_Click", null, EventArgs.Empty);
            Assert.Equal(re, (double)sheet.Cells[1, 1].Value, 9);
            Assert.Equal(im, (double)sheet.Cells[1, 2].Value, 9);

            // Setting A2 to the zero itself recalculates that row at once and brings the magnitude
            // below 0.005.
            sheet.Cells[1, 0].Value = 14.134725;
            re = (double)sheet.Cells[1, 1].Value; im = (double)sheet.Cells[1, 2].Value;
            Assert.True(Math.Sqrt(re * re + im * im) < 5e-3);
        }

        [Fact]
        public void ZetaHighlightsItsRootsAndFiltersToThem()
        {
            var sample = Helpers.Open<ZetaCalculator>();
            // With a step of 0.01, row 13 holds 14.13, the row nearest the first zero, and that
            // row is highlighted.
            Helpers.Field<TextBox>(sample, "textBoxStart").Text = "14";
            Helpers.Field<TextBox>(sample, "textBoxIncrement").Text = "0.01";
            Call(sample, "buttonCalculate_Click", null, EventArgs.Empty);
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread2");
            var sheet = spread.ActiveSheet;
            Assert.Equal(14.13, (double)sheet.Cells[13, 0].Value, 9);
            double re = (double)sheet.Cells[13, 1].Value, im = (double)sheet.Cells[13, 2].Value;
            // Column E holds the magnitude of the row's value, and column D holds its text as
            // a+bi, possibly with exponents.
            Assert.Equal(Math.Sqrt(re * re + im * im), (double)sheet.Cells[13, 4].Value, 12);
            Assert.Matches(@"^-?\d\.\d+(E-\d+)?[+-]\d\.\d+(E-\d+)?i$", (string)sheet.Cells[13, 3].Value);

            // Choosing the highlighted row enables Goal Seek, and choosing a plain row disables it
            // again.
            Helpers.Click(spread, 13, 0);
            Assert.True(Helpers.Field<Button>(sample, "buttonGoalSeek").Enabled);
            Helpers.Click(spread, 12, 0);
            Assert.False(Helpers.Field<Button>(sample, "buttonGoalSeek").Enabled);

            // Filtering hides the rows that are not highlighted, so of the rows checked only row
            // 13 stays visible.
            Call(sample, "buttonFilterRootsOnly_Click", null, EventArgs.Empty);
            Assert.True(sheet.Rows[13].Visible);
            Assert.Equal(new bool[0], new[] { 1, 12, 14, 100, 500 }.Select(r => sheet.Rows[r].Visible).Where(v => v));
        }

        [Fact]
        public void ANewCalculateDisablesGoalSeekUntilAHighlightedRowIsChosenAgain()
        {
            var sample = Helpers.Open<ZetaCalculator>();
            var goalSeek = Helpers.Field<Button>(sample, "buttonGoalSeek");
            Helpers.Field<TextBox>(sample, "textBoxStart").Text = "14";
            Helpers.Field<TextBox>(sample, "textBoxIncrement").Text = "0.01";
            Helpers.Field<TextBox>(sample, "textBoxCount").Text = "20";
            Call(sample, "buttonCalculate_Click", null, EventArgs.Empty);
            Helpers.Click(Helpers.Field<FpSpread>(sample, "fpSpread2"), 13, 0);   // 14.13, highlighted
            Assert.True(goalSeek.Enabled);
            Helpers.Field<TextBox>(sample, "textBoxStart").Text = "30";
            // A new calculation disables Goal Seek without any new click on the grid.
            Call(sample, "buttonCalculate_Click", null, EventArgs.Empty);
            Assert.False(goalSeek.Enabled);
        }

        [Fact]
        public void TheZetaSeriesMeetsKnownValuesInBothForms()
        {
            var sample = Helpers.Open<ZetaCalculator>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread2");
            // With an increment of 0, the single value is taken at s = 2, where the sum is π²/6
            // and the imaginary part is zero.
            var two = Zeta(spread, "ZETA(2,0,1,0,20000)");
            Assert.Equal(Math.PI * Math.PI / 6, two.Re, 6);
            Assert.Equal(0, two.Im, 12);
            // At the first zero on the critical line more terms bring the sum nearer to zero.
            var root = Zeta(spread, "ZETA(0.5,14.134725,1,0,100000)");
            var coarse = Zeta(spread, "ZETA(0.5,14.134725,1,0,10000)");
            double Abs((double Re, double Im) z) => Math.Sqrt(z.Re * z.Re + z.Im * z.Im);
            Assert.True(Abs(root) < 1e-3 && Abs(root) < Abs(coarse));
            // At 20, away from a zero, the magnitude stays above 0.5.
            var off = Zeta(spread, "ZETA(0.5,20,1,0,100000)");
            Assert.True(Abs(off) > 0.5);

            Helpers.Field<CheckBox>(sample, "checkBoxFunctionInfo").Checked = true;
            Assert.Equal(two.Re, Zeta(spread, "ZETA(2,0,1,0,20000)").Re, 12);
            // Three points from 14 in steps of 0.5 give rows at 14, 14.5 and 15. Row 2 must
            // therefore match ZETA evaluated at 15 alone.
            var rows = spread.AsWorkbook().WorkbookSet.CalculationEngine.Evaluate("ZETA(0.5,14,3,0.5)", spread.AsWorkbook().ActiveSheet, new CellReference(0, 0)).GetValuesArray();
            Assert.Equal(Zeta(spread, "ZETA(0.5,15,1,0)").Re, ((IReadonlyPrimitiveValue)rows[2, 0]).GetNumber(null), 12);
        }

        [Fact]
        public void XLookUpOpensTheLookupWorkbook()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<XLookUp>(), "fpSpread1");
            Assert.Equal(new[] { "XLOOKUP", "XMATCH" }, spread.Sheets.Select(s => s.SheetName));
            Assert.Equal("XLOOKUP(E4,B4:B8,C4:C8,\"Not found\")", spread.Sheets[0].Cells["F4"].Formula);
            Assert.Equal("Lemon", spread.Sheets[1].Cells["E4"].Value);
        }

        [Fact]
        public void LetFunctionBuildsSixSheetsAndShowsTheSecondGridOnPerformance()
        {
            var sample = Helpers.Open<LetFunctionDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            Assert.Equal(new[] { "Basic Usage", "Custom Name", "Nested", "Simplify", "Aggregate", "Performance" }, spread.Sheets.Select(s => s.SheetName));
            Assert.Equal("LET(x,2,x+3)", spread.Sheets[0].Cells["C6"].Formula);
            var performance = spread.Sheets[5];
            Assert.Equal("state", performance.Cells["G1"].Value);
            Assert.Equal("Springfield", performance.Cells["E2"].Value);
            Assert.Equal("SORT(UNIQUE(Table1[state]))", performance.Cells["N2"].Formula);
            // The second grid sits in Panel2 of splitContainer3, which is collapsed except while
            // the Performance sheet is active.
            var split = Helpers.Field<SplitContainer>(sample, "splitContainer3");
            Assert.True(split.Panel2Collapsed);

            spread.ActiveSheetIndex = 5;
            Assert.False(split.Panel2Collapsed);
            Assert.Equal("Springfield", Helpers.Sheet(sample, "fpSpread2").Cells["E2"].Value);
            spread.ActiveSheetIndex = 0;
            Assert.True(split.Panel2Collapsed);
        }

        [Fact]
        public void TheAggregateChooserDrawsItsChosenItemAsText()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<LetFunctionDemo>(), "fpSpread1");
            spread.ActiveSheetIndex = 4;
            var drawn = Helpers.Painted(spread, 8, 2);   // C9 holds 1, the item data of "Average"
            // Writing the text "Average" must paint the same pixels as the item data 1, so the
            // chooser draws the item's text, not its stored data.
            spread.ActiveSheet.Cells["C9"].Value = "Average";
            Assert.Equal(Helpers.Painted(spread, 8, 2), drawn);
        }

        [Fact]
        public void QRCodeVisualizationDrawsTheTextOfItsCellAsACode()
        {
            var sample = Helpers.Open<QRCodeFunctionVisualization>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var sheet = spread.ActiveSheet;
            // A1's value is a visualization built from the text in B1. Changing B1 rebuilds it
            // with the new text, and its first parameter is L.
            var data = Assert.IsType<VisualizationData>(sheet.Cells["A1"].Value);
            Assert.Equal("https://www.sample-vendor.example/spread", ((IReadonlyPrimitiveValue)data.Value).GetText(null));

            sheet.Cells["B1"].Value = "other text";
            data = Assert.IsType<VisualizationData>(sheet.Cells["A1"].Value);
            Assert.Equal("other text", ((IReadonlyPrimitiveValue)data.Value).GetText(null));
            Assert.Equal("L", ((IReadonlyPrimitiveValue)data.Parameters[0]).GetText(null));

            // The control is drawn at 400 by 400 pixels. Samples are taken at every second pixel
            // over x 60 to 228 and y 40 to 208, which is 85 by 85, or 7225 samples.
            spread.Size = new Size(400, 400);
            using (var bitmap = new Bitmap(400, 400))
            {
                spread.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 400));
                int dark = 0;
                for (int x = 60; x < 230; x += 2)
                    for (int y = 40; y < 210; y += 2)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.2f) dark++;
                // Between 1000 and 6000 dark samples means a pattern was drawn, neither an empty
                // area nor a solid block.
                Assert.InRange(dark, 1000, 6000);
            }
        }
    }
}
