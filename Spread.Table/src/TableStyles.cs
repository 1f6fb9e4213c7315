/*
 * Shows Products data in a sheet table, next to a panel of check boxes and a style list that edit
 * whichever table holds the current selection. The constructor fills the sheet, creates the table
 * and loads the style names, and only then attaches the event handlers, so filling and
 * preselecting the combo box triggers no style change. Each selection change updates _activeTable
 * and enables or disables every option control according to whether a table was found. Each check
 * box handler then copies its checked state to one table option, and the combo box sets the
 * table's style name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Data;
using Spread.Common.Features.Sample;
using Spread.Common.DataStore;
using System.Data;

namespace Spread.Table.Features
{
    public class TableStyles : BaseSampleControl
    {
        /// <summary>
        /// Set to the new table at startup and replaced on every selection change; it becomes null
        /// when the selection is outside any table.
        /// </summary>
        private TableView _activeTable;
        private AccessDataSource _dataSource;

        private System.ComponentModel.IContainer components;
        private FpSpread fpSpread;
        private SheetView fpSpread_Sheet1;
        private CheckBox chkLastColumn;
        private CheckBox chkBandedColumn;
        private CheckBox chkBandedRow;
        private CheckBox chkTotalRow;
        private CheckBox chkFirstColumn;
        private CheckBox chkHeaderRow;
        private Label label1;
        private CheckBox chkFilterButton;
        private Label label2;
        private ComboBox comboStyle;

        public TableStyles()
        {
            InitializeComponent();

            Name = "Table Styles";

            _dataSource = new DataService().AccessDataSource;

            SetSheetProperties(fpSpread.ActiveSheet);
            AddSampleTable(fpSpread.ActiveSheet);
            // Must run after AddSampleTable, because it reads _activeTable.StyleName to choose the
            // initial item.
            LoadComboBoxStyles();

            fpSpread.SelectionChanged += FpSpread_SelectionChanged;
            comboStyle.SelectedIndexChanged += ComboStyle_SelectedIndexChanged;
            chkHeaderRow.CheckedChanged += ChkHeaderRow_CheckedChanged;
            chkFirstColumn.CheckedChanged += ChkFirstColumn_CheckedChanged;
            chkTotalRow.CheckedChanged += ChkTotalRow_CheckedChanged;
            chkLastColumn.CheckedChanged += ChkLastColumn_CheckedChanged;
            chkBandedColumn.CheckedChanged += ChkBandedColumn_CheckedChanged;
            chkBandedRow.CheckedChanged += ChkBandedRow_CheckedChanged;
            chkFilterButton.CheckedChanged += ChkFilterButton_CheckedChanged;
        }

        #region Helpers

        private void SetSheetProperties(SheetView sheet)
        {
            fpSpread.StatusBarVisible = true;
            sheet.SetMultipleRowHeights(0, sheet.RowCount, 20);
            // Row 2, column 1 is the first data cell, which lies inside the table created next.
            sheet.SetActiveCell(2, 1);
        }

        private void AddSampleTable(SheetView sheet)
        {
            var dt = _dataSource.GetDataFromTable("Nwind.mdb", "Products").Tables[0];

            new SpreadDataBindingAdapter
            {
                Spread = fpSpread,
                SheetName = "Sheet1",
                DataSource = dt,
                MapperInfo = new MapperInfo(2, 1, 30, dt.Columns.Count)
            }.FillSpreadDataByDataSource();

            var column = 1;
            foreach (DataColumn dataColumn in dt.Columns)
            {
                sheet.Cells[1, column++].Text = dataColumn.Caption;
            }

            // The table spans 31 rows from row 1, so the caption row is its first row. Its style
            // name is what LoadComboBoxStyles looks for when preselecting an item.
            _activeTable = sheet.AddTable("Table1", 1, 1, 31, dt.Columns.Count, "TableStyleLight1");

            for (var i = 1; i < column; i++)
            {
                sheet.Columns[i].Width = sheet.Columns[i].GetPreferredWidth();
            }
        }

        private void LoadComboBoxStyles()
        {
            List<string> builtInStyles = fpSpread.TableStyleCollection.BuiltInTableStyleName;
            // The first built-in name is shown as "None", so choosing that item assigns "None" as
            // the table's style name.
            builtInStyles[0] = "None";

            comboStyle.DataSource = builtInStyles;

            // Items are compared as strings. If no name matches, the combo box keeps the selection
            // it got from the data binding.
            foreach (var item in comboStyle.Items)
            {
                if (item.ToString() == _activeTable.StyleName)
                {
                    comboStyle.SelectedItem = item;
                    break;
                }
            }
        }

        private void FpSpread_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The lookup uses the row and column of the new range's first cell.
            var isTableSelected = (fpSpread.ActiveSheet.GetTable(e.Range.Row, e.Range.Column) != null);
            _activeTable = fpSpread.ActiveSheet.GetTable(e.Range.Row, e.Range.Column);

            // While no table is found, the controls are disabled, so users cannot change an option
            // while _activeTable is null.
            chkHeaderRow.Enabled = isTableSelected;
            chkFirstColumn.Enabled = isTableSelected;
            chkTotalRow.Enabled = isTableSelected;
            chkLastColumn.Enabled = isTableSelected;
            chkBandedColumn.Enabled = isTableSelected;
            chkBandedRow.Enabled = isTableSelected;
            chkFilterButton.Enabled = isTableSelected;
            comboStyle.Enabled = isTableSelected;
        }

        private void ComboStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            var style = comboStyle.SelectedItem.ToString();
            // The chosen name is applied directly; the combo box is enabled only while a table is
            // selected.
            _activeTable.StyleName = style;
        }

        private void ChkFilterButton_CheckedChanged(object sender, EventArgs e)
        {
            // The guard skips the update when the selection lies outside every table; the check
            // box keeps its new state.
            if (_activeTable != null)
                _activeTable.FilterButtonVisible = chkFilterButton.Checked;
        }

        /// <summary>
        /// Follows the same pattern as the other check box handlers: one checked state is mapped to
        /// one table property.
        /// </summary>
        private void ChkBandedRow_CheckedChanged(object sender, EventArgs e)
        {
            if (_activeTable != null)
                _activeTable.BandedRows = chkBandedRow.Checked;
        }

        private void ChkBandedColumn_CheckedChanged(object sender, EventArgs e)
        {
            if (_activeTable != null)
                _activeTable.BandedColumns = chkBandedColumn.Checked;
        }

        private void ChkLastColumn_CheckedChanged(object sender, EventArgs e)
        {
            if (_activeTable != null)
                _activeTable.LastColumn = chkLastColumn.Checked;
        }

        private void ChkTotalRow_CheckedChanged(object sender, EventArgs e)
        {
            if (_activeTable != null)
                _activeTable.TotalRowVisible = chkTotalRow.Checked;
        }

        private void ChkFirstColumn_CheckedChanged(object sender, EventArgs e)
        {
            if (_activeTable != null)
                _activeTable.FirstColumn = chkFirstColumn.Checked;
        }
        /// <summary>
        /// A header row that is turned off hides the caption row of the table.
        /// </summary>
        private void ChkHeaderRow_CheckedChanged(object sender, EventArgs e)
        {
            if (_activeTable != null)
                _activeTable.HeaderRowVisible = chkHeaderRow.Checked;
        }
        #endregion

        /// <summary>
        /// Frees the designer components, if any, and then lets the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the spread and the option panel. Header row, banded row and filter button start
        /// checked, and the later ReferenceStyle assignment leaves the sheet in A1 style.
        /// </summary>
        private void InitializeComponent()
        {
            this.fpSpread = new FpSpread();
            this.fpSpread_Sheet1 = new SheetView();
            this.label1 = new Label();
            this.chkHeaderRow = new CheckBox();
            this.chkFirstColumn = new CheckBox();
            this.chkTotalRow = new CheckBox();
            this.chkBandedRow = new CheckBox();
            this.chkBandedColumn = new CheckBox();
            this.chkLastColumn = new CheckBox();
            this.chkFilterButton = new CheckBox();
            this.comboStyle = new ComboBox();
            this.label2 = new Label();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.fpSpread);
            this.pnlMain.Size = new System.Drawing.Size(505, 487);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.label2);
            this.pnlControls.Controls.Add(this.comboStyle);
            this.pnlControls.Controls.Add(this.chkFilterButton);
            this.pnlControls.Controls.Add(this.chkLastColumn);
            this.pnlControls.Controls.Add(this.chkBandedColumn);
            this.pnlControls.Controls.Add(this.chkBandedRow);
            this.pnlControls.Controls.Add(this.chkTotalRow);
            this.pnlControls.Controls.Add(this.chkFirstColumn);
            this.pnlControls.Controls.Add(this.chkHeaderRow);
            this.pnlControls.Controls.Add(this.label1);
            this.pnlControls.Size = new System.Drawing.Size(167, 487);
            // 
            // fpSpread
            // 
            this.fpSpread.Dock = DockStyle.Fill;
            this.fpSpread.Location = new System.Drawing.Point(0, 0);
            this.fpSpread.Name = "fpSpread";
            this.fpSpread.Sheets.AddRange(new SheetView[] { this.fpSpread_Sheet1 });
            this.fpSpread.Size = new System.Drawing.Size(505, 487);
            this.fpSpread.TabIndex = 0;
            // 
            // fpSpread_Sheet1
            // 
            this.fpSpread_Sheet1.Reset();
            this.fpSpread_Sheet1.SheetName = "Sheet1";
            this.fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please select the table area:";
            // 
            // chkHeaderRow
            // 
            this.chkHeaderRow.AutoSize = true;
            this.chkHeaderRow.Checked = true;
            this.chkHeaderRow.CheckState = CheckState.Checked;
            this.chkHeaderRow.Location = new System.Drawing.Point(8, 49);
            this.chkHeaderRow.Name = "chkHeaderRow";
            this.chkHeaderRow.Size = new System.Drawing.Size(86, 17);
            this.chkHeaderRow.TabIndex = 1;
            this.chkHeaderRow.Text = "Header Row";
            this.chkHeaderRow.UseVisualStyleBackColor = true;
            // 
            // chkFirstColumn
            // 
            this.chkFirstColumn.AutoSize = true;
            this.chkFirstColumn.Location = new System.Drawing.Point(8, 72);
            this.chkFirstColumn.Name = "chkFirstColumn";
            this.chkFirstColumn.Size = new System.Drawing.Size(83, 17);
            this.chkFirstColumn.TabIndex = 2;
            this.chkFirstColumn.Text = "First Column";
            this.chkFirstColumn.UseVisualStyleBackColor = true;
            // 
            // chkTotalRow
            // 
            this.chkTotalRow.AutoSize = true;
            this.chkTotalRow.Location = new System.Drawing.Point(8, 95);
            this.chkTotalRow.Name = "chkTotalRow";
            this.chkTotalRow.Size = new System.Drawing.Size(75, 17);
            this.chkTotalRow.TabIndex = 3;
            this.chkTotalRow.Text = "Total Row";
            this.chkTotalRow.UseVisualStyleBackColor = true;
            // 
            // chkBandedRow
            // 
            this.chkBandedRow.AutoSize = true;
            this.chkBandedRow.Checked = true;
            this.chkBandedRow.CheckState = CheckState.Checked;
            this.chkBandedRow.Location = new System.Drawing.Point(8, 164);
            this.chkBandedRow.Name = "chkBandedRow";
            this.chkBandedRow.Size = new System.Drawing.Size(88, 17);
            this.chkBandedRow.TabIndex = 4;
            this.chkBandedRow.Text = "Banded Row";
            this.chkBandedRow.UseVisualStyleBackColor = true;
            // 
            // chkBandedColumn
            // 
            this.chkBandedColumn.AutoSize = true;
            this.chkBandedColumn.Location = new System.Drawing.Point(8, 141);
            this.chkBandedColumn.Name = "chkBandedColumn";
            this.chkBandedColumn.Size = new System.Drawing.Size(101, 17);
            this.chkBandedColumn.TabIndex = 5;
            this.chkBandedColumn.Text = "Banded Column";
            this.chkBandedColumn.UseVisualStyleBackColor = true;
            // 
            // chkLastColumn
            // 
            this.chkLastColumn.AutoSize = true;
            this.chkLastColumn.Location = new System.Drawing.Point(8, 118);
            this.chkLastColumn.Name = "chkLastColumn";
            this.chkLastColumn.Size = new System.Drawing.Size(84, 17);
            this.chkLastColumn.TabIndex = 6;
            this.chkLastColumn.Text = "Last Column";
            this.chkLastColumn.UseVisualStyleBackColor = true;
            // 
            // chkFilterButton
            // 
            this.chkFilterButton.AutoSize = true;
            this.chkFilterButton.Checked = true;
            this.chkFilterButton.CheckState = CheckState.Checked;
            this.chkFilterButton.Location = new System.Drawing.Point(8, 187);
            this.chkFilterButton.Name = "chkFilterButton";
            this.chkFilterButton.Size = new System.Drawing.Size(82, 17);
            this.chkFilterButton.TabIndex = 7;
            this.chkFilterButton.Text = "Filter Button";
            this.chkFilterButton.UseVisualStyleBackColor = true;
            // 
            // comboStyle
            // 
            this.comboStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboStyle.FormattingEnabled = true;
            this.comboStyle.Location = new System.Drawing.Point(8, 244);
            this.comboStyle.Name = "comboStyle";
            this.comboStyle.Size = new System.Drawing.Size(138, 21);
            this.comboStyle.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 228);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Built-in Styles:";
            // 
            // TableStyles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TableStyles";
            this.Size = new System.Drawing.Size(673, 487);
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread_Sheet1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
