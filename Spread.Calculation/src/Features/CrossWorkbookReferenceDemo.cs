/*
 * Fills two spreadsheet controls in a split view so that formulas in the left workbook read cells
 * of the right one. InitializeComponent must run first, since InitSpreadSheets uses the fields it
 * creates. The right workbook is named and filled before the left one's formulas are written, and
 * the formula box above is bound to the left control.
 */
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.Spreadsheet;
using Color = System.Drawing.Color;

namespace Spread.Calculation.Features
{
    /// <summary>
    /// Two workbooks side by side: the summary on the left reads the sales on the right through references
    /// of the form [Book]Sheet!Cell.
    /// </summary>
    public class CrossWorkbookReferenceDemo : Spread.Common.Features.Sample.BaseSampleControl
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        protected internal FormulaTextBox formulaTextBox1;
        private FpSpread fpSpread1;
        private FpSpread fpSpread2;
        private SheetView fpSpread1_Sheet1;
        private SheetView fpSpread2_Sheet1;

        public CrossWorkbookReferenceDemo()
        {
            InitializeComponent();
            InitSpreadSheets();
        }

        void InitSpreadSheets()
        {
            this.Name = "Cross Workbook Reference";
            // The workbook on the right is the one the summary's formulas name.
            IWorkbook sales = fpSpread2.AsWorkbook();
            // This name and the sheet name Sales must match the [Book2]Sales prefix in the
            // formulas below. Changing either one breaks B1 to B3.
            sales.Name = "Book2";
            IWorksheet salesSheet = sales.ActiveSheet;
            salesSheet.Name = "Sales";
            // The quarter amounts land in B2:B5 as 1200, 1530, 990 and 1410.
            salesSheet.SetValue(0, 0, new object[,]
            {
                { "Quarter", "Sales ($)" },
                { "Q1", 1200 },
                { "Q2", 1530 },
                { "Q3", 990 },
                { "Q4", 1410 }
            });

            IWorksheet summary = fpSpread1.AsWorkbook().ActiveSheet;
            summary.Name = "Summary";
            summary.Cells["A1"].Text = "First quarter";
            summary.Cells["B1"].Formula = "[Book2]Sales!B2";
            summary.Cells["A2"].Text = "Year total";
            // Gives 1200 + 1530 + 990 + 1410 = 5130. MAX below gives 1530, and B1 above reads
            // 1200.
            summary.Cells["B2"].Formula = "SUM([Book2]Sales!B2:B5)";
            summary.Cells["A3"].Text = "Best quarter";
            summary.Cells["B3"].Formula = "MAX([Book2]Sales!B2:B5)";
            summary.Columns[0].ColumnWidth = 110;
            summary.Columns[1].ColumnWidth = 200;
            fpSpread1_Sheet1.Cells["A1:A3"].BackColor = Color.LightBlue;
            fpSpread2_Sheet1.Cells["A1:B1"].BackColor = Color.LightGreen;
            // Makes B1 the active cell, so the formula box bound to this control shows its formula
            // at start.
            summary.Cells["B1"].Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill split container is added to pnlMain before the Top formula box, because docking
        /// lays out the later-added control first. In the other order the spreadsheets would sit
        /// under the box. Each BeginInit and EndInit pair holds off the spreadsheets'
        /// initialisation until all their settings are made.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.formulaTextBox1 = new FormulaTextBox();
            this.fpSpread1 = new FpSpread(LegacyBehaviors.None);
            this.fpSpread1_Sheet1 = new SheetView();
            this.fpSpread2 = new FpSpread(LegacyBehaviors.None);
            this.fpSpread2_Sheet1 = new SheetView();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer1);
            this.pnlMain.Controls.Add(this.formulaTextBox1);
            // 
            // formulaTextBox1
            // 
            this.formulaTextBox1.Dock = DockStyle.Top;
            this.formulaTextBox1.Multiline = false;
            this.formulaTextBox1.Name = "formulaTextBox1";
            this.formulaTextBox1.Attach(this.fpSpread1);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.fpSpread1);
            this.splitContainer1.Panel2.Controls.Add(this.fpSpread2);
            this.splitContainer1.Size = new Size(800, 450);
            this.splitContainer1.SplitterDistance = 400;
            // 
            // fpSpread1
            // 
            this.fpSpread1.Dock = DockStyle.Fill;
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Sheets.Add(this.fpSpread1_Sheet1);
            // 
            // fpSpread2
            // 
            this.fpSpread2.Dock = DockStyle.Fill;
            this.fpSpread2.Name = "fpSpread2";
            this.fpSpread2.Sheets.Add(this.fpSpread2_Sheet1);
            // 
            // CrossWorkbookReferenceDemo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "CrossWorkbookReferenceDemo";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
