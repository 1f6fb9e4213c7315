/*
 * Shows a grid that loads a workbook from a chosen file or from an embedded resource and saves the
 * grid back to xls or xlsx. InitializeComponent builds the grid into the base class's pnlMain and
 * three buttons into pnlControls; the constructor then styles the grid and loads the embedded
 * workbook, so the page opens with data. Each button's Click handler works directly on the one
 * spread control.
 */
using FarPoint.Win.Spread.Model;
using Spread.Common.Features.Sample;
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using ExcelSaveFlags = FarPoint.Excel.ExcelSaveFlags;

namespace Spread.ExcelIO
{
    /// <summary>
    /// Sample page that opens a workbook from disk or from an embedded resource, and saves the grid
    /// to xls or xlsx.
    /// </summary>
    public class Introduction : BaseSampleControl
    {
        private IContainer components;
        private Button saveButton;
        private Button openButton;
        private Button openResourcesButton;
        /// <summary>
        /// The only grid; every button handler reads from or writes to it.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread spread;
        private FarPoint.Win.Spread.SheetView sheetView;

        public Introduction()
        {
            InitializeComponent();

            Name = "Introduction";

            // Runs after InitializeComponent because it uses the spread that call creates.
            SetupSpreadSheet();
        }

        private void SetupSpreadSheet()
        {
            spread.DefaultSkin = DefaultSpreadSkins.Office2016White;
            spread.StatusBarVisible = true;
            // The handler ignores its arguments, so passing null loads the embedded workbook at
            // startup.
            openResourcesButton_Click(null, EventArgs.Empty);
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "Excel 97-2007 Workbook(*.xls)|*.xls|Excel Workbook(*.xlsx)|*.xlsx";

            // FilterIndex is 1-based, so 1 preselects the xls filter.
            openFileDialog.FilterIndex = 1;

            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;

                // Opens with the default open options, since no flags are passed.
                spread.OpenExcel(fileName);
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "Excel 97-2007 Workbook(*.xls)|*.xls|Excel Workbook(*.xlsx)|*.xlsx";

            saveFileDialog.FilterIndex = -1;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;

                // Saves always use NoFlushEngine here. The other page lets the user add more
                // flags.
                ExcelSaveFlags flags = ExcelSaveFlags.NoFlushEngine;
                // After the dialog, FilterIndex holds the filter the user picked; 2 is the xlsx
                // entry, which adds UseOOXMLFormat, while xls keeps NoFlushEngine alone.
                if (saveFileDialog.FilterIndex == 2)
                    flags |= ExcelSaveFlags.UseOOXMLFormat;
                spread.SaveExcel(fileName, flags);
            }
        }

        /// <summary>
        /// Bound to the Open From Resources button and also called at startup by SetupSpreadSheet.
        /// </summary>
        private void openResourcesButton_Click(object sender, EventArgs e)
        {
            // The stream is disposed as soon as OpenExcel returns, so the workbook must be read in
            // full inside this call.
            using (MemoryStream stream = new MemoryStream(ExcelTemplate.FinancialKPIs))
            {
                spread.OpenExcel(stream);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid in pnlMain and the three buttons in pnlControls of the base class, with
        /// layout suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.openButton = new System.Windows.Forms.Button();
            this.openResourcesButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.spread = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None);
            this.sheetView = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.spread);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.saveButton);
            this.pnlControls.Controls.Add(this.openButton);
            this.pnlControls.Controls.Add(this.openResourcesButton);
            // 
            // openButton
            // 
            this.openButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.openButton.Location = new System.Drawing.Point(17, 15);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(108, 23);
            this.openButton.TabIndex = 0;
            this.openButton.Text = "Open";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(17, 54);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(108, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // openResourcesButton
            // 
            this.openResourcesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.openResourcesButton.Location = new System.Drawing.Point(17, 95);
            this.openResourcesButton.Name = "openResourcesButton";
            this.openResourcesButton.Size = new System.Drawing.Size(108, 23);
            this.openResourcesButton.TabIndex = 0;
            this.openResourcesButton.Text = "Open From Resources";
            this.openResourcesButton.UseVisualStyleBackColor = true;
            this.openResourcesButton.Click += new System.EventHandler(this.openResourcesButton_Click);
            // 
            // spread
            // 
            this.spread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spread.Location = new System.Drawing.Point(0, 0);
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sheetView});
            this.spread.Size = new System.Drawing.Size(477, 487);
            this.spread.TabIndex = 0;
            // 
            // sheetView
            // 
            this.sheetView.Reset();
            this.sheetView.SheetName = "Introduction";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheetView.RowHeader.Columns.Default.Width = 35F;
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // Introduction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Introduction";
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion
    }
}
