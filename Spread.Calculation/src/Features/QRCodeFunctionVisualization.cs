/*
 * Hosts a spreadsheet sample that registers a custom visual function named QRCode and shows it on
 * the active sheet. The constructor builds the controls first. It then registers the function and
 * puts a URL in B1, "L" in C1, and a formula in A1 that calls the function on those two cells.
 */
using System.ComponentModel;
using GrapeCity.Spreadsheet.Data;
using GrapeCity.Spreadsheet;
using GrapeCity.CalcEngine;
using Spread.Common.Features.Sample;
using FarPoint.Win.Spread;
using System.Windows.Forms;
using QRCoder;
using System.Drawing;
using System.Drawing.Imaging;

namespace Spread.Calculation.Features
{
    public class QRCodeFunctionVisualization : BaseSampleControl
    {
        private IContainer components;
        private FormulaTextBox formulaTextBox1;
        private FpSpread fpSpread1;
        private SheetView fpSpread1_Sheet1;

        public QRCodeFunctionVisualization()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates fpSpread1.
            QRCodeFunction();
        }

        void QRCodeFunction()
        {
            fpSpread1.AddCustomFunction(new VisualFunction(
      "QRCode",
      1,
      2,
      (FunctionAttributes)(1L << 62),
      new QRCodeFunctionVisualizer()
  ));
            IWorksheet worksheet = fpSpread1.AsWorkbook().ActiveSheet;
            worksheet.Cells["B1"].Value = "https://www.sample-vendor.example/spread";
            worksheet.Cells["C1"].Value = "L";
            worksheet.Cells["A1"].Formula = "VF.QRCode(B1, C1)";
            // Widens column A and heightens row 1 so the function's output in A1 has room to show.
            worksheet.Columns[0].ColumnWidth = 200;
            worksheet.Rows[0].RowHeight = 200;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QRCodeFunctionVisualization));
            this.fpSpread1 = new FpSpread(LegacyBehaviors.None);
            this.fpSpread1_Sheet1 = new SheetView();
            this.formulaTextBox1 = new FormulaTextBox();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.fpSpread1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.formulaTextBox1);
            this.pnlMain.Controls.Add(this.fpSpread1);
            // 
            // fpSpread1
            // 
            this.fpSpread1.AccessibleDescription = "fpSpread1, Sheet1, Row 0, Column 0";
            this.fpSpread1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.fpSpread1.BackColor = SystemColors.Control;
            this.fpSpread1.Font = new Font("Calibri", 11F);
            this.fpSpread1.Location = new Point(1, 24);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.RightToLeft = RightToLeft.No;
            this.fpSpread1.Size = new Size(476, 463);
            this.fpSpread1.TabIndex = 2;
            this.fpSpread1.Sheets.Add(this.fpSpread1_Sheet1);
            // 
            // formulaTextBox1
            // 
            this.formulaTextBox1.Dock = DockStyle.Top;
            this.formulaTextBox1.Location = new Point(0, 0);
            this.formulaTextBox1.Name = "formulaTextBox1";
            this.formulaTextBox1.Size = new Size(477, 23);
            this.formulaTextBox1.TabIndex = 3;
            this.formulaTextBox1.Attach(this.fpSpread1);
            // 
            // QRCodeFunctionVisualization
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "Custom Data Visualization";
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)(this.fpSpread1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
