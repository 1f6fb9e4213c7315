/*
 * Builds a one-sheet demo of dynamic array formulas, with a name box and formula bar above it.
 * Data is pasted as tab- and newline-separated text into A1:C9. Four formulas are then entered
 * under labels in columns E, G, K and O, and each spills its results below its anchor cell.
 * InitializeComponent must run first, as InitSpreadSheet uses its fields.
 */
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.Spreadsheet;
using Color = System.Drawing.Color;

namespace Spread.Calculation.Features
{
    /// <summary>
    /// Dynamic array formulas: each one is entered once, with Formula2, and spills its results into the
    /// cells below and beside it.
    /// </summary>
    public class DynamicArraysDemo : Spread.Common.Features.Sample.BaseSampleControl
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        protected internal Panel panelFormulaBar;
        protected internal NameBox nameBox1;
        protected internal FormulaTextBox formulaTextBox1;
        private FpSpread spread;
        private SheetView sheetView;

        public DynamicArraysDemo()
        {
            InitializeComponent();
            InitSpreadSheet();
        }

        void InitSpreadSheet()
        {
            this.Name = "Dynamic Arrays";
            sheetView.Columns.Default.Width = 90;
            // SetClip splits columns on tabs and rows on newlines. This call is row 0, the
            // headers, across three columns.
            sheetView.SetClip(0, 0, 1, 3, "Salesperson\tRegion\tSales ($)");
            // Eight rows of three columns from row 1, so the data fills the A2:C9 that every
            // formula reads.
            sheetView.SetClip(1, 0, 8, 3, "Mike\tEast\t1200\nSally\tWest\t860\nNancy\tNorth\t1530\nJane\tEast\t990\nSarah\tWest\t1410\nLucy\tNorth\t700\nEric\tEast\t1100\nTom\tWest\t1260");
            IWorksheet sheet = spread.AsWorkbook().ActiveSheet;
            sheet.Cells["E1"].Text = "Regions";
            // UNIQUE spills one row per distinct region into E2:E4.
            sheet.Cells["E2"].Formula2 = "UNIQUE(B2:B9)";
            sheet.Cells["G1"].Text = "Sorted by sales";
            // SORT spills the whole table, largest sales first, into G2:I9.
            sheet.Cells["G2"].Formula2 = "SORT(A2:C9,3,-1)";
            sheet.Cells["K1"].Text = "East only";
            // FILTER spills only the rows whose region is East.
            sheet.Cells["K2"].Formula2 = "FILTER(A2:C9,B2:B9=\"East\")";
            sheet.Cells["O1"].Text = "Rank";
            // SEQUENCE spills the numbers 1 to 8 down column O.
            sheet.Cells["O2"].Formula2 = "SEQUENCE(8)";
            // The spill ranges E2:E4, G2:I9, K2:M4 and O2:O9 are left empty, since a value in any
            // of them would block that formula's spill. Only the anchor cells are coloured yellow
            // below.
            sheetView.Cells["A1:O1"].BackColor = Color.LightBlue;
            sheetView.Cells["A1:O1"].ForeColor = Color.Navy;
            sheetView.Cells["A2:C9"].BackColor = Color.LightGreen;
            sheetView.Cells["E2"].BackColor = Color.LightYellow;
            sheetView.Cells["G2"].BackColor = Color.LightYellow;
            sheetView.Cells["K2"].BackColor = Color.LightYellow;
            sheetView.Cells["O2"].BackColor = Color.LightYellow;
            spread.DefaultSkin = DefaultSpreadSkins.Office2016Colorful;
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
        /// The Fill spreadsheet is added before the Top formula bar panel so docking leaves room
        /// for the bar. Panel1MinSize and SplitterDistance are both 121, which keeps the name box
        /// that wide on the left of the 23-high bar.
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
            this.panelFormulaBar.Name = "panelFormulaBar";
            this.panelFormulaBar.Size = new Size(800, 23);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.nameBox1);
            this.splitContainer1.Panel1MinSize = 121;
            this.splitContainer1.Panel2.Controls.Add(this.formulaTextBox1);
            this.splitContainer1.Size = new Size(800, 23);
            this.splitContainer1.SplitterDistance = 121;
            // 
            // nameBox1
            // 
            this.nameBox1.Dock = DockStyle.Fill;
            this.nameBox1.Name = "nameBox1";
            this.nameBox1.Attach(this.spread);
            // 
            // formulaTextBox1
            // 
            this.formulaTextBox1.Dock = DockStyle.Fill;
            this.formulaTextBox1.Multiline = false;
            this.formulaTextBox1.Name = "formulaTextBox1";
            this.formulaTextBox1.Attach(this.spread);
            // 
            // spread
            // 
            this.spread.Dock = DockStyle.Fill;
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new SheetView[] { this.sheetView });
            // 
            // sheetView
            // 
            this.sheetView.Reset();
            this.sheetView.SheetName = "DynamicArrays";
            // 
            // DynamicArraysDemo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "DynamicArraysDemo";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
