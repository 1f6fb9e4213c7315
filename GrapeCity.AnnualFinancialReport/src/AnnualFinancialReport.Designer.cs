namespace GrapeCity.AnnualFinancialReport
{
	partial class AnnualFinancialReport
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			FarPoint.Win.Spread.FlatScrollBarRenderer flatScrollBarRenderer1 = new FarPoint.Win.Spread.FlatScrollBarRenderer();
			FarPoint.Win.Spread.FlatScrollBarRenderer flatScrollBarRenderer2 = new FarPoint.Win.Spread.FlatScrollBarRenderer();
			this.fpSpread = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None);
			this._svFinancialReport = new FarPoint.Win.Spread.SheetView();
			this._svFinancialDataInput = new FarPoint.Win.Spread.SheetView();
			this._svKeyMetricSettings = new FarPoint.Win.Spread.SheetView();
			this._svCalculations = new FarPoint.Win.Spread.SheetView();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._miConditionalFormats = new System.Windows.Forms.ToolStripMenuItem();
			this._miNameManager = new System.Windows.Forms.ToolStripMenuItem();
			this.nameBox = new FarPoint.Win.Spread.NameBox();
			this.formulaTextBox1 = new FarPoint.Win.Spread.FormulaTextBox();
			this.pnlMain.SuspendLayout();
			this.pnlControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fpSpread)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._svFinancialReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._svFinancialDataInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._svKeyMetricSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._svCalculations)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.fpSpread);
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.formulaTextBox1);
			this.pnlControls.Controls.Add(this.nameBox);
			this.pnlControls.Controls.Add(this.menuStrip1);
			this.pnlControls.Padding = new System.Windows.Forms.Padding(5);
			// 
			// fpSpread
			// 
			this.fpSpread.AccessibleDescription = "fpSpread, Calculations, Row 0, Column 0";
			this.fpSpread.AllowCellOverflow = true;
			this.fpSpread.AllowDragDrop = true;
			this.fpSpread.AllowDragFill = true;
			this.fpSpread.AllowEditOverflow = true;
			this.fpSpread.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fpSpread.DragFillDataOnly = true;
			this.fpSpread.HorizontalScrollBar.Buttons = new FarPoint.Win.Spread.FpScrollBarButtonCollection("BackwardLineButton,ThumbTrack,ForwardLineButton");
			this.fpSpread.HorizontalScrollBar.Name = "";
			flatScrollBarRenderer1.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(121)))), ((int)(((byte)(121)))));
			flatScrollBarRenderer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			flatScrollBarRenderer1.BorderActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
			flatScrollBarRenderer1.TrackBarBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
			this.fpSpread.HorizontalScrollBar.Renderer = flatScrollBarRenderer1;
			this.fpSpread.Location = new System.Drawing.Point(0, 0);
			this.fpSpread.Name = "fpSpread";
			this.fpSpread.RangeDragFillMode = FarPoint.Win.Spread.DragFillMode.FillWithSeriesAuto;
			this.fpSpread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this._svFinancialReport,
            this._svFinancialDataInput,
            this._svKeyMetricSettings,
            this._svCalculations});
			this.fpSpread.Size = new System.Drawing.Size(477, 487);
			this.fpSpread.TabIndex = 0;
			this.fpSpread.VerticalScrollBar.Buttons = new FarPoint.Win.Spread.FpScrollBarButtonCollection("BackwardLineButton,ThumbTrack,ForwardLineButton");
			this.fpSpread.VerticalScrollBar.Name = "";
			flatScrollBarRenderer2.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(121)))), ((int)(((byte)(121)))));
			flatScrollBarRenderer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			flatScrollBarRenderer2.BorderActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
			flatScrollBarRenderer2.TrackBarBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
			this.fpSpread.VerticalScrollBar.Renderer = flatScrollBarRenderer2;
			// 
			// _svFinancialReport
			// 
			this._svFinancialReport.Reset();
			this._svFinancialReport.SheetName = "Financial Report";
			// Formulas and custom names
			this._svFinancialReport.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
			// Visual Properties
			this._svFinancialReport.ColumnFooter.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialReport.ColumnFooter.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialReport.ColumnFooterSheetCornerStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialReport.ColumnFooterSheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialReport.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialReport.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialReport.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialReport.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialReport.SheetCornerStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialReport.SheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialReport.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
			// 
			// _svFinancialDataInput
			// 
			this._svFinancialDataInput.Reset();
			this._svFinancialDataInput.SheetName = "Financial Data Input";
			// Formulas and custom names
			this._svFinancialDataInput.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
			// Visual Properties
			this._svFinancialDataInput.ColumnFooter.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.ColumnFooter.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.ColumnFooterSheetCornerStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.ColumnFooterSheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.SheetCornerStyle.BackColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.SheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
			this._svFinancialDataInput.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
			// 
			// _svKeyMetricSettings
			// 
			this._svKeyMetricSettings.Reset();
			this._svKeyMetricSettings.SheetName = "Key Metric Settings";
			// Formulas and custom names
			this._svKeyMetricSettings.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
			// Visual Properties
			this._svKeyMetricSettings.ColumnFooter.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.ColumnFooter.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.ColumnFooterSheetCornerStyle.BackColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.ColumnFooterSheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.SheetCornerStyle.BackColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.SheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
			this._svKeyMetricSettings.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
			// 
			// _svCalculations
			// 
			this._svCalculations.Reset();
			this._svCalculations.SheetName = "Calculations";
			// Formulas and custom names
			this._svCalculations.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
			// Visual Properties
			this._svCalculations.ColumnFooter.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svCalculations.ColumnFooter.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svCalculations.ColumnFooterSheetCornerStyle.BackColor = System.Drawing.Color.Empty;
			this._svCalculations.ColumnFooterSheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
			this._svCalculations.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svCalculations.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svCalculations.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
			this._svCalculations.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this._svCalculations.SheetCornerStyle.BackColor = System.Drawing.Color.Empty;
			this._svCalculations.SheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
			this._svCalculations.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(5, 5);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(147, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._miConditionalFormats,
            this._miNameManager});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.viewToolStripMenuItem.Text = "View";
			// 
			// _miConditionalFormats
			// 
			this._miConditionalFormats.Name = "_miConditionalFormats";
			this._miConditionalFormats.Size = new System.Drawing.Size(182, 22);
			this._miConditionalFormats.Text = "Conditional Formats";
			// 
			// _miNameManager
			// 
			this._miNameManager.Name = "_miNameManager";
			this._miNameManager.Size = new System.Drawing.Size(182, 22);
			this._miNameManager.Text = "Name Manager";
			// 
			// nameBox
			// 
			this.nameBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.nameBox.Location = new System.Drawing.Point(5, 29);
			this.nameBox.MaxLength = 255;
			this.nameBox.Name = "nameBox";
			this.nameBox.Size = new System.Drawing.Size(147, 21);
			this.nameBox.TabIndex = 1;
			// 
			// formulaTextBox1
			// 
			this.formulaTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.formulaTextBox1.Location = new System.Drawing.Point(5, 50);
			this.formulaTextBox1.Multiline = false;
			this.formulaTextBox1.Name = "formulaTextBox1";
			this.formulaTextBox1.Size = new System.Drawing.Size(147, 23);
			this.formulaTextBox1.TabIndex = 2;
			// 
			// AnnualFinancialReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "AnnualFinancialReport";
			this.pnlMain.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.pnlControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fpSpread)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._svFinancialReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._svFinancialDataInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._svKeyMetricSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._svCalculations)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
