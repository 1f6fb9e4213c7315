/*
 * Builds a Spread demo control whose workbook shows the LET formula function across six
 * worksheets: basic usage, custom names, nested scopes, simplified formulas, an aggregate table
 * and a performance comparison. The constructor creates the layout, then calls one setup method
 * per sheet in a fixed order. The first method enables LET in the calculation engine and registers
 * the named styles that the later sheets look up by name. The sheet order sets the index that the
 * active-sheet handler tests to reveal a second spreadsheet and a Recalculate menu. The
 * Recalculate menu times the same city-count formula with and without LET. One name box and one
 * formula box are shared between the two spreadsheets and follow whichever one has focus.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.UndoRedo;
using GrapeCity.Spreadsheet;
using GrapeCity.CalcEngine;

using Spread.Common.Features.Sample;




namespace Spread.Calculation.Features
{
    /// <summary>
    /// Demo control. The left spreadsheet holds all six sheets, and the right spreadsheet holds
    /// only a copy of the performance sheet written without LET.
    /// </summary>
    public class LetFunctionDemo : BaseSampleControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the single Recalculate item. It is shown only while the performance sheet is
        /// active.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip;
        /// <summary>
        /// Splits a top strip for the name box and formula box from the area below that holds the
        /// spreadsheets.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Shared by both spreadsheets. The Enter handlers detach it and attach it to whichever
        /// spreadsheet takes focus.
        /// </summary>
        private FarPoint.Win.Spread.NameBox nameBox;
        private FarPoint.Win.Spread.FpSpread fpSpread1;
        private FarPoint.Win.Spread.SheetView fpSpread1Sheet1;
        private System.Windows.Forms.Panel panel;
        private FarPoint.Win.Spread.FormulaTextBox formulaTextBox;
        /// <summary>
        /// Panel1 holds the LET spreadsheet and Panel2 holds the non-LET copy. Panel2 stays
        /// collapsed except on the performance sheet.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer3;
        private FarPoint.Win.Spread.FpSpread fpSpread2;
        private FarPoint.Win.Spread.SheetView fpSpread2Sheet1;
        private FarPoint.Win.Spread.SheetView fpSpread1_Sheet1;
        private FarPoint.Win.Spread.SheetView fpSpread2_Sheet1;
        private ToolStripMenuItem recalculateToolStripMenuItem;

        /// <summary>
        /// The setup calls must stay in this order. InitializeBasicUsage adds the "title",
        /// "formulaLabel" and other styles that later sheets read through styles["..."]. Each later
        /// call appends a sheet, so Performance ends up at index 5.
        /// </summary>
        public LetFunctionDemo()
        {
            InitializeComponent();
            this.Name = "Let Function";

            // Intializing spread.
            this.fpSpread1.Features.RichClipboard = true;
            this.fpSpread1.Features.ExcelCompatibleKeyboardShortcuts = true;
            this.fpSpread1.AllowCellOverflow = true;
            InitializeBasicUsage();
            InitializeCustomName();
            InitializeNested();
            InitializeSimplify();
            InitializeAggregate();
            InitializePerformance();
            // Shrinks the top strip to 21 pixels, the Panel1MinSize set in InitializeComponent,
            // down from the designer's 25.
            this.splitContainer1.SplitterDistance = 21;
        }

        /// <summary>
        /// Renames the default first sheet and enables LET for this workbook set. Every example
        /// pairs a FORMULATEXT cell, which displays the formula, with the result cell it points at.
        /// </summary>
        private void InitializeBasicUsage()
        {
            // Initialize dot net spread as the first tab.
            IWorksheet sheet1 = this.fpSpread1.AsWorkbook().Worksheets[0];
            sheet1.Name = "Basic Usage";
            // Without this flag the LET formulas on every sheet of this workbook set would not
            // evaluate. The comparison spreadsheet sets the same flag separately at its own setup.
            sheet1.Workbook.WorkbookSet.CalculationEngine.CalcFeatures = CalcFeatures.LetFunction;

            // Add style.
            IStyle titleStyle = sheet1.Workbook.Styles.Add("title", null);
            titleStyle.IncludeFont = true;
            titleStyle.Font.Size = 14;
            titleStyle.Font.Bold = true;
            IStyle formulaLabelStyle = sheet1.Workbook.Styles.Add("formulaLabel", null);
            formulaLabelStyle.Interior.Color = GrapeCity.Spreadsheet.Color.FromArgb(255, 242, 204);
            formulaLabelStyle.IncludePatterns = true;
            IStyle resultLabelStyle = sheet1.Workbook.Styles.Add("resultLabel", null);
            resultLabelStyle.Interior.Color = GrapeCity.Spreadsheet.Color.FromArgb(226, 240, 217);
            resultLabelStyle.IncludePatterns = true;
            IStyle exampleTitleStyle = sheet1.Workbook.Styles.Add("exampleTitle", null);
            exampleTitleStyle.Font.Bold = true;
            exampleTitleStyle.IncludeFont = true;
            IStyle formulaExampleStyle = sheet1.Workbook.Styles.Add("formulaExample", null);
            formulaExampleStyle.Font.Color = GrapeCity.Spreadsheet.Color.FromArgb(192, 0, 0);
            formulaExampleStyle.IncludePatterns = true;

            // Set default.
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Name = "Calibri";
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Size = 11;

            // Basic Usage bock.
            sheet1.Cells["B2"].Text = "LET basic usage";
            sheet1.Cells["B2"].Style = titleStyle;

            // Sample pair variable.
            sheet1.Cells["B4"].Text = "Sample pair variable";
            sheet1.Cells["B4"].Style = exampleTitleStyle;

            sheet1.Cells["B5"].Text = "Formula";
            sheet1.Cells["B5"].Style = formulaLabelStyle;
            // FORMULATEXT shows the text of C6's formula, so the reader sees the formula next to
            // its result.
            sheet1.Cells["C5"].Formula = "FORMULATEXT(C6)";
            sheet1.Cells["C5"].Style = formulaExampleStyle;

            sheet1.Cells["B6"].Text = "Result";
            sheet1.Cells["B6"].Style = resultLabelStyle;
            // Binds x to 2 and returns x+3, which is 5.
            sheet1.Cells["C6"].Formula = "LET(x,2,x+3)";

            // Multiple pair variables.
            sheet1.Cells["B8"].Text = "Multiple pair variables";
            sheet1.Cells["B8"].Style = exampleTitleStyle;

            sheet1.Cells["B9"].Text = "Formula";
            sheet1.Cells["B9"].Style = formulaLabelStyle;
            sheet1.Cells["C9"].Formula = "FORMULATEXT(C10)";
            sheet1.Cells["C9"].Style = formulaExampleStyle;

            sheet1.Cells["B10"].Text = "Result";
            sheet1.Cells["B10"].Style = resultLabelStyle;
            // The sum 1+2+3 and the product 1*2*3 are both 6, so the comparison yields TRUE.
            sheet1.Cells["C10"].Formula = "LET(x,1,y,2,z,3,x+y+z=x*y*z)";

            // Invoked formula
            sheet1.Cells["B12"].Text = "Invoked formula";
            sheet1.Cells["B12"].Style = exampleTitleStyle;

            sheet1.Cells["B13"].Text = "Formula";
            sheet1.Cells["B13"].Style = formulaLabelStyle;
            sheet1.Cells["C13"].Formula = "FORMULATEXT(C14)";
            sheet1.Cells["C13"].Style = formulaExampleStyle;

            sheet1.Cells["B14"].Text = "Result";
            sheet1.Cells["B14"].Style = resultLabelStyle;
            // Names can be passed into other functions. SUM(1,2) gives 3.
            sheet1.Cells["C14"].Formula = "LET(x,1,y,2,SUM(x,y))";

            // Dynamic Array
            sheet1.Cells["B16"].Text = "Dynamic Array";
            sheet1.Cells["B16"].Style = exampleTitleStyle;

            sheet1.Cells["B17"].Text = "Formula";
            sheet1.Cells["B17"].Style = formulaLabelStyle;
            sheet1.Cells["C17"].Formula = "FORMULATEXT(C19)";
            sheet1.Cells["C17"].Style = formulaExampleStyle;

            sheet1.Cells["B18"].Text = "Range";
            sheet1.Cells["B18"].Style = formulaLabelStyle;
            sheet1.Cells["C18"].Value = 1;
            sheet1.Cells["D18"].Value = 2;
            sheet1.Cells["E18"].Value = 3;

            sheet1.Cells["B19"].Text = "Result";
            sheet1.Cells["B19"].Style = resultLabelStyle;
            // Formula2 enters a dynamic-array formula. OFFSET by 0 rows and 0 columns returns
            // C18:E18, so the values 1, 2, 3 spill across C19:E19.
            sheet1.Cells["C19"].Formula2 = "LET(rows,0,cols,0,OFFSET(C18:E18,rows,cols))";

            // Default cell.
            sheet1.Cells["C6"].Activate();
        }
        /// <summary>
        /// Shows how lookup works when a LET name and a sheet-level custom name collide. The name
        /// "user" is defined once here and read by three formulas.
        /// </summary>
        private void InitializeCustomName()
        {
            // Initialize a new sheet
            IWorksheet sheet1 = this.fpSpread1.AsWorkbook().Worksheets.Add("Custom Name");
            IStyles styles = sheet1.Workbook.Styles;

            // Set default.
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Name = "Calibri";
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Size = 11;

            // LET Local Variable And Named Formulas.
            sheet1.Cells["B2"].Text = "LET local variable & custom name";
            sheet1.Cells["B2"].Style = styles["title"];

            // Named Formula.
            sheet1.Cells["B3"].Text = "This sheet includes a custom name \"user\" which is assigned the value \"Michael\"";
            // The value is a quoted string literal, so the name evaluates to text rather than a
            // reference.
            sheet1.Names.Add("user", "\"Michael\"");

            sheet1.Cells["B4"].Text = "Formula";
            sheet1.Cells["B4"].Style = styles["formulaLabel"];
            sheet1.Cells["C4"].Formula = "FORMULATEXT(C5)";
            sheet1.Cells["C4"].Style = styles["formulaExample"];

            sheet1.Cells["B5"].Text = "Result";
            sheet1.Cells["B5"].Style = styles["resultLabel"];
            sheet1.Cells["C5"].Formula2 = "user";

            // Named Formula and Local Variable.
            sheet1.Cells["B7"].Text = "Always use let local variable first.";
            sheet1.Cells["B7"].Style = styles["exampleTitle"];

            sheet1.Cells["B8"].Text = "Formula";
            sheet1.Cells["B8"].Style = styles["formulaLabel"];
            sheet1.Cells["C8"].Formula = "FORMULATEXT(C9)";
            sheet1.Cells["C8"].Style = styles["formulaExample"];

            sheet1.Cells["B9"].Text = "Result";
            sheet1.Cells["B9"].Style = styles["resultLabel"];
            // The local binding shadows the custom name, so the result uses "Ivy".
            sheet1.Cells["C9"].Formula2 = "LET(user,\"Ivy\",\"The actual user is: \"&user)";

            // Named Formula and Local Variable with a same name.
            sheet1.Cells["B11"].Text = "Use custom name if not available in local variable.";
            sheet1.Cells["B11"].Style = styles["exampleTitle"];

            sheet1.Cells["B12"].Text = "Formula";
            sheet1.Cells["B12"].Style = styles["formulaLabel"];
            sheet1.Cells["C12"].Formula = "FORMULATEXT(C13)";
            sheet1.Cells["C12"].Style = styles["formulaExample"];

            sheet1.Cells["B13"].Text = "Result";
            sheet1.Cells["B13"].Style = styles["resultLabel"];
            // The value argument is evaluated before the local name exists. The inner user
            // therefore reads the custom name ("Michael"), and the result uses that value.
            sheet1.Cells["C13"].Formula2 = "LET(user,user,\"The actual user is: \"&user)";

            // Default cell.
            sheet1.Cells["C5"].Activate();
        }
        /// <summary>
        /// Shows scope resolution for LET nested inside LET, where the inner binding of var hides
        /// the outer one.
        /// </summary>
        private void InitializeNested()
        {
            // Initialize a new sheet
            IWorksheet sheet1 = this.fpSpread1.AsWorkbook().Worksheets.Add("Nested");
            IStyles styles = sheet1.Workbook.Styles;

            // Set default.
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Name = "Calibri";
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Size = 11;

            // LET Scope.
            sheet1.Cells["B2"].Text = "LET nested";
            sheet1.Cells["B2"].Style = styles["title"];

            // Scope of the Current:
            sheet1.Cells["B4"].Text = "Always use the current scope variable.";
            sheet1.Cells["B4"].Style = styles["exampleTitle"];

            sheet1.Cells["B5"].Text = "Formula";
            sheet1.Cells["B5"].Style = styles["formulaLabel"];
            sheet1.Cells["C5"].Formula = "FORMULATEXT(C6)";
            sheet1.Cells["C5"].Style = styles["formulaExample"];

            sheet1.Cells["B6"].Text = "Result";
            sheet1.Cells["B6"].Style = styles["resultLabel"];
            // The inner LET rebinds var, so the result is "Second Scope".
            sheet1.Cells["C6"].Formula = "LET(var,\"First Scope\",LET(var,\"Second Scope\",var))";

            // Outer Scope:
            sheet1.Cells["B8"].Text = "Use the top scope variable if the variable is not found in the current scope.";
            sheet1.Cells["B8"].Style = styles["exampleTitle"];

            sheet1.Cells["B9"].Text = "Formula";
            sheet1.Cells["B9"].Style = styles["formulaLabel"];
            sheet1.Cells["C9"].Formula = "FORMULATEXT(C10)";
            sheet1.Cells["C9"].Style = styles["formulaExample"];

            sheet1.Cells["B10"].Text = "Result";
            sheet1.Cells["B10"].Style = styles["resultLabel"];
            // The inner value expression var resolves to the outer binding, giving "First
            // Scope[from the second scope]".
            sheet1.Cells["C10"].Formula = "LET(var,\"First Scope\",LET(var,var,var&\"[from the second scope]\"))";

            // Default cell.
            sheet1.Cells["C6"].Activate();
        }
        /// <summary>
        /// Builds two longer examples in which LET names an intermediate result once and reuses it:
        /// a filtered table and a weekday list.
        /// </summary>
        private void InitializeSimplify()
        {
            // Initialize a new sheet
            IWorksheet sheet1 = this.fpSpread1.AsWorkbook().Worksheets.Add("Simplify");
            IStyles styles = sheet1.Workbook.Styles;

            // Set default.
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Name = "Calibri";
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Size = 11;

            // LET Simplify
            sheet1.Cells["B2"].Text = "LET simplifies complex formulas";
            sheet1.Cells["B2"].Style = styles["title"];

            // Example 1: Filter the DaTa.
            sheet1.Cells["B4"].Text = "Filter the data to show one person";
            sheet1.Cells["B4"].Style = styles["exampleTitle"];

            sheet1.Cells["B5"].Text = "Formula";
            sheet1.Cells["B5"].Style = styles["formulaLabel"];
            sheet1.Cells["C5"].Formula = "FORMULATEXT(H8)";
            sheet1.Cells["C5"].Style = styles["formulaExample"];

            // SetValue takes zero-based row and column, so (5,1) writes the header into B6:E6. The
            // data follows at (6,1), which is B7:E13.
            sheet1.SetValue(5, 1, new string[,]
            {
                { "Rep", "Region", "Product", "Profit" }
            });
            // Creates the "ColumnTitle" style based on the built-in Headings style. It is reused
            // by name at B18:B19.
            sheet1.Cells["B6:E6"].Style = styles.Add("ColumnTitle", styles[BuiltInStyle.Headings].Name);
            sheet1.SetValue(6, 1, new string[,]
            {
                { "Amy", "East", "Apple", "1.33" },
                { "Fred", "South", "Banana", "0.99" },
                { "Amy", "West", "Mango", "1.85" },
                { "Fred", "North", "", "0.82" },
                { "Fred", "West", "Banana", "1.25" },
                { "Amy", "East", "Apple", "0.72" },
                { "Fred", "North", "Mango", "0.54" }
            });
            // Row 9, column 3 is D10, the Product cell of the fourth data row. It is written as ""
            // above and nulled here so ISBLANK in H8 sees a true blank.
            sheet1.Cells[9, 3].Value = null; // The value itemm is set to show a blank.

            sheet1.Cells["G7"].Text = "Rep";
            sheet1.Cells["G7"].Style = styles["formulaLabel"];
            sheet1.Cells["H7"].Text = "Fred";
            
            sheet1.Cells["G8"].Text = "Result";
            sheet1.Cells["G8"].Style = styles["resultLabel"];
            // With H7 = "Fred", FILTER keeps the four rows whose Rep is Fred and spills them from
            // H8. ISBLANK works element by element, so the blank Product in that filtered block is
            // replaced by " - ".
            sheet1.Cells["H8"].Formula2 = "LET(filterCriteria,H7,filteredRange,FILTER(B7:E13,B7:B13=filterCriteria),IF(ISBLANK(filteredRange),\" - \",filteredRange))";

            // Example 2: Generate Dates.
            sheet1.Cells["B16"].Text = "Generate all weekday dates between May 1, 2020 and May 15, 2020";
            sheet1.Cells["B16"].Style = styles["exampleTitle"];

            sheet1.Cells["B17"].Text = "Formula";
            sheet1.Cells["B17"].Style = styles["formulaLabel"];
            sheet1.Cells["C17"].Formula = "FORMULATEXT(H18)";
            sheet1.Cells["C17"].Style = styles["formulaExample"];

            sheet1.Cells["B18"].Text = "Start";
            sheet1.Cells["C18"].Text = "01-May-20";
            sheet1.Cells["B19"].Text = "End";
            sheet1.Cells["B18:B19"].Style = styles["ColumnTitle"];
            sheet1.Cells["C19"].Text = "15-May-20";
            // Copies C19's number format onto C18 so both endpoints display the same way.
            sheet1.Cells["C18"].NumberFormat = sheet1.Cells["C19"].NumberFormat;

            sheet1.Cells["G18"].Text = "Result";
            sheet1.Cells["G18"].Style = styles["resultLabel"];
            // SEQUENCE yields C19-C18+1 consecutive day serials starting at C18. WEEKDAY with type
            // 2 numbers Monday as 1 through Sunday as 7, so <6 keeps only Monday to Friday.
            sheet1.Cells["H18"].Formula2 = "LET(dates,SEQUENCE(C19-C18+1,1,C18,1),FILTER(dates,WEEKDAY(dates,2)<6))";

            sheet1.Columns[2].ColumnWidth = 75;
            // Formats the range the weekday spill is expected to cover so it shows dates rather
            // than serial numbers.
            sheet1.Cells["H18:H28"].NumberFormat = sheet1.Cells["C19"].NumberFormat;
            sheet1.Columns["H:H"].AutoFit(true, true);

            // Default cell.
            sheet1.Cells["H8"].Activate();
        }
        /// <summary>
        /// Builds a table of salaries plus a dropdown that picks which aggregate LET passes to
        /// SUBTOTAL.
        /// </summary>
        private void InitializeAggregate()
        {
            // Initialize a new sheet
            IWorksheet sheet1 = this.fpSpread1.AsWorkbook().Worksheets.Add("Aggregate");
            IStyles styles = sheet1.Workbook.Styles;
            
            // Set default.
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Name = "Calibri";
            sheet1.Cells[0, 0, sheet1.RowCount - 1, sheet1.ColumnCount - 1].Font.Size = 11;

            // Let With Aggregate Functions.
            sheet1.Cells["B2"].Text = "Support Engineer Employment Length";
            sheet1.Cells["B2"].Style = styles["title"];

            sheet1.SetValue(2, 1, new string[,]
            {
                { "Support Engineer", "Start Date", "Time with Company", "Salary" }
            });
            sheet1.SetValue(3, 1, new string[,]
            {
                { "Bob", "5/25/2014", "5+ years", "2790" },
                { "Jim", "7/20/2019", "1-4 years", "2216" },
                { "Kevin", "3/1/2017", "1-4 years", "2498" },
                { "Sarah", "7/14/2020", "< 1 year", "1989" }
            });
            // Overwrites the Salary column E4:E7, written as text just above, with integers so
            // SUBTOTAL has numbers to aggregate.
            sheet1.SetValue(3, 4, new int[,] 
            { 
                { 2790 }, { 2216 }, { 2498 }, { 1989 }
            });
            // Turns B3:E7, header included, into Table2. D9 can then use the structured reference
            // Table2[Salary].
            sheet1.Cells["B3:E7"].CreateTable(true, "Table2", "TableStyleMedium7");

            sheet1.Cells["B9"].Text = "Salary Calculations";
            ComboBoxCellType mathChooser = new ComboBoxCellType();
            // With EditorValue set to ItemData, the cell stores the item data string rather than
            // the shown text. Min maps to 5, Max to 4 and Average to 1, which are SUBTOTAL's
            // function numbers for MIN, MAX and AVERAGE.
            mathChooser.EditorValue = FarPoint.Win.Spread.CellType.EditorValue.ItemData;
            mathChooser.Items = new string[] { "Min", "Max", "Average" };
            mathChooser.ItemData = new string[] { "5", "4", "1" };
            mathChooser.DropDownWhenStartEditing = true;
            mathChooser.StopEditingAfterDropDownItemSelected = true;
            // Row 8, column 2 is C9, the cell read by D9's formula. The combo is set through the
            // classic sheet API because the cell type lives there.
            this.fpSpread1.Sheets["Aggregate"].Cells[8, 2].CellType = mathChooser;
            // Starts C9 at 1, so D9 first shows the average salary.
            sheet1.Cells["C9"].Value = 1;
            sheet1.Cells["D9"].Formula = "LET(data,Table2[Salary],aggregate,C9,SUBTOTAL(aggregate,data))";

            sheet1.Cells["B10"].Text = "Formula";
            sheet1.Cells["B10"].Style = styles["formulaLabel"];
            sheet1.Cells["C10"].Formula = "FORMULATEXT(D9)";
            sheet1.Cells["C10"].Style = styles["formulaExample"];

            sheet1.Columns[2].ColumnWidth = 70;

            // Default cell.
            sheet1.Cells["D9"].Activate();
        }
        /// <summary>
        /// Loads the same CSV text into both spreadsheets and builds matching tables. It then fills
        /// column O with a per-state city-count label: LET in the left spreadsheet and repeated
        /// subexpressions in the right one.
        /// </summary>
        private void InitializePerformance()
        {
            // Initialize a new sheet
            IWorksheet sheet1 = this.fpSpread1.AsWorkbook().Worksheets.Add("Performance");
            this.fpSpread1.Sheets["Performance"].TitleInfo.Text = "Using LET Function - Click Recalculate to compare performance (see formula in cell O2)";
            this.fpSpread1.Sheets["Performance"].TitleInfo.Visible = true;
            // 501 rows hold a header line plus 500 data lines from the template text.
            this.fpSpread1.Sheets["Performance"].RowCount = 501;
            MemoryStream st = new MemoryStream();
            st.Write(Encoding.ASCII.GetBytes(ExcelTemplates.us_500), 0, ExcelTemplates.us_500.Length);
            st.Seek(0, SeekOrigin.Begin);
            // Rows are split on "\r", columns on ",", and "\"" quotes fields. IncludeHeaders.None
            // puts the first text line in row 1, and CreateTable(true) then treats it as the
            // header.
            this.fpSpread1.Sheets["Performance"].LoadTextFile(st, TextFileFlags.None, IncludeHeaders.None, "\r", ",", "\"");
            sheet1.Cells["A1:L501"].CreateTable(true, "Table1");
            sheet1.Columns[12].ColumnWidth = 4;
            // Spills the sorted distinct states down column N from N2.
            sheet1.Cells["N2"].Formula2 = "SORT(UNIQUE(Table1[state]))";
            // Evaluates the same expression once, anchored at N2 (row 1, column 13), to learn how
            // many rows that spill takes. The cast assumes a primitive result.
            IReadonlyPrimitiveValue numberOfRows = (IReadonlyPrimitiveValue)sheet1.Workbook.WorkbookSet.CalculationEngine.Evaluate("ROWS(SORT(UNIQUE(Table1[state])))", sheet1, new CellReference(1, 13));
            int rows = (int)numberOfRows.GetNumber(null);
            // Fills O2 down to row index rows, one row per spilled state; for example, rows = 50
            // fills O2:O51. $N2 keeps column N fixed but lets the row follow, so each row counts
            // cities for its own state, and LET computes that count once per cell.
            sheet1.Cells[1, 14, rows, 14].Formula2 = "LET(cities,ROWS(UNIQUE(FILTER(Table1[city],Table1[state]=$N2,\"\"))),IF(cities<10,\"Less than 10.\",IF(cities<20,\"Between 10 and 19.\",IF(cities<30,\"Between 20 and 29\",\"30 or more.\"))))";
            // Adds a viewport and scrolls it to column index 13 (N), so the results sit in view
            // beside the table.
            this.fpSpread1.AddViewport(5, -1, 0);
            this.fpSpread1.SetViewportLeftColumn(5, 1, 13);
            sheet1.Cells[1, 14].Activate();

            this.fpSpread2.AllowCellOverflow = true;
            IWorksheet sheet2 = this.fpSpread2.AsWorkbook().Worksheets[0];
            // The second spreadsheet has its own workbook set, so LET must be enabled on its
            // engine as well.
            sheet2.Workbook.WorkbookSet.CalculationEngine.CalcFeatures = CalcFeatures.LetFunction;
            sheet2.Name = "Performance";
            this.fpSpread2.Sheets["Performance"].TitleInfo.Text = "Not using LET Function: see formula in cell O2";
            this.fpSpread2.Sheets["Performance"].TitleInfo.Visible = true;
            this.fpSpread2.Sheets["Performance"].RowCount = 501;
            // Builds a fresh stream for the second load from the same text, so both tables hold
            // identical data.
            st = new MemoryStream();
            st.Write(Encoding.ASCII.GetBytes(ExcelTemplates.us_500), 0, ExcelTemplates.us_500.Length);
            st.Seek(0, SeekOrigin.Begin);
            this.fpSpread2.Sheets["Performance"].LoadTextFile(st, TextFileFlags.None, IncludeHeaders.None, "\r", ",", "\"");
            sheet2.Cells["A1:L501"].CreateTable(true, "Table1");
            sheet2.Columns[12].ColumnWidth = 4;
            sheet2.Cells["N2"].Formula2 = "SORT(UNIQUE(Table1[state]))";
            // Reuses rows from the left sheet, which is valid because both tables come from the
            // same text. The FILTER/UNIQUE/ROWS chain is repeated in each IF test, up to three
            // evaluations per cell, which is what the timing compares.
            sheet2.Cells[1, 14, rows, 14].Formula2 = "IF(ROWS(UNIQUE(FILTER(Table1[city],Table1[state]=$N2,\"\")))<10,\"Less than 10.\",IF(ROWS(UNIQUE(FILTER(Table1[city],Table1[state]=$N2,\"\")))<20,\"Between 10 and 19.\",IF(ROWS(UNIQUE(FILTER(Table1[city],Table1[state]=$N2,\"\")))<30,\"Between 20 and 29\",\"30 or more.\")))";

            this.fpSpread2.AddViewport(-1, 0);
            this.fpSpread2.SetViewportLeftColumn(1, 13);

            // Activates O2 on the left sheet so the formula box shows the LET formula first.
            sheet1.Cells[1, 14].Activate();

            st.Dispose();
        }

        #region Event
        /// <summary>
        /// Detaches first so the shared boxes never stay bound to both spreadsheets, then binds
        /// them to the comparison spreadsheet.
        /// </summary>
        private void Spread2Enter(object sender, System.EventArgs e)
        {
            this.nameBox.Detach ();
            this.formulaTextBox.Detach ();
            this.nameBox.Attach(this.fpSpread2);
            this.formulaTextBox.Attach(this.fpSpread2);
        }
        /// <summary>
        /// Mirror of Spread2Enter that rebinds the shared boxes to the main spreadsheet when it
        /// takes focus.
        /// </summary>
        private void Spread1Enter(object sender, System.EventArgs e)
        {
            this.nameBox.Detach ();
            this.formulaTextBox.Detach ();
            this.nameBox.Attach(this.fpSpread1);
            this.formulaTextBox.Attach(this.fpSpread1);
        }
        private void Spread1ActiveSheetChanged(object sender, EventArgs e)
        {
            // Index 5 is the Performance sheet, given the order of the setup calls in the
            // constructor. Only there are the comparison panel and the Recalculate menu shown.
            if (this.fpSpread1.ActiveSheetIndex == 5)
            {
                // Suspends layout so the panel toggle and the menu visibility change apply in a
                // single layout pass.
                this.SuspendLayout();
                this.splitContainer3.Panel2Collapsed = false;
                this.menuStrip.Visible = true;
                this.ResumeLayout();
            }
            else
            {
                this.SuspendLayout();
                this.splitContainer3.Panel2Collapsed = true;
                this.menuStrip.Visible = false;
                this.ResumeLayout();
            }
        }
        #endregion

        #region Menu
        /// <summary>
        /// Times a full recalculation of each spreadsheet's active sheet in turn and writes the
        /// elapsed milliseconds into each sheet's title.
        /// </summary>
        private void RecalculateToolStripMenuItem(object sender, EventArgs e)
        {
            // Turns off on-demand calculation for both engines so RecalculateAll evaluates every
            // formula during the timed span.
            this.fpSpread1.AsWorkbook().WorkbookSet.CalculationEngine.CalculationOnDemand = false;
            this.fpSpread2.AsWorkbook().WorkbookSet.CalculationEngine.CalculationOnDemand = false;

            // TickCount is in milliseconds. The LET time is timeAfter1 - timeBefore1, and the
            // non-LET time is timeAfter2 - timeAfter1, because the two runs follow each other.
            int timeBefore1 = Environment.TickCount;
            this.fpSpread1.ActiveSheet.RecalculateAll();
            int timeAfter1 = Environment.TickCount;
            this.fpSpread2.ActiveSheet.RecalculateAll();
            int timeAfter2 = Environment.TickCount;

            // Restores on-demand calculation once both timings are taken.
            this.fpSpread1.AsWorkbook().WorkbookSet.CalculationEngine.CalculationOnDemand = true;
            this.fpSpread2.AsWorkbook().WorkbookSet.CalculationEngine.CalculationOnDemand = true;

            this.fpSpread1.ActiveSheet.TitleInfo.Text = "Using LET Function: " + (timeAfter1 - timeBefore1).ToString() + " ms (see formula in cell O2)";
            this.fpSpread2.ActiveSheet.TitleInfo.Text = "Not using LET Function: " + (timeAfter2 - timeAfter1).ToString() + " ms (see formula in cell O2)";
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Releases designer components when disposing, then defers to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: three nested split containers, the name box and formula box wired to
        /// fpSpread1, and the comparison panel and menu hidden until the Performance sheet is
        /// activated.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LetFunctionDemo));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.recalculateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.nameBox = new FarPoint.Win.Spread.NameBox();
            this.fpSpread1 = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.Default, resources.GetObject("splitContainer2.Panel1.Controls"));
            this.fpSpread1_Sheet1 = this.fpSpread1.GetSheet(0);
            this.panel = new System.Windows.Forms.Panel();
            this.formulaTextBox = new FarPoint.Win.Spread.FormulaTextBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.fpSpread2 = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None, resources.GetObject("splitContainer3.Panel2.Controls"));
            this.fpSpread2_Sheet1 = this.fpSpread2.GetSheet(0);
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).BeginInit();
            this.SuspendLayout();
            this.pnlMain.Size = new System.Drawing.Size(600, 450);
            this.pnlControls.Size = new System.Drawing.Size(199, 450);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] { 
            this.recalculateToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(800, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            this.menuStrip.Visible = false;
            // 
            // recalculateToolStripMenuItem
            //
            this.recalculateToolStripMenuItem.Name = "recalculateToolStripMenuItem";
            this.recalculateToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.recalculateToolStripMenuItem.Text = "&Recalculate";
            this.recalculateToolStripMenuItem.Click += new System.EventHandler(this.RecalculateToolStripMenuItem);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1MinSize = 21;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(800, 450);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.nameBox);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel);
            this.splitContainer2.Size = new System.Drawing.Size(800, 25);
            this.splitContainer2.SplitterDistance = 266;
            this.splitContainer2.TabIndex = 0;
            // 
            // nameBox
            // 
            this.nameBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameBox.Location = new System.Drawing.Point(0, 0);
            this.nameBox.MaxLength = 255;
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(266, 21);
            this.nameBox.TabIndex = 0;
            this.nameBox.Attach(this.fpSpread1);
            // 
            // fpSpread1
            // 
            this.fpSpread1.AccessibleDescription = "fpSpread1, Sheet1, Row 0, Column 0";
            this.fpSpread1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread1.Font = new System.Drawing.Font("Calibri", 11F);
            this.fpSpread1.Location = new System.Drawing.Point(0, 0);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Size = new System.Drawing.Size(800, 421);
            this.fpSpread1.TabIndex = 0;
            this.fpSpread1.ActiveSheetChanged += new System.EventHandler(this.Spread1ActiveSheetChanged);
            this.fpSpread1.Enter += new System.EventHandler(this.Spread1Enter);
            // 
            // panel
            // 
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.formulaTextBox);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(530, 25);
            this.panel.TabIndex = 0;
            // 
            // formulaTextBox
            // 
            this.formulaTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.formulaTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formulaTextBox.Location = new System.Drawing.Point(0, 0);
            this.formulaTextBox.Name = "formulaTextBox";
            this.formulaTextBox.ReadOnly = true;
            this.formulaTextBox.Size = new System.Drawing.Size(528, 23);
            this.formulaTextBox.TabIndex = 0;
            this.formulaTextBox.Attach(this.fpSpread1);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.fpSpread1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.fpSpread2);
            this.splitContainer3.Panel2Collapsed = true;
            this.splitContainer3.Size = new System.Drawing.Size(800, 421);
            this.splitContainer3.SplitterDistance = 400;
            this.splitContainer3.TabIndex = 0;
            // 
            // fpSpread2
            // 
            this.fpSpread2.AccessibleDescription = "fpSpread2, Sheet1, Row 0, Column 0";
            this.fpSpread2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread2.Font = new System.Drawing.Font("Calibri", 11F);
            this.fpSpread2.Location = new System.Drawing.Point(0, 0);
            this.fpSpread2.Name = "fpSpread2";
            this.fpSpread2.Size = new System.Drawing.Size(96, 100);
            this.fpSpread2.TabIndex = 0;
            this.fpSpread2.Enter += new System.EventHandler(this.Spread2Enter);
            // 
            // LetFunctionDemo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip);
            this.Name = "LetFunctionDemo";
            this.Size = new System.Drawing.Size(800, 450);
            this.Controls.SetChildIndex(this.menuStrip, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            this.panel.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
