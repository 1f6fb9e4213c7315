/*
 * Builds a demo in which a second spreadsheet acts as a settings panel for the selection behaviour
 * of the first. The constructor creates both grids and then fills them: the main sheet gets
 * customer data, and the panel sheet gets radio-option and check-box cells, each seeded from the
 * main sheet's current setting. Clicking a panel cell raises ButtonClicked. Its handler reads the
 * cell's value back and writes the matching OperationMode, SelectionBlockOptions, SelectionPolicy
 * or SelectionUnit onto the main grid, clearing the current selection first.
 */
using System;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using Spread.Common.DataStore;
using Spread.Common.Features.Sample;

namespace Spread.Worksheet.Features
{
    public class OperationModesDemo
        : BaseSampleControl
    {
        #region UI
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Grid that shows the data and receives every setting chosen on the panel.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread spreadMain;
        private FarPoint.Win.Spread.SheetView sheetViewMain;
        /// <summary>
        /// Grid used as the settings panel; its ButtonClicked event is wired to
        /// SpreadControl_ButtonClicked in InitializeComponent.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread spreadControl;
        private FarPoint.Win.Spread.SheetView sheetViewControl;
        #endregion

        #region Constructor
        public OperationModesDemo()
        {
            // Must run before InitializeSample, which uses the grids and sheets created here and
            // would otherwise meet null fields.
            InitializeComponent();

            InitializeSample();
        }
        #endregion

        #region Helpers

        private void InitializeSample()
        {
            MultiOptionCellType torio;

            this.Name = "Selection and Operation Modes";

            spreadMain.Sheets[0].Rows.Default.Height = 25;

            DataService dataSource = new DataService();
            spreadMain.DataSource = dataSource.AccessDataSource.GetNWINDData("Customers");

            // Gives the second alternating-row style a light background, so every other data row
            // is shaded.
            sheetViewMain.AlternatingRows[1].BackColor = System.Drawing.Color.WhiteSmoke;


            //Control Panel
            sheetViewControl.Cells[0, 0].Locked = true;
            sheetViewControl.Cells[0, 0].Text = "OperationMode:";

            torio = new MultiOptionCellType();
            // The handler reads the chosen option back as an int and casts it to OperationMode, so
            // an option's position lines up with the enum value of the same number.
            torio.Items = Enum.GetNames(typeof(FarPoint.Win.Spread.OperationMode));
            torio.Orientation = FarPoint.Win.RadioOrientation.Vertical;

            sheetViewControl.Cells[1, 0].CellType = torio;
            // Spanning rows 1 to 5 sets the vertical radio list beside the five
            // SelectionBlockOptions check boxes in column 1.
            sheetViewControl.Cells[1, 0].RowSpan = 5;

            sheetViewControl.Cells[1, 0].Value = sheetViewMain.OperationMode;

            this.sheetViewControl.Cells[0, 1].Locked = true;
            this.sheetViewControl.Cells[0, 1].Text = "SelectionBlockOptions:";
            CheckBoxCellType cbxCellType = new CheckBoxCellType();
            cbxCellType.Caption = Enum.GetName(typeof(FarPoint.Win.Spread.SelectionBlockOptions),

                FarPoint.Win.Spread.SelectionBlockOptions.None);
            sheetViewControl.Cells[1, 1].CellType = cbxCellType;
            // The Tag holds the flag this box stands for; the handler reads it to know which bit
            // to add or remove, and the same pattern repeats for rows 2 to 5.
            sheetViewControl.Cells[1, 1].Tag = FarPoint.Win.Spread.SelectionBlockOptions.None;
            // The None box starts checked only when no flag at all is set on the main grid.
            sheetViewControl.Cells[1, 1].Value =

                (spreadMain.SelectionBlockOptions == FarPoint.Win.Spread.SelectionBlockOptions.None);

            cbxCellType = new CheckBoxCellType();
            cbxCellType.Caption = Enum.GetName(typeof(FarPoint.Win.Spread.SelectionBlockOptions),

                FarPoint.Win.Spread.SelectionBlockOptions.Cells);
            sheetViewControl.Cells[2, 1].CellType = cbxCellType;
            sheetViewControl.Cells[2, 1].Tag = FarPoint.Win.Spread.SelectionBlockOptions.Cells;
            // Checked when the Cells bit is present in the current flags; for example, with
            // Cells|Rows set, rows 2 and 3 start checked and rows 1, 4 and 5 start unchecked.
            sheetViewControl.Cells[2, 1].Value =

                ((spreadMain.SelectionBlockOptions &

                FarPoint.Win.Spread.SelectionBlockOptions.Cells) ==

                FarPoint.Win.Spread.SelectionBlockOptions.Cells);

            cbxCellType = new CheckBoxCellType();
            cbxCellType.Caption = Enum.GetName(typeof(FarPoint.Win.Spread.SelectionBlockOptions),

                FarPoint.Win.Spread.SelectionBlockOptions.Rows);
            sheetViewControl.Cells[3, 1].CellType = cbxCellType;
            sheetViewControl.Cells[3, 1].Tag = FarPoint.Win.Spread.SelectionBlockOptions.Rows;
            sheetViewControl.Cells[3, 1].Value =

                ((spreadMain.SelectionBlockOptions &

                FarPoint.Win.Spread.SelectionBlockOptions.Rows) ==

                FarPoint.Win.Spread.SelectionBlockOptions.Rows);

            cbxCellType = new CheckBoxCellType();
            cbxCellType.Caption = Enum.GetName(typeof(FarPoint.Win.Spread.SelectionBlockOptions),

                FarPoint.Win.Spread.SelectionBlockOptions.Columns);
            sheetViewControl.Cells[4, 1].CellType = cbxCellType;
            sheetViewControl.Cells[4, 1].Tag = FarPoint.Win.Spread.SelectionBlockOptions.Columns;
            sheetViewControl.Cells[4, 1].Value =

                ((spreadMain.SelectionBlockOptions &

                FarPoint.Win.Spread.SelectionBlockOptions.Columns) ==

                FarPoint.Win.Spread.SelectionBlockOptions.Columns);

            cbxCellType = new CheckBoxCellType();
            cbxCellType.Caption = Enum.GetName(typeof(FarPoint.Win.Spread.SelectionBlockOptions),

                FarPoint.Win.Spread.SelectionBlockOptions.Sheet);
            sheetViewControl.Cells[5, 1].CellType = cbxCellType;
            sheetViewControl.Cells[5, 1].Tag = FarPoint.Win.Spread.SelectionBlockOptions.Sheet;
            sheetViewControl.Cells[5, 1].Value =

                ((spreadMain.SelectionBlockOptions &

                FarPoint.Win.Spread.SelectionBlockOptions.Sheet) ==

                FarPoint.Win.Spread.SelectionBlockOptions.Sheet);

            // Frames the five check boxes in rows 1 to 5 of column 1 as one group.
            sheetViewControl.SetOutlineBorder(

                new CellRange(1, 1, 5, 1), new FarPoint.Win.LineBorder(System.Drawing.Color.Black));

            //SelectionPolicy
            torio = new MultiOptionCellType();
            this.sheetViewControl.Cells[6, 0].Locked = true;
            this.sheetViewControl.Cells[6, 0].Text = "SelectionPolicy:";
            torio.Items = Enum.GetNames(typeof(FarPoint.Win.Spread.Model.SelectionPolicy));
            torio.Orientation = FarPoint.Win.RadioOrientation.Vertical;

            sheetViewControl.Cells[7, 0].CellType = torio;
            sheetViewControl.Cells[7, 0].Value = sheetViewMain.SelectionPolicy;


            //SelectionUnit
            torio = new MultiOptionCellType();
            this.sheetViewControl.Cells[6, 1].Locked = true;
            this.sheetViewControl.Cells[6, 1].Text = "SelectionUnit:";
            torio.Items = Enum.GetNames(typeof(FarPoint.Win.Spread.Model.SelectionUnit));
            torio.Orientation = FarPoint.Win.RadioOrientation.Vertical;

            sheetViewControl.Cells[7, 1].CellType = torio;
            sheetViewControl.Cells[7, 1].Value = sheetViewMain.SelectionUnit;

            sheetViewControl.Columns[0].Width = 150;
            sheetViewControl.Columns[1].Width = 180;
            // Row 7 holds the two vertical radio lists, so it is made taller to fit their options.
            sheetViewControl.Rows[7].Height = 60;

            // Turning off both grid lines makes the control sheet look like a plain panel.
            sheetViewControl.HorizontalGridLine = new FarPoint.Win.Spread.GridLine(FarPoint.Win.Spread.GridLineType.None);
            sheetViewControl.VerticalGridLine = new FarPoint.Win.Spread.GridLine(FarPoint.Win.Spread.GridLineType.None);


        }

        /// <summary>
        /// Routes a click by the cell's position: (1,0) sets the operation mode, rows 1 to 5 of
        /// column 1 set block options, (7,0) sets the policy and (7,1) sets the unit; clicks
        /// anywhere else are ignored.
        /// </summary>
        private void SpreadControl_ButtonClicked(object sender, EditorNotifyEventArgs e)
        {
            if (e.Row == 1 && e.Column == 0)
            {
                object value = sheetViewControl.Cells[1, 0].Value;
                if (value is int)
                {
                    sheetViewMain.ClearSelection();
                    // The policy is saved before the mode change and written back after it, so it
                    // keeps the value the panel set even if assigning OperationMode changes it.
                    SelectionPolicy selPolicy = sheetViewMain.SelectionPolicy;
                    sheetViewMain.OperationMode = (FarPoint.Win.Spread.OperationMode)value;
                    sheetViewMain.SelectionPolicy = selPolicy;

                    // Modes that compare above ReadOnly lock the policy and unit cells (rows 6 to
                    // 7) and column 1 rows 0 to 5, so those settings cannot be edited; ReadOnly or
                    // lower unlocks them again.
                    if ((FarPoint.Win.Spread.OperationMode)value > FarPoint.Win.Spread.OperationMode.ReadOnly)
                    {
                        sheetViewControl.Cells[6, 0, 7, 1].Locked = true;
                        sheetViewControl.Cells[0, 1, 5, 1].Locked = true;
                    }
                    else
                    {
                        sheetViewControl.Cells[6, 0, 7, 1].Locked = false;
                        sheetViewControl.Cells[0, 1, 5, 1].Locked = false;
                    }
                }
            }
            //SelectionBlockOptions
            else if (0 < e.Row && e.Row < 6 && e.Column == 1)
            {
                object value = sheetViewControl.Cells[e.Row, 1].Value;
                // A value that is not a bool counts as unchecked.
                bool check = value is bool && (bool)value;
                FarPoint.Win.Spread.SelectionBlockOptions currentOptions = (FarPoint.Win.Spread.SelectionBlockOptions)sheetViewControl.Cells[e.Row, 1].Tag;
                if (check)
                {
                    sheetViewMain.ClearSelection();
                    // Checking None replaces all flags with None, while checking another box ORs
                    // its bit in; for example, Cells plus a checked Rows becomes Cells|Rows.
                    spreadMain.SelectionBlockOptions = (currentOptions == FarPoint.Win.Spread.SelectionBlockOptions.None) ? currentOptions : (spreadMain.SelectionBlockOptions | currentOptions);

                    // Keeps the boxes consistent with each other: None unchecks the four flag
                    // boxes, and any flag unchecks None.
                    if (currentOptions == FarPoint.Win.Spread.SelectionBlockOptions.None)
                        sheetViewControl.Cells[2, 1, 5, 1].Value = false;
                    else
                        sheetViewControl.Cells[1, 1].Value = false;
                }
                else
                {
                    // None has value 0, so unchecking it changes nothing; unchecking a flag
                    // removes only its bit, for example Cells|Rows minus Rows leaves Cells.
                    if (currentOptions > 0)
                    {
                        sheetViewMain.ClearSelection();
                        spreadMain.SelectionBlockOptions = (spreadMain.SelectionBlockOptions & (~currentOptions));
                    }
                }

            }
            //SelectionPolicy
            else if (e.Row == 7 && e.Column == 0)
            {
                object value = sheetViewControl.Cells[7, 0].Value;
                if (value is int)
                {
                    // The selection is cleared before the policy changes, and the same is done for
                    // the unit below.
                    sheetViewMain.ClearSelection();
                    sheetViewMain.SelectionPolicy = (SelectionPolicy)value;
                }
            }
            //SelectionUnit
            else if (e.Row == 7 && e.Column == 1)
            {
                object value = sheetViewControl.Cells[7, 1].Value;
                if (value is int)
                {
                    sheetViewMain.ClearSelection();
                    sheetViewMain.SelectionUnit = (SelectionUnit)value;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the components container only when disposing explicitly and the container
            // exists, then lets the base class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates both grids and their sheets and places them in pnlMain and pnlControls. The
        /// setup is wrapped in SuspendLayout/ResumeLayout and BeginInit/EndInit, so the properties
        /// are applied as a batch. The main sheet is sized to 100 rows by 15 columns and the panel
        /// to 8 by 2, and the panel's ButtonClicked is hooked to the handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.spreadMain = new FarPoint.Win.Spread.FpSpread();
            this.sheetViewMain = new FarPoint.Win.Spread.SheetView();
            this.spreadControl = new FarPoint.Win.Spread.FpSpread();
            this.sheetViewControl = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spreadMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetViewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spreadControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetViewControl)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.spreadMain);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.spreadControl);
            // 
            // spreadMain
            // 
            this.spreadMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spreadMain.Location = new System.Drawing.Point(0, 0);
            this.spreadMain.Name = "spreadMain";
            this.spreadMain.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sheetViewMain});
            this.spreadMain.Size = new System.Drawing.Size(477, 487);
            this.spreadMain.TabIndex = 0;
            // 
            // sheetViewMain
            // 
            this.sheetViewMain.Reset();
            this.sheetViewMain.SheetName = "Main Sheet";
            this.sheetViewMain.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheetViewMain.ColumnCount = 15;
            this.sheetViewMain.RowCount = 100;
            this.sheetViewMain.ActiveColumnIndex = 1;
            this.sheetViewMain.ActiveRowIndex = 2;
            this.sheetViewMain.Cells.Get(2, 1).Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.sheetViewMain.Columns.Get(1).Width = 175F;
            this.sheetViewMain.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // spreadControl
            // 
            this.spreadControl.DefaultSkin = FarPoint.Win.Spread.DefaultSpreadSkins.Default;
            this.spreadControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spreadControl.Location = new System.Drawing.Point(0, 0);
            this.spreadControl.Name = "spreadControl";
            this.spreadControl.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sheetViewControl});
            this.spreadControl.Size = new System.Drawing.Size(157, 487);
            this.spreadControl.TabIndex = 0;
            this.spreadControl.ButtonClicked += new FarPoint.Win.Spread.EditorNotifyEventHandler(this.SpreadControl_ButtonClicked);
            // 
            // sheetViewControl
            // 
            this.sheetViewControl.Reset();
            this.sheetViewControl.SheetName = "Sheet1";
            this.sheetViewControl.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheetViewControl.ColumnCount = 2;
            this.sheetViewControl.RowCount = 8;
            this.sheetViewControl.DefaultStyle.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.sheetViewControl.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // OperationModesDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OperationModesDemo";
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spreadMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetViewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spreadControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetViewControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
