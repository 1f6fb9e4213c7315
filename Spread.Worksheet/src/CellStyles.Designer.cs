using System.Collections.Generic;
using FarPoint.Win.Spread;
using Spread.Common.Features.Sample;
using Spread.Worksheet.Properties;

namespace Spread.Worksheet.Features
{
    partial class CellStyles : BaseSampleControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CellStyles));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.fpSpread2 = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None);
            this.fpSpread2.OpenExcel("Resources\\BuiltInStyles.xlsx", FarPoint.Excel.ExcelOpenFlags.UseOpenXmlReader);
            this.fpSpread2_Sheet1 = this.fpSpread2.Sheets[0];
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.themeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themeApplyThemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themeApplyColorSchemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themeApplyFontSchemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themeApplyEffectsSchemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fpSpread1 = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None);
            this.fpSpread1_Sheet2 = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer1);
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
            this.splitContainer1.Panel1.Controls.Add(this.fpSpread2);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.fpSpread1);
            this.splitContainer1.Size = new System.Drawing.Size(477, 487);
            this.splitContainer1.SplitterDistance = 320;
            this.splitContainer1.TabIndex = 3;
            // 
            // fpSpread2
            // 
            this.fpSpread2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread2.Location = new System.Drawing.Point(0, 24);
            this.fpSpread2.Name = "fpSpread2";
            this.fpSpread2.Size = new System.Drawing.Size(477, 296);
            this.fpSpread2.TabIndex = 4;
            this.fpSpread2.CellClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fpSpread2_CellClick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.themeToolStripMenuItem,
            this.formatCellsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(477, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // themeToolStripMenuItem
            // 
            this.themeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.themeApplyThemeToolStripMenuItem,
            this.themeApplyColorSchemeToolStripMenuItem,
            this.themeApplyFontSchemeToolStripMenuItem,
            this.themeApplyEffectsSchemeToolStripMenuItem});
            this.themeToolStripMenuItem.Name = "themeToolStripMenuItem";
            this.themeToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.themeToolStripMenuItem.Text = "Theme";
            // 
            // themeApplyThemeToolStripMenuItem
            // 
            this.themeApplyThemeToolStripMenuItem.Name = "themeApplyThemeToolStripMenuItem";
            this.themeApplyThemeToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.themeApplyThemeToolStripMenuItem.Text = "Apply Theme...";
            this.themeApplyThemeToolStripMenuItem.Click += new System.EventHandler(this.themeApplyThemeToolStripMenuItem_Clicked);
            // 
            // themeApplyColorSchemeToolStripMenuItem
            // 
            this.themeApplyColorSchemeToolStripMenuItem.Name = "themeApplyColorSchemeToolStripMenuItem";
            this.themeApplyColorSchemeToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.themeApplyColorSchemeToolStripMenuItem.Text = "Apply Color Scheme...";
            this.themeApplyColorSchemeToolStripMenuItem.Click += new System.EventHandler(this.themeApplyColorSchemeToolStripMenuItem_Clicked);
            // 
            // themeApplyFontSchemeToolStripMenuItem
            // 
            this.themeApplyFontSchemeToolStripMenuItem.Name = "themeApplyFontSchemeToolStripMenuItem";
            this.themeApplyFontSchemeToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.themeApplyFontSchemeToolStripMenuItem.Text = "Apply Font Scheme...";
            this.themeApplyFontSchemeToolStripMenuItem.Click += new System.EventHandler(this.themeApplyFontSchemeToolStripMenuItem_Clicked);
            // 
            // themeApplyEffectsSchemeToolStripMenuItem
            // 
            this.themeApplyEffectsSchemeToolStripMenuItem.Name = "themeApplyEffectsSchemeToolStripMenuItem";
            this.themeApplyEffectsSchemeToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.themeApplyEffectsSchemeToolStripMenuItem.Text = "Apply Effects Scheme...";
            this.themeApplyEffectsSchemeToolStripMenuItem.Click += new System.EventHandler(this.themeApplyEffectsSchemeToolStripMenuItem_Clicked);
            // 
            // formatCellsToolStripMenuItem
            // 
            this.formatCellsToolStripMenuItem.Name = "formatCellsToolStripMenuItem";
            this.formatCellsToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.formatCellsToolStripMenuItem.Text = "Format Cells...";
            this.formatCellsToolStripMenuItem.Click += new System.EventHandler(this.formatCellsToolStripMenuItem_Click);
            // 
            // fpSpread1
            // 
            this.fpSpread1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread1.Location = new System.Drawing.Point(0, 0);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpSpread1_Sheet2});
            this.fpSpread1.Size = new System.Drawing.Size(477, 163);
            this.fpSpread1.TabIndex = 1;
            this.fpSpread1.LeaveCell += new FarPoint.Win.Spread.LeaveCellEventHandler(this.fpSpread1_LeaveCell);
            // 
            // fpSpread1_Sheet2
            // 
            this.fpSpread1_Sheet2.Reset();
            this.fpSpread1_Sheet2.SheetName = "Sheet1";
            this.fpSpread1_Sheet2.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpSpread1_Sheet2.Protect = false;
            this.fpSpread1_Sheet2.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // CellStyles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CellStyles";
            this.pnlMain.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private FarPoint.Win.Spread.FpSpread fpSpread1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private FarPoint.Win.Spread.FpSpread fpSpread2;
        private FarPoint.Win.Spread.SheetView fpSpread1_Sheet2;
        private FarPoint.Win.Spread.SheetView fpSpread2_Sheet1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem themeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem themeApplyThemeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem themeApplyColorSchemeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem themeApplyFontSchemeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem themeApplyEffectsSchemeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatCellsToolStripMenuItem;
    }
}
