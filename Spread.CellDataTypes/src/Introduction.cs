/*
 * Builds a Spread sample control with two worksheets that show cell data types. The constructor
 * enables field access and dynamic arrays in the calc engine. InitCustomers then fills the first
 * sheet with customer and vehicle objects read through field formulas. InitExternalVariable adds a
 * second sheet that reads one DataTable through two registered external variables.
 * InitExternalVariable reuses the "exampleTitle" style created by InitCustomers, so the two must
 * run in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.UndoRedo;
using Spread.Common.Features.Sample;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet;

namespace Spread.CellDataTypes
{
    public partial class Introduction : BaseSampleControl
    {
        /// <summary>
        /// Kept for the life of the control; both DataTableVariable instances subscribe to its
        /// events, so an edit to it marks both variables dirty.
        /// </summary>
        private DataTable gradeTable;

        public Introduction()
        {
            InitializeComponent();
            // Lets long title and note text run across empty neighbouring cells instead of being
            // clipped.
            fpSpread1.AllowCellOverflow = true;
            // FieldValue covers field access such as $B7.Email, and DynamicArray covers Formula2
            // results such as TRANSPOSE spilling into neighbouring cells. Both are set before any
            // sheet content is written.
            fpSpread1.AsWorkbook().WorkbookSet.CalculationEngine.CalcFeatures = CalcFeatures.FieldValue | CalcFeatures.DynamicArray;
            fpSpread1.Features.ExcelCompatibleKeyboardShortcuts = true;
            InitCustomers();
            InitExternalVariable();
        }

        private void FormatAsTable(IWorksheet sheet, int row, int column, int row2, int column2)
        {
            // Row and column arguments are zero based, so (5, 1, 8, 4) covers B6:E9, and
            // YesNoGuess.Yes treats the first row as headers. Right after creation the table is
            // converted back to a range by performing ConvertTableToRangeUndoAction, which finds
            // the table by name on fpSpread1.ActiveSheet.
            var table = sheet.Tables.Add(row, column, row2, column2, YesNoGuess.Yes, null, null);
            var undoAction = new ConvertTableToRangeUndoAction(fpSpread1, fpSpread1.ActiveSheet, table.Name);
            undoAction.PerformUndoAction(fpSpread1.GetRootWorkbook());
        }

        #region Customers Vehicles example
        private void InitCustomers()
        {
            var sheet = fpSpread1.AsWorkbook().ActiveSheet;
            var styles = sheet.Workbook.Styles;
            var titleStyle = styles.Add("title");
            titleStyle.IncludeFont = true;
            titleStyle.Font.Size = 14;
            titleStyle.Font.Bold = true;
            var exampleStyle = styles.Add("exampleTitle");
            exampleStyle.Font.Bold = true;
            exampleStyle.IncludeFont = true;
            sheet.Name = "Customers Vehicles";

            // Headers go in row 6, columns B to D. The Vehicles header is merged across D and E
            // below because the transposed vehicle lists spill sideways into column E.
            sheet.SetValue(5,1, "Customer");
            sheet.SetValue(5,2, "Email");
            sheet.SetValue(5,3, "Vehicles");
            FormatAsTable(sheet, 5, 1, 8, 4);
            sheet.Cells[5, 3, 5, 4].Merge();

            // Each customer is wrapped in a RichValue with ShowDetailsIcon set, and the 3 by 1
            // array writes all three into B7:B9 in one call.
            var richValue1 = new RichValue<Customer>(GCCustomers.customers[0]) { ShowDetailsIcon = true };
            var richValue2 = new RichValue<Customer>(GCCustomers.customers[1]) { ShowDetailsIcon = true };
            var richValue3 = new RichValue<Customer>(GCCustomers.customers[2]) { ShowDetailsIcon = true };
            sheet.SetValue(6, 1,
                new RichValue<Customer>[,] {
                        { richValue1 },
                        { richValue2 },
                        { richValue3 }
                }
            );
            // The row part of $B7 is relative, so across C7:C9 each row reads the Email field of
            // its own customer in B7, B8 and B9.
            sheet.Cells[6, 2, 8, 2].Formula = "$B7.Email";
            // Formula2 makes each D cell a dynamic array. TRANSPOSE turns the customer's vehicle
            // list into a row, so a customer with two vehicles fills D and E.
            sheet.Cells[6, 3, 8, 3].Formula2 = "TRANSPOSE($B7.Vehicles)";

            sheet.SetValue(10, 1, "Vehicle");
            // Five Vehicle objects fill B12:B16 directly, without RichValue wrappers: two from
            // each of the first two customers and one from the third.
            sheet.SetValue(11, 1,
                new Vehicle[,] {
                        { GCCustomers.customers[0].Vehicles[0] },
                        { GCCustomers.customers[0].Vehicles[1] },
                        { GCCustomers.customers[1].Vehicles[0] },
                        { GCCustomers.customers[1].Vehicles[1] },
                        { GCCustomers.customers[2].Vehicles[0] },
                }
            );
            // Unlike the ranges passed to FormatAsTable, B11:B16 stays a live table, with row 11
            // as its header.
            sheet.Tables.Add(10,1, 15, 1, YesNoGuess.Yes, null, null);
            sheet.Columns["B:E"].AutoFit();

            sheet.SetValue(1,1, "Examples of Custom Cell Data Types");
            sheet.Cells[1, 1].Style = titleStyle;
            sheet.SetValue(3,1, "Table of Customer Vehicles");
            sheet.Cells[3, 1].Style = exampleStyle;
            sheet.SetValue(10,1, "Table of Vehicles");
            sheet.Cells[10, 1].Style = exampleStyle;
            sheet.SetValue(17, 1, "Use Ctrl+Shift+F5 to invoke the ShowCard action for the cell data type, or click the glyph in the cell.");
            sheet.Cells[17, 1].ApplyStyle(BuiltInStyle.Note);
            sheet.SetValue(18, 1, "You can add more fields for Vehicle in the table using the drop-down list or using the data card.");
            sheet.Cells[18, 1].ApplyStyle(BuiltInStyle.Note);
        }
        #endregion

        #region External Variable example
        private void InitExternalVariable()
        {
            // Adds the second sheet. The style lookup on the next line relies on InitCustomers
            // having already added "exampleTitle".
            var sheet = fpSpread1.AsWorkbook().Worksheets.Add("ExternalVariable");
            var titleStyle = sheet.Workbook.Styles["exampleTitle"];
            gradeTable = GetDataTable();
            
            // Rich value mode, with "Week 1" as the default column and no headers. The name
            // "gradeTable" is how formulas refer to it.
            DataTableVariable dtv1 = new DataTableVariable(gradeTable, false, "Week 1", false);
            fpSpread1.AsWorkbook().Names.AddExternalVariable("gradeTable", dtv1);

            // (4, 1, 19, 9) spans B5:J20, which is one header row plus the 15 grade records,
            // across the 9 table columns.
            FormatAsTable(sheet, 4, 1, 19, 9);

            // Writes the 9 column names into B5:J5, so the sheet headers follow the DataTable's
            // column order.
            for (int i = 0; i<gradeTable.Columns.Count; i++)
            {
                sheet.Cells[4, 1 + i].Text = gradeTable.Columns[i].ColumnName;
            }
            // B6 holds the rich value itself. C6 to J6 read named fields of it with the B6.[field]
            // syntax, where the brackets allow names containing spaces or hyphens.
            sheet.Cells["B6"].Formula2 = "gradeTable";
            sheet.Cells["C6"].Formula2 = "B6.[Week 2]";
            sheet.Cells["D6"].Formula2 = "B6.[Week 3]";
            sheet.Cells["E6"].Formula2 = "B6.[Week 4]";
            sheet.Cells["F6"].Formula2 = "B6.[Week 5]";
            sheet.Cells["G6"].Formula2 = "B6.[Week 6]";
            sheet.Cells["H6"].Formula2 = "B6.[Week 7]";
            sheet.Cells["I6"].Formula2 = "B6.[Subject]";
            sheet.Cells["J6"].Formula2 = "B6.[owner-subject]";

            // Same DataTable in array mode with no headers, so a second set of handlers is
            // attached to gradeTable.
            DataTableVariable dtv2 = new DataTableVariable(gradeTable, true);
            // This variable is defined for the whole book.
            fpSpread1.AsWorkbook().Names.AddExternalVariable("gradeDynamicTable", dtv2);

            // Header names go in B24:J24, and the table styling covers B24:J39. The 15 by 9 spill
            // from B25 then fills B25:J39 exactly.
            for (int i = 0; i < gradeTable.Columns.Count; i++)
            {
                sheet.Cells[23, 1 + i].Text = gradeTable.Columns[i].ColumnName;
            }
            FormatAsTable(sheet, 23, 1, 38, 9);
            // Without headers the array starts with the first data row, which is why the formula
            // sits one row below the header row.
            sheet.Cells["B25"].Formula2 = "gradeDynamicTable";
            sheet.Columns["B:J"].AutoFit();

            sheet.Cells["B3"].Text = "ExternalVariable \"gradeTable\" returns the DataTable as IRichValue -- dynamic array example below.";
            sheet.Cells["B3"].Style = titleStyle;
            sheet.Cells["B22"].Text = "ExternalVariable \"gradeDynamicTable\" returns the DataTable as a dynamic array.";
            sheet.Cells["B22"].Style = titleStyle;
        }

        #endregion
        
        private DataTable GetDataTable()
        {
            // Builds three related tables in one DataSet but returns only Grades, which has 9
            // string columns and 15 rows. Its owner-subject values join a Class owner id with a
            // subject, such as 0-Math.
            var dataSet = new DataSet();
            var students = dataSet.Tables.Add("Students");
            students.Columns.AddRange(new DataColumn[] {
                    new DataColumn("LastName", Type.GetType("System.String")),
                    new DataColumn("FirstName", Type.GetType("System.String")),
                    new DataColumn("id", Type.GetType("System.Int32")) }
            );
            students.Rows.Add(new object[] { "Jane", "Mary", 0});
            students.Rows.Add(new object[] { "Rodglet", "Jonnny", 1});
            students.Rows.Add(new object[] { "Steris", "Pat", 2});
            var classes = dataSet.Tables.Add("Class");
            classes.Columns.AddRange(new DataColumn[] {
                    new DataColumn("Subject", Type.GetType("System.String")),
                    new DataColumn("owner", Type.GetType("System.Int32")),
                    new DataColumn("owner-subject", Type.GetType("System.String"))}
            );
            classes.Rows.Add(new object[] { "Math", 0, "0-Math" });
            classes.Rows.Add(new object[] { "English", 0, "0-English"});
            classes.Rows.Add(new object[] { "History", 0, "0-History" });
            classes.Rows.Add(new object[] { "Music", 0, "0-Music" });
            classes.Rows.Add(new object[] { "Science", 0, "0-Science" });
            classes.Rows.Add(new object[] { "Math",    1, "1-Math" });
            classes.Rows.Add(new object[] { "English", 1, "1-English" });
            classes.Rows.Add(new object[] { "History", 1, "1-History" });
            classes.Rows.Add(new object[] { "Music", 1, "1-Music" });
            classes.Rows.Add(new object[] { "Science", 1, "1-Science" });
            classes.Rows.Add(new object[] { "Math",    2, "2-Math" });
            classes.Rows.Add(new object[] { "English", 2, "2-English" });
            classes.Rows.Add(new object[] { "History", 2, "2-History" });
            classes.Rows.Add(new object[] { "Music", 2, "2-Music" });
            classes.Rows.Add(new object[] { "Science", 2, "2-Science" });
            var grades = dataSet.Tables.Add("Grades");
            grades.Columns.AddRange(new DataColumn[] {
                    new DataColumn("Week 1", Type.GetType("System.String")),
                    new DataColumn("Week 2", Type.GetType("System.String")),
                    new DataColumn("Week 3", Type.GetType("System.String")),
                    new DataColumn("Week 4", Type.GetType("System.String")),
                    new DataColumn("Week 5", Type.GetType("System.String")),
                    new DataColumn("Week 6", Type.GetType("System.String")),
                    new DataColumn("Week 7", Type.GetType("System.String")),
                    new DataColumn("Subject", Type.GetType("System.String")),
                    new DataColumn("owner-subject", Type.GetType("System.String")),
                }
            );
            // Every row carries the same seven weekly scores, stored as strings; rows differ only
            // in Subject and owner-subject.
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Math", "0-Math"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "English", "0-English"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "History", "0-History"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Music", "0-Music"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Science", "0-Science"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Math", "1-Math"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "English", "1-English"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "History", "1-History"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Music", "1-Music"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Science", "1-Science"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Math", "2-Math"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "English", "2-English"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "History", "2-History"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Music", "2-Music"});
            grades.Rows.Add(new object[] { "76", "80", "85", "89", "90", "93", "99", "Science", "2-Science"});
            return grades;
        }
    }
}
