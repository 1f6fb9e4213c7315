/*
 * Presents the Products table in a spreadsheet and demonstrates several cell types on its columns.
 * The constructor binds the data and appends an unbound last column, then each Init method assigns
 * a cell type, and for most a sticky header note, to a fixed column index. The appended column
 * holds buttons: a click adds 10 to the same row's column 6, and hovering shows a tip naming the
 * product from column 1. Both handlers find that column as ColumnCount - 1, so they rely on no
 * column being added after SetupSpreadSheet.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using Spread.CellTypes.CustomForm;
using Spread.Common.Features.Sample;
using Spread.Common.DataStore;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win;

namespace Spread.CellTypes.Features
{
    public class Introduction : BaseSampleControl
    {

        private IContainer components;
        private FpSpread spread;
        private SheetView introductionSheet;

        #region Constructor for Introduction
        /// <summary>
        /// Introduction Cell Types
        /// </summary>
        public Introduction()
        {
            InitializeComponent();
            // Set after InitializeComponent, which assigns the name Introduction, so this display
            // name is the one kept.
            this.Name = "Introduction to Cell Types";
            // Must run before the Init methods, since they index bound columns and InitButton
            // needs the appended last column.
            SetupSpreadSheet();
            InitComboBox();
            InitCurrency();
            InitNumber();
            InitCheckBox();
            InitButton();

            // Set TextTipPolicy
            spread.TextTipPolicy = TextTipPolicy.Fixed;
            spread.ButtonClicked += Spread_ButtonClicked;
            spread.TextTipFetch += Spread_TextTipFetch;
        }
        #endregion

        #region Setup SpreadSheet
        /// <summary>
        /// Setup Default SpreadSheet
        /// </summary>
        private void SetupSpreadSheet()
        {
            // Both are turned off before DataSource is assigned, so binding keeps the default
            // sizes set below and does not pick cell types itself, leaving the Init methods to
            // choose them.
            introductionSheet.DataAutoSizeColumns = false;
            introductionSheet.DataAutoCellTypes = false;

            introductionSheet.Columns.Default.Width = 90;
            introductionSheet.Rows.Default.Height = 25;
            introductionSheet.Columns[2].Width = 200;
            introductionSheet.Columns[3].Width = 80;
            introductionSheet.DataSource = new DataService().AccessDataSource.GetNWINDData("Products");
            // Appends one unbound column after the bound ones; with N bound columns it lands at
            // index N, which ColumnCount - 1 then addresses.
            introductionSheet.Columns.Add(introductionSheet.ColumnCount, 1);
            introductionSheet.Columns[introductionSheet.ColumnCount - 1].Label = "Place Order";
        }
        #endregion

        #region Init ComboBox
        /// <summary>
        /// ComboBox
        /// </summary>
        private void InitComboBox()
        {
            var comboBox = new ComboBoxCellType();
            // Both lists are read from Suppliers ordered by SupplierID, so the company name at
            // each index pairs with the ID at the same index.
            comboBox.Items = GetComboBoxData("CompanyName", "SupplierID", "Suppliers");
            comboBox.ItemData = GetComboBoxData("SupplierID", "SupplierID", "Suppliers");
            introductionSheet.Columns[2].CellType = comboBox;
            // With ItemData as the editor value, picking a company stores its SupplierID in the
            // cell rather than the name.
            comboBox.EditorValue = EditorValue.ItemData;
            introductionSheet.ColumnHeader.Cells[0, 2].Note = "ComboBox CellType";
            introductionSheet.ColumnHeader.Cells[0, 2].NoteStyle = FarPoint.Win.Spread.NoteStyle.StickyNote;
        }
        #endregion

        #region Init Currecy
        /// <summary>
        /// Currency
        /// </summary>
        private void InitCurrency()
        {
            var currency = new CurrencyCellType();
            // Spin buttons step the value by 1, and SpinWrap lets it wrap around at the limits.
            currency.SpinButton = true;
            currency.SpinIntegerIncrement = 1f;
            currency.SpinWrap = true;
            introductionSheet.Columns[5].CellType = currency;
            introductionSheet.ColumnHeader.Cells[0, 5].Note = "Currency CellType";
            introductionSheet.ColumnHeader.Cells[0, 5].NoteStyle = FarPoint.Win.Spread.NoteStyle.StickyNote;
        }
        #endregion

        #region Init Number
        /// <summary>
        /// Number
        /// </summary>
        private void InitNumber()
        {
            var number = new NumberCellType();
            // Values show with two decimals in fraction form, and '#' fills cells too narrow for
            // the number. Column 6 is also the one the Place Order button adds to.
            number.DecimalPlaces = 2;
            number.FractionMode = true;
            number.OverflowCharacter = '#';
            number.DropDownButton = true;
            number.SpinButton = true;
            introductionSheet.Columns[6].CellType = number;
            introductionSheet.ColumnHeader.Cells[0, 6].Note = "Number CellType";
            introductionSheet.ColumnHeader.Cells[0, 6].NoteStyle = FarPoint.Win.Spread.NoteStyle.StickyNote;
        }
        #endregion

        #region Init CheckBox
        /// <summary>
        /// CheckBox
        /// </summary>
        private void InitCheckBox()
        {
            var checkBox = new CheckBoxCellType();
            checkBox.TextFalse = "Unchecked";
            checkBox.TextTrue = "Checked";
            introductionSheet.Columns[9].CellType = checkBox;
            introductionSheet.ColumnHeader.Cells[0, 9].Note = "CheckBox CellType";
            introductionSheet.ColumnHeader.Cells[0, 9].NoteStyle = FarPoint.Win.Spread.NoteStyle.StickyNote;
        }
        #endregion

        #region Init Button
        /// <summary>
        /// Button
        /// </summary>
        private void InitButton()
        {
            var button = new ButtonCellType();
            button.Text = "Place Order";
            // Targets the column appended in SetupSpreadSheet, which has to exist before this
            // runs.
            introductionSheet.Columns[introductionSheet.ColumnCount - 1].CellType = button;
        }
        #endregion

        #region Get ComboBox Data
        /// <summary>
        /// Runs a DISTINCT query returning selectColumn and orderColumn from tableName, sorted
        /// ascending by orderColumn, and keeps only the first column. Example: CompanyName,
        /// SupplierID, Suppliers gives SELECT DISTINCT CompanyName,SupplierID FROM `Suppliers`
        /// ORDER BY SupplierID ASC.
        /// </summary>
        private string[] GetComboBoxData(string selectColumn, string orderColumn, string tableName)
        {
            var result = new DataService().AccessDataSource.GetNWINDDataComplete(string.Format("SELECT DISTINCT {0},{2} FROM `{1}` ORDER BY {2} ASC", selectColumn, tableName, orderColumn));
            string stringColumn = "";
            // Each value is followed by '|', then the last one is trimmed and the string split:
            // rows A and B give A|B| then A|B then [A, B]. With no rows the result is one empty
            // string.
            foreach (DataRow dr in result.Tables[0].Rows)
                stringColumn += dr[0]?.ToString() + "|";

            return stringColumn.TrimEnd('|').Split('|');
        }
        #endregion

        #region Spread TextTipFetch
        /// <summary>
        /// Spread Text Tip Fetch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Spread_TextTipFetch(object sender, TextTipFetchEventArgs e)
        {
            // Only body cells of the button column get a tip; header cells keep the default
            // behaviour.
            if (e.Column == introductionSheet.ColumnCount - 1 && e.ColumnHeader != true)
            {
                // Column 1's text for the hovered row supplies the product named in the tip.
                var ctrl = introductionSheet.Cells[e.Row, 1].Text;
                e.TipText = "Place order for 10 units of " + ctrl;
                e.WrapText = true;
                e.ShowTip = true;
            }
        }
        #endregion

        #region Event Button Clicked
        /// <summary>
        /// Event Button Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Spread_ButtonClicked(object sender, EditorNotifyEventArgs e)
        {
            if (e.Column == introductionSheet.ColumnCount - 1)
            {
                // Convert.ToInt32 turns an empty (null) cell into 0, so it becomes 10; a value of
                // 12.5 is rounded to 12 and becomes 22.
                introductionSheet.Cells[e.Row, 6].Value = 10 + Convert.ToInt32(introductionSheet.Cells[e.Row, 6].Value);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees designer components only when called from Dispose, not from a finalizer, then
            // lets the base class release its own resources.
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
            spread = new FarPoint.Win.Spread.FpSpread();
            this.introductionSheet = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.introductionSheet)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.spread);
            // 
            // spread
            // 
            this.spread.AccessibleDescription = "spread, Introduction, Row 0, Column 0";
            this.spread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spread.Location = new System.Drawing.Point(0, 0);
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.introductionSheet});
            this.spread.Size = new System.Drawing.Size(477, 487);
            this.spread.TabIndex = 0;
            // 
            // introductionSheet
            // 
            this.introductionSheet.Reset();
            this.introductionSheet.SheetName = "Introduction";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.introductionSheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.introductionSheet.RowHeader.Columns.Default.Width = 35F;
            this.introductionSheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // Introduction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Introduction";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.introductionSheet)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
        #endregion
    }
}
