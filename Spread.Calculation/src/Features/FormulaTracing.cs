/*
 * Loads an embedded workbook into the main grid, seeds a 9x9 block of digits, and wires menu
 * commands that draw dependent or precedent arrows for the active cell or clear them. The report
 * command reads the active cell's direct and transitive dependents and precedents through the
 * workbook API and writes them as tables into the second grid. That second grid sits in a
 * collapsed side panel that the report command expands and the hide command collapses again. Both
 * grids are reached through two views of the same sheet: SheetView for text, spans and sizes, and
 * IWorksheet for styles and row heights.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using GrapeCity.Spreadsheet;
using Spread.Common.Features.Sample;
using Spread.Calculation.Properties;

namespace Spread.Calculation.Features
{
	public partial class FormulaTracing : BaseSampleControl
	{

		#region Constructors

		/// <summary>
		/// Lays out the controls, then reads the embedded workbook from memory, fills in puzzle
		/// digits, sizes columns and sets up calculation so each F9 press recalculates once.
		/// </summary>
		public FormulaTracing()
		{
			InitializeComponent();
            using(var inputStream = new MemoryStream(Resources.SudokuSolver))
            {
                fpSpread1.OpenExcel(inputStream);

                // Keeps long cell text clipped to its own cell instead of spilling into
                // neighbouring empty cells.
                fpSpread1.AllowCellOverflow = false;

                IWorkbook workbook = fpSpread1.AsWorkbook();
                IWorksheet worksheet = workbook.ActiveSheet;
                IWorksheet sheet = worksheet;
                var startRow = 4;
                var startCol = 1;

                // Entries that are never assigned stay null, so only the listed positions receive
                // digits.
                object[,] values = new object[9, 9];

                values[0, 0] = 3;
                values[0, 2] = 2;
                values[0, 4] = 7;
                values[0, 6] = 5;
                values[0, 8] = 4;
                values[2, 2] = 6;
                values[2, 3] = 2;
                values[2, 4] = 5;
                values[2, 5] = 4;
                values[3, 1] = 9;
                values[3, 6] = 6;
                values[4, 2] = 8;
                values[4, 3] = 9;
                values[4, 4] = 6;
                values[4, 5] = 5;
                values[4, 6] = 1;
                values[5, 2] = 5;
                values[5, 7] = 2;
                values[6, 3] = 1;
                values[6, 4] = 9;
                values[6, 5] = 7;
                values[6, 6] = 8;
                values[8, 0] = 5;
                values[8, 2] = 7;
                values[8, 4] = 8;
                values[8, 6] = 2;
                values[8, 8] = 6;
                // One call writes the whole array as a block whose top-left corner is row index 4,
                // column index 1.
                sheet.SetValue(startRow, startCol, values);                
                // Column ranges are inclusive, so this call sizes nine columns, indexes 0 through
                // 8.
                AutoFitColumn(0, 8);
                AutoFitColumn(22, 22);
                AutoFitColumn(30, 30);
                AutoFitColumn(39, 39);
                AutoFitColumn(48, 48);
                AutoFitColumn(52, 52);
                // Removes sheet protection so the user can select and edit cells freely.
                worksheet.Unprotect(null);
                // Iterative calculation lets circular references evaluate, and with at most one
                // iteration, each recalculation advances them a single step.
                workbook.WorkbookSet.CalculationEngine.Iterative = true;
                workbook.WorkbookSet.CalculationEngine.MaximumIterations = 1;
                // The action is registered under a name, and the next line maps F9 to that name,
                // but only while the grid has focus.
                fpSpread1.GetActionMap().Put("Recalculate", new RecalculateAction());
                fpSpread1.GetInputMap(InputMapMode.WhenFocused).Put(new Keystroke(Keys.F9, Keys.None), "Recalculate");
            }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Makes every column from column to column2 inclusive visible and sets its width to the
		/// preferred width, truncated to an integer.
		/// </summary>
		private void AutoFitColumn(int column, int column2)
		{
			SheetView sheetView = fpSpread1.ActiveSheet;
			for (var i = column; i <= column2; i++)
			{
				sheetView.SetColumnVisible(i, true);
				sheetView.SetColumnWidth(i, (int)sheetView.GetPreferredColumnWidth(i, true, true, true));
			}
		}

		#endregion

		#region Private Event Handlers
		/// <summary>
		/// Opens a chosen workbook in place of the current one and turns off protection on every
		/// sheet so arrows and edits work on any sheet.
		/// </summary>
		private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var ofd = new OpenFileDialog();
			ofd.Filter = "Excel Spreadsheet (*.xlsx;*.xlsm;*.xls)|*.xlsx;*.xlsm;*.xls|All Files (*.*)|*.*";
			ofd.FilterIndex = 0;
			ofd.Title = "Open Spreadsheet";
			if (DialogResult.OK == ofd.ShowDialog())
			{
				fpSpread1.OpenExcel(ofd.FileName);
				foreach (SheetView sheetView in fpSpread1.Sheets)
				{
					sheetView.Protect = false;
				}
			}
		}

		private void ShowDependentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Draws arrows from the active cell of the active sheet to the cells whose formulas
			// refer to it.
			fpSpread1.ShowDependents(fpSpread1.ActiveSheetIndex, fpSpread1.ActiveSheet.ActiveRowIndex, fpSpread1.ActiveSheet.ActiveColumnIndex);
		}

		private void ShowPrecedentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			fpSpread1.ShowPrecedents(fpSpread1.ActiveSheetIndex, fpSpread1.ActiveSheet.ActiveRowIndex, fpSpread1.ActiveSheet.ActiveColumnIndex);
		}

		private void RemoveArrowsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Every sheet is cleared, since arrows may have been drawn on sheets other than the
			// one now active.
			for (var i = 0; i < fpSpread1.Sheets.Count; i++)
			{
				fpSpread1.HideDependents(i);
				fpSpread1.HidePrecedents(i);
			}
		}

		/// <summary>
		/// Builds a report for the active cell: a title, its formula, then tables of direct
		/// dependents and direct precedents, plus tables for all dependents and all precedents when
		/// those have more areas.
		/// </summary>
		private void GenerateReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var workbook = fpSpread1.AsWorkbook();
			IWorksheet sheet = fpSpread2.AsWorkbook().ActiveSheet;
			IRange range = workbook.ActiveSheet.Cells[fpSpread1.ActiveSheet.ActiveRowIndex, fpSpread1.ActiveSheet.ActiveColumnIndex];
			// Cells without a formula have nothing to trace, so the user is told and the report
			// pane stays as it was.
			if (!range.HasFormula.Value)
			{
				MessageBox.Show("You must select a cell containing a formula to analyze first!");
				return;
			}
			IAreas directDependents = range.DirectDependents.Areas;
			IAreas directPrecedents = range.DirectPrecedents.Areas;
			IAreas allDependents = range.Dependents.Areas;
			IAreas allPrecedents = range.Precedents.Areas;
			var sheetView = fpSpread2.ActiveSheet;
			// Clears the previous report, then allows an unbounded row count so sections can be
			// written without resizing; the count is trimmed at the end.
			sheetView.Reset();
			sheetView.RowCount = int.MaxValue;
			sheetView.Cells[0, 0].Text = "Tracing Formula in cell " + range.Address(false, false, ReferenceStyle.A1, false, range) + ":";
			sheet.Cells[0, 0].ApplyStyle(BuiltInStyle.Accent6_60);
			sheet.Cells[0, 0].ApplyStyle(BuiltInStyle.Title);
			sheet.Rows[0].AutoFit(true, true);
			// Array formulas are shown through FormulaArray, other formulas through Formula.
			sheetView.Cells[1, 0].Text = range.HasArray ? range.FormulaArray : range.Formula;
			sheetView.Cells[1, 0].ColumnSpan = 2;
			sheet.Cells[1, 0].Style.VerticalAlignment = VerticalAlignment.Top;
			sheet.Cells[1, 0].Style.WrapText = true;
			// Row height is set after wrapping is turned on so a long formula fits on several
			// lines.
			sheetView.SetRowHeight(1, sheetView.GetPreferredCellSize(1, 0).Height);
			sheet.Cells[1, 0].ApplyStyle(BuiltInStyle.Accent6_20);
			sheet.Cells[1, 0].ApplyStyle(BuiltInStyle.Calculation);
			int row = 3;
			sheetView.Cells[row, 0].Text = "Direct Dependents";
			sheetView.Cells[row, 0].Note = "Direct Depedents are cells which directly reference the target cell.";
			sheetView.Cells[row, 0].ColumnSpan = 2;
			sheet.Cells[row, 0].ApplyStyle(BuiltInStyle.Accent6_40);
			sheet.Cells[row, 0].ApplyStyle(BuiltInStyle.Title);
			// Section headers reuse the title row's height, which was autofitted above.
			sheet.Rows[row].RowHeight = sheet.Rows[0].RowHeight;
			row++;
			// offset marks the table's header row, and its entries start at offset + 1.
			var offset = row;
			sheetView.Cells[row, 0].Text = "Cell";
			sheetView.Cells[row, 1].Text = "Formula/Value";
			row++;
			for (var i = 0; i < directDependents.Count; i++)
			{
				sheetView.Cells[row, 0].Text = directDependents[i].Address(false, false, ReferenceStyle.A1, false, directDependents[i]);
				// Each area shows its formula if it has one, otherwise its displayed text.
				sheetView.Cells[row, 1].Text = directDependents[i].HasFormula.Value ? directDependents[i].HasArray ? directDependents[i].FormulaArray : directDependents[i].Formula : directDependents[i].Text;
				row++;
			}
			// The table spans the header and the entries; with two dependents, offset is 4,
			// entries fill rows 5 and 6, row ends at 7, and the table covers 3 rows.
			sheetView.AddTable(offset, 0, row - offset, 2);
			for (var i = 0; i < directDependents.Count; i++)
			{
				// Only formula cells get the calculation style, wrapping and a refit height; plain
				// values keep the table's look.
				if (directDependents[i].HasFormula.Value)
				{
					sheet.Cells[offset + 1 + i, 1].ApplyStyle(BuiltInStyle.Calculation);
					sheet.Cells[offset + 1 + i, 1].Style.WrapText = true;
					sheetView.SetRowHeight(offset + 1 + i, sheetView.GetPreferredCellSize(offset + 1 + i, 1).Height);
				}
			}
			// Skipping two rows leaves two blank rows between sections, so with row at 7 the next
			// title lands on row 9.
			row += 2;
			sheetView.Cells[row, 0].Text = "Direct Precedents";
			sheetView.Cells[row, 0].Note = "Direct Precedents are cells which are directly referenced in the target cell formula.";
			sheetView.Cells[row, 0].ColumnSpan = 2;
			sheet.Cells[row, 0].ApplyStyle(BuiltInStyle.Accent6_40);
			sheet.Cells[row, 0].ApplyStyle(BuiltInStyle.Title);
			sheet.Rows[row].RowHeight = sheet.Rows[0].RowHeight;
			row++;
			offset = row;
			sheetView.Cells[row, 0].Text = "Cell";
			sheetView.Cells[row, 1].Text = "Formula/Value";
			row++;
			for (var i = 0; i < directPrecedents.Count; i++)
			{
				sheetView.Cells[row, 0].Text = directPrecedents[i].Address(false, false, ReferenceStyle.A1, false, directPrecedents[i]);
				sheetView.Cells[row, 1].Text = directPrecedents[i].HasFormula.Value ? directPrecedents[i].HasArray ? directPrecedents[i].FormulaArray : directPrecedents[i].Formula : directPrecedents[i].Text;
				row++;
			}
			sheetView.AddTable(offset, 0, row - offset, 2);
			for (var i = 0; i < directPrecedents.Count; i++)
			{
				if (directPrecedents[i].HasFormula.Value)
				{
					sheet.Cells[offset + 1 + i, 1].ApplyStyle(BuiltInStyle.Calculation);
					sheet.Cells[offset + 1 + i, 1].Style.WrapText = true;
					sheetView.SetRowHeight(offset + 1 + i, sheetView.GetPreferredCellSize(offset + 1 + i, 1).Height);
				}
			}
			// The comparison counts areas, not cells, so the transitive table is written only when
			// it adds areas beyond the direct list.
			if (allDependents.Count > directDependents.Count)
			{
				row += 2;
				sheetView.Cells[row, 0].Text = "All Dependents";
				sheetView.Cells[row, 0].Note = "Depedents are cells which directly reference the target cell, and all cells which directly reference those cells, and so on.";
				sheetView.Cells[row, 0].ColumnSpan = 2;
				sheet.Cells[row, 0].ApplyStyle(BuiltInStyle.Accent6_40);
				sheet.Cells[row, 0].ApplyStyle(BuiltInStyle.Title);
				sheet.Rows[row].RowHeight = sheet.Rows[0].RowHeight;
				row++;
				offset = row;
				sheetView.Cells[row, 0].Text = "Cell";
				sheetView.Cells[row, 1].Text = "Formula/Value";
				row++;
				for (var i = 0; i < allDependents.Count; i++)
				{
					sheetView.Cells[row, 0].Text = allDependents[i].Address(false, false, ReferenceStyle.A1, false, allDependents[i]);
					sheetView.Cells[row, 1].Text = allDependents[i].HasFormula.Value ? allDependents[i].HasArray ? allDependents[i].FormulaArray : allDependents[i].Formula : allDependents[i].Text;
					row++;
				}
				sheetView.AddTable(offset, 0, row - offset, 2);
				for (var i = 0; i < allDependents.Count; i++)
				{
					if (allDependents[i].HasFormula.Value)
					{
						sheet.Cells[offset + 1 + i, 1].ApplyStyle(BuiltInStyle.Calculation);
						sheet.Cells[offset + 1 + i, 1].Style.WrapText = true;
						sheetView.SetRowHeight(offset + 1 + i, sheetView.GetPreferredCellSize(offset + 1 + i, 1).Height);
					}
				}
			}
			if (allPrecedents.Count > directPrecedents.Count)
			{
				row += 2;
				sheetView.Cells[row, 0].Text = "All Precedents";
				sheetView.Cells[row, 0].Note = "Precedents are cells which are directly referenced in the target cell formula, and all cells which are directly referenced in those cell formulas, and so on.";
				sheetView.Cells[row, 0].ColumnSpan = 2;
				sheet.Cells[row, 0].ApplyStyle(BuiltInStyle.Accent6_40);
				sheet.Cells[row, 0].ApplyStyle(BuiltInStyle.Title);
				sheet.Rows[row].RowHeight = sheet.Rows[0].RowHeight;
				row++;
				offset = row;
				sheetView.Cells[row, 0].Text = "Cell";
				sheetView.Cells[row, 1].Text = "Formula/Value";
				row++;
				for (var i = 0; i < allPrecedents.Count; i++)
				{
					sheetView.Cells[row, 0].Text = allPrecedents[i].Address(false, false, ReferenceStyle.A1, false, allPrecedents[i]);
					sheetView.Cells[row, 1].Text = allPrecedents[i].HasFormula.Value ? allPrecedents[i].HasArray ? allPrecedents[i].FormulaArray : allPrecedents[i].Formula : allPrecedents[i].Text;
					row++;
				}
				sheetView.AddTable(offset, 0, row - offset, 2);
				for (var i = 0; i < allPrecedents.Count; i++)
				{
					if (allPrecedents[i].HasFormula.Value)
					{
						sheet.Cells[offset + 1 + i, 1].ApplyStyle(BuiltInStyle.Calculation);
						sheet.Cells[offset + 1 + i, 1].Style.WrapText = true;
						sheetView.SetRowHeight(offset + 1 + i, sheetView.GetPreferredCellSize(offset + 1 + i, 1).Height);
					}
				}
			}
			// Trims the temporary huge row count to the last row holding data, plus one.
			sheet.RowCount = sheetView.GetLastNonEmptyRow(NonEmptyItemFlag.Data) + 1;

			sheetView.SetColumnWidth(1, 500);
			// Limits the report to the two columns written above, with the second widened for
			// formulas.
			sheetView.ColumnCount = 2;
			// Shows the panel and the grid, and makes the hide command available.
			splitContainer3.Panel2Collapsed = false;
			fpSpread2.Visible = true;
			hideReportPaneToolStripMenuItem.Visible = true;
		}

		/// <summary>
		/// Collapses the report panel and hides its own menu item; the report contents stay until
		/// the next report resets them.
		/// </summary>
		private void hideReportPaneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			splitContainer3.Panel2Collapsed = true;
			hideReportPaneToolStripMenuItem.Visible = false;
		}

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link as visited so it changes colour, then opens the template page through
            // the shell in the default browser.
            this.linkLabel1.LinkVisited = true;

            System.Diagnostics.Process.Start(new ProcessStartInfo { FileName = "https://templates.office.com/en-us/Sudoku-puzzle-solver-TM10080972", UseShellExecute = true });
        }
        #endregion
    }
}
