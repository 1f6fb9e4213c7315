/*
 * A dialog for editing a Spread sheet's print settings. The constructor builds the controls, keeps
 * the sheet and the PrintInfo it was given, then caps the up-downs at the sheet's last row and
 * column index and fills the two header combo boxes. OK copies every up-down value into the
 * PrintInfo by reflection, using each control's Tag as the property name. It then copies the text,
 * combo and checkbox values, assigns the PrintInfo to the sheet and closes. Cancel closes without
 * writing anything.
 */
using System;
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace Spread.PDFExport.CustomForm
{
    /// <summary>
    ///     Implement the Printing Information form for setting PrintInfo.
    /// </summary>
    public class PrintingInformation : Form
    {
        #region Private fields

        /// <summary>
        ///     SheetView value.
        /// </summary>
        private SheetView sheetView;

        /// <summary>
        ///     PrintInfo value.
        /// </summary>
        private PrintInfo _printInfo;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each NumericUpDown below holds, in its Tag, the name of the PrintInfo property that
        /// OkButton_Click writes its value into.
        /// </summary>
        private GroupBox locationGRPBox;
        private NumericUpDown columnEndUpDown;
        private Label columnEndLabel;
        private NumericUpDown columnStartUpDown;
        private Label columnStartLabel;
        private NumericUpDown rowEndUpDown;
        private Label rowEndLabel;
        private NumericUpDown rowStartUpDown;
        private Label rowStartLabel;
        private GroupBox repeatGRPBox;
        private NumericUpDown repeatCEndUpDown;
        private Label repeatCEndLabel;
        private NumericUpDown repeatCStartUpDown;
        private Label repeatCStartLabel;
        private NumericUpDown repeatREndUpDown;
        private Label repeatREndLabel;
        private NumericUpDown repeatRStartUpDown;
        private Label repeatRStartLabel;
        private GroupBox headerGRPBox;
        private ComboBox columnHeaderCBX;
        private Label columnHeaderLabel;
        private ComboBox rowHeaderCBX;
        private Label rowHeaderLabel;
        private Button cancelButton;
        private Button okButton;
        private GroupBox customHeaderGRPBox;
        private TextBox customFooterTxtBox;
        private TextBox customHeaderTxtBox;
        private Label customFooterLabel;
        private Label customHeaderLabel;
        private GroupBox boundaryGRPBox;
        private CheckBox gridLineCKB;
        private CheckBox borderCKB;
        private CheckBox colorCKB;
        #endregion


        /// <summary>
        ///     Initiate printing information form.
        /// </summary>
        /// <param name="_sheetView">SheetView value.</param>
        /// <param name="printInfo">PrintInfo value.</param>
        public PrintingInformation(SheetView _sheetView, PrintInfo printInfo)
        {
            // Controls must exist and sheetView must be set before InitControls runs, because it
            // reads sheetView.Rows and sets control properties.
            this.InitializeComponent();
            this.sheetView = _sheetView;
            this._printInfo = printInfo;
            this.InitControls();
        }

        /// <summary>
        ///     Event handler of cancelButton.
        /// </summary>
        /// <param name="sender">Sender data.</param>
        /// <param name="e">Event data.</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Closes without touching _printInfo or the sheet, so earlier settings stay as they
            // were.
            this.Close();
        }

        /// <summary>
        ///     Event handler of okButton.
        /// </summary>
        /// <param name="sender">Sender data.</param>
        /// <param name="e">Event data.</param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            foreach (var control in this.Controls)
            {
                // Only direct children of the form that are exactly GroupBox are searched, so an
                // up-down placed elsewhere or nested deeper is never written.
                if (control.GetType() == typeof(GroupBox))
                {
                    foreach (Control tempControl in ((GroupBox)control).Controls)
                    {
                        if (tempControl.GetType() == typeof(NumericUpDown))
                        {
                            // The Tag must match a public int property of PrintInfo exactly (for
                            // example "RowStart"). The decimal Value is cast to int, so 3.0
                            // becomes 3.
                            typeof(PrintInfo).GetProperty(tempControl.Tag.ToString()).SetValue(
                                this._printInfo,
                                (int)((NumericUpDown)tempControl).Value);
                        }
                    }
                }
            }

            this._printInfo.Header = this.customHeaderTxtBox.Text;
            this._printInfo.Footer = this.customFooterTxtBox.Text;
            // SelectedItem holds a boxed PrintHeader, because InitControls binds the combo to
            // Enum.GetValues, so the cast succeeds.
            this._printInfo.ShowRowHeader = (PrintHeader)this.rowHeaderCBX.SelectedItem;
            this._printInfo.ShowColumnHeader = (PrintHeader)this.columnHeaderCBX.SelectedItem;
            this._printInfo.ShowBorder = this.borderCKB.Checked;
            this._printInfo.ShowGrid = this.gridLineCKB.Checked;
            this._printInfo.ShowColor = this.colorCKB.Checked;
            this._printInfo.UseMax = false;
            // The sheet receives the PrintInfo only after every field has been set.
            this.sheetView.PrintInfo = this._printInfo;
            this.Close();
        }

        /// <summary>
        ///     Initiate some control's values.
        /// </summary>
        private void InitControls()
        {
            // Indexes are zero-based, so a sheet with 100 rows gives a maximum of 99. With 0 rows
            // the maximum becomes -1.
            this.repeatRStartUpDown.Maximum =
                rowEndUpDown.Maximum =
                    rowStartUpDown.Maximum =
                        this.repeatREndUpDown.Maximum = this.sheetView.Rows.Count - 1;

            this.repeatCEndUpDown.Maximum =
                columnEndUpDown.Maximum =
                    columnStartUpDown.Maximum =
                        this.repeatCStartUpDown.Maximum = this.sheetView.Columns.Count - 1;

            // Separate GetValues calls give each combo its own array. If both used one list in the
            // same binding context, their selections would move together.
            this.columnHeaderCBX.DataSource = Enum.GetValues(typeof(PrintHeader));
            this.rowHeaderCBX.DataSource = Enum.GetValues(typeof(PrintHeader));
            this.rowHeaderCBX.SelectedItem = PrintHeader.Show;
            this.columnHeaderCBX.SelectedItem = PrintHeader.Show;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the fixed-size form, sets each up-down's Tag and starting Value equal to its
        /// Minimum, and wires the OK and Cancel Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.locationGRPBox = new System.Windows.Forms.GroupBox();
            this.columnEndUpDown = new System.Windows.Forms.NumericUpDown();
            this.columnEndLabel = new System.Windows.Forms.Label();
            this.columnStartUpDown = new System.Windows.Forms.NumericUpDown();
            this.columnStartLabel = new System.Windows.Forms.Label();
            this.rowEndUpDown = new System.Windows.Forms.NumericUpDown();
            this.rowEndLabel = new System.Windows.Forms.Label();
            this.rowStartUpDown = new System.Windows.Forms.NumericUpDown();
            this.rowStartLabel = new System.Windows.Forms.Label();
            this.repeatGRPBox = new System.Windows.Forms.GroupBox();
            this.repeatCEndUpDown = new System.Windows.Forms.NumericUpDown();
            this.repeatCEndLabel = new System.Windows.Forms.Label();
            this.repeatCStartUpDown = new System.Windows.Forms.NumericUpDown();
            this.repeatCStartLabel = new System.Windows.Forms.Label();
            this.repeatREndUpDown = new System.Windows.Forms.NumericUpDown();
            this.repeatREndLabel = new System.Windows.Forms.Label();
            this.repeatRStartUpDown = new System.Windows.Forms.NumericUpDown();
            this.repeatRStartLabel = new System.Windows.Forms.Label();
            this.headerGRPBox = new System.Windows.Forms.GroupBox();
            this.columnHeaderCBX = new System.Windows.Forms.ComboBox();
            this.columnHeaderLabel = new System.Windows.Forms.Label();
            this.rowHeaderCBX = new System.Windows.Forms.ComboBox();
            this.rowHeaderLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.customHeaderGRPBox = new System.Windows.Forms.GroupBox();
            this.customFooterTxtBox = new System.Windows.Forms.TextBox();
            this.customHeaderTxtBox = new System.Windows.Forms.TextBox();
            this.customFooterLabel = new System.Windows.Forms.Label();
            this.customHeaderLabel = new System.Windows.Forms.Label();
            this.boundaryGRPBox = new System.Windows.Forms.GroupBox();
            this.colorCKB = new System.Windows.Forms.CheckBox();
            this.gridLineCKB = new System.Windows.Forms.CheckBox();
            this.borderCKB = new System.Windows.Forms.CheckBox();
            this.locationGRPBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnEndUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnStartUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowEndUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowStartUpDown)).BeginInit();
            this.repeatGRPBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatCEndUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatCStartUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatREndUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatRStartUpDown)).BeginInit();
            this.headerGRPBox.SuspendLayout();
            this.customHeaderGRPBox.SuspendLayout();
            this.boundaryGRPBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // locationGRPBox
            // 
            this.locationGRPBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.locationGRPBox.Controls.Add(this.columnEndUpDown);
            this.locationGRPBox.Controls.Add(this.columnEndLabel);
            this.locationGRPBox.Controls.Add(this.columnStartUpDown);
            this.locationGRPBox.Controls.Add(this.columnStartLabel);
            this.locationGRPBox.Controls.Add(this.rowEndUpDown);
            this.locationGRPBox.Controls.Add(this.rowEndLabel);
            this.locationGRPBox.Controls.Add(this.rowStartUpDown);
            this.locationGRPBox.Controls.Add(this.rowStartLabel);
            this.locationGRPBox.Location = new System.Drawing.Point(13, 30);
            this.locationGRPBox.Name = "locationGRPBox";
            this.locationGRPBox.Size = new System.Drawing.Size(789, 84);
            this.locationGRPBox.TabIndex = 0;
            this.locationGRPBox.TabStop = false;
            this.locationGRPBox.Text = "Set Row Column";
            // 
            // columnEndUpDown
            // 
            this.columnEndUpDown.Location = new System.Drawing.Point(594, 50);
            this.columnEndUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.columnEndUpDown.Name = "columnEndUpDown";
            this.columnEndUpDown.Size = new System.Drawing.Size(120, 20);
            this.columnEndUpDown.TabIndex = 15;
            this.columnEndUpDown.Tag = "ColEnd";
            this.columnEndUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // columnEndLabel
            // 
            this.columnEndLabel.AutoSize = true;
            this.columnEndLabel.Location = new System.Drawing.Point(591, 26);
            this.columnEndLabel.Name = "columnEndLabel";
            this.columnEndLabel.Size = new System.Drawing.Size(64, 13);
            this.columnEndLabel.TabIndex = 14;
            this.columnEndLabel.Text = "ColumnEnd:";
            // 
            // columnStartUpDown
            // 
            this.columnStartUpDown.Location = new System.Drawing.Point(395, 50);
            this.columnStartUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.columnStartUpDown.Name = "columnStartUpDown";
            this.columnStartUpDown.Size = new System.Drawing.Size(120, 20);
            this.columnStartUpDown.TabIndex = 13;
            this.columnStartUpDown.Tag = "ColStart";
            this.columnStartUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // columnStartLabel
            // 
            this.columnStartLabel.AutoSize = true;
            this.columnStartLabel.Location = new System.Drawing.Point(392, 26);
            this.columnStartLabel.Name = "columnStartLabel";
            this.columnStartLabel.Size = new System.Drawing.Size(67, 13);
            this.columnStartLabel.TabIndex = 12;
            this.columnStartLabel.Text = "ColumnStart:";
            // 
            // rowEndUpDown
            // 
            this.rowEndUpDown.Location = new System.Drawing.Point(223, 50);
            this.rowEndUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.rowEndUpDown.Name = "rowEndUpDown";
            this.rowEndUpDown.Size = new System.Drawing.Size(120, 20);
            this.rowEndUpDown.TabIndex = 11;
            this.rowEndUpDown.Tag = "RowEnd";
            this.rowEndUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // rowEndLabel
            // 
            this.rowEndLabel.AutoSize = true;
            this.rowEndLabel.Location = new System.Drawing.Point(220, 26);
            this.rowEndLabel.Name = "rowEndLabel";
            this.rowEndLabel.Size = new System.Drawing.Size(51, 13);
            this.rowEndLabel.TabIndex = 10;
            this.rowEndLabel.Text = "RowEnd:";
            // 
            // rowStartUpDown
            // 
            this.rowStartUpDown.Location = new System.Drawing.Point(19, 50);
            this.rowStartUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.rowStartUpDown.Name = "rowStartUpDown";
            this.rowStartUpDown.Size = new System.Drawing.Size(120, 20);
            this.rowStartUpDown.TabIndex = 9;
            this.rowStartUpDown.Tag = "RowStart";
            this.rowStartUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // rowStartLabel
            // 
            this.rowStartLabel.AutoSize = true;
            this.rowStartLabel.Location = new System.Drawing.Point(16, 26);
            this.rowStartLabel.Name = "rowStartLabel";
            this.rowStartLabel.Size = new System.Drawing.Size(54, 13);
            this.rowStartLabel.TabIndex = 8;
            this.rowStartLabel.Text = "RowStart:";
            // 
            // repeatGRPBox
            // 
            this.repeatGRPBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.repeatGRPBox.Controls.Add(this.repeatCEndUpDown);
            this.repeatGRPBox.Controls.Add(this.repeatCEndLabel);
            this.repeatGRPBox.Controls.Add(this.repeatCStartUpDown);
            this.repeatGRPBox.Controls.Add(this.repeatCStartLabel);
            this.repeatGRPBox.Controls.Add(this.repeatREndUpDown);
            this.repeatGRPBox.Controls.Add(this.repeatREndLabel);
            this.repeatGRPBox.Controls.Add(this.repeatRStartUpDown);
            this.repeatGRPBox.Controls.Add(this.repeatRStartLabel);
            this.repeatGRPBox.Location = new System.Drawing.Point(13, 131);
            this.repeatGRPBox.Name = "repeatGRPBox";
            this.repeatGRPBox.Size = new System.Drawing.Size(789, 87);
            this.repeatGRPBox.TabIndex = 1;
            this.repeatGRPBox.TabStop = false;
            this.repeatGRPBox.Text = "Repeat Row Column";
            // 
            // repeatCEndUpDown
            // 
            this.repeatCEndUpDown.Location = new System.Drawing.Point(594, 44);
            this.repeatCEndUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.repeatCEndUpDown.Name = "repeatCEndUpDown";
            this.repeatCEndUpDown.Size = new System.Drawing.Size(120, 20);
            this.repeatCEndUpDown.TabIndex = 7;
            this.repeatCEndUpDown.Tag = "RepeatColEnd";
            this.repeatCEndUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // repeatCEndLabel
            // 
            this.repeatCEndLabel.AutoSize = true;
            this.repeatCEndLabel.Location = new System.Drawing.Point(591, 20);
            this.repeatCEndLabel.Name = "repeatCEndLabel";
            this.repeatCEndLabel.Size = new System.Drawing.Size(99, 13);
            this.repeatCEndLabel.TabIndex = 6;
            this.repeatCEndLabel.Text = "RepeatColumnEnd:";
            // 
            // repeatCStartUpDown
            // 
            this.repeatCStartUpDown.Location = new System.Drawing.Point(395, 45);
            this.repeatCStartUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.repeatCStartUpDown.Name = "repeatCStartUpDown";
            this.repeatCStartUpDown.Size = new System.Drawing.Size(120, 20);
            this.repeatCStartUpDown.TabIndex = 5;
            this.repeatCStartUpDown.Tag = "RepeatColStart";
            this.repeatCStartUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // repeatCStartLabel
            // 
            this.repeatCStartLabel.AutoSize = true;
            this.repeatCStartLabel.Location = new System.Drawing.Point(392, 20);
            this.repeatCStartLabel.Name = "repeatCStartLabel";
            this.repeatCStartLabel.Size = new System.Drawing.Size(102, 13);
            this.repeatCStartLabel.TabIndex = 4;
            this.repeatCStartLabel.Text = "RepeatColumnStart:";
            // 
            // repeatREndUpDown
            // 
            this.repeatREndUpDown.Location = new System.Drawing.Point(223, 45);
            this.repeatREndUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.repeatREndUpDown.Name = "repeatREndUpDown";
            this.repeatREndUpDown.Size = new System.Drawing.Size(120, 20);
            this.repeatREndUpDown.TabIndex = 3;
            this.repeatREndUpDown.Tag = "RepeatRowEnd";
            this.repeatREndUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // repeatREndLabel
            // 
            this.repeatREndLabel.AutoSize = true;
            this.repeatREndLabel.Location = new System.Drawing.Point(220, 20);
            this.repeatREndLabel.Name = "repeatREndLabel";
            this.repeatREndLabel.Size = new System.Drawing.Size(86, 13);
            this.repeatREndLabel.TabIndex = 2;
            this.repeatREndLabel.Text = "RepeatRowEnd:";
            // 
            // repeatRStartUpDown
            // 
            this.repeatRStartUpDown.Location = new System.Drawing.Point(19, 45);
            this.repeatRStartUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.repeatRStartUpDown.Name = "repeatRStartUpDown";
            this.repeatRStartUpDown.Size = new System.Drawing.Size(120, 20);
            this.repeatRStartUpDown.TabIndex = 1;
            this.repeatRStartUpDown.Tag = "RepeatRowStart";
            this.repeatRStartUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // repeatRStartLabel
            // 
            this.repeatRStartLabel.AutoSize = true;
            this.repeatRStartLabel.Location = new System.Drawing.Point(19, 20);
            this.repeatRStartLabel.Name = "repeatRStartLabel";
            this.repeatRStartLabel.Size = new System.Drawing.Size(89, 13);
            this.repeatRStartLabel.TabIndex = 0;
            this.repeatRStartLabel.Text = "RepeatRowStart:";
            // 
            // headerGRPBox
            // 
            this.headerGRPBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerGRPBox.Controls.Add(this.columnHeaderCBX);
            this.headerGRPBox.Controls.Add(this.columnHeaderLabel);
            this.headerGRPBox.Controls.Add(this.rowHeaderCBX);
            this.headerGRPBox.Controls.Add(this.rowHeaderLabel);
            this.headerGRPBox.Location = new System.Drawing.Point(13, 240);
            this.headerGRPBox.Name = "headerGRPBox";
            this.headerGRPBox.Size = new System.Drawing.Size(149, 141);
            this.headerGRPBox.TabIndex = 2;
            this.headerGRPBox.TabStop = false;
            this.headerGRPBox.Text = "Headers";
            // 
            // columnHeaderCBX
            // 
            this.columnHeaderCBX.FormattingEnabled = true;
            this.columnHeaderCBX.Location = new System.Drawing.Point(10, 114);
            this.columnHeaderCBX.Name = "columnHeaderCBX";
            this.columnHeaderCBX.Size = new System.Drawing.Size(121, 21);
            this.columnHeaderCBX.TabIndex = 3;
            // 
            // columnHeaderLabel
            // 
            this.columnHeaderLabel.AutoSize = true;
            this.columnHeaderLabel.Location = new System.Drawing.Point(10, 85);
            this.columnHeaderLabel.Name = "columnHeaderLabel";
            this.columnHeaderLabel.Size = new System.Drawing.Size(107, 13);
            this.columnHeaderLabel.TabIndex = 2;
            this.columnHeaderLabel.Text = "ShowColumnHeader:";
            // 
            // rowHeaderCBX
            // 
            this.rowHeaderCBX.FormattingEnabled = true;
            this.rowHeaderCBX.Location = new System.Drawing.Point(10, 57);
            this.rowHeaderCBX.Name = "rowHeaderCBX";
            this.rowHeaderCBX.Size = new System.Drawing.Size(121, 21);
            this.rowHeaderCBX.TabIndex = 1;
            // 
            // rowHeaderLabel
            // 
            this.rowHeaderLabel.AutoSize = true;
            this.rowHeaderLabel.Location = new System.Drawing.Point(7, 29);
            this.rowHeaderLabel.Name = "rowHeaderLabel";
            this.rowHeaderLabel.Size = new System.Drawing.Size(94, 13);
            this.rowHeaderLabel.TabIndex = 0;
            this.rowHeaderLabel.Text = "ShowRowHeader:";

            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(738, 523);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(652, 523);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // customHeaderGRPBox
            // 
            this.customHeaderGRPBox.Controls.Add(this.customFooterTxtBox);
            this.customHeaderGRPBox.Controls.Add(this.customHeaderTxtBox);
            this.customHeaderGRPBox.Controls.Add(this.customFooterLabel);
            this.customHeaderGRPBox.Controls.Add(this.customHeaderLabel);
            this.customHeaderGRPBox.Location = new System.Drawing.Point(208, 240);
            this.customHeaderGRPBox.Name = "customHeaderGRPBox";
            this.customHeaderGRPBox.Size = new System.Drawing.Size(149, 141);
            this.customHeaderGRPBox.TabIndex = 5;
            this.customHeaderGRPBox.TabStop = false;
            this.customHeaderGRPBox.Text = "Custom Header";
            // 
            // customFooterTxtBox
            // 
            this.customFooterTxtBox.Location = new System.Drawing.Point(9, 115);
            this.customFooterTxtBox.Name = "customFooterTxtBox";
            this.customFooterTxtBox.Size = new System.Drawing.Size(134, 20);
            this.customFooterTxtBox.TabIndex = 3;
            // 
            // customHeaderTxtBox
            // 
            this.customHeaderTxtBox.Location = new System.Drawing.Point(11, 58);
            this.customHeaderTxtBox.Name = "customHeaderTxtBox";
            this.customHeaderTxtBox.Size = new System.Drawing.Size(132, 20);
            this.customHeaderTxtBox.TabIndex = 2;
            // 
            // customFooterLabel
            // 
            this.customFooterLabel.AutoSize = true;
            this.customFooterLabel.Location = new System.Drawing.Point(8, 85);
            this.customFooterLabel.Name = "customFooterLabel";
            this.customFooterLabel.Size = new System.Drawing.Size(37, 13);
            this.customFooterLabel.TabIndex = 1;
            this.customFooterLabel.Text = "Footer";
            // 
            // customHeaderLabel
            // 
            this.customHeaderLabel.AutoSize = true;
            this.customHeaderLabel.Location = new System.Drawing.Point(6, 29);
            this.customHeaderLabel.Name = "customHeaderLabel";
            this.customHeaderLabel.Size = new System.Drawing.Size(42, 13);
            this.customHeaderLabel.TabIndex = 0;
            this.customHeaderLabel.Text = "Header";
            // 
            // boundaryGRPBox
            // 
            this.boundaryGRPBox.Controls.Add(this.colorCKB);
            this.boundaryGRPBox.Controls.Add(this.gridLineCKB);
            this.boundaryGRPBox.Controls.Add(this.borderCKB);
            this.boundaryGRPBox.Location = new System.Drawing.Point(408, 240);
            this.boundaryGRPBox.Name = "boundaryGRPBox";
            this.boundaryGRPBox.Size = new System.Drawing.Size(149, 141);
            this.boundaryGRPBox.TabIndex = 6;
            this.boundaryGRPBox.TabStop = false;
            this.boundaryGRPBox.Text = "Graphics";
            // 
            // colorCKB
            // 
            this.colorCKB.AutoSize = true;
            this.colorCKB.Location = new System.Drawing.Point(6, 114);
            this.colorCKB.Name = "colorCKB";
            this.colorCKB.Size = new System.Drawing.Size(77, 17);
            this.colorCKB.TabIndex = 2;
            this.colorCKB.Text = "ShowColor";
            this.colorCKB.UseVisualStyleBackColor = true;
            // 
            // gridLineCKB
            // 
            this.gridLineCKB.AutoSize = true;
            this.gridLineCKB.Location = new System.Drawing.Point(6, 71);
            this.gridLineCKB.Name = "gridLineCKB";
            this.gridLineCKB.Size = new System.Drawing.Size(92, 17);
            this.gridLineCKB.TabIndex = 1;
            this.gridLineCKB.Text = "ShowGridLine";
            this.gridLineCKB.UseVisualStyleBackColor = true;
            // 
            // borderCKB
            // 
            this.borderCKB.AutoSize = true;
            this.borderCKB.Location = new System.Drawing.Point(6, 29);
            this.borderCKB.Name = "borderCKB";
            this.borderCKB.Size = new System.Drawing.Size(84, 17);
            this.borderCKB.TabIndex = 0;
            this.borderCKB.Text = "ShowBorder";
            this.borderCKB.UseVisualStyleBackColor = true;
            // 
            // PrintingInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 549);
            this.Controls.Add(this.boundaryGRPBox);
            this.Controls.Add(this.customHeaderGRPBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.headerGRPBox);
            this.Controls.Add(this.repeatGRPBox);
            this.Controls.Add(this.locationGRPBox);
            this.MaximumSize = new System.Drawing.Size(830, 588);
            this.MinimumSize = new System.Drawing.Size(830, 588);
            this.Name = "PrintingInformation";
            this.Text = "PrintingInformation";
            this.locationGRPBox.ResumeLayout(false);
            this.locationGRPBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnEndUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnStartUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowEndUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowStartUpDown)).EndInit();
            this.repeatGRPBox.ResumeLayout(false);
            this.repeatGRPBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatCEndUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatCStartUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatREndUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatRStartUpDown)).EndInit();
            this.headerGRPBox.ResumeLayout(false);
            this.headerGRPBox.PerformLayout();
            this.customHeaderGRPBox.ResumeLayout(false);
            this.customHeaderGRPBox.PerformLayout();
            this.boundaryGRPBox.ResumeLayout(false);
            this.boundaryGRPBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
