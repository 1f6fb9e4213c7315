/*
 * Hosts a spreadsheet with two sheets and lets the user pick protection options with check boxes,
 * then protect or unprotect the workbook with an optional password. The constructor builds the
 * controls first and then sets up styles, notes and filters on the first sheet. Right-clicking a
 * header stores the target row, column and kind in fields, which the header Insert and Delete
 * handlers read later. The Protect button copies each check box into sheet properties and into the
 * allow flags that decide which header menu items are enabled. Unprotect flips the buttons back
 * only when the password is accepted.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Spread.Common.Features.Sample;

namespace Spread.Worksheet.Features
{
    /// <summary>
    /// Demonstrates the workbook protection functionality.
    /// </summary>
    public class ProtectionDemo : BaseSampleControl
    {
        /// <summary>
        /// The sheet's default style with Locked set. The Protect button changes its CanFocus and
        /// applies it again through InitializeStyleInfo.
        /// </summary>
        StyleInfo lockStyle;
        /// <summary>
        /// Applied cell by cell to rows or columns tagged "Unlocked". Its Locked is false and its
        /// background is light green.
        /// </summary>
        StyleInfo unLockStyle;
        /// <summary>
        /// All four flags start true, so every header menu item is enabled before the first
        /// protect. The Protect button overwrites them from the check boxes.
        /// </summary>
        bool allowColInsert = true;
        bool allowRowInsert = true;
        bool allowRowDelete = true;
        bool allowColDelete = true;
        /// <summary>
        /// Captured on a header right-click and read by the header Insert and Delete handlers, so
        /// they act on the header that opened the menu.
        /// </summary>
        bool isRowContextMenu;
        int row;
        int column;
        /// <summary>
        /// Set when protecting. Unprotect checks the text box's current contents, not this field.
        /// </summary>
        string password;
        private System.ComponentModel.IContainer components;
        private GroupBox protectGroupBox;
        private CheckBox disableCKB;
        private Button protectButton;
        private Button unprotectButton;
        private TextBox textBoxPassword;
        private Label labelPassword;
        private FpSpread spread;
        private SheetView sheetView;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem insertItem;
        private ToolStripMenuItem deleteItem;
        private ToolStripMenuItem moveItem;
        private ToolStripMenuItem hideItem;
        private ToolStripMenuItem unHideItem;
        private ToolStripMenuItem renameItem;
        private CheckBox deleteColumnsCKB;
        private CheckBox deleteRowsCKB;
        private CheckBox insertColumnsCKB;
        private CheckBox insertRowsCKB;
        private CheckBox resizeColumnsCKB;
        private CheckBox resizeRowsCKB;
        private CheckBox filterCKB;
        private CheckBox sortCKB;
        private CheckBox selectUnlockedCellsCKB;
        private CheckBox selectLockedCellsCKB;
        private CheckBox protectSheetCKB;
        private Label checkBoxLabel;
        private ContextMenuStrip headerContextMenuStrip;
        private ToolStripMenuItem headerInsertItem;
        private ToolStripMenuItem headerDeleteItem;
        private SheetView sheet2;

        public ProtectionDemo()
        {
            // This must run first because SetupSpreadSheet uses spread and sheetView, which are
            // created here.
            this.InitializeComponent();
            this.SetupSpreadSheet();
        }

        // Sets up the sheet styles, notes and filters
        private void SetupSpreadSheet()
        {
            this.Name = "Protection";
            this.spread.ActiveSheet = this.sheetView;
            this.sheetView.Rows.Default.Height = 25F;
            this.sheetView.AlternatingRows[1].BackColor = Color.WhiteSmoke;
            // The default style is read, locked and assigned back, so a cell without its own style
            // counts as locked.
            this.lockStyle = this.sheetView.DefaultStyle;
            this.lockStyle.Locked = true;
            this.sheetView.DefaultStyle = this.lockStyle;
            this.unLockStyle = new FarPoint.Win.Spread.StyleInfo();
            this.unLockStyle.Locked = false;
            this.unLockStyle.BackColor = Color.LightGreen;
            // This runs only after both styles exist, because it assigns lockStyle and applies
            // unLockStyle.
            this.InitializeStyleInfo();
            // Both bit arrays have two entries, all true. protectButton_Click rebuilds them from
            // sortCKB.
            this.sheetView.AutoSortColumns = new FarPoint.Win.Spread.SheetView.SaveAutoSortColumns(new BitArray(2, true), new BitArray(2, true));

            // Notes for a locked and an unlocked cell
            this.sheetView.AllowNoteEdit = false;
            // Cell (1,1) sits in an untagged row and stays locked. Cell (8,1) is in rows 7–8,
            // which are tagged and unlocked.
            this.sheetView.Cells[1, 1].Note = "Locked";
            this.sheetView.Cells[1, 1].NoteStyle = NoteStyle.Hidden;
            this.sheetView.Cells[8, 1].Note = "Unlocked";
            this.sheetView.Cells[8, 1].NoteStyle = NoteStyle.Hidden;

            // Enable filter icons on cells
            this.sheetView.Columns[0].AllowAutoFilter = true;
            // Filtering is enabled only on columns 0 and 1, the columns that hold the sample data.
            this.sheetView.Columns[1].AllowAutoFilter = true;
            this.sheetView.RowFilter.ShowFilterIndicator = true;
        }

        // Header Delete menu event handler
        private void HeaderDeleteItem_Click(object sender, EventArgs e)
        {
            // This removes one row or column at the index stored by the last header right-click.
            if (this.isRowContextMenu)
                this.sheetView.Rows.Remove(this.row, 1);
            else
                this.sheetView.Columns.Remove(this.column, 1);
        }

        // Header Insert menu event handler
        private void HeaderInsertItem_Click(object sender, EventArgs e)
        {
            // An inserted row or column gets Locked false, but it carries no Tag. So
            // InitializeStyleInfo does not give it the green style.
            if (this.isRowContextMenu)
            {
                this.sheetView.Rows.Add(this.row, 1);
                this.sheetView.Rows[this.row].Locked = false;
            }
            else
            {
                this.sheetView.Columns.Add(this.column, 1);
                this.sheetView.Columns[this.column].Locked = false;
            }
            this.InitializeStyleInfo();
        }

        // CellClick event for showing context menu 
        private void Spread_CellClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e)
        {
            // Only right-clicks on a row or column header open the header menu. Other clicks are
            // ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.RowHeader || e.ColumnHeader)
                {
                    if (e.RowHeader)
                    {
                        this.headerContextMenuStrip.Items["headerInsertItem"].Enabled = this.allowRowInsert;
                        this.headerContextMenuStrip.Items["headerDeleteItem"].Enabled = this.allowRowDelete;
                    }
                    else
                    {
                        this.headerContextMenuStrip.Items["headerInsertItem"].Enabled = this.allowColInsert;
                        this.headerContextMenuStrip.Items["headerDeleteItem"].Enabled = this.allowColDelete;
                    }

                    // ContextMenuStrip.Show returns at once. The fields below are set before any
                    // menu item can be clicked.
                    this.headerContextMenuStrip.Show(this.spread, e.X, e.Y);
                    this.isRowContextMenu = e.RowHeader;
                    this.row = e.Row;
                    this.column = e.Column;
                }
            }
        }

        // Initialize the StyleInfo for Unlocked cells
        private void InitializeStyleInfo()
        {
            // Every cell is checked against its row and column tags, 200×13 cells at the start.
            // For example, (3,0) gets unLockStyle through row 3, and (0,9) gets it through column
            // 9. Rows 3–4 become editable only through this style.
            this.sheetView.DefaultStyle = this.lockStyle;
            foreach (FarPoint.Win.Spread.Row row in this.sheetView.Rows)
            {
                foreach (FarPoint.Win.Spread.Column column in this.sheetView.Columns)
                {
                    if ((row.Tag != null && row.Tag.ToString() == "Unlocked") || (column.Tag != null && column.Tag.ToString() == "Unlocked"))
                        this.sheetView.SetStyleInfo(row.Index, column.Index, this.unLockStyle);
                }
            }
        }

        // SheetTab Context Menu event handler
        private void SheetTabMenu_Click(object sender, EventArgs e)
        {
            // ToolStripItem.ToString returns the item's Text. So the cases must match the menu
            // captions set in InitializeComponent exactly, and an unmatched caption does nothing.
            switch (sender.ToString())
            {
                case "UnHide":
                    for (int i = 0; i < this.spread.Sheets.Count; i++)
                        this.spread.Sheets[i].Visible = true;
                    break;
                case "Rename":
                    // Each rename appends again, so "Protection" becomes "ProtectionChanged", then
                    // "ProtectionChangedChanged".
                    this.spread.ActiveSheet.SheetName = this.spread.ActiveSheet.SheetName + "Changed";
                    break;
                case "Hide":
                    this.spread.ActiveSheet.Visible = false;
                    break;
                case "Move to End":
                    this.spread.Sheets.Move(this.spread.Sheets.IndexOf(this.spread.ActiveSheet), this.spread.Sheets.Count - 1);
                    break;
                case "Delete":
                    this.spread.Sheets.Remove(this.spread.ActiveSheet);
                    break;
                case "Insert":
                    this.spread.Sheets.Add(new SheetView());
                    break;
            }
        }

        // SheetTabClick event for showing the context menu
        private void Spread_SheetTabClick(object sender, SheetTabClickEventArgs e)
        {
            // The event args carry no button, so Control.MouseButtons is polled. The menu opens
            // only for the active sheet's tab.
            if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Right && e.SheetTabIndex == this.spread.Sheets.IndexOf(spread.ActiveSheet))
                this.contextMenuStrip.Show(Cursor.Position);
        }

        // Sets spreadsheet protection properties based on checkboxes
        private void protectButton_Click(object sender, System.EventArgs e)
        {
            // This box is disabled in the designer and serves only as an indicator.
            this.protectSheetCKB.Checked = true;
            this.password = this.textBoxPassword.Text;
            // The password may be empty. unprotectButton_Click must supply the same text.
            this.spread.SetProtect(true, this.password);

            for (int i = 0; i < this.contextMenuStrip.Items.Count; i++)
                this.contextMenuStrip.Items[i].Enabled = !this.disableCKB.Checked;

            // CanFocus is set on the shared style objects, and InitializeStyleInfo then applies
            // them again so the cells pick up the change.
            this.lockStyle.CanFocus = selectLockedCellsCKB.Checked;
            this.unLockStyle.CanFocus = this.selectUnlockedCellsCKB.Checked;
            this.InitializeStyleInfo();
            this.sheetView.AutoSortColumns = new FarPoint.Win.Spread.SheetView.SaveAutoSortColumns(new BitArray(2, this.sortCKB.Checked), new BitArray(2, this.sortCKB.Checked));

            // Resizable is set row by row and column by column. It covers only the rows and
            // columns that exist now.
            for (int i = 0; i < this.sheetView.Rows.Count; i++)
                this.sheetView.Rows[i].Resizable = this.resizeRowsCKB.Checked;
            for (int i = 0; i < this.sheetView.Columns.Count; i++)
                this.sheetView.Columns[i].Resizable = this.resizeColumnsCKB.Checked;

            this.sheetView.Columns[0].AllowAutoFilter = this.filterCKB.Checked;
            this.sheetView.Columns[1].AllowAutoFilter = this.filterCKB.Checked;
            this.sheetView.RowFilter.ShowFilterIndicator = this.filterCKB.Checked;
            // These flags are read by Spread_CellClick the next time a header menu opens.
            this.allowRowInsert = this.insertRowsCKB.Checked;
            this.allowColInsert = this.insertColumnsCKB.Checked;
            this.allowRowDelete = this.deleteRowsCKB.Checked;
            this.allowColDelete = this.deleteColumnsCKB.Checked;
            this.sheetView.Cells[8, 1].NoteStyle = NoteStyle.Hidden;

            // This later pass sets the final state: sheet tab menu items are enabled exactly when
            // disableCKB is checked.
            for (int i = 0; i < this.contextMenuStrip.Items.Count; i++)
                this.contextMenuStrip.Items[i].Enabled = this.disableCKB.Checked;
          
            MessageBox.Show("This sheet has been marked protected. Please unprotect the same to perform any action.",
                                this.spread.Name);

            // Only one of Protect and Unprotect is enabled at a time.
            this.protectButton.Enabled = false;
            this.unprotectButton.Enabled = true;
        }

        // Unprotects sheet
        private void unprotectButton_Click(object sender, System.EventArgs e)
        {
            // SetProtect returns false on a wrong password. The sheet then stays protected and the
            // buttons stay as they are.
            if (this.spread.SetProtect(false, this.textBoxPassword.Text) == true)
            {
                this.protectButton.Enabled = true;
                this.unprotectButton.Enabled = false;
            }
            else
            {
                MessageBox.Show("Failed -- did you enter the right password?");
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and two sheets. The first sheet has 13 columns and 200 rows, with
        /// sample data in rows 0–20, columns 0–1. Rows 3–4 and 7–8 and columns 9–10 are tagged
        /// "Unlocked", but only rows 7–8 also get Locked false here. Both sheets switch to R1C1
        /// reference style and back to A1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.protectGroupBox = new System.Windows.Forms.GroupBox();
            this.checkBoxLabel = new System.Windows.Forms.Label();
            this.protectSheetCKB = new System.Windows.Forms.CheckBox();
            this.deleteColumnsCKB = new System.Windows.Forms.CheckBox();
            this.disableCKB = new System.Windows.Forms.CheckBox();
            this.deleteRowsCKB = new System.Windows.Forms.CheckBox();
            this.insertColumnsCKB = new System.Windows.Forms.CheckBox();
            this.protectButton = new System.Windows.Forms.Button();
            this.unprotectButton = new System.Windows.Forms.Button();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.insertRowsCKB = new System.Windows.Forms.CheckBox();
            this.resizeColumnsCKB = new System.Windows.Forms.CheckBox();
            this.resizeRowsCKB = new System.Windows.Forms.CheckBox();
            this.selectLockedCellsCKB = new System.Windows.Forms.CheckBox();
            this.filterCKB = new System.Windows.Forms.CheckBox();
            this.selectUnlockedCellsCKB = new System.Windows.Forms.CheckBox();
            this.sortCKB = new System.Windows.Forms.CheckBox();
            this.spread = new FarPoint.Win.Spread.FpSpread();
            this.sheetView = new FarPoint.Win.Spread.SheetView();
            this.sheet2 = new FarPoint.Win.Spread.SheetView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unHideItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.headerInsertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.protectGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet2)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.headerContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.spread);
            this.pnlMain.Size = new System.Drawing.Size(676, 719);
            // 
            // pnlControls
            // 
            this.pnlControls.AutoScroll = true;
            this.pnlControls.Controls.Add(this.protectGroupBox);
            this.pnlControls.Size = new System.Drawing.Size(223, 719);
            // 
            // protectGroupBox
            // 
            this.protectGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.protectGroupBox.Controls.Add(this.checkBoxLabel);
            this.protectGroupBox.Controls.Add(this.protectSheetCKB);
            this.protectGroupBox.Controls.Add(this.deleteColumnsCKB);
            this.protectGroupBox.Controls.Add(this.disableCKB);
            this.protectGroupBox.Controls.Add(this.deleteRowsCKB);
            this.protectGroupBox.Controls.Add(this.insertColumnsCKB);
            this.protectGroupBox.Controls.Add(this.protectButton);
            this.protectGroupBox.Controls.Add(this.unprotectButton);
            this.protectGroupBox.Controls.Add(this.textBoxPassword);
            this.protectGroupBox.Controls.Add(this.labelPassword);
            this.protectGroupBox.Controls.Add(this.insertRowsCKB);
            this.protectGroupBox.Controls.Add(this.resizeColumnsCKB);
            this.protectGroupBox.Controls.Add(this.resizeRowsCKB);
            this.protectGroupBox.Controls.Add(this.selectLockedCellsCKB);
            this.protectGroupBox.Controls.Add(this.filterCKB);
            this.protectGroupBox.Controls.Add(this.selectUnlockedCellsCKB);
            this.protectGroupBox.Controls.Add(this.sortCKB); 
            this.protectGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.protectGroupBox.Location = new System.Drawing.Point(0, 0);
            this.protectGroupBox.Name = "protectGroupBox";
            this.protectGroupBox.Size = new System.Drawing.Size(223, 525);
            this.protectGroupBox.TabIndex = 0;
            this.protectGroupBox.TabStop = false;
            this.protectGroupBox.Text = "Protect workbook structure";
            // 
            // checkBoxLabel
            // 
            this.checkBoxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxLabel.Location = new System.Drawing.Point(13, 60);
            this.checkBoxLabel.Name = "checkBoxLabel";
            this.checkBoxLabel.Size = new System.Drawing.Size(189, 78);
            this.checkBoxLabel.TabIndex = 14;
            this.checkBoxLabel.Text = "Use following protection options to limit what the user can do in regards to edit the sheet.";
            // 
            // protectSheetCKB
            // 
            this.protectSheetCKB.AutoSize = true;
            this.protectSheetCKB.Enabled = false;
            this.protectSheetCKB.Location = new System.Drawing.Point(16, 40);
            this.protectSheetCKB.Name = "protectSheetCKB";
            this.protectSheetCKB.Size = new System.Drawing.Size(91, 17);
            this.protectSheetCKB.TabIndex = 13;
            this.protectSheetCKB.Text = "Protect Sheet";
            this.protectSheetCKB.UseVisualStyleBackColor = true;
            // 
            // deleteColumnsCKB
            // 
            this.deleteColumnsCKB.AutoSize = true;
            this.deleteColumnsCKB.Location = new System.Drawing.Point(16, 375);
            this.deleteColumnsCKB.Name = "deleteColumnsCKB";
            this.deleteColumnsCKB.Size = new System.Drawing.Size(100, 17);
            this.deleteColumnsCKB.TabIndex = 11;
            this.deleteColumnsCKB.Text = "Delete Columns";
            this.deleteColumnsCKB.UseVisualStyleBackColor = true;
            // 
            // disableCKB
            // 
            this.disableCKB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.disableCKB.Location = new System.Drawing.Point(16, 400);
            this.disableCKB.Name = "disableCKB";
            this.disableCKB.Size = new System.Drawing.Size(190, 17);
            this.disableCKB.TabIndex = 12;
            this.disableCKB.Text = "Enable SheetTab context menu when protect sheet";
            this.disableCKB.UseVisualStyleBackColor = true;
            // 
            // deleteRowsCKB
            // 
            this.deleteRowsCKB.AutoSize = true;
            this.deleteRowsCKB.Location = new System.Drawing.Point(16, 350);
            this.deleteRowsCKB.Name = "deleteRowsCKB";
            this.deleteRowsCKB.Size = new System.Drawing.Size(87, 17);
            this.deleteRowsCKB.TabIndex = 10;
            this.deleteRowsCKB.Text = "Delete Rows";
            this.deleteRowsCKB.UseVisualStyleBackColor = true;
            // 
            // insertColumnsCKB
            // 
            this.insertColumnsCKB.AutoSize = true;
            this.insertColumnsCKB.Location = new System.Drawing.Point(16, 325);
            this.insertColumnsCKB.Name = "insertColumnsCKB";
            this.insertColumnsCKB.Size = new System.Drawing.Size(95, 17);
            this.insertColumnsCKB.TabIndex = 9;
            this.insertColumnsCKB.Text = "Insert Columns";
            this.insertColumnsCKB.UseVisualStyleBackColor = true;
            // 
            // labelPassword
            // 
            this.labelPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(16, 420);
            this.labelPassword.Name = "labelPasswword";
            this.labelPassword.Text = "Workbook Password (optional):";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.Location = new System.Drawing.Point(16, 440);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(190, 20);
            this.textBoxPassword.TabIndex = 13;
            // 
            // protectButton
            // 
            this.protectButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.protectButton.Location = new System.Drawing.Point(16, 468);
            this.protectButton.Name = "protectButton";
            this.protectButton.Size = new System.Drawing.Size(190, 23);
            this.protectButton.TabIndex = 14;
            this.protectButton.Text = "Protect";
            this.protectButton.UseVisualStyleBackColor = true;
            this.protectButton.Click += new System.EventHandler(this.protectButton_Click);
            // 
            // unprotectButton
            // 
            this.unprotectButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.unprotectButton.Enabled = false;
            this.unprotectButton.Location = new System.Drawing.Point(16, 496);
            this.unprotectButton.Name = "unprotectButton";
            this.unprotectButton.Size = new System.Drawing.Size(190, 23);
            this.unprotectButton.TabIndex = 15;
            this.unprotectButton.Text = "Unprotect";
            this.unprotectButton.UseVisualStyleBackColor = true;
            this.unprotectButton.Click += new System.EventHandler(this.unprotectButton_Click);
            // 
            // insertRowsCKB
            // 
            this.insertRowsCKB.AutoSize = true;
            this.insertRowsCKB.Location = new System.Drawing.Point(16, 300);
            this.insertRowsCKB.Name = "insertRowsCKB";
            this.insertRowsCKB.Size = new System.Drawing.Size(82, 17);
            this.insertRowsCKB.TabIndex = 8;
            this.insertRowsCKB.Text = "Insert Rows";
            this.insertRowsCKB.UseVisualStyleBackColor = true;
            // 
            // resizeColumnsCKB
            // 
            this.resizeColumnsCKB.AutoSize = true;
            this.resizeColumnsCKB.Location = new System.Drawing.Point(16, 275);
            this.resizeColumnsCKB.Name = "resizeColumnsCKB";
            this.resizeColumnsCKB.Size = new System.Drawing.Size(101, 17);
            this.resizeColumnsCKB.TabIndex = 7;
            this.resizeColumnsCKB.Text = "Resize Columns";
            this.resizeColumnsCKB.UseVisualStyleBackColor = true;
            // 
            // resizeRowsCKB
            // 
            this.resizeRowsCKB.AutoSize = true;
            this.resizeRowsCKB.Location = new System.Drawing.Point(16, 250);
            this.resizeRowsCKB.Name = "resizeRowsCKB";
            this.resizeRowsCKB.Size = new System.Drawing.Size(88, 17);
            this.resizeRowsCKB.TabIndex = 6;
            this.resizeRowsCKB.Text = "Resize Rows";
            this.resizeRowsCKB.UseVisualStyleBackColor = true;
            // 
            // selectLockedCellsCKB
            // 
            this.selectLockedCellsCKB.AutoSize = true;
            this.selectLockedCellsCKB.Location = new System.Drawing.Point(16, 150);
            this.selectLockedCellsCKB.Name = "selectLockedCellsCKB";
            this.selectLockedCellsCKB.Size = new System.Drawing.Size(120, 17);
            this.selectLockedCellsCKB.TabIndex = 2;
            this.selectLockedCellsCKB.Text = "Select Locked Cells";
            this.selectLockedCellsCKB.UseVisualStyleBackColor = true;
            // 
            // filterCKB
            // 
            this.filterCKB.AutoSize = true;
            this.filterCKB.Location = new System.Drawing.Point(16, 225);
            this.filterCKB.Name = "filterCKB";
            this.filterCKB.Size = new System.Drawing.Size(48, 17);
            this.filterCKB.TabIndex = 5;
            this.filterCKB.Text = "Filter";
            this.filterCKB.UseVisualStyleBackColor = true;
            // 
            // selectUnlockedCellsCKB
            // 
            this.selectUnlockedCellsCKB.AutoSize = true;
            this.selectUnlockedCellsCKB.Location = new System.Drawing.Point(16, 175);
            this.selectUnlockedCellsCKB.Name = "selectUnlockedCellsCKB";
            this.selectUnlockedCellsCKB.Size = new System.Drawing.Size(118, 17);
            this.selectUnlockedCellsCKB.TabIndex = 3;
            this.selectUnlockedCellsCKB.Text = "Select Unlock Cells";
            this.selectUnlockedCellsCKB.UseVisualStyleBackColor = true;
            // 
            // sortCKB
            // 
            this.sortCKB.AutoSize = true;
            this.sortCKB.Location = new System.Drawing.Point(16, 200);
            this.sortCKB.Name = "sortCKB";
            this.sortCKB.Size = new System.Drawing.Size(45, 17);
            this.sortCKB.TabIndex = 4;
            this.sortCKB.Text = "Sort";
            this.sortCKB.UseVisualStyleBackColor = true;
            // 
            // spread
            // 
            this.spread.Dock = DockStyle.Fill;
            this.spread.Location = new System.Drawing.Point(0, 0);
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sheetView,
            this.sheet2});
            this.spread.Size = new System.Drawing.Size(676, 719);
            this.spread.StatusBarVisible = true;
            this.spread.TabIndex = 0;
            this.spread.SheetTabClick += new FarPoint.Win.Spread.SheetTabClickEventHandler(this.Spread_SheetTabClick);
            this.spread.CellClick += new FarPoint.Win.Spread.CellClickEventHandler(this.Spread_CellClick);
            // 
            // sheetView
            // 
            this.sheetView.Reset();
            this.sheetView.SheetName = "Protection";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheetView.ColumnCount = 13;
            this.sheetView.RowCount = 200;
            this.sheetView.ActiveColumnIndex = 10;
            this.sheetView.Cells.Get(0, 0).Value = "SalesPers";
            this.sheetView.Cells.Get(0, 1).Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Italic);
            this.sheetView.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.sheetView.Cells.Get(0, 1).Value = "Region";
            this.sheetView.Cells.Get(1, 0).Value = "Joe";
            this.sheetView.Cells.Get(1, 1).Value = "North";
            this.sheetView.Cells.Get(2, 0).Value = "Robert";
            this.sheetView.Cells.Get(2, 1).Value = "South";
            this.sheetView.Cells.Get(3, 0).Value = "Michelle";
            this.sheetView.Cells.Get(3, 1).Value = "East";
            this.sheetView.Cells.Get(4, 0).Value = "Erich";
            this.sheetView.Cells.Get(4, 1).Value = "West";
            this.sheetView.Cells.Get(5, 0).Value = "Dafna";
            this.sheetView.Cells.Get(5, 1).Value = "North";
            this.sheetView.Cells.Get(6, 0).Value = "Rob";
            this.sheetView.Cells.Get(6, 1).Value = "South";
            this.sheetView.Cells.Get(7, 0).Value = "SalesPers";
            this.sheetView.Cells.Get(7, 1).Value = "Region";
            this.sheetView.Cells.Get(8, 0).Value = "Joe";
            this.sheetView.Cells.Get(8, 1).Value = "North";
            this.sheetView.Cells.Get(9, 0).Value = "Robert";
            this.sheetView.Cells.Get(9, 1).Value = "South";
            this.sheetView.Cells.Get(10, 0).Value = "Michelle";
            this.sheetView.Cells.Get(10, 1).Font = new System.Drawing.Font("Arial", 8.25F);
            this.sheetView.Cells.Get(10, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.General;
            this.sheetView.Cells.Get(10, 1).Value = "East";
            this.sheetView.Cells.Get(10, 1).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.General;
            this.sheetView.Cells.Get(11, 0).Value = "Erich";
            this.sheetView.Cells.Get(11, 1).Value = "West";
            this.sheetView.Cells.Get(12, 0).Value = "Dafna";
            this.sheetView.Cells.Get(12, 1).Value = "North";
            this.sheetView.Cells.Get(13, 0).Value = "Rob";
            this.sheetView.Cells.Get(13, 1).Value = "South";
            this.sheetView.Cells.Get(14, 0).Value = "SalesPers";
            this.sheetView.Cells.Get(14, 1).Value = "Region";
            this.sheetView.Cells.Get(15, 0).Value = "Joe";
            this.sheetView.Cells.Get(15, 1).Value = "North";
            this.sheetView.Cells.Get(16, 0).Value = "Robert";
            this.sheetView.Cells.Get(16, 1).Value = "South";
            this.sheetView.Cells.Get(17, 0).Value = "Michelle";
            this.sheetView.Cells.Get(17, 1).Value = "East";
            this.sheetView.Cells.Get(18, 0).Value = "Erich";
            this.sheetView.Cells.Get(18, 1).Value = "West";
            this.sheetView.Cells.Get(19, 0).Value = "Dafna";
            this.sheetView.Cells.Get(19, 1).Value = "North";
            this.sheetView.Cells.Get(20, 0).Value = "Rob";
            this.sheetView.Cells.Get(20, 1).Value = "South";
            this.sheetView.Columns.Get(9, 10).Tag = "Unlocked";
            this.sheetView.Rows.Get(0).Height = 16F;
            this.sheetView.Rows.Get(3, 4).BackColor = System.Drawing.Color.White;
            this.sheetView.Rows.Get(3, 4).Tag = "Unlocked";
            this.sheetView.Rows.Get(7, 8).BackColor = System.Drawing.Color.White;
            this.sheetView.Rows.Get(7, 8).Locked = false;
            this.sheetView.Rows.Get(7, 8).Tag = "Unlocked";
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // 
            // sheet2
            // 
            this.sheet2.Reset();
            this.sheet2.SheetName = "ExtraSheet";
            this.sheet2.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheet2.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1; 
            
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertItem,
            this.deleteItem,
            this.moveItem,
            this.hideItem,
            this.unHideItem,
            this.renameItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(142, 136);
            // 
            // insertItem
            // 
            this.insertItem.Name = "insertItem";
            this.insertItem.Size = new System.Drawing.Size(141, 22);
            this.insertItem.Text = "Insert";
            this.insertItem.Click += new System.EventHandler(this.SheetTabMenu_Click);
            // 
            // deleteItem
            // 
            this.deleteItem.Name = "deleteItem";
            this.deleteItem.Size = new System.Drawing.Size(141, 22);
            this.deleteItem.Text = "Delete";
            this.deleteItem.Click += new System.EventHandler(this.SheetTabMenu_Click);
            // 
            // moveItem
            // 
            this.moveItem.Name = "moveItem";
            this.moveItem.Size = new System.Drawing.Size(141, 22);
            this.moveItem.Text = "Move to End";
            this.moveItem.Click += new System.EventHandler(this.SheetTabMenu_Click);
            // 
            // hideItem
            // 
            this.hideItem.Name = "hideItem";
            this.hideItem.Size = new System.Drawing.Size(141, 22);
            this.hideItem.Text = "Hide";
            this.hideItem.Click += new System.EventHandler(this.SheetTabMenu_Click);
            // 
            // unHideItem
            // 
            this.unHideItem.Name = "unHideItem";
            this.unHideItem.Size = new System.Drawing.Size(141, 22);
            this.unHideItem.Text = "UnHide";
            this.unHideItem.Click += new System.EventHandler(this.SheetTabMenu_Click);
            // 
            // renameItem
            // 
            this.renameItem.Name = "renameItem";
            this.renameItem.Size = new System.Drawing.Size(141, 22);
            this.renameItem.Text = "Rename";
            this.renameItem.Click += new System.EventHandler(this.SheetTabMenu_Click);
            // 
            // headerContextMenuStrip
            // 
            this.headerContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.headerInsertItem,
            this.headerDeleteItem});
            this.headerContextMenuStrip.Name = "headerContextMenuStrip";
            this.headerContextMenuStrip.Size = new System.Drawing.Size(108, 48);
            // 
            // headerInsertItem
            // 
            this.headerInsertItem.Name = "headerInsertItem";
            this.headerInsertItem.Size = new System.Drawing.Size(107, 22);
            this.headerInsertItem.Text = "Insert";
            this.headerInsertItem.Click += new System.EventHandler(this.HeaderInsertItem_Click);
            // 
            // headerDeleteItem
            // 
            this.headerDeleteItem.Name = "headerDeleteItem";
            this.headerDeleteItem.Size = new System.Drawing.Size(107, 22);
            this.headerDeleteItem.Text = "Delete";
            this.headerDeleteItem.Click += new System.EventHandler(this.HeaderDeleteItem_Click);
            // 
            // ProtectionDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ProtectionDemo";
            this.Size = new System.Drawing.Size(900, 719);
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.protectGroupBox.ResumeLayout(false);
            this.protectGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet2)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.headerContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
