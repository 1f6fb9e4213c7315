namespace GrapeCity.InvoiceSample
{
    using System.ComponentModel;

    partial class InvoiceControl
    {
        private FarPoint.Win.Spread.FpSpread _fpSpread;
        private FarPoint.Win.Spread.SheetView _fpSpread_Sheet1;
        private System.Windows.Forms.Label _labelInvoice;
        private System.Windows.Forms.ComboBox _comboCustomer;
        private System.Windows.Forms.Label _labelCustomer;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.CheckedListBox _invoiceListBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            FarPoint.Win.Spread.FlatScrollBarRenderer flatScrollBarRenderer1 = new FarPoint.Win.Spread.FlatScrollBarRenderer();
            FarPoint.Win.Spread.FlatScrollBarRenderer flatScrollBarRenderer2 = new FarPoint.Win.Spread.FlatScrollBarRenderer();
            this._fpSpread = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None);
            this._fpSpread_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this._labelCustomer = new System.Windows.Forms.Label();
            this._comboCustomer = new System.Windows.Forms.ComboBox();
            this._labelInvoice = new System.Windows.Forms.Label();
            this._invoiceListBox = new System.Windows.Forms.CheckedListBox();
            this._btnOK = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._fpSpread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._fpSpread_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this._fpSpread);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this._btnOK);
            this.pnlControls.Controls.Add(this._invoiceListBox);
            this.pnlControls.Controls.Add(this._labelInvoice);
            this.pnlControls.Controls.Add(this._comboCustomer);
            this.pnlControls.Controls.Add(this._labelCustomer);
            // 
            // _fpSpread
            // 
            this._fpSpread.AccessibleDescription = "";
            this._fpSpread.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fpSpread.HorizontalScrollBar.Buttons = new FarPoint.Win.Spread.FpScrollBarButtonCollection("BackwardLineButton,ThumbTrack,ForwardLineButton");
            this._fpSpread.HorizontalScrollBar.Name = "";
            flatScrollBarRenderer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._fpSpread.HorizontalScrollBar.Renderer = flatScrollBarRenderer1;
            this._fpSpread.Location = new System.Drawing.Point(0, 0);
            this._fpSpread.Name = "_fpSpread";
            this._fpSpread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this._fpSpread_Sheet1});
            this._fpSpread.Size = new System.Drawing.Size(477, 487);
            this._fpSpread.Skin = FarPoint.Win.Spread.DefaultSpreadSkins.Office2016White;
            this._fpSpread.StatusBarVisible = true;
            this._fpSpread.TabIndex = 0;
            this._fpSpread.TabStripPolicy = FarPoint.Win.Spread.TabStripPolicy.AsNeeded;
            this._fpSpread.VerticalScrollBar.Buttons = new FarPoint.Win.Spread.FpScrollBarButtonCollection("BackwardLineButton,ThumbTrack,ForwardLineButton");
            this._fpSpread.VerticalScrollBar.Name = "";
            flatScrollBarRenderer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._fpSpread.VerticalScrollBar.Renderer = flatScrollBarRenderer2;
            // 
            // _fpSpread_Sheet1
            // 
            this._fpSpread_Sheet1.Reset();
            this._fpSpread_Sheet1.SheetName = "Sheet1";
            this._fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this._fpSpread_Sheet1.ColumnFooter.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.ColumnFooter.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.ColumnFooter.DefaultStyle.Parent = "ColumnFooterFlatOffice2016White";
            this._fpSpread_Sheet1.ColumnFooterSheetCornerStyle.BackColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.ColumnFooterSheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.ColumnFooterSheetCornerStyle.Parent = "CornerFooterFlatOffice2016White";
            this._fpSpread_Sheet1.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.ColumnHeader.DefaultStyle.Parent = "ColumnHeaderFlatOffice2016White";
            this._fpSpread_Sheet1.FilterBar.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.FilterBar.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.FilterBar.DefaultStyle.Parent = "FilterBarFlatOffice2016White";
            this._fpSpread_Sheet1.FilterBarHeaderStyle.BackColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.FilterBarHeaderStyle.ForeColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.FilterBarHeaderStyle.Parent = "FilterBarHeaderFlatOffice2016White";
            this._fpSpread_Sheet1.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.RowHeader.DefaultStyle.Parent = "RowHeaderFlatOffice2016White";
            this._fpSpread_Sheet1.SheetCornerStyle.BackColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.SheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
            this._fpSpread_Sheet1.SheetCornerStyle.Parent = "CornerHeaderFlatOffice2016White";
            this._fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // _labelCustomer
            // 
            this._labelCustomer.AutoSize = true;
            this._labelCustomer.Location = new System.Drawing.Point(6, 19);
            this._labelCustomer.Name = "_labelCustomer";
            this._labelCustomer.Size = new System.Drawing.Size(87, 13);
            this._labelCustomer.TabIndex = 0;
            this._labelCustomer.Text = "Select Customer:";
            // 
            // _comboCustomer
            // 
            this._comboCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._comboCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboCustomer.FormattingEnabled = true;
            this._comboCustomer.Location = new System.Drawing.Point(9, 36);
            this._comboCustomer.Name = "_comboCustomer";
            this._comboCustomer.Size = new System.Drawing.Size(133, 21);
            this._comboCustomer.TabIndex = 1;
            // 
            // _labelInvoice
            // 
            this._labelInvoice.AutoSize = true;
            this._labelInvoice.Location = new System.Drawing.Point(9, 71);
            this._labelInvoice.Name = "_labelInvoice";
            this._labelInvoice.Size = new System.Drawing.Size(78, 13);
            this._labelInvoice.TabIndex = 2;
            this._labelInvoice.Text = "Select Invoice:";
            // 
            // _invoiceListBox
            // 
            this._invoiceListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._invoiceListBox.FormattingEnabled = true;
            this._invoiceListBox.Location = new System.Drawing.Point(9, 95);
            this._invoiceListBox.Name = "_invoiceListBox";
            this._invoiceListBox.Size = new System.Drawing.Size(133, 319);
            this._invoiceListBox.TabIndex = 3;
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Location = new System.Drawing.Point(33, 426);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(85, 27);
            this._btnOK.TabIndex = 4;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // InvoiceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InvoiceControl";
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._fpSpread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._fpSpread_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
