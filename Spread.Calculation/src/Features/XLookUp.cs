/*
 * Hosts a spreadsheet sample that loads an embedded Excel template into a grid placed below a name
 * box and a formula box. The constructor builds the controls, sets the calculation engine's
 * feature flags, then opens the template from a memory stream.
 */
using System.ComponentModel;
using FarPoint.Win.Spread;
using Spread.Common.Features.Sample;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using GrapeCity.Spreadsheet;

namespace Spread.Calculation.Features
{
    public class XLookUp : BaseSampleControl
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private NameBox nameBox1;
        private FpSpread fpSpread1;
        private Panel panel1;
        private FormulaTextBox formulaTextBox1;
        private SheetView fpSpread1_Sheet1;

        public XLookUp()
        {
            InitializeComponent();
            this.fpSpread1.AsWorkbook().WorkbookSet.CalculationEngine.CalcFeatures = (CalcFeatures)4;
            // The using block disposes the stream once OpenExcel has read it.
            using (var stream = new MemoryStream(ExcelTemplates.XLOOKUP)) this.fpSpread1.OpenExcel(stream);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XLookUp));
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.nameBox1 = new NameBox();
            this.fpSpread1 = new FpSpread(LegacyBehaviors.None);
            this.fpSpread1_Sheet1 = new SheetView();
            this.panel1 = new Panel();
            this.formulaTextBox1 = new FormulaTextBox();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize)(this.fpSpread1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer1);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.fpSpread1);
            this.splitContainer1.Size = new Size(477, 487);
            this.splitContainer1.SplitterDistance = 27;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.nameBox1);
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Size = new Size(477, 27);
            this.splitContainer2.SplitterDistance = 158;
            this.splitContainer2.TabIndex = 0;
            // 
            // nameBox1
            // 
            this.nameBox1.Dock = DockStyle.Fill;
            this.nameBox1.Location = new Point(0, 0);
            this.nameBox1.MaxLength = 255;
            this.nameBox1.Name = "nameBox1";
            this.nameBox1.Size = new Size(158, 21);
            this.nameBox1.TabIndex = 0;
            this.nameBox1.Attach(this.fpSpread1);
            // 
            // fpSpread1
            // 
            this.fpSpread1.AccessibleDescription = "fpSpread1, Sheet1, Row 0, Column 0";
            this.fpSpread1.Dock = DockStyle.Fill;
            this.fpSpread1.Font = new Font("Calibri", 11F);
            this.fpSpread1.Location = new Point(0, 0);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Size = new Size(477, 456);
            this.fpSpread1.TabIndex = 0;
            this.fpSpread1.Sheets.Add(this.fpSpread1_Sheet1);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.formulaTextBox1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(315, 27);
            this.panel1.TabIndex = 0;
            // 
            // formulaTextBox1
            // 
            this.formulaTextBox1.Dock = DockStyle.Fill;
            this.formulaTextBox1.Location = new Point(0, 0);
            this.formulaTextBox1.Name = "formulaTextBox1";
            this.formulaTextBox1.Size = new Size(315, 27);
            this.formulaTextBox1.TabIndex = 0;
            this.formulaTextBox1.Attach(this.fpSpread1);
            // 
            // XLookUp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "XLOOKUP/XMATCH";
            this.pnlMain.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)(this.fpSpread1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
