/*
 * Checks the worksheet feature samples: borders, cell styles and their gallery, drag fill, frozen
 * panes, hyperlinks, spans, protection, drag and drop, operation modes and row and column moving.
 * Most tests set a sample's private controls or fields, then run its private event handler with
 * Raise, as the control would, and read the grid afterwards. Others drive the grid itself through
 * shared helpers that click, drag or press keys at cell positions. Dialogs that a handler opens
 * are answered by a callback registered with WhenShown before the handler runs. Block turns a
 * range into a tuple, so one assertion compares a whole selection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Design;
using FarPoint.Win.Spread.Model;
using Spread.Worksheet.Features;
using Xunit;

namespace Spread.Tests
{
    public class WorksheetFeaturesTests
    {
        /// <summary>Runs one of a sample's own handlers, as its control would.</summary>
        private static void Raise(object sample, string handler, EventArgs e = null)
        {
            // Looks only at non-public instance methods; the sample is passed as sender.
            var method = sample.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            // With no args given, EventArgs.Empty is passed when the second parameter is exactly
            // EventArgs, and null otherwise, for handlers with a derived args type.
            method.Invoke(sample, new object[] { sample, e ?? (method.GetParameters()[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : null) });
        }

        /// <summary>
        /// Row, column, row count and column count, where -1 marks a whole row or column.
        /// </summary>
        private static (int, int, int, int) Block(CellRange range) => (range.Row, range.Column, range.RowCount, range.ColumnCount);

        [Fact]
        public void BordersSetButtonPutsTheChosenBorderOnTheSelection()
        {
            var sample = Helpers.Open<BordersDemo>();
            var sheet = Helpers.Sheet(sample, "spread");
            // Rows 40 and 41, columns 2 and 3: cell (41, 3) is inside and (42, 3) is just below
            // it.
            sheet.AddSelection(40, 2, 2, 2);
            Helpers.Field<ComboBox>(sample, "borderStyleComboBox").SelectedItem = ComplexBorderSideStyle.Dotted;
            Helpers.Field<ComboBox>(sample, "borderColorComboBox").SelectedItem = "Red";
            Raise(sample, "SetButton_Click");
            var border = (ComplexBorder)sheet.Cells[41, 3].Border;
            Assert.Equal(ComplexBorderSideStyle.Dotted, border.Top.Style);
            Assert.Equal(System.Drawing.Color.Red, border.Left.Color);
            Assert.Null(sheet.Cells[42, 3].Border);
        }

        [Fact]
        public void BorderEditorOutlinesTheSelectionInTheChosenLine()
        {
            var sample = Helpers.Open<BordersDemo>();
            var sheet = Helpers.Sheet(sample, "spread");
            sheet.AddSelection(40, 2, 2, 3);
            // Registered first because the handler itself opens the editor; the callback picks a
            // dashed blue line and accepts.
            Helpers.WhenShown<BorderEditor>(editor =>
            {
                Helpers.Field<ComboBox>(editor, "lineStyle").SelectedItem = ComplexBorderSideStyle.Dashed;
                Helpers.Field<ComboBox>(editor, "color").SelectedItem = "Blue";
                editor.AcceptButton.PerformClick();
            });
            Raise(sample, "SetBorderButton_Click");
            // The selection is rows 40 to 41 and columns 2 to 4, so the top-left corner gets left
            // and top edges but no right edge, which is an inner edge.
            var corner = (ComplexBorder)sheet.Cells[40, 2].Border;
            Assert.Equal(ComplexBorderSideStyle.Dashed, corner.Left.Style);
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), corner.Top.Color.ToArgb());
            Assert.Null(corner.Right);
            // Cell (41, 3) lies on the bottom row but not the top, so it gets only a bottom edge.
            var middle = (ComplexBorder)sheet.Cells[41, 3].Border;
            Assert.NotNull(middle.Bottom);
            Assert.Null(middle.Top);
        }

        [Fact]
        public void BordersClearBorderOnAWholeColumnClearsEveryRowOfIt()
        {
            var sample = Helpers.Open<BordersDemo>();
            var sheet = Helpers.Sheet(sample, "spread");
            Assert.NotNull(sheet.Cells[1, 1].Border);
            Assert.NotNull(sheet.Cells[1, 11].Border);   // the lower right cell of the style grid's first pair
            // A -1 row index and count select every row of column 1.
            sheet.AddSelection(-1, 1, -1, 1);
            Raise(sample, "ClearBorderButton_Click");
            Assert.Null(sheet.Cells[1, 1].Border);
            Assert.Null(sheet.Cells[11, 1].Border);
            // Column 2 lies outside the cleared column and keeps its border.
            Assert.NotNull(sheet.Cells[1, 2].Border);
        }

        [Fact]
        public void CellStylesGalleryClickAppliesThatStyleToTheSelection()
        {
            var sample = Helpers.Open<CellStyles>();
            var target = Helpers.Field<FpSpread>(sample, "fpSpread1");
            target.ActiveSheet.AddSelection(2, 2, 2, 1);
            // Gallery cell (1, 1) is the Bad style; the selection covers rows 2 and 3 of column 2,
            // so row 4 stays Normal.
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 1, 1, 0, 0, MouseButtons.Left, false, false));
            // Style names are read through the workbook view, not the sheet model.
            Assert.Equal("Bad", target.AsWorkbook().ActiveSheet.Cells[3, 2].Style.Name);
            Assert.Equal("Normal", target.AsWorkbook().ActiveSheet.Cells[4, 2].Style.Name);
            Assert.Equal("Applied style \"Bad\"", sample.Text);
        }

        [Fact]
        public void CellStylesHeaderCornerClickSelectsTheWholeSheetForTheStyle()
        {
            var sample = Helpers.Open<CellStyles>();
            var target = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var corner = new System.Drawing.Point(5, 5);
            // Pressing and releasing at (5, 5) clicks the header corner, which selects the whole
            // sheet.
            Helpers.Drag(target, corner, corner);
            Assert.Equal((-1, -1, -1, -1), Block(target.ActiveSheet.GetSelection(0)));
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 1, 1, 0, 0, MouseButtons.Left, false, false));
            Assert.Equal("Bad", target.AsWorkbook().ActiveSheet.Cells[40, 20].Style.Name);
        }

        [Fact]
        public void CellStylesWholeSheetStyleReachesCellsStyledBefore()
        {
            var sample = Helpers.Open<CellStyles>();
            var target = Helpers.Field<FpSpread>(sample, "fpSpread1");
            // Cells in rows 0 to 1 and columns 4 to 5 get a style first; a whole-sheet style from
            // gallery cell (1, 2) must then replace it.
            target.ActiveSheet.AddSelection(0, 4, 2, 2);
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 1, 1, 0, 0, MouseButtons.Left, false, false));
            target.ActiveSheet.ClearSelection();
            target.ActiveSheet.AddSelection(-1, -1, -1, -1);
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 1, 2, 0, 0, MouseButtons.Left, false, false));
            // Masking with 0xFFFFFF drops the alpha byte, so only red, green and blue are compared
            // with gallery cell (1, 2)'s colour.
            Assert.Equal(0xC6EFCE, target.ActiveSheet.Cells[1, 5].BackColor.ToArgb() & 0xFFFFFF);
        }

        [Fact]
        public void CellStylesSkipsHeaderAndFillerCellsAndFollowsTheStyleOfTheCellEntered()
        {
            var sample = Helpers.Open<CellStyles>();
            var target = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var gallery = Helpers.Field<FpSpread>(sample, "fpSpread2").ActiveSheet;
            target.ActiveSheet.AddSelection(0, 0, 1, 1);
            // Gallery cells (1, 4) and (7, 0) are meant to leave the target unchanged, so cell (0,
            // 0) stays Normal.
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 1, 4, 0, 0, MouseButtons.Left, false, false));
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 7, 0, 0, 0, MouseButtons.Left, false, false));
            Assert.Equal("Normal", target.AsWorkbook().ActiveSheet.Cells[0, 0].Style.Name);

            // Cell (0, 0) takes the style of gallery cell (9, 2); then leaving (5, 5) for (0, 0)
            // must move the gallery's active cell to that style.
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 9, 2, 0, 0, MouseButtons.Left, false, false));
            Raise(sample, "fpSpread1_LeaveCell", new LeaveCellEventArgs(target.ActiveSheet, 5, 5, 0, 0));
            Assert.Equal((9, 2), (gallery.ActiveRowIndex, gallery.ActiveColumnIndex));
        }

        [Fact]
        public void CellStylesNewStyleFillsTheFirstFreeCustomCell()
        {
            var sample = Helpers.Open<CellStyles>();
            var gallery = Helpers.Field<FpSpread>(sample, "fpSpread2");
            var dialog = new NewStyle();
            Helpers.Field<TextBox>(dialog, "styleNameTextBox").Text = "Mine";
            // The handler reads the dialog from the private newStyle field, so the test fills it
            // in first.
            typeof(CellStyles).GetField("newStyle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, dialog);
            // Row 15, the first custom cell, is hidden at height 0 until a style fills it.
            Assert.Equal(0, gallery.ActiveSheet.Rows[15].Height);
            Raise(sample, "NewStyle_OKdialog");
            Assert.Equal("Mine", gallery.ActiveSheet.Cells[15, 0].Text);
            Assert.Equal("Mine", gallery.AsWorkbook().ActiveSheet.Cells[15, 0].Style.Name);
            Assert.True(gallery.ActiveSheet.Rows[15].Height > 0);
            Assert.True(gallery.ActiveSheet.Cells[15, 0].BackColor.IsEmpty);
            Assert.Equal(System.Drawing.Color.Black, gallery.ActiveSheet.Cells[15, 1].BackColor);
            // The handler disposes the dialog once the style is added.
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void CellStylesFormatDialogGivesTheNewStyleItsFormat()
        {
            var sample = Helpers.Open<CellStyles>();
            var gallery = Helpers.Field<FpSpread>(sample, "fpSpread2");
            Helpers.WhenShown<FormatCells>(dialog =>
            {
                Helpers.Field<ComboBox>(dialog, "backColor").SelectedItem = "Gold";
                Helpers.Field<CheckBox>(dialog, "bold").Checked = true;
                Helpers.Field<ComboBox>(dialog, "numberFormat").Text = "0.00";
                dialog.AcceptButton.PerformClick();
            });
            Raise(sample, "NewStyle_OpenFormatDialog");
            var dialog2 = new NewStyle();
            Helpers.Field<TextBox>(dialog2, "styleNameTextBox").Text = "Golden";
            typeof(CellStyles).GetField("newStyle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, dialog2);
            Raise(sample, "NewStyle_OKdialog");
            Assert.Equal("Golden", gallery.AsWorkbook().ActiveSheet.Cells[15, 0].Style.Name);
            Assert.Equal(System.Drawing.Color.Gold.ToArgb(), gallery.ActiveSheet.Cells[15, 0].BackColor.ToArgb());
            Assert.True(gallery.ActiveSheet.Cells[15, 0].Font.Bold);
            Assert.Equal("0.00", gallery.AsWorkbook().Styles["Golden"].NumberFormat);

            // The scratch cell went back to Normal: a second new style takes none of the first one's format.
            var dialog3 = new NewStyle();
            Helpers.Field<TextBox>(dialog3, "styleNameTextBox").Text = "Plain";
            typeof(CellStyles).GetField("newStyle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, dialog3);
            Raise(sample, "NewStyle_OKdialog");
            // Cell (15, 0) is taken, so the next custom style fills (15, 1).
            Assert.Equal("Plain", gallery.AsWorkbook().ActiveSheet.Cells[15, 1].Style.Name);
            Assert.False(gallery.AsWorkbook().Styles["Plain"].Font.Bold);
            Assert.Equal("General", gallery.AsWorkbook().Styles["Plain"].NumberFormat);
        }

        [Fact]
        public void CellStylesFormatCellsNumberFormatShapesTheCellsText()
        {
            var sample = Helpers.Open<CellStyles>();
            var target = Helpers.Field<FpSpread>(sample, "fpSpread1").ActiveSheet;
            target.Cells[0, 0].Value = 0.256;
            FormatCells(sample, "0%");
            // 0.256 at 0% is 25.6%, drawn rounded as 26%.
            Assert.Equal("26%", target.Cells[0, 0].Text);
        }

        /// <summary>Gives the active cell of Cell Styles a number format through its Format Cells dialog.</summary>
        private static void FormatCells(CellStyles sample, string code)
        {
            // Registered before the menu handler, which opens the dialog on the active cell.
            Helpers.WhenShown<FormatCells>(dialog =>
            {
                Helpers.Field<ComboBox>(dialog, "numberFormat").Text = code;
                dialog.AcceptButton.PerformClick();
            });
            Raise(sample, "formatCellsToolStripMenuItem_Click");
        }

        [Fact]
        public void CellStylesACellFormattedAsDateTakesATypedDateAsADate()
        {
            var sample = Helpers.Open<CellStyles>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread1");
            FormatCells(sample, "mm/dd/yyyy");
            var date = new DateTime(2027, 1, 15);
            // Typed in the current culture's short form; the mm/dd/yyyy format then draws it as
            // 01/15/2027.
            DataValidationTests.Type(spread, spread.ActiveSheet, 0, 0, date.ToShortDateString());
            Assert.Equal(date, spread.ActiveSheet.Cells[0, 0].Value);
            Assert.Equal("01/15/2027", spread.ActiveSheet.Cells[0, 0].Text);
            // A number typed into the date-formatted cell stays a double.
            DataValidationTests.Type(spread, spread.ActiveSheet, 0, 0, "2.5");
            Assert.Equal(2.5, spread.ActiveSheet.Cells[0, 0].Value);
            spread.ActiveSheet.Cells[1, 0].Value = date;   // a date with no number format, as an opened workbook holds it
            DataValidationTests.Type(spread, spread.ActiveSheet, 1, 0, date.AddDays(1).ToShortDateString());
            // The cell with no number format still reads the typed text as a date.
            Assert.Equal(date.AddDays(1), spread.ActiveSheet.Cells[1, 0].Value);
        }

        [Fact]
        public void CellStylesAccentStyleTakesTheColourSchemesAccentAndNormalTakesItOff()
        {
            var sample = Helpers.Open<CellStyles>();
            var target = Helpers.Field<FpSpread>(sample, "fpSpread1");
            var cell = target.ActiveSheet.Cells[0, 0];
            // Gallery cell (1, 2) shows its style's colour; masking drops the alpha byte.
            Assert.Equal(0xC6EFCE, Helpers.Sheet(sample, "fpSpread2").Cells[1, 2].BackColor.ToArgb() & 0xFFFFFF);
            // Gallery cell (11, 0) gives the target the scheme's first accent.
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 11, 0, 0, 0, MouseButtons.Left, false, false));
            Assert.Equal(0x4472C4, cell.BackColor.ToArgb() & 0xFFFFFF);
            var scheme = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(scheme, "<a:clrScheme xmlns:a='http://schemas.openxmlformats.org/drawingml/2006/main'><a:accent1><a:srgbClr val='C00000'/></a:accent1></a:clrScheme>");
            // Loading a scheme whose first accent is C00000 recolours the cell, so the style
            // follows the theme rather than fixing a colour.
            target.AsWorkbook().Theme.ColorScheme.Load(scheme);
            Assert.Equal(0xC00000, cell.BackColor.ToArgb() & 0xFFFFFF);
            // Gallery cell (1, 0) is Normal, which leaves the cell with no back or fore colour of
            // its own.
            Raise(sample, "fpSpread2_CellClick", new CellClickEventArgs(null, 1, 0, 0, 0, MouseButtons.Left, false, false));
            Assert.True(cell.BackColor.IsEmpty);
            Assert.True(cell.ForeColor.IsEmpty);
        }

        [Fact]
        public void DragFillFillsTheSelectedBlockDownwards()
        {
            var sample = Helpers.Open<DragFillDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            spread.ActiveSheetIndex = 1;
            // Rows 12 and 13 of column 2 with a fill count of 2: the block is repeated, not
            // continued, so 1, 2 comes again from row 14.
            spread.ActiveSheet.AddSelection(12, 2, 2, 1);
            Helpers.Field<TextBox>(sample, "txtFillCount").Text = "2";
            Raise(sample, "BtnFill_Click");
            Assert.Equal(1, spread.ActiveSheet.Cells[14, 2].Value);
            Assert.Equal(2, spread.ActiveSheet.Cells[15, 2].Value);
            Assert.Equal(1, spread.ActiveSheet.Cells[16, 2].Value);
        }

        [Fact]
        public void DragFillCornerDragContinuesTheSeries()
        {
            var sample = Helpers.Open<DragFillDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.ActiveSheet;
            sheet.Cells[5, 3].Value = 10;
            sheet.Cells[6, 3].Value = 20;
            sheet.AddSelection(5, 3, 2, 1);
            var corner = Helpers.Bounds(spread, 6, 3);
            // Dragging from the bottom-right corner of (6, 3) down to row 8 continues the step of
            // 10: 30, 40.
            Helpers.Drag(spread, new System.Drawing.Point(corner.Right - 1, corner.Bottom - 1), Helpers.Center(Helpers.Bounds(spread, 8, 3)));
            Assert.Equal(30, sheet.Cells[7, 3].Value);
            Assert.Equal(40, sheet.Cells[8, 3].Value);
            // Row 9 lies past the drag and keeps its value.
            Assert.Equal(5, sheet.Cells[9, 3].Value);
            // The selection grows to take in the filled rows: four rows from row 5.
            Assert.Equal((5, 3, 4, 1), Block(sheet.GetSelection(0)));
        }

        [Fact]
        public void DragFillSeriesButtonContinuesNumbersAndCustomLists()
        {
            var sample = Helpers.Open<DragFillDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            spread.ActiveSheetIndex = 1;
            Helpers.Field<CheckBox>(sample, "checkBoxFillSeries").Checked = true;
            Helpers.Field<TextBox>(sample, "txtFillCount").Text = "1";
            // Series mode with a count of 1 and a two-row block adds two cells, continuing the
            // numbers by their step.
            spread.ActiveSheet.AddSelection(15, 2, 2, 1);
            Raise(sample, "BtnFill_Click");
            Assert.Equal(6, spread.ActiveSheet.Cells[17, 2].Value);
            Assert.Equal(7, spread.ActiveSheet.Cells[18, 2].Value);
            spread.ActiveSheet.ClearSelection();
            // A three-cell block from row 20 of column 5 is continued by a word list: rows 23 and
            // 25 take the next items.
            spread.ActiveSheet.AddSelection(20, 5, 3, 1);
            Raise(sample, "BtnFill_Click");
            Assert.Equal("Mars", spread.ActiveSheet.Cells[23, 5].Value);
            Assert.Equal("Saturn", spread.ActiveSheet.Cells[25, 5].Value);
        }

        /// <summary>Drag Fill with its DateTime sample data chosen: the sample's grid.</summary>
        private static FpSpread DateSample()
        {
            var sample = Helpers.Open<DragFillDemo>();
            Helpers.Field<ComboBox>(sample, "comboSampleData").SelectedIndex = 3;   // DateTime
            return Helpers.Field<FpSpread>(sample, "fpSpread");
        }

        [Fact]
        public void ADateSampleCellEditsFromItsDrawnDate()
        {
            var spread = DateSample();
            var sheet = spread.ActiveSheet;
            sheet.SetActiveCell(6, 3);
            Helpers.Key(spread, Keys.F2);
            // The cell holds a number, read as an OLE Automation date; the editor opened by F2
            // must show that same date as text.
            Assert.Equal(DateTime.FromOADate(Convert.ToDouble(sheet.Cells[6, 3].Value)), DateTime.Parse(spread.Controls.OfType<TextBox>().Single().Text));
        }

        [Fact]
        public void DragFillSeriesGoesOnThroughTypedDates()
        {
            var spread = DateSample();
            var sheet = spread.ActiveSheet;
            // Typed as short dates: 1 January to 15 March 2027 is a step of 73 days.
            DataValidationTests.Type(spread, sheet, 9, 3, new DateTime(2027, 1, 1).ToShortDateString());
            DataValidationTests.Type(spread, sheet, 10, 3, new DateTime(2027, 3, 15).ToShortDateString());
            sheet.AddSelection(9, 3, 2, 1);
            var corner = Helpers.Bounds(spread, 10, 3);
            Helpers.Drag(spread, new System.Drawing.Point(corner.Right - 1, corner.Bottom - 1), Helpers.Center(Helpers.Bounds(spread, 12, 3)));
            // 15 March plus 73 days is 27 May, and 27 May plus 73 is 8 August.
            Assert.Equal(new DateTime(2027, 5, 27), sheet.Cells[11, 3].Value);
            Assert.Equal(new DateTime(2027, 8, 8), sheet.Cells[12, 3].Value);
            // The drawn text of the filled cell parses back to its value, so it is drawn as a
            // date.
            Assert.Equal(DateTime.Parse(sheet.Cells[12, 3].Text), sheet.Cells[12, 3].Value);
        }

        [Fact]
        public void DragFillSeriesGoesOnThroughMonthNames()
        {
            var sample = Helpers.Open<DragFillDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            spread.ActiveSheetIndex = 1;
            var sheet = spread.ActiveSheet;
            Helpers.Field<CheckBox>(sample, "checkBoxFillSeries").Checked = true;
            Helpers.Field<TextBox>(sample, "txtFillCount").Text = "2";
            // Six month abbreviations in rows 12 to 17 with a count of 2 fill rows 18 to 29: Jul
            // in row 18, Dec in 23, then Jan in 24 wraps round.
            sheet.AddSelection(12, 8, 6, 1);
            Raise(sample, "BtnFill_Click");
            Assert.Equal("Jul", sheet.Cells[18, 8].Value);
            Assert.Equal("Dec", sheet.Cells[23, 8].Value);
            Assert.Equal("Jan", sheet.Cells[24, 8].Value);
            // A full month name keeps its long form: November goes on to December, then January in
            // row 14.
            sheet.Cells[12, 9].Value = "November";
            sheet.ClearSelection();
            sheet.AddSelection(12, 9, 1, 1);
            Raise(sample, "BtnFill_Click");
            Assert.Equal("January", sheet.Cells[14, 9].Value);
        }

        [Fact]
        public void FrozenRowColSetButtonFreezesTheCountsGiven()
        {
            var sample = Helpers.Open<FrozenRowColDemo>();
            var sheet = Helpers.Sheet(sample, "spread");
            Assert.Equal("Date", sheet.Cells[2, 0].Value);
            Helpers.Field<NumericUpDown>(sample, "freezeRowUpDown").Value = 5;
            Helpers.Field<NumericUpDown>(sample, "trailingColumnUpDown").Value = 2;
            Raise(sample, "SetButton_Click");
            // Only frozen rows and trailing columns were set; the trailing row count and the
            // frozen column count stay at 1.
            Assert.Equal((5, 1, 1, 2), (sheet.FrozenRowCount, sheet.FrozenTrailingRowCount, sheet.FrozenColumnCount, sheet.FrozenTrailingColumnCount));
        }

        [Fact]
        public void HyperlinkCellsBuildsBothSheets()
        {
            var sample = Helpers.Open<HyperlinkCells>();
            var book = Helpers.Field<FpSpread>(sample, "fpSpread").AsWorkbook();
            var basic = book.Worksheets[0];
            Assert.Equal("Basic Usage", basic.Name);
            Assert.Equal("goto Formulas!C6", basic.Cells["B5"].Text);
            Assert.Equal("exampleTitle", basic.Cells["B4"].Style.Name);
            // The span that starts at (13, 1) covers two rows.
            Assert.Equal(2, Helpers.Sheet(sample).GetSpanCell(13, 1).RowCount);
            Assert.Equal("Formulas", book.Worksheets[1].Name);
            Assert.Equal("HYPERLINK(\"#'Basic Usage'!B5\",\"goto Basic Usage!B5\")", book.Worksheets[1].Cells["C6"].Formula);
        }

        [Fact]
        public void HyperlinkEditedOnACellIsFollowedByAClick()
        {
            var sample = Helpers.Open<HyperlinkCells>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.Sheets[0];
            sheet.SetActiveCell(2, 7);
            Helpers.WhenShown<HyperlinkForm>(form =>
            {
                // The target names a location in the workbook; the click on the cell must follow
                // it to cell C6 of Formulas.
                Helpers.Field<TextBox>(form, "target").Text = "FormulaExample1";
                Helpers.Field<TextBox>(form, "text").Text = "to the example";
                form.AcceptButton.PerformClick();
            });
            Raise(sample, "InsertHyperlinkToolStripMenuItemClick");
            Assert.Equal("to the example", sheet.Cells[2, 7].Text);
            Helpers.Click(spread, 2, 7);
            Assert.Equal("Formulas", spread.ActiveSheet.SheetName);
            Assert.Equal((5, 2), (spread.ActiveSheet.ActiveRowIndex, spread.ActiveSheet.ActiveColumnIndex));
        }

        [Fact]
        public void HyperlinkCellsCtrlKOpensTheEditHyperlinkDialogOnTheActiveCell()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<HyperlinkCells>(), "fpSpread");
            spread.ActiveSheetIndex = 1;
            spread.ActiveSheet.SetActiveCell(9, 2);
            string target = null;
            // The callback only reads the target text the dialog opens with; an in-workbook target
            // shows with a leading #.
            Helpers.WhenShown<HyperlinkForm>(form => target = Helpers.Field<TextBox>(form, "target").Text);
            Helpers.Key(spread, Keys.Control | Keys.K);
            Assert.Equal("#FormulaExample1", target);
        }

        [Fact]
        public void HyperlinkCellsTableAndFormulaLinksLeadToTheirCells()
        {
            var sample = Helpers.Open<HyperlinkCells>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            Helpers.Click(spread, 4, 5);
            // The link in (4, 5) selects rows 3 and 4 of column 1.
            Assert.Equal((3, 1, 2, 1), Block(spread.ActiveSheet.GetSelection(0)));
            spread.ActiveSheetIndex = 1;
            Helpers.Click(spread, 5, 2);
            Assert.Equal("Basic Usage", spread.ActiveSheet.SheetName);
            // The formula link in C6 leads to B5 of Basic Usage: row 4, column 1.
            Assert.Equal((4, 1), (spread.ActiveSheet.ActiveRowIndex, spread.ActiveSheet.ActiveColumnIndex));
        }

        [Fact]
        public void MergeAndSpanAddsAndRemovesASpanOnTheSelection()
        {
            var sample = Helpers.Open<MergeAndSpanDemo>();
            var sheet = Helpers.Sheet(sample, "fpSpread1");
            Assert.Equal("Name", sheet.ColumnHeader.Cells[0, 1].Value);
            // Rows 3 and 4, columns 1 and 2: any cell of the span, such as (4, 2), returns it.
            sheet.AddSelection(3, 1, 2, 2);
            Raise(sample, "_bSpan_Click");
            Assert.Equal(2, sheet.GetSpanCell(4, 2).ColumnCount);
            Raise(sample, "_bURemoveSpan_Click");
            Assert.Null(sheet.GetSpanCell(4, 2));
        }

        [Fact]
        public void MergeAndSpanLeavesAOneCellSelectionUnspanned()
        {
            var sample = Helpers.Open<MergeAndSpanDemo>();
            var sheet = Helpers.Sheet(sample, "fpSpread1");
            sheet.AddSelection(3, 1, 1, 1);
            Raise(sample, "_bSpan_Click");
            Assert.Null(sheet.GetSpanCell(3, 1));
        }

        [Fact]
        public void ProtectionUnprotectsWithTheRightPassword()
        {
            var sample = Helpers.Open<ProtectionDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "spread");
            Assert.True(spread.Sheets[0].Cells[0, 0].Locked);
            Assert.False(spread.Sheets[0].Cells[3, 0].Locked);
            // The sheet is protected with a password, and the same password is typed into the box
            // before unprotecting.
            spread.SetProtect(true, "pw");
            Helpers.Field<TextBox>(sample, "textBoxPassword").Text = "pw";
            Raise(sample, "unprotectButton_Click");
            Assert.False(spread.Sheets[0].Protect);
            Assert.True(Helpers.Field<Button>(sample, "protectButton").Enabled);
        }

        [Fact]
        public void ProtectionHeaderInsertAddsAnUnlockedRow()
        {
            var sample = Helpers.Open<ProtectionDemo>();
            var sheet = Helpers.Sheet(sample, "spread");
            // Set as a right-click on row header 1 would leave them before the insert menu item
            // runs.
            typeof(ProtectionDemo).GetField("isRowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, true);
            typeof(ProtectionDemo).GetField("row", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, 1);
            Raise(sample, "HeaderInsertItem_Click");
            // One row is inserted at row 1, so the count grows by one and Joe moves from row 1
            // down to row 2.
            Assert.Equal(201, sheet.RowCount);
            Assert.Null(sheet.Cells[1, 0].Value);
            Assert.Equal("Joe", sheet.Cells[2, 0].Value);
            Assert.False(sheet.Cells[1, 0].Locked);
        }

        [Fact]
        public void ProtectionHiddenSheetHasNoTabAndUnHideBringsItBack()
        {
            var sample = Helpers.Open<ProtectionDemo>();
            var spread = Helpers.Field<FpSpread>(sample, "spread");
            var menu = typeof(ProtectionDemo).GetMethod("SheetTabMenu_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            // A point in the sheet tab strip at the bottom, over the first tab.
            var firstTab = new System.Drawing.Point(10, spread.Height - 5);
            menu.Invoke(sample, new object[] { Helpers.Field<ToolStripMenuItem>(sample, "hideItem"), EventArgs.Empty });
            Assert.Equal("ExtraSheet", spread.ActiveSheet.SheetName);
            // With sheet 0 hidden and given no tab, the first tab is sheet 1.
            Helpers.Drag(spread, firstTab, firstTab);
            Assert.Equal(1, spread.ActiveSheetIndex);
            menu.Invoke(sample, new object[] { Helpers.Field<ToolStripMenuItem>(sample, "unHideItem"), EventArgs.Empty });
            Helpers.Drag(spread, firstTab, firstTab);
            Assert.Equal(0, spread.ActiveSheetIndex);
        }

        [Fact]
        public void DragDropCopiesTheSourceSelectionToTheDropBlock()
        {
            var sample = Helpers.Open<DragDropDemo>();
            var source = Helpers.Sheet(sample, "spreadSource");
            var destination = Helpers.Sheet(sample, "spreadDestination");
            Assert.Equal("ALFKI", source.Cells[0, 0].Value);
            source.AddSelection(0, 0, 2, 2);
            // Mouse up on the source reports the selection's size in the text box.
            Raise(sample, "SpreadSource_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal("RowCount[2],ColumnCount[2]", Helpers.Field<TextBox>(sample, "countTextBox").Text);
            destination.AddSelection(3, 1, 2, 2);
            // Set as a drag over the destination would leave it, so the drop lands at (3, 1).
            typeof(DragDropDemo).GetField("_currentSelection", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, new CellRange(3, 1, 1, 1));
            Raise(sample, "SpreadDestination_DragDrop", null);
            Assert.Equal("ALFKI", destination.Cells[3, 1].Value);
            // The 2 by 2 block from (0, 0) lands at (3, 1) to (4, 2), and the source selection is
            // cleared.
            Assert.Equal(source.Cells[1, 1].Text, destination.Cells[4, 2].Text);
            Assert.Empty(source.GetSelections());
        }

        [Fact]
        public void DragDropPictureIsTakenWithDroppingOff()
        {
            var sample = Helpers.Open<DragDropDemo>();
            using (var image = sample.GetImage(60, 40))
                Assert.Equal(new System.Drawing.Size(60, 40), image.Size);
            // Between drags the destination accepts no drops.
            Assert.False(Helpers.Field<FpSpread>(sample, "spreadDestination").AllowDrop);
        }

        [Fact]
        public void OperationModesOptionsSetTheModeAndLockTheOtherOptionsPastReadOnly()
        {
            var sample = Helpers.Open<OperationModesDemo>();
            var control = Helpers.Sheet(sample, "spreadControl");
            var main = Helpers.Sheet(sample, "spreadMain");
            Assert.Equal("ALFKI", main.Cells[0, 0].Value);
            // The ButtonClicked handler reads the option from the control sheet's cell named in
            // the args, here (1, 0).
            control.Cells[1, 0].Value = (int)OperationMode.ReadOnly;
            Raise(sample, "SpreadControl_ButtonClicked", new EditorNotifyEventArgs(control, null, 1, 0));
            Assert.Equal(OperationMode.ReadOnly, main.OperationMode);
            // Cell (7, 0) is unlocked in ReadOnly mode and locked again in RowMode.
            Assert.False(control.Cells[7, 0].Locked);
            control.Cells[1, 0].Value = (int)OperationMode.RowMode;
            Raise(sample, "SpreadControl_ButtonClicked", new EditorNotifyEventArgs(control, null, 1, 0));
            Assert.True(control.Cells[7, 0].Locked);
        }

        [Fact]
        public void OperationModesNoneClearsTheOtherBlockOptions()
        {
            var sample = Helpers.Open<OperationModesDemo>();
            var control = Helpers.Sheet(sample, "spreadControl");
            control.Cells[1, 1].Value = true;
            Raise(sample, "SpreadControl_ButtonClicked", new EditorNotifyEventArgs(control, null, 1, 1));
            Assert.Equal(SelectionBlockOptions.None, Helpers.Field<FpSpread>(sample, "spreadMain").SelectionBlockOptions);
            // Choosing None sets cell (3, 1) back to false.
            Assert.Equal(false, control.Cells[3, 1].Value);
        }

        [Fact]
        public void OperationModesSingleAndRowSelectionActInTheGrid()
        {
            var sample = Helpers.Open<OperationModesDemo>();
            var control = Helpers.Sheet(sample, "spreadControl");
            var spread = Helpers.Field<FpSpread>(sample, "spreadMain");
            control.Cells[7, 0].Value = (int)SelectionPolicy.Single;
            Raise(sample, "SpreadControl_ButtonClicked", new EditorNotifyEventArgs(control, null, 7, 0));
            // Dragging from (2, 1) to (4, 3) under the Single policy still selects only the cell
            // pressed.
            Helpers.Drag(spread, Helpers.Center(Helpers.Bounds(spread, 2, 1)), Helpers.Center(Helpers.Bounds(spread, 4, 3)));
            Assert.Equal((2, 1, 1, 1), Block(spread.ActiveSheet.GetSelection(0)));
            control.Cells[7, 1].Value = (int)SelectionUnit.Row;
            Raise(sample, "SpreadControl_ButtonClicked", new EditorNotifyEventArgs(control, null, 7, 1));
            Helpers.Click(spread, 5, 2);
            // With Row as the unit, a click selects all of row 5, so its column and column count
            // are -1.
            Assert.Equal((5, -1, 1, -1), Block(spread.ActiveSheet.GetSelection(0)));
        }

        [Fact]
        public void OperationModesHeaderClickSelectsOnlyTheLinesTheBlockOptionsAllow()
        {
            var sample = Helpers.Open<OperationModesDemo>();
            var control = Helpers.Sheet(sample, "spreadControl");
            var spread = Helpers.Field<FpSpread>(sample, "spreadMain");
            control.Cells[3, 1].Value = false;
            Raise(sample, "SpreadControl_ButtonClicked", new EditorNotifyEventArgs(control, null, 3, 1));
            // Cell (3, 1) set to false leaves a row header click selecting nothing, while a column
            // header click still selects column 2.
            var rowHeader = new System.Drawing.Point(5, Helpers.Center(Helpers.Bounds(spread, 5, 0)).Y);
            Helpers.Drag(spread, rowHeader, rowHeader);
            Assert.Empty(spread.ActiveSheet.GetSelections());
            var columnHeader = new System.Drawing.Point(Helpers.Center(Helpers.Bounds(spread, 0, 2)).X, 5);
            Helpers.Drag(spread, columnHeader, columnHeader);
            Assert.Equal((-1, 2, -1, 1), Block(spread.ActiveSheet.GetSelection(0)));
        }

        [Fact]
        public void RowColMovingLetsAColumnBeDraggedOntoAnotherOnceAllowed()
        {
            var sample = Helpers.Open<RowColMoving>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.ActiveSheet;
            Assert.Equal("City", sheet.Columns[6].Label);
            object city = sheet.Cells[0, 6].Value;
            Helpers.Field<CheckBox>(sample, "chkAllowColMove").Checked = true;
            Assert.True(spread.AllowColumnMove);
            // The header press aims 3 pixels into column 6, after an assumed 40-pixel row header;
            // the release at x 43 falls on column 0.
            float x = 40;
            for (int c = 0; c < 6; c++) x += sheet.GetColumnWidth(c);
            foreach (var (name, at) in new[] { ("OnMouseDown", (int)x + 3), ("OnMouseUp", 43) })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(spread, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at, 5, 0) });
            Assert.Equal("City", sheet.Columns[0].Label);
            Assert.Equal(city, sheet.Cells[0, 0].Value);
            // City moves to column 0 and the columns before it shift right, so ID is now column 1.
            Assert.Equal("ID", sheet.Columns[1].Label);
        }

        [Fact]
        public void RowColMovingMovesTheSelectedColumnsTogetherOnlyWithMultipleOn()
        {
            var sample = Helpers.Open<RowColMoving>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var sheet = spread.ActiveSheet;
            string[] labels = { sheet.Columns[1].Label, sheet.Columns[2].Label, sheet.Columns[3].Label };
            System.Drawing.Point Header(int column) => new System.Drawing.Point(Helpers.Center(Helpers.Bounds(spread, 0, column)).X, 5);
            Helpers.Field<CheckBox>(sample, "chkAllowMultiColumnMove").Checked = true;
            // Selects columns 1 and 2 by their headers; with column moving still off, the next
            // drag moves nothing.
            Helpers.Drag(spread, Header(1), Header(2));
            Assert.Equal((-1, 1, -1, 2), Block(sheet.GetSelection(0)));
            Helpers.Drag(spread, Header(2), Header(3));
            Assert.Equal(labels, new[] { sheet.Columns[1].Label, sheet.Columns[2].Label, sheet.Columns[3].Label });
            Helpers.Field<CheckBox>(sample, "chkAllowColMove").Checked = true;
            Helpers.Drag(spread, Header(1), Header(2));
            // With both options on, columns 1 and 2 move together past column 3, giving labels 2,
            // 0, 1, and the selection follows to columns 2 and 3.
            Helpers.Drag(spread, Header(2), Header(3));
            Assert.Equal((labels[2], labels[0], labels[1]), (sheet.Columns[1].Label, sheet.Columns[2].Label, sheet.Columns[3].Label));
            Assert.Equal((-1, 2, -1, 2), Block(sheet.GetSelection(0)));

            Helpers.Field<CheckBox>(sample, "chkAllowMultiColumnMove").Checked = false;
            // With multiple moving off, only column 3 moves to 1: labels 2, 0, 1 become 1, 2, 0.
            Helpers.Drag(spread, Header(3), Header(1));
            Assert.Equal((labels[1], labels[2], labels[0]), (sheet.Columns[1].Label, sheet.Columns[2].Label, sheet.Columns[3].Label));
        }
    }
}
