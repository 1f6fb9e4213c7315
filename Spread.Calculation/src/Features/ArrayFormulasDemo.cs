/*
 * Builds a one-sheet spreadsheet sample of sales rows, with a name box and formula bar docked
 * above the grid. The constructor runs InitializeComponent first and InitSpreadSheet second,
 * because InitSpreadSheet writes into the sheetView that InitializeComponent creates. Columns A
 * and B are typed input and C is filled by an array constant. D and E hold ordinary per-row
 * formulas, F holds a single array formula, and F10 adds up the F results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using Spread.Common.DataStore;

namespace Spread.Calculation.Features
{
    public class ArrayFormulasDemo : Spread.Common.Features.Sample.BaseSampleControl
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        protected internal Panel panelFormulaBar;
        protected internal NameBox nameBox1;
        protected internal FormulaTextBox formulaTextBox1;
        private FpSpread spread;
        private SheetView sheetView;

        public ArrayFormulasDemo()
        {
            InitializeComponent();
            InitSpreadSheet();
        }

        void InitSpreadSheet()
        {
            this.Name = "Array Formulas";
            sheetView.Rows.Default.Height = 25;
            sheetView.Columns.Default.Width = 90;
            // Writes the header into row 0, columns 0 to 5, so the six tab-separated fields must
            // stay in step with the six columns.
            sheetView.SetClip(0, 0, 1, 6, "Customer\tProduct\tSale number ( items)\tPrice ($)\tTotal no tax ($)\tTotal with tax ($)");
            // Fills A2:B9 with tab-separated columns and newline-separated rows; product names
            // must read exactly "Apple" or "Lemon", or IFS in column D finds no true condition and
            // returns an error.
            sheetView.SetClip(1, 0, 8, 2, "Mike\tApple\nSally\tLemon\nNancy\tLemon\nJane\tLemon\nSarah\tApple\nLucy\tApple\nEric\tLemon\nTom\tApple");
            // Semicolons make this constant a column of eight values, one per row of C2:C9, so its
            // length must match the range height.
            sheetView.Cells["C2:C9"].FormulaArray = "{2;10;100;19;34;15;20;14}";
            // The reference is written for D2 and shifts per row, so D5 reads B5.
            sheetView.Cells["D2:D9"].Formula = "IFS(B2=\"Apple\",10,B2=\"Lemon\",20)";
            sheetView.Cells["D2"].Note = "Excel 2016 doesn't support the IFS function unless you have the Office 365 subscrition and suffuciently updated Excel version installed, so if want to export to older versions of Excel, use nested IF functions instead: IF(B2=\"Apple\",10,(IF(B2=\"Lemon\",20,\"\")))";
            // This formula is relative, like the one in D, so for Mike it gives 2 * 10 = 20, which
            // is the same row as the F example without the 1.08 factor.
            sheetView.Cells["E2:E9"].Formula = "C2*D2";
            // One array formula covers all eight rows, row by row: for Mike, 2 * 10 * 1.08 = 21.6.
            sheetView.Cells["F2:F9"].FormulaArray = "C2:C9*D2:D9*1.08";
            sheetView.Cells["E10"].Text = "Totals";
            // F10 lies below the array range and adds up its eight results, so it recalculates
            // when any value in C or D changes.
            sheetView.Cells["F10"].Formula = "SUM(F2:F9)";
            // F10 needs its own currency setting because it lies outside D2:F9.
            sheetView.Cells["D2:F9"].CellType = new CurrencyCellType();
            sheetView.Cells["F10"].CellType = new CurrencyCellType();
            sheetView.Cells["A1:F1"].BackColor = Color.LightBlue;
            sheetView.Cells["A1:F1"].ForeColor = Color.Navy;
            sheetView.Cells["A2:B9"].BackColor = Color.LightGreen;
            sheetView.Cells["F2:F10"].BackColor = Color.LightGreen;
            sheetView.Cells["E10"].BackColor = Color.LightGreen;
            sheetView.Cells["C2:E9"].BackColor = Color.LightYellow;
            // Column index 2 is column C, widened for its longer header.
            sheetView.Columns[2].Width = 110;
            spread.DefaultSkin = DefaultSpreadSkins.Office2016Colorful;
            // The indicator size and triangle renderer set how the note on D2 is marked in its
            // cell corner.
            sheetView.DefaultStyle.NoteIndicatorSize = new Size(7, 7);
            spread.CellNoteIndicatorRenderer = new TriangleNoteIndicatorRenderer();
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
        /// Attach links the name box and formula text box to the spread control, so together they
        /// work as a formula bar for the active cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFormulaBar = new Panel();
            this.splitContainer1 = new SplitContainer();
            this.nameBox1 = new NameBox();
            this.formulaTextBox1 = new FormulaTextBox();
            this.spread = new FpSpread(LegacyBehaviors.None);
            this.sheetView = new SheetView();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.spread);
            this.pnlMain.Controls.Add(this.panelFormulaBar);
            // 
            // panelFormulaBar
            // 
            this.panelFormulaBar.Controls.Add(this.splitContainer1);
            this.panelFormulaBar.Dock = DockStyle.Top;
            this.panelFormulaBar.Location = new Point(0, 24);
            this.panelFormulaBar.Name = "panelFormulaBar";
            this.panelFormulaBar.Size = new Size(800, 23);
            this.panelFormulaBar.TabIndex = 6;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.nameBox1);
            this.splitContainer1.Panel1MinSize = 121;
            this.splitContainer1.Panel2.Controls.Add(this.formulaTextBox1);
            this.splitContainer1.Size = new Size(800, 23);
            this.splitContainer1.SplitterDistance = 121;
            this.splitContainer1.TabIndex = 0;
            // 
            // nameBox1
            // 
            this.nameBox1.Dock = DockStyle.Fill;
            this.nameBox1.Location = new Point(0, 0);
            this.nameBox1.MaxLength = 255;
            this.nameBox1.Name = "nameBox1";
            this.nameBox1.Size = new Size(121, 21);
            this.nameBox1.TabIndex = 0;
            this.nameBox1.Attach(this.spread);
            // 
            // formulaTextBox1
            // 
            this.formulaTextBox1.Dock = DockStyle.Fill;
            this.formulaTextBox1.Location = new Point(0, 0);
            this.formulaTextBox1.Multiline = false;
            this.formulaTextBox1.Name = "formulaTextBox1";
            this.formulaTextBox1.Size = new Size(675, 23);
            this.formulaTextBox1.TabIndex = 0;
            this.formulaTextBox1.Attach(this.spread);
            // 
            // spread
            // 
            this.spread.AccessibleDescription = "spread, BasicFunction, Row 0, Column 0";
            this.spread.Dock = DockStyle.Fill;
            this.spread.Location = new Point(0, 0);
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new SheetView[] { this.sheetView });
            this.spread.Size = new Size(477, 487);
            this.spread.TabIndex = 0;
            // 
            // sheetView
            // 
            this.sheetView.Reset();
            this.sheetView.SheetName = "ArrayFormulas";
            this.sheetView.ReferenceStyle = ReferenceStyle.R1C1;
            this.sheetView.RowHeader.Columns.Default.Width = 35F;
            this.sheetView.ReferenceStyle = ReferenceStyle.A1;
            // 
            // ArrayFormulasDemo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ArrayFormulasDemo";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
