/*
 * A WinForms sample panel that loads the Customers table from fpWine.mdb into a spreadsheet sheet
 * and lets five checkboxes toggle row and column moving. The constructor builds the controls,
 * binds the data, and then wires each checkbox's CheckedChanged event to a handler that copies its
 * Checked value to one FpSpread property.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Spread.Common.DataStore;
using Spread.Common.Features.Sample;

#endregion

namespace Spread.Worksheet.Features
{
    public class RowColMoving : BaseSampleControl
    {
        private AccessDataSource _dataSource;
        private IContainer components;
        private FpSpread fpSpread;
        private SheetView fpSpread_Sheet1;
        internal GroupBox GroupBox1;
        internal CheckBox chkAllowMultiRowMove;
        internal CheckBox chkAllowMultiColumnMove;
        internal CheckBox chkAllowRowMove;
        internal CheckBox chkAllowColMove;
        internal CheckBox chkShowMovingDragBand;

        public RowColMoving()
        {
            this.InitializeComponent();
            this.Name = "Column and Row Moving";
            this._dataSource = new DataService().AccessDataSource;
            // _dataSource must be assigned first, since InitSpreadSheet reads it.
            this.InitSpreadSheet(this.fpSpread.ActiveSheet);
            // The handlers are attached after InitializeComponent. The drag-band box's initial
            // Checked = true therefore fires no handler, and the spreadsheet keeps its own setting
            // until the user toggles it.
            this.chkAllowRowMove.CheckedChanged += this.ChkAllowRowMove_CheckedChanged;
            this.chkAllowMultiRowMove.CheckedChanged += this.ChkAllowMultiRowMove_CheckedChanged;
            this.chkAllowColMove.CheckedChanged += this.ChkAllowColMove_CheckedChanged;
            this.chkAllowMultiColumnMove.CheckedChanged += this.ChkAllowMultiColumnMove_CheckedChanged;
            this.chkShowMovingDragBand.CheckedChanged += this.ChkShowMovingDragBand_CheckedChanged;
        }

        private void InitSpreadSheet(SheetView sheet)
        {
            sheet.DataSource = this._dataSource.GetDataFromTable("fpWine.mdb", "Customers");
            // This runs after binding, so RowCount reflects the loaded table and every bound row
            // gets height 20.
            sheet.SetMultipleRowHeights(0, sheet.RowCount, 20);
        }

        private void ChkAllowRowMove_CheckedChanged(object sender, EventArgs e)
        {
            this.fpSpread.AllowRowMove = this.chkAllowRowMove.Checked;
        }

        private void ChkAllowMultiRowMove_CheckedChanged(object sender, EventArgs e)
        {
            this.fpSpread.AllowRowMoveMultiple = this.chkAllowMultiRowMove.Checked;
        }

        private void ChkAllowColMove_CheckedChanged(object sender, EventArgs e)
        {
            this.fpSpread.AllowColumnMove = this.chkAllowColMove.Checked;
        }

        private void ChkAllowMultiColumnMove_CheckedChanged(object sender, EventArgs e)
        {
            this.fpSpread.AllowColumnMoveMultiple = this.chkAllowMultiColumnMove.Checked;
        }

        private void ChkShowMovingDragBand_CheckedChanged(object sender, EventArgs e)
        {
            this.fpSpread.ShowDragBandOnMoving = this.chkShowMovingDragBand.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check is what keeps this
            // from throwing.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SuspendLayout and BeginInit here is matched by a ResumeLayout or EndInit at the
        /// end. Keep the pairs matched when adding controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.fpSpread = new FpSpread();
            this.fpSpread_Sheet1 = new SheetView();
            this.GroupBox1 = new GroupBox();
            this.chkAllowMultiRowMove = new CheckBox();
            this.chkAllowMultiColumnMove = new CheckBox();
            this.chkAllowRowMove = new CheckBox();
            this.chkAllowColMove = new CheckBox();
            this.chkShowMovingDragBand = new CheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((ISupportInitialize)this.fpSpread).BeginInit();
            ((ISupportInitialize)this.fpSpread_Sheet1).BeginInit();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.fpSpread);
            this.pnlMain.Size = new Size(490, 487);
            this.pnlControls.Controls.Add(this.chkShowMovingDragBand);
            this.pnlControls.Controls.Add(this.GroupBox1);
            this.pnlControls.Size = new Size(162, 487);
            this.fpSpread.Dock = DockStyle.Fill;
            this.fpSpread.Location = new Point(0, 0);
            this.fpSpread.Name = "fpSpread";
            this.fpSpread.Sheets.AddRange(new SheetView[] {this.fpSpread_Sheet1});
            this.fpSpread.Size = new Size(490, 487);
            this.fpSpread.Skin = DefaultSpreadSkins.Office2016White;
            this.fpSpread.StatusBarVisible = true;
            this.fpSpread.TabIndex = 0;
            this.fpSpread_Sheet1.Reset();
            this.fpSpread_Sheet1.SheetName = "Sheet1";
            this.fpSpread_Sheet1.ReferenceStyle = ReferenceStyle.R1C1;
            this.fpSpread_Sheet1.ReferenceStyle = ReferenceStyle.A1;
            this.GroupBox1.Controls.Add(this.chkAllowMultiRowMove);
            this.GroupBox1.Controls.Add(this.chkAllowMultiColumnMove);
            this.GroupBox1.Controls.Add(this.chkAllowRowMove);
            this.GroupBox1.Controls.Add(this.chkAllowColMove);
            this.GroupBox1.Dock = DockStyle.Top;
            this.GroupBox1.Location = new Point(0, 0);
            this.GroupBox1.Margin = new Padding(2);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Padding = new Padding(2);
            this.GroupBox1.Size = new Size(162, 145);
            this.GroupBox1.TabIndex = 26;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Move Rows/Columns";
            this.chkAllowMultiRowMove.Location = new Point(8, 49);
            this.chkAllowMultiRowMove.Margin = new Padding(2);
            this.chkAllowMultiRowMove.Name = "chkAllowMultiRowMove";
            this.chkAllowMultiRowMove.Size = new Size(155, 23);
            this.chkAllowMultiRowMove.TabIndex = 19;
            this.chkAllowMultiRowMove.Text = "Allow Multiple Row Move";
            this.chkAllowMultiColumnMove.Location = new Point(8, 103);
            this.chkAllowMultiColumnMove.Margin = new Padding(2);
            this.chkAllowMultiColumnMove.Name = "chkAllowMultiColumnMove";
            this.chkAllowMultiColumnMove.Size = new Size(168, 23);
            this.chkAllowMultiColumnMove.TabIndex = 18;
            this.chkAllowMultiColumnMove.Text = "Allow Mulitple Column Move";
            this.chkAllowRowMove.Location = new Point(8, 23);
            this.chkAllowRowMove.Margin = new Padding(2);
            this.chkAllowRowMove.Name = "chkAllowRowMove";
            this.chkAllowRowMove.Size = new Size(108, 22);
            this.chkAllowRowMove.TabIndex = 16;
            this.chkAllowRowMove.Text = "Allow Row Move";
            this.chkAllowColMove.Location = new Point(8, 76);
            this.chkAllowColMove.Margin = new Padding(2);
            this.chkAllowColMove.Name = "chkAllowColMove";
            this.chkAllowColMove.Size = new Size(130, 23);
            this.chkAllowColMove.TabIndex = 17;
            this.chkAllowColMove.Text = "Allow Column Move";
            this.chkShowMovingDragBand.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chkShowMovingDragBand.Checked = true;
            this.chkShowMovingDragBand.CheckState = CheckState.Checked;
            this.chkShowMovingDragBand.Location = new Point(8, 159);
            this.chkShowMovingDragBand.Margin = new Padding(2);
            this.chkShowMovingDragBand.Name = "chkShowMovingDragBand";
            this.chkShowMovingDragBand.Size = new Size(154, 36);
            this.chkShowMovingDragBand.TabIndex = 27;
            this.chkShowMovingDragBand.Text = "Show Drag Band On Moving";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "RowColMoving";
            this.Size = new Size(653, 487);
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            ((ISupportInitialize)this.fpSpread).EndInit();
            ((ISupportInitialize)this.fpSpread_Sheet1).EndInit();
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
