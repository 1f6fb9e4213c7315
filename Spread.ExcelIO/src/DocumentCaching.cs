/*
 * A sample control shows a spreadsheet loaded from a template workbook and lets the user open or
 * save Excel files with chosen flags. The options come from two checked lists filled with every
 * value of the open and save flag enums. Clicking the combo box above a list shows or hides it,
 * and a click on empty panel space or on a button hides it. When a button is clicked, a helper ORs
 * the ticked items into one flag value for the open or save call. InitializeComponent must run
 * before the other setup steps, since it creates every control they touch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;
using Spread.Common.Features.Sample;
using FarPoint.Excel;
using ExcelSaveFlags = FarPoint.Excel.ExcelSaveFlags;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace Spread.ExcelIO
{
    /// <summary>
    /// Sample page where the open and save options come from ticked flags in two checked list
    /// boxes. Each combo box only toggles its list and never shows its own items.
    /// </summary>
    public class DocumentCaching : BaseSampleControl
    {
        private IContainer components;
        private ComboBox openComboBox;
        private CheckedListBox openListBox;
        private Button openButton;
        private Label saveLabel;
        private ComboBox saveComboBox;
        private CheckedListBox saveListBox;
        private Button saveButton;
        private Label openLabel;
        private FlowLayoutPanel flowPanel;
        private FarPoint.Win.Spread.FpSpread spread;
        private FarPoint.Win.Spread.SheetView sheetView;

        public DocumentCaching()
        {
            // Must come first: every control field stays null until this runs, so
            // InitializeControls and SetupSpreadSheet would throw if called earlier.
            InitializeComponent();

            // Runs after InitializeComponent, so this name replaces the one the designer code
            // assigns.
            Name = "Document Caching";

            InitializeControls();

            SetupSpreadSheet();
        }

        #region Initialize Controls

        private void InitializeControls()
        {
            // The combo boxes have no items and a drop-down height of 1, so the list box under
            // each one acts as its drop-down.
            openComboBox.DroppedDown = false;
            saveComboBox.DroppedDown = false;

            // Every enum value is listed, NoFlagsSet included. Ticking NoFlagsSet adds nothing
            // when the flags are combined.
            foreach (object item in Enum.GetValues(typeof(ExcelSaveFlags)))
            {
                saveListBox.Items.Add(item);
            }

            foreach (object item in Enum.GetValues(typeof(ExcelOpenFlags)))
            {
                openListBox.Items.Add(item);
            }
        }

        #endregion

        #region MouseEvent

        /// <summary>
        /// The list boxes are children of flowPanel, so e.Location and their Bounds use the same
        /// coordinates. A click on the panel outside an open list closes it.
        /// </summary>
        private void PnlControls_MouseClick(object sender, MouseEventArgs e)
        {
            // WinForms raises MouseClick on the control under the pointer, so this handler only
            // sees clicks on the panel's empty area, never clicks inside a list.
            if (!saveListBox.Bounds.Contains(e.Location))
            {
                // Hiding a list in the top-down flow panel moves the controls below it up to close
                // the gap.
                saveListBox.Visible = false;
            }

            if (!openListBox.Bounds.Contains(e.Location))
            {
                openListBox.Visible = false;
            }
        }

        private void SaveComboBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Wired to MouseDown, so this keeps the combo box's own one-pixel drop-down closed
            // before the list box is toggled.
            saveComboBox.DroppedDown = false;

            // A second click hides the list again. The open list is left as it is, so both lists
            // can be visible at once.
            saveListBox.Visible = !saveListBox.Visible;
        }

        private void OpenComboBox_MouseClick(object sender, MouseEventArgs e)
        {
            openComboBox.DroppedDown = false;

            openListBox.Visible = !openListBox.Visible;
        }

        #endregion

        private void SetupSpreadSheet()
        {
            // This relative path is resolved against the process working directory, not the
            // executable folder.
            spread.OpenExcel(@"Template\AnnualFinancialReport.xlsx", ExcelOpenFlags.NoFlagsSet);
        }

        private void FlowPanel_SizeChanged(object sender, EventArgs e)
        {
            foreach (Control control in flowPanel.Controls)
            {
                // Keeps every stacked control as wide as the panel minus 10 pixels when the panel
                // is resized.
                control.Width = flowPanel.Width - 10;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Hides the option list before the modal dialog opens, so it is not left showing
            // behind it.
            saveListBox.Visible = false;

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "Excel 97-2003 Workboox(*.xls) | *.xls | Excel Workbook(*.xlsx) | *.xlsx";

            saveFileDialog.FilterIndex = -1;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;

                // NoFlushEngine is always added to the save, whatever is ticked.
                spread.SaveExcel(fileName, GetSaveFlag() | ExcelSaveFlags.NoFlushEngine);
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            openListBox.Visible = false;

            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "Excel 97-2007 Workbook(*.xls)|*.xls|Excel Workbook(*.xlsx)|*.xlsx";

            // FilterIndex is one-based, so 1 preselects the .xls entry.
            openFileDialog.FilterIndex = 1;

            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;

                // The ticked flags are read only now, so any change since the last open takes
                // effect on this call.
                spread.OpenExcel(fileName, GetOpenFlag());
            }
        }

        #region Helpers

        /// <summary>
        /// ORs the ticked flags together. Nothing ticked gives NoFlagsSet. Ticking flags A and B
        /// gives A | B, and order does not matter.
        /// </summary>
        private ExcelSaveFlags GetSaveFlag()
        {
            ExcelSaveFlags flag = ExcelSaveFlags.NoFlagsSet;

            foreach (object item in saveListBox.CheckedItems)
            {
                // The items are boxed enum values added by InitializeControls, so each cast
                // succeeds.
                flag |= (ExcelSaveFlags)item;
            }

            return flag;
        }

        private ExcelOpenFlags GetOpenFlag()
        {
            ExcelOpenFlags flag = ExcelOpenFlags.NoFlagsSet;

            foreach (object item in openListBox.CheckedItems)
            {
                // Same as GetSaveFlag, for the open flags, which are also filled in by
                // InitializeControls.
                flag |= (ExcelOpenFlags)item;
            }

            return flag;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check is what keeps
            // Dispose from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added to flowPanel in top-down display order, so reordering those Add calls
        /// changes the stacking order. Layout stays suspended until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.openComboBox = new System.Windows.Forms.ComboBox();
            this.openListBox = new System.Windows.Forms.CheckedListBox();
            this.openButton = new System.Windows.Forms.Button();
            this.saveLabel = new System.Windows.Forms.Label();
            this.saveComboBox = new System.Windows.Forms.ComboBox();
            this.saveListBox = new System.Windows.Forms.CheckedListBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.openLabel = new System.Windows.Forms.Label();
            this.flowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.spread = new FarPoint.Win.Spread.FpSpread();
            this.sheetView = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.flowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.spread);
            this.pnlMain.Size = new System.Drawing.Size(765, 487);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.flowPanel);
            this.pnlControls.Size = new System.Drawing.Size(253, 487);
            // 
            // openComboBox
            // 
            this.openComboBox.DropDownHeight = 1;
            this.openComboBox.FormattingEnabled = true;
            this.openComboBox.IntegralHeight = false;
            this.openComboBox.Location = new System.Drawing.Point(3, 16);
            this.openComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.openComboBox.MinimumSize = new System.Drawing.Size(10, 0);
            this.openComboBox.Name = "openComboBox";
            this.openComboBox.Size = new System.Drawing.Size(239, 21);
            this.openComboBox.TabIndex = 22;
            this.openComboBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OpenComboBox_MouseClick);
            // 
            // openListBox
            // 
            this.openListBox.FormattingEnabled = true;
            this.openListBox.Location = new System.Drawing.Point(3, 37);
            this.openListBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.openListBox.Name = "openListBox";
            this.openListBox.Size = new System.Drawing.Size(239, 94);
            this.openListBox.TabIndex = 23;
            this.openListBox.Visible = false;
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(3, 144);
            this.openButton.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(239, 23);
            this.openButton.TabIndex = 19;
            this.openButton.Text = "Open Excel";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // saveLabel
            // 
            this.saveLabel.Location = new System.Drawing.Point(3, 187);
            this.saveLabel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.saveLabel.Name = "saveLabel";
            this.saveLabel.Size = new System.Drawing.Size(239, 13);
            this.saveLabel.TabIndex = 20;
            this.saveLabel.Text = "Save Option:";
            // 
            // saveComboBox
            // 
            this.saveComboBox.DropDownHeight = 1;
            this.saveComboBox.FormattingEnabled = true;
            this.saveComboBox.IntegralHeight = false;
            this.saveComboBox.Location = new System.Drawing.Point(3, 203);
            this.saveComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.saveComboBox.Name = "saveComboBox";
            this.saveComboBox.Size = new System.Drawing.Size(239, 21);
            this.saveComboBox.TabIndex = 24;
            this.saveComboBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SaveComboBox_MouseClick);
            // 
            // saveListBox
            // 
            this.saveListBox.FormattingEnabled = true;
            this.saveListBox.Location = new System.Drawing.Point(3, 224);
            this.saveListBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.saveListBox.Name = "saveListBox";
            this.saveListBox.Size = new System.Drawing.Size(239, 94);
            this.saveListBox.TabIndex = 25;
            this.saveListBox.Visible = false;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(3, 331);
            this.saveButton.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(239, 23);
            this.saveButton.TabIndex = 21;
            this.saveButton.Text = "Save Excel";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // openLabel
            // 
            this.openLabel.Location = new System.Drawing.Point(3, 0);
            this.openLabel.Name = "openLabel";
            this.openLabel.Size = new System.Drawing.Size(239, 13);
            this.openLabel.TabIndex = 18;
            this.openLabel.Text = "Open Option:";
            // 
            // flowPanel
            // 
            this.flowPanel.Controls.Add(this.openLabel);
            this.flowPanel.Controls.Add(this.openComboBox);
            this.flowPanel.Controls.Add(this.openListBox);
            this.flowPanel.Controls.Add(this.openButton);
            this.flowPanel.Controls.Add(this.saveLabel);
            this.flowPanel.Controls.Add(this.saveComboBox);
            this.flowPanel.Controls.Add(this.saveListBox);
            this.flowPanel.Controls.Add(this.saveButton);
            this.flowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPanel.Location = new System.Drawing.Point(0, 0);
            this.flowPanel.Name = "flowPanel";
            this.flowPanel.Size = new System.Drawing.Size(253, 487);
            this.flowPanel.TabIndex = 0;
            this.flowPanel.SizeChanged += new System.EventHandler(this.FlowPanel_SizeChanged);
            this.flowPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PnlControls_MouseClick);
            // 
            // spread
            // 
            this.spread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spread.Location = new System.Drawing.Point(0, 0);
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sheetView});
            this.spread.Size = new System.Drawing.Size(765, 487);
            this.spread.TabIndex = 0;
            // 
            // sheetView
            // 
            this.sheetView.Reset();
            this.sheetView.SheetName = "DocumentCaching";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheetView.RowHeader.Columns.Default.Width = 35F;
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // DocumentCaching
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DocumentCaching";
            this.Size = new System.Drawing.Size(1019, 487);
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.flowPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
