namespace Spread.DataValidation
{
    partial class DataValidation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private FarPoint.Win.Spread.FpSpread fpSpread;
        private FarPoint.Win.Spread.SheetView _sheetProducts;
        private FarPoint.Win.Spread.SheetView _sheetOrderForm;
        private FarPoint.Win.Spread.SheetView _sheetIntro;
        private System.Windows.Forms.Button _bRemoveCircles;
        private System.Windows.Forms.Button _bCircleInvalid;
        private System.Windows.Forms.Button _bClearAllValidations;
        private System.Windows.Forms.Button _bClearValidation;
        private System.Windows.Forms.Button _bAddValidation;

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
        
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fpSpread = new FarPoint.Win.Spread.FpSpread();
            this._sheetIntro = new FarPoint.Win.Spread.SheetView();
            this._sheetOrderForm = new FarPoint.Win.Spread.SheetView();
            this._sheetProducts = new FarPoint.Win.Spread.SheetView();
            this._bAddValidation = new System.Windows.Forms.Button();
            this._bClearValidation = new System.Windows.Forms.Button();
            this._bClearAllValidations = new System.Windows.Forms.Button();
            this._bCircleInvalid = new System.Windows.Forms.Button();
            this._bRemoveCircles = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sheetIntro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sheetOrderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sheetProducts)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.fpSpread);
            this.pnlMain.Size = new System.Drawing.Size(568, 599);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this._bRemoveCircles);
            this.pnlControls.Controls.Add(this._bCircleInvalid);
            this.pnlControls.Controls.Add(this._bClearAllValidations);
            this.pnlControls.Controls.Add(this._bClearValidation);
            this.pnlControls.Controls.Add(this._bAddValidation);
            this.pnlControls.Size = new System.Drawing.Size(188, 599);
            // 
            // fpSpread
            // 
            this.fpSpread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread.Location = new System.Drawing.Point(0, 0);
            this.fpSpread.Name = "fpSpread";
            this.fpSpread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this._sheetIntro,
            this._sheetOrderForm,
            this._sheetProducts});
            this.fpSpread.Size = new System.Drawing.Size(568, 599);
            this.fpSpread.TabIndex = 0;
            // 
            // _sheetIntro
            // 
            this._sheetIntro.Reset();
            this._sheetIntro.SheetName = "Introduction";
            // Formulas and custom names must be loaded with R1C1 reference style
            this._sheetIntro.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this._sheetIntro.RowHeader.Columns.Default.Resizable = false;
            this._sheetIntro.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // _sheetOrderForm
            // 
            this._sheetOrderForm.Reset();
            this._sheetOrderForm.SheetName = "Sample DataValidation";
            // Formulas and custom names must be loaded with R1C1 reference style
            this._sheetOrderForm.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this._sheetOrderForm.Cells.Get(1, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(1, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(1, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(1, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(1, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(1, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(1, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(2, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(2, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(2, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(2, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(2, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(2, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(2, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(3, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(3, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(3, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(3, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(3, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(3, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(3, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(4, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(4, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(4, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(4, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(4, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(4, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(4, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(5, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(5, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(5, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(5, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(5, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(5, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(5, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(6, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(6, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(6, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(6, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(6, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(6, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(6, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(7, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(7, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(7, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(7, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(7, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(7, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(7, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(8, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(8, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(8, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(8, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(8, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(8, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(8, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(9, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(9, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(9, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(9, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(9, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(9, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(9, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(10, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(10, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(10, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(10, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(10, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(10, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(10, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(11, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(11, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(11, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(11, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(11, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(11, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(11, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(12, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(12, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(12, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(12, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(12, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(12, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(12, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(13, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(13, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(13, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(13, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(13, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(13, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(13, 7).Locked = false;
            this._sheetOrderForm.Cells.Get(14, 1).Locked = false;
            this._sheetOrderForm.Cells.Get(14, 2).Locked = false;
            this._sheetOrderForm.Cells.Get(14, 3).Locked = false;
            this._sheetOrderForm.Cells.Get(14, 4).Locked = false;
            this._sheetOrderForm.Cells.Get(14, 5).Locked = false;
            this._sheetOrderForm.Cells.Get(14, 6).Locked = false;
            this._sheetOrderForm.Cells.Get(14, 7).Locked = false;
            this._sheetOrderForm.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // _sheetProducts
            // 
            this._sheetProducts.Reset();
            this._sheetProducts.SheetName = "Products";
            // Formulas and custom names must be loaded with R1C1 reference style
            this._sheetProducts.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this._sheetProducts.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // _bAddValidation
            // 
            this._bAddValidation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._bAddValidation.Location = new System.Drawing.Point(15, 19);
            this._bAddValidation.Name = "_bAddValidation";
            this._bAddValidation.Size = new System.Drawing.Size(121, 23);
            this._bAddValidation.TabIndex = 0;
            this._bAddValidation.Text = "Add Validation To Cells";
            this._bAddValidation.UseVisualStyleBackColor = true;
            this._bAddValidation.Click += new System.EventHandler(this._bAddValidation_Click);
            // 
            // _bClearValidation
            // 
            this._bClearValidation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._bClearValidation.Location = new System.Drawing.Point(15, 48);
            this._bClearValidation.Name = "_bClearValidation";
            this._bClearValidation.Size = new System.Drawing.Size(121, 23);
            this._bClearValidation.TabIndex = 1;
            this._bClearValidation.Text = "Clear Validation From Cells";
            this._bClearValidation.UseVisualStyleBackColor = true;
            this._bClearValidation.Click += new System.EventHandler(this._bClearValidation_Click);
            // 
            // _bClearAllValidations
            // 
            this._bClearAllValidations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._bClearAllValidations.Location = new System.Drawing.Point(15, 77);
            this._bClearAllValidations.Name = "_bClearAllValidations";
            this._bClearAllValidations.Size = new System.Drawing.Size(121, 23);
            this._bClearAllValidations.TabIndex = 2;
            this._bClearAllValidations.Text = "Clear All Validations";
            this._bClearAllValidations.UseVisualStyleBackColor = true;
            this._bClearAllValidations.Click += new System.EventHandler(this._bClearAllValidations_Click);
            // 
            // _bCircleInvalid
            // 
            this._bCircleInvalid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._bCircleInvalid.Location = new System.Drawing.Point(15, 139);
            this._bCircleInvalid.Name = "_bCircleInvalid";
            this._bCircleInvalid.Size = new System.Drawing.Size(121, 23);
            this._bCircleInvalid.TabIndex = 3;
            this._bCircleInvalid.Text = "Circle Invalid Cells";
            this._bCircleInvalid.UseVisualStyleBackColor = true;
            this._bCircleInvalid.Click += new System.EventHandler(this._bCircleInvalid_Click);
            // 
            // _bRemoveCircles
            // 
            this._bRemoveCircles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._bRemoveCircles.Location = new System.Drawing.Point(16, 168);
            this._bRemoveCircles.Name = "_bRemoveCircles";
            this._bRemoveCircles.Size = new System.Drawing.Size(120, 23);
            this._bRemoveCircles.TabIndex = 4;
            this._bRemoveCircles.Text = "Remove Circles";
            this._bRemoveCircles.UseVisualStyleBackColor = true;
            this._bRemoveCircles.Click += new System.EventHandler(this._bRemoveCircles_Click);
            // 
            // DataValidation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataValidation";
            this.Size = new System.Drawing.Size(757, 599);
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sheetIntro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sheetOrderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sheetProducts)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
