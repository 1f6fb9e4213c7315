/*
 * Builds a Spread sheet demo of an employee table under a two-row column header, then lets the
 * user change merging, spans and overflow at run time. The constructor first calls
 * InitializeComponent to create the controls, then writes the header text, header spans and data
 * rows, and switches column merging on. That initial merge state matches the Column radio button,
 * which InitializeComponent checks before any handler is attached. After that, each event handler
 * acts directly on fpSpread1 or fpSpread1_Sheet1, the only state the handlers share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.CellType;
using Spread.Common.Features.Sample;

namespace Spread.Worksheet.Features
{
    public class MergeAndSpanDemo : BaseSampleControl
    {
        private System.ComponentModel.IContainer components = null;
        private FpSpread fpSpread1;
        private SheetView fpSpread1_Sheet1;
        private GroupBox groupBox1;
        private RadioButton _rbMergeCol;
        private RadioButton _rbMergeRow;
        private RadioButton _rbMergeNone;
        private Button _bRemoveSpan;
        private Button _bSpan;
        private CheckBox _cbAllowOverFlow;
        private CheckBox _cbEditOverflow;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        private RadioButton _rbMergeBoth;

        public MergeAndSpanDemo()
        {
            // Must run first, because the lines below use fpSpread1_Sheet1, which only exists once
            // InitializeComponent has created it.
            InitializeComponent();
            this.Name = "Cell Merging and Spanning";
            fpSpread1_Sheet1.ColumnHeader.RowCount = 2;
            // SetClip fills 2 header rows by 7 columns from tab-separated fields, with a newline
            // ending each row. Empty fields sit where a span will cover the cell. For example,
            // "Name" is followed by an empty field because column 1 spans into column 2.
            fpSpread1_Sheet1.ColumnHeader.SetClip(0, 0, 2, 7, "ID\tName\t\tDepartment\tEmail\tAddress\t\n\tFirst Name\tLast Name\t\t\tCurrent\tPermanent\n");
            // ID, Department and Email each span both header rows. Name and Address each span two
            // columns, which leaves First/Last Name and Current/Permanent as the second-row
            // captions.
            fpSpread1_Sheet1.ColumnHeader.Cells[0, 0].RowSpan = 2;
            fpSpread1_Sheet1.ColumnHeader.Cells[0, 1].ColumnSpan = 2;
            fpSpread1_Sheet1.ColumnHeader.Cells[0, 3].RowSpan = 2;
            fpSpread1_Sheet1.ColumnHeader.Cells[0, 4].RowSpan = 2;
            fpSpread1_Sheet1.ColumnHeader.Cells[0, 5].ColumnSpan = 2;

            object[,] Data ={
            {1, "John", "Smith","IT","John.Smith@example.com","Athens Place,Washington","Athens Place,Washington"},
            {2, "Oliver", "Williams","IT","Oliver.Williams@example.com","Quebec Place,Washington","Quebec Place,Washington"},
            {3, "Robert", "Taylor","IT","Robert.Taylor@example.com","Peshwar Place,Washington","Peshwar Place,Washington"},
            {4, "Ellen", "Thomas","IT","Ellen.Thomas@example.com","Quebec Place,Washington","Peshwar Place,Washington"},
            {5, "Jane", "Roberts","Development","Jane.Roberts@example.com","Pennsylvania","Maryland"},
            {6, "Charles", "White","Development","Charles.White@example.com","Maryland","Virginia"},
            {7, "Emma", "Jackson","Development","Emma.Jackson@example.com","Pennsylvania","Delaware"},
            {8, "Albert", "Green","Development","Albert.Green@example.com","Maryland","Washington"},
            {9, "Michael", "Robinson","Development","Michael.Robinson@example.com","Virginia","Virginia"},
            {10, "Leo", "Brown","Development","Leo.Brown@example.com","Washington","Pennsylvania"},
            {11, "Archie", "Wood","Development","Archie.Wood@example.com","Virginia","Maryland"},
            {12, "Henry", "Turner","Development","Henry.Turner@example.com","Delaware","Delaware"},
            {13, "Susan", "Taylor","Marketing","Susan.Taylor@example.com","Pennsylvania","Virginia"},
            {14, "Florence", "Green","Marketing","Florence.Green@example.com","Delaware","Delaware"},
            {15, "Sophia", "Lewis","Marketing","Sophia.Lewis@example.com","Maryland","Washington"},
            {16, "George", "Harris","Marketing","George.Harris@example.com","Delaware","Pennsylvania"},
            {17, "Jacob", "Smith","Marketing","Jacob.Smith@example.com","Pennsylvania","Virginia"},
            {18, "Ruby", "Jones","Marketing","Ruby.Jones@example.com","Maryland","Washington"},
            {19, "Thomas", "Evans","Customer Support","Thomas.Evans@example.com","Delaware","Delaware"},
            {20, "Jessica", "Robinson","Customer Support","Jessica.Robinson@example.com","Washington","Maryland"},
            {21, "Harry", "Brown","Customer Support","Harry.Brown@example.com","Washington","Washington"},
            {22, "Joseph", "Hall","Customer Support","Joseph.Hall@example.com","Delaware","Delaware"},
            {23, "Noah", "Walker","Sales","Noah.Walker@example.com","Pennsylvania","Washington"},
            {24, "Edward", "Smith","Sales","Edward.Smith@example.com","Maryland","Delaware"},
            {25, "Ella", "Thomas","Sales","Ella.Thomas@example.com","Virginia","Virginia"}
            };

            // GetUpperBound is inclusive, so the loops use <= and cover indices 0..24 by 0..6,
            // which is 25 rows of 7 values each.
            for (int i = 0; i <= Data.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= Data.GetUpperBound(1); j++)
                    fpSpread1_Sheet1.Cells[i, j].Value = Data[i, j];
            }

            this.fpSpread1_Sheet1.SetColumnWidth(-1, 100);
            this.fpSpread1_Sheet1.SetRowHeight(-1, 21);
            // Narrows column 0 after the sheet-wide width call, so this later value is the one
            // that stands for the ID column.
            this.fpSpread1_Sheet1.Columns[0].Width = 50;
            // Repeated values in a column, such as the department names, are drawn as one merged
            // block. This matches the Column radio button being checked at start.
            this.fpSpread1_Sheet1.SetColumnMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.Always);
        }

        /// <summary>
        /// Shared by all four merge radio buttons. CheckedChanged also fires on the button losing
        /// its check, so only the newly checked one acts. Each case sets both policies, so no
        /// earlier choice carries over.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                // Dispatches on the button's Text, so changing a caption without changing the
                // matching case silently disables that option.
                switch (rb.Text)
                {
                    case "None":
                        this.fpSpread1_Sheet1.SetColumnMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.None);
                        this.fpSpread1_Sheet1.SetRowMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.None);
                        break;
                    case "Row":
                        this.fpSpread1_Sheet1.SetColumnMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.None);
                        this.fpSpread1_Sheet1.SetRowMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.Always);
                        break;
                    case "Column":
                        this.fpSpread1_Sheet1.SetColumnMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.Always);
                        this.fpSpread1_Sheet1.SetRowMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.None);
                        break;
                    case "Both":
                        this.fpSpread1_Sheet1.SetColumnMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.Always);
                        this.fpSpread1_Sheet1.SetRowMerge(-1, FarPoint.Win.Spread.Model.MergePolicy.Always);
                        break;
                }
            }
        }

        private void _bSpan_Click(object sender, EventArgs e)
        {
            // Uses only the first selection; the null check covers the case where nothing is
            // selected.
            FarPoint.Win.Spread.Model.CellRange range = fpSpread1_Sheet1.GetSelection(0);
            if (range != null)
            {
                // A single cell is skipped, since spanning it would change nothing. Selecting rows
                // 2–4 in column 3 gives Row 2, Column 3, RowCount 3 and ColumnCount 1, which adds
                // a 3×1 span.
                if (range.ColumnCount > 1 || range.RowCount > 1)
                    fpSpread1_Sheet1.AddSpanCell(range.Row, range.Column, range.RowCount, range.ColumnCount);
            }            
        }

        private void _bURemoveSpan_Click(object sender, EventArgs e)
        {
            // Only the top-left cell of the selection is passed to RemoveSpanCell. A Row or Column
            // of -1 is filtered out before the call.
            FarPoint.Win.Spread.Model.CellRange range = fpSpread1_Sheet1.GetSelection(0);
            if (range != null && range.Row != -1 && range.Column != -1)
                fpSpread1_Sheet1.RemoveSpanCell(range.Row, range.Column);            
        }

        private void _cbAllowOverFlow_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox straight onto the control, so toggling it takes effect
            // immediately.
            fpSpread1.AllowCellOverflow = _cbAllowOverFlow.Checked;            
        }

        private void _cbEditOverflow_CheckedChanged(object sender, EventArgs e)
        {
            fpSpread1.AllowEditOverflow = _cbEditOverflow.Checked;
        }

        /// <summary>
        /// Releases the component container only on an explicit dispose, then lets the base class
        /// dispose its own controls.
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
        /// Creates the spread and its option controls, places them in pnlMain and pnlControls, and
        /// wires every event handler. Layout is suspended for the whole setup and resumed at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.fpSpread1 = new FarPoint.Win.Spread.FpSpread();
            this.fpSpread1_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._rbMergeCol = new System.Windows.Forms.RadioButton();
            this._rbMergeRow = new System.Windows.Forms.RadioButton();
            this._rbMergeNone = new System.Windows.Forms.RadioButton();
            this._bSpan = new System.Windows.Forms.Button();
            this._bRemoveSpan = new System.Windows.Forms.Button();
            this._cbAllowOverFlow = new System.Windows.Forms.CheckBox();
            this._cbEditOverflow = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._rbMergeBoth = new System.Windows.Forms.RadioButton();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.fpSpread1);
            // 
            // fpSpread1
            // 
            this.fpSpread1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread1.Location = new System.Drawing.Point(0, 0);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpSpread1_Sheet1});
            this.fpSpread1.Size = new System.Drawing.Size(477, 487);
            this.fpSpread1.TabIndex = 0;
            // 
            // fpSpread1_Sheet1
            // 
            this.fpSpread1_Sheet1.Reset();
            this.fpSpread1_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpSpread1_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpSpread1_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.groupBox3);
            this.pnlControls.Controls.Add(this.groupBox2);
            this.pnlControls.Controls.Add(this.groupBox1);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._rbMergeBoth);
            this.groupBox1.Controls.Add(this._rbMergeCol);
            this.groupBox1.Controls.Add(this._rbMergeRow);
            this.groupBox1.Controls.Add(this._rbMergeNone);
            this.groupBox1.Location = new System.Drawing.Point(6, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(140, 124);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Merging Options";
            // 
            // _rbMergeCol
            // 
            this._rbMergeCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._rbMergeCol.AutoSize = true;
            this._rbMergeCol.Checked = true;
            this._rbMergeCol.Location = new System.Drawing.Point(7, 66);
            this._rbMergeCol.Name = "_rbMergeCol";
            this._rbMergeCol.Size = new System.Drawing.Size(60, 17);
            this._rbMergeCol.TabIndex = 2;
            this._rbMergeCol.TabStop = true;
            this._rbMergeCol.Text = "Column";
            this._rbMergeCol.UseVisualStyleBackColor = true;
            this._rbMergeCol.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // _rbMergeRow
            // 
            this._rbMergeRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._rbMergeRow.AutoSize = true;
            this._rbMergeRow.Location = new System.Drawing.Point(7, 43);
            this._rbMergeRow.Name = "_rbMergeRow";
            this._rbMergeRow.Size = new System.Drawing.Size(47, 17);
            this._rbMergeRow.TabIndex = 1;
            this._rbMergeRow.Text = "Row";
            this._rbMergeRow.UseVisualStyleBackColor = true;
            this._rbMergeRow.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // _rbMergeNone
            // 
            this._rbMergeNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._rbMergeNone.AutoSize = true;
            this._rbMergeNone.Location = new System.Drawing.Point(7, 20);
            this._rbMergeNone.Name = "_rbMergeNone";
            this._rbMergeNone.Size = new System.Drawing.Size(51, 17);
            this._rbMergeNone.TabIndex = 0;
            this._rbMergeNone.Text = "None";
            this._rbMergeNone.UseVisualStyleBackColor = true;
            this._rbMergeNone.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // _bSpan
            // 
            this._bSpan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._bSpan.Location = new System.Drawing.Point(8, 28);
            this._bSpan.Name = "_bSpan";
            this._bSpan.Size = new System.Drawing.Size(118, 23);
            this._bSpan.TabIndex = 1;
            this._bSpan.Text = "Add Span";
            this._bSpan.UseVisualStyleBackColor = true;
            this._bSpan.Click += new System.EventHandler(this._bSpan_Click);
            // 
            // _bRemoveSpan
            // 
            this._bRemoveSpan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._bRemoveSpan.Location = new System.Drawing.Point(8, 72);
            this._bRemoveSpan.Name = "_bRemoveSpan";
            this._bRemoveSpan.Size = new System.Drawing.Size(119, 23);
            this._bRemoveSpan.TabIndex = 2;
            this._bRemoveSpan.Text = "Remove Span";
            this._bRemoveSpan.UseVisualStyleBackColor = true;
            this._bRemoveSpan.Click += new System.EventHandler(this._bURemoveSpan_Click);
            // 
            // _cbAllowOverFlow
            // 
            this._cbAllowOverFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._cbAllowOverFlow.AutoSize = true;
            this._cbAllowOverFlow.Location = new System.Drawing.Point(8, 28);
            this._cbAllowOverFlow.Name = "_cbAllowOverFlow";
            this._cbAllowOverFlow.Size = new System.Drawing.Size(119, 17);
            this._cbAllowOverFlow.TabIndex = 3;
            this._cbAllowOverFlow.Text = "Allow Cell OverFlow";
            this._cbAllowOverFlow.UseVisualStyleBackColor = true;
            this._cbAllowOverFlow.CheckedChanged += new System.EventHandler(this._cbAllowOverFlow_CheckedChanged);
            // 
            // _cbEditOverflow
            // 
            this._cbEditOverflow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._cbEditOverflow.AutoSize = true;
            this._cbEditOverflow.Location = new System.Drawing.Point(7, 68);
            this._cbEditOverflow.Name = "_cbEditOverflow";
            this._cbEditOverflow.Size = new System.Drawing.Size(120, 17);
            this._cbEditOverflow.TabIndex = 4;
            this._cbEditOverflow.Text = "Allow Edit OverFlow";
            this._cbEditOverflow.UseVisualStyleBackColor = true;
            this._cbEditOverflow.CheckedChanged += new System.EventHandler(this._cbEditOverflow_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this._cbEditOverflow);
            this.groupBox2.Controls.Add(this._cbAllowOverFlow);
            this.groupBox2.Location = new System.Drawing.Point(6, 284);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(140, 105);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Cell OverFlow";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this._bSpan);
            this.groupBox3.Controls.Add(this._bRemoveSpan);
            this.groupBox3.Location = new System.Drawing.Point(6, 151);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(140, 118);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Cell Span";
            // 
            // _rbMergeBoth
            // 
            this._rbMergeBoth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._rbMergeBoth.AutoSize = true;
            this._rbMergeBoth.Location = new System.Drawing.Point(7, 89);
            this._rbMergeBoth.Name = "_rbMergeBoth";
            this._rbMergeBoth.Size = new System.Drawing.Size(47, 17);
            this._rbMergeBoth.TabIndex = 3;
            this._rbMergeBoth.TabStop = true;
            this._rbMergeBoth.Text = "Both";
            this._rbMergeBoth.UseVisualStyleBackColor = true;
            this._rbMergeBoth.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // MergeAndSpanDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MergeAndSpanDemo";
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
