/*
 * Binds movie records from DataService to one sheet and appends two columns of summary labels and
 * formulas. The summaries are MAX, MIN and AVERAGE over columns D and F, shown in two three-row
 * blocks. Each block gets a coloured fill and a thick border, and then every column is
 * auto-fitted. As in the other demo, the constructor must create the controls before
 * SetUpSpreadSheet touches sheetView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Spread.Common.DataStore;

namespace Spread.Calculation.Features
{
    public class BasicFunctionDemo : Spread.Common.Features.Sample.BaseSampleControl
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        protected internal Panel panelFormulaBar;
        protected internal NameBox nameBox1;
        protected internal FormulaTextBox formulaTextBox1;
        private FpSpread spread;
        private SheetView sheetView;

        public BasicFunctionDemo()
        {
            InitializeComponent();
            SetUpSpreadSheet();
        }

        /// <summary>
        /// The order matters because the label and formula column indices come from Columns.Count,
        /// which is read after the bound columns and the two added columns are in place. For
        /// example, if the binding gave 8 columns, the Add call makes 10, so labels go to index 8
        /// and formulas to index 9.
        /// </summary>
        private void SetUpSpreadSheet()
        {
            this.Name = "Basic Functions";
            // Turned off before binding so the data source does not resize columns; widths are set
            // by AutoFit at the end.
            sheetView.DataAutoSizeColumns = false;
            // These defaults apply to the bound rows and to any columns that AutoFit does not
            // later resize.
            sheetView.Rows.Default.Height = 30;
            sheetView.Columns.Default.Width = 90;
            // The formulas below assume the bound records put audience scores in column D and
            // ratings in column F.
            sheetView.DataSource = new DataService().JsonDataSource.GetMovieRecords();

            // Appends two columns after the bound data: Count - 2 holds labels and Count - 1 holds
            // formulas.
            sheetView.Columns.Add(sheetView.Columns.Count, 2);
            // Row indices are zero-based, so this block sits in sheet rows 2 to 4.
            sheetView.Cells[1, sheetView.Columns.Count - 2].Value = "Audience Maximum Score";
            sheetView.Cells[2, sheetView.Columns.Count - 2].Value = "Audience Minimum Score";
            sheetView.Cells[3, sheetView.Columns.Count - 2].Value = "Audience Average Score";
            // The range is fixed at rows 1 to 74 and does not follow the record count; text cells
            // are ignored by MAX, MIN and AVERAGE.
            sheetView.Cells[1, sheetView.Columns.Count - 1].Formula = "MAX(D1:D74)";
            sheetView.Cells[2, sheetView.Columns.Count - 1].Formula = "MIN(D1:D74)";
            sheetView.Cells[3, sheetView.Columns.Count - 1].Formula = "AVERAGE(D1:D74)";

            // The second block uses row indices 6 to 8, which leaves indices 4 and 5 empty between
            // the two blocks.
            sheetView.Cells[6, sheetView.Columns.Count - 2].Value = "Maximum Rating";
            sheetView.Cells[7, sheetView.Columns.Count - 2].Value = "Minimum Rating";
            sheetView.Cells[8, sheetView.Columns.Count - 2].Value = "Average Rating";
            sheetView.Cells[6, sheetView.Columns.Count - 1].Formula = "MAX(F1:F74)";
            sheetView.Cells[7, sheetView.Columns.Count - 1].Formula = "MIN(F1:F74)";
            sheetView.Cells[8, sheetView.Columns.Count - 1].Formula = "AVERAGE(F1:F74)";

            // The formula column is given 110 and the label column 150 because the label text is
            // longer.
            sheetView.Columns[sheetView.Columns.Count - 1].Width = 110;
            sheetView.Columns[sheetView.Columns.Count - 2].Width = 150;

            // Each pass styles one cell in rows 1 to 3 and its partner five rows lower, so both
            // blocks get the same layout.
            for (int columnIndex = sheetView.Columns.Count - 2; columnIndex < sheetView.Columns.Count; columnIndex++)
            {
                for (int rowIndex = 1; rowIndex < 4; rowIndex++)
                {
                    sheetView.Cells[rowIndex, columnIndex].BackColor = Color.LightGreen;
                    sheetView.Cells[rowIndex + 5, columnIndex].BackColor = Color.LightBlue;
                    Cell cell = sheetView.Cells[rowIndex + 5, columnIndex], cell2 = sheetView.Cells[rowIndex, columnIndex];
                    // Left edge only on the label column, top only on the first row, right only on
                    // the formula column, bottom only on the third row: one box around each 3 by 2
                    // block.
                    FarPoint.Win.LineBorder border = new FarPoint.Win.LineBorder(Color.Black, 2, columnIndex == sheetView.Columns.Count - 2, rowIndex == 1, columnIndex == sheetView.Columns.Count - 1, rowIndex == 3);
                    // For the label cell at rowIndex 1, the flags give left and top edges only.
                    // That one border object then goes to both the row 2 cell and the row 7 cell,
                    // so both blocks match.
                    FarPoint.Win.IBorder border2 = border;
                    cell2.Border = border;
                    cell.Border = border2;
                }
            }
            spread.DefaultSkin = DefaultSpreadSkins.Office2016Colorful;
            // Worksheets[0] is the only sheet added in InitializeComponent, so AutoFit resizes the
            // columns of sheetView, including the two appended ones.
            for (int i = 0; i < sheetView.ColumnCount; i++)
            {
                spread.AsWorkbook().Worksheets[0].Columns[i].AutoFit(true, true);
            }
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
        /// This builds the same formula-bar layout as the array demo, with the name box and formula
        /// text box attached to the spread control.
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
            this.spread.AccessibleDescription = "";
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
            this.sheetView.SheetName = "Sheet1";
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheetView.RowHeader.Columns.Default.Width = 35F;
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // BasicFunctionDemo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BasicFunctionDemo";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
