/*
 * Builds a demo control whose spreadsheet holds seven sheets. Each sheet pairs a table read
 * through DataService with an InputMan cell type: a text box with auto-complete, a combo box,
 * date-time, number, mask, char mask and time span. The constructor runs the designer setup first,
 * which creates the FpSpread and its SheetView fields. It then calls one Init method per sheet,
 * and each one sets sizes, binds data and assigns cell types to chosen columns. A helper pair
 * builds a quoted DISTINCT query and flattens its first result column into a string array.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using GrapeCity.Win.Spread.InputMan.CellType;
using GrapeCity.Win.Spread.InputMan.CellType.Fields;
using Spread.Common.DataStore;
using Spread.Common.Features.Sample;

namespace Spread.CellTypes.Features
{
    /// <summary>
    /// Hosts one FpSpread inside the inherited pnlMain panel; every sheet is a field created in
    /// InitializeComponent and filled by the Init methods.
    /// </summary>
    public class GCInputManDemo : BaseSampleControl
    {
        #region Constructor

        public GCInputManDemo()
        {
            // This must run first, because it creates spread and every SheetView that the
            // following calls use.
            InitializeComponent();
            // This runs after InitializeComponent, so it replaces the Name that method assigned.
            this.Name = "New GrapeCity InputMan";

            //Set Active Sheet for spread.
            spread.ActiveSheet = spread.Sheets[0];

            //Init Sheet 
            InitTextBoxSheetView();
            // Each Init method touches only its own sheet field, and each one builds its own
            // DataService to load its table.
            InitComboBoxSheetView();
            InitDateTimeSheetView();
            InitNumberSheetView();
            InitMaskCellSheetView();
            InitCharMaskCellSheetView();
            InitTimeSpanCellSheetView();

        }

        #endregion

        private void InitTextBoxSheetView()
        {
            // GetNWINDData takes a table name and returns a DataSet, which becomes the sheet's
            // data source.
            AccessDataSource dataParser = new DataService().AccessDataSource;
            sViewTextBox.DataSource = dataParser.GetNWINDData("Customers");
            sViewTextBox.Rows.Default.Height = 25;

            // Change column [ContactName] font.
            this.sViewTextBox.Columns[1].Font = new Font(FontFamily.GenericMonospace, 8, FontStyle.Italic);

            // Create auto complete string collection.
            AutoCompleteStringCollection autoCompleteTexts = new AutoCompleteStringCollection();
            // Every comma separates an entry, so a piece keeps any space that follows a comma, and
            // text that contains commas becomes several suggestions; the last two concatenations
            // each join into one token before splitting.
            string[] autoCompleteTextArr = ("Benjamin,Bruce,Cheryl,Daniel,Dave,Eric,Hana,Harol,Henry,Jane,Jessica,John,Julia,Kathy,Lance,"
            + "Laura,Mark,Marry,Meggie,Mike,Naomi,Paul,Peter,Roger,Rose,Ruth,Ryan,Shirley,Tan,Thomas,Tony,"
            + " Varun,$1234, VND1234, 12345 %,13 %,02/19/1991,Sunday, August 08, 2007,"
            + "Saturday, March 09, 1997,February,09" + "00000000,09" + "00000001").Split(',');
            // AddRange appends to the collection; because it is new, the suggestions are exactly
            // the split pieces.
            autoCompleteTexts.AddRange(autoCompleteTextArr);

            // SuggestAppend with CustomSource makes the editor draw suggestions only from
            // autoCompleteTexts.
            GcTextBoxCellType textBoxCell = new GcTextBoxCellType
            {
                AutoCompleteMode = AutoCompleteMode.SuggestAppend,
                AutoCompleteSource = AutoCompleteSource.CustomSource,
                AutoCompleteCustomSource = autoCompleteTexts,
            };

            // Cache the textbox cell type into the second column.
            this.sViewTextBox.Columns[1].CellType = textBoxCell;
            // Row 0 of the column header is the header cell over column 1, so the sticky note
            // marks the auto-complete column.
            this.sViewTextBox.ColumnHeader.Cells[0, 1].Note = "AutoComplete Column";
            this.sViewTextBox.ColumnHeader.Cells[0, 1].NoteStyle = NoteStyle.StickyNote;
        }

        private void InitComboBoxSheetView()
        {
            AccessDataSource dataParser = new DataService().AccessDataSource;
            sViewComboBox.DataSource = dataParser.GetNWINDData("Orders");

            //Disable AutoSize any Column with flag DataAutoSizeColumns
            sViewComboBox.DataAutoSizeColumns = false;

            //Set Width and Height default of Column and Row.
            sViewComboBox.Columns.Default.Width = 90;
            // These defaults apply to every column and row unless one is sized explicitly.
            sViewComboBox.Rows.Default.Height = 25;

            // Create gcComboBox cell type.
            GrapeCity.Win.Spread.InputMan.CellType.GcComboBoxCellType gcComboBox = new GcComboBoxCellType();
            // The drop-down list comes from a second, separate query for the Order Details table.
            DataSet dsMapData = new DataService().AccessDataSource.GetNWINDData("Order Details");
            gcComboBox.DataSource = dsMapData;
            // DataMember names the first table of that DataSet, so the combo box lists rows from
            // that table.
            gcComboBox.DataMember = dsMapData.Tables[0].TableName;

            // Cache the gcComboBox into column[0].
            this.sViewComboBox.Columns[0].CellType = gcComboBox;
        }

        /// <summary>
        /// Builds two date-time cell types, for bound column 3 and unbound column 4, on a sheet
        /// that shows only explicitly bound fields.
        /// </summary>
        private void InitDateTimeSheetView()
        {
            //Create Datetimecell type
            GrapeCity.Win.Spread.InputMan.CellType.GcDateTimeCellType gcDateTime1 = new GcDateTimeCellType();

            // The drop-down shows a calendar, and this gives it a shadow.
            gcDateTime1.DropDown.ShowShadow = true; // Set the shadow of the dropdown calendar.

            // Clearing first removes the default fields, so the editor shows only the list below,
            // in its order.
            gcDateTime1.Fields.Clear();
            // The fields run year, month, day, hour, minute, second, separated by "-" between date
            // parts, a space, then ":" between time parts.
            gcDateTime1.Fields.AddRange(new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateFieldInfo[] {
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateYearFieldInfo(),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateLiteralFieldInfo("-"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateMonthFieldInfo(),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateLiteralFieldInfo("-"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateDayFieldInfo(),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateLiteralFieldInfo(" "),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateHourFieldInfo(),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateLiteralFieldInfo(":"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateMinuteFieldInfo(),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateLiteralFieldInfo(":"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.DateSecondFieldInfo()});

            // Cache datetime cell type into the fourth column.
            this.sViewDateTime.Columns[3].CellType = gcDateTime1;

            //Create DateTimecell type 2nd.
            GrapeCity.Win.Spread.InputMan.CellType.GcDateTimeCellType gcDateTime2 = new GrapeCity.Win.Spread.InputMan.CellType.GcDateTimeCellType(); //Datetimecell type
            // gcDateTime2 keeps the default field layout; only the shadow and prompt character
            // change.
            gcDateTime2.DropDown.ShowShadow = true; // Set the shadow of the dropdown calendar.
            // Positions that have no input yet show '#'.
            gcDateTime2.PromptChar = '#';

            //Config spread
            sViewDateTime.AutoGenerateColumns = false;

            //Init DataSource
            AccessDataSource dataParser = new DataService().AccessDataSource;
            // AutoGenerateColumns was turned off before binding, so only the columns named in
            // BindDataColumn below appear.
            sViewDateTime.DataSource = dataParser.GetNWINDData("Orders");

            sViewDateTime.BindDataColumn(0, "OrderID");
            sViewDateTime.BindDataColumn(1, "CustomerID");
            sViewDateTime.BindDataColumn(2, "EmployeeID");
            sViewDateTime.BindDataColumn(3, "OrderDate");

            // Inserts one column at index 4; no field is bound to it, so its cells start empty and
            // are editable only through gcDateTime2.
            sViewDateTime.Columns.Add(4, 1);
            sViewDateTime.Columns[4].Label = "Required";
            // Cache datetime cell type into the new fifth column.
            this.sViewDateTime.Columns[4].CellType = gcDateTime2;

            //Disable AutoSize any Column with flag DataAutoSizeColumns
            sViewDateTime.DataAutoSizeColumns = false;

            //Set Width and Height default of Column and Row.
            sViewDateTime.Columns.Default.Width = 90;
            // The default width is set before the loop, so the loop's 150 overrides it for the two
            // date columns.
            sViewDateTime.Rows.Default.Height = 25;

            //Set Width of Data Columns.
            for (int i = 3; i <= 4; i++)
            {
                // Columns 3 and 4 are the date-time columns, which need more room than the default
                // 90.
                sViewDateTime.Columns[i].Width = 150;
            }
        }

        /// <summary>
        /// Shows Products with two number cell types on UnitsInStock and UnitsOnOrder; ReorderLevel
        /// in column 4 keeps the default cell type.
        /// </summary>
        private void InitNumberSheetView()
        {
            //sheetView Number Config
            sViewNumber.AutoGenerateColumns = false;
            // With auto-size off, the default width of 110 set next is what the columns get.
            sViewNumber.DataAutoSizeColumns = false;
            sViewNumber.Columns.Default.Width = 110;
            sViewNumber.Rows.Default.Height = 25;

            //Init Numbercell type.
            GcNumberCellType gcNumberCellType1 = new GcNumberCellType();
            // The number editor has a drop-down, and this gives it a shadow.
            gcNumberCellType1.DropDown.ShowShadow = true;
            // The integer part shows at least two digits, so a value of 5 is shown with a leading
            // zero.
            gcNumberCellType1.Fields.IntegerPart.MinDigits = 2;

            GcNumberCellType gcNumberCellType2 = new GcNumberCellType();
            gcNumberCellType2.DropDown.ShowShadow = true;
            // An empty pattern means negative values get no suffix text.
            gcNumberCellType2.Fields.SignSuffix.NegativePattern = "";
            // Null and zero values show this alternate text in place of a number.
            gcNumberCellType2.AlternateText.Null.Text = "Null Value";
            gcNumberCellType2.AlternateText.Zero.Text = "Zero";
            gcNumberCellType2.Fields.IntegerPart.MinDigits = 2;

            //Bind Data
            AccessDataSource dataParser = new DataService().AccessDataSource;
            // The binding order below fixes the column index each cell type is assigned to.
            sViewNumber.DataSource = dataParser.GetNWINDData("Products");

            sViewNumber.BindDataColumn(0, "ProductID");
            sViewNumber.BindDataColumn(1, "ProductName");
            sViewNumber.BindDataColumn(2, "UnitsInStock");
            sViewNumber.BindDataColumn(3, "UnitsOnOrder");
            sViewNumber.BindDataColumn(4, "ReorderLevel");

            // Column 2 is UnitsInStock, and column 3 (UnitsOnOrder) gets the variant with
            // alternate text.
            sViewNumber.Columns[2].CellType = gcNumberCellType1;
            sViewNumber.Columns[3].CellType = gcNumberCellType2;
        }

        /// <summary>
        /// Shows Customers with an unbound Phone column at index 5 that uses a mask cell type.
        /// </summary>
        private void InitMaskCellSheetView()
        {
            //Disable AutoSize any Column with flag DataAutoSizeColumns
            sViewMask.DataAutoSizeColumns = false;

            //Set Width and Height default of Column and Row.
            sViewMask.Columns.Default.Width = 90;
            // These defaults apply first, then the loop widens columns 1 to 3 to 150.
            sViewMask.Rows.Default.Height = 25;

            //Set Width of Data Columns.
            for (int i = 1; i <= 3; i++)
            {
                // Columns 1 to 3 are ContactName, ContactTitle and Address once bound.
                sViewMask.Columns[i].Width = 150;
            }

            // Create Mask cell type and give it some properties.
            GcMaskCellType gcMaskCellType = new GcMaskCellType();
            // The mask string is a literal prefix character, a space, then three placeholder
            // groups of 3, 4 and 4 separated by "-".
            gcMaskCellType.Fields.AddRange("\u2121" + " " + "\\D{3}-\\D{4}-\\D{4}");
            // The value has 11 characters, one for each placeholder in the 3-4-4 groups.
            gcMaskCellType.RecommendedValue = "17155557788";
            // This makes the editor offer RecommendedValue.
            gcMaskCellType.ShowRecommendedValue = true;

            //Config spread
            sViewMask.AutoGenerateColumns = false;

            //Init DataSource
            AccessDataSource dataParser = new DataService().AccessDataSource;
            // AutoGenerateColumns is already off, so only the five bound fields fill columns 0 to
            // 4.
            sViewMask.DataSource = dataParser.GetNWINDData("Customers");

            //BindDataColumn
            sViewMask.BindDataColumn(0, "CustomerID");
            sViewMask.BindDataColumn(1, "ContactName");
            sViewMask.BindDataColumn(2, "ContactTitle");
            sViewMask.BindDataColumn(3, "Address");
            sViewMask.BindDataColumn(4, "City");
            // Column 5 is not bound to any field, so it starts empty and takes input only through
            // the mask.
            sViewMask.Columns[5].Label = "Phone";

            //Set CellType and Widht for Phone Column
            sViewMask.Columns[5].CellType = gcMaskCellType;
            // This per-column width replaces the default 90 for the Phone column.
            sViewMask.Columns[5].Width = 110;
        }

        /// <summary>
        /// Shows Customers with a char mask cell type whose char boxes are replaced by one custom
        /// input box on column 0.
        /// </summary>
        private void InitCharMaskCellSheetView()
        {
            //Disable AutoSize any Column with flag DataAutoSizeColumns
            sViewCharMask.DataAutoSizeColumns = false;

            //Set Width and Height default of Column and Row.
            sViewCharMask.Columns.Default.Width = 90;
            sViewCharMask.Rows.Default.Height = 25;

            // Create a char mask cell type
            GcCharMaskCellType gcCharMaskCellType = new GcCharMaskCellType();

            // Create an input box.
            InputBoxInfo inputBox = new InputBoxInfo();
            // With AutoSize off, the box keeps the fixed 17 by 20 size set next.
            inputBox.AutoSize = false;
            inputBox.Size = new Size(17, 20);
            // Every side of the box gets a thin black line.
            inputBox.Border.SetAllLines(Color.Black, LineStyle.Thin);

            // Display the input box at the 5th position.
            CharBoxInfoCollection charBoxInfoCol = gcCharMaskCellType.CharBoxes;
            // Clearing removes the default boxes, so the collection holds only the box added next.
            charBoxInfoCol.Clear();
            charBoxInfoCol.Add(inputBox, 5);

            // Cache char mask cell type into the column.
            AccessDataSource dataParser = new DataService().AccessDataSource;
            // The cell type is assigned after binding, to the first generated column.
            this.sViewCharMask.DataSource = dataParser.GetNWINDData("Customers");
            this.sViewCharMask.Columns[0].CellType = gcCharMaskCellType;
            // This font applies to the char mask column only.
            this.sViewCharMask.Columns[0].Font = new Font(FontFamily.GenericSansSerif, 8.0f, FontStyle.Italic);
        }

        /// <summary>
        /// Shows Orders with an unbound Buffer column that holds the time from OrderDate to
        /// RequiredDate in a time span cell type.
        /// </summary>
        private void InitTimeSpanCellSheetView()
        {
            //sheetView Config
            sViewTimeSpan.AutoGenerateColumns = false;
            // Only the five bound fields appear, because column generation is off.
            sViewTimeSpan.DataAutoSizeColumns = false;
            sViewTimeSpan.Columns.Default.Width = 90;
            sViewTimeSpan.Rows.Default.Height = 25;

            //Init GcTimeSpanCellType
            GrapeCity.Win.Spread.InputMan.CellType.GcTimeSpanCellType cell = new GcTimeSpanCellType();
            // This lets the editor offer a recommended value.
            cell.ShowRecommendedValue = true;
            // Clearing drops the default edit fields, so editing uses only the layout below.
            cell.Fields.Clear();
            // The layout is a sign (empty for positive, "-" for negative), then day, hour, minute
            // and second, each built with 2 and separated by ":".
            cell.Fields.AddRange(new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanFieldInfo[]{
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanSignFieldInfo("","-"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanDayFieldInfo(2),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanLiteralFieldInfo(":"), 
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanHourFieldInfo(2),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanLiteralFieldInfo(":"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanMinuteFieldInfo(2),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanLiteralFieldInfo(":"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanSecondFieldInfo(2)});
            // The display layout matches the edit layout. DisplayFields is not cleared first, so
            // these entries are added after any that already exist.
            cell.DisplayFields.AddRange(new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanDisplayFieldInfo[]{
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanSignDisplayFieldInfo("","-"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanDayDisplayFieldInfo(2),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanLiteralDisplayFieldInfo(":"), 
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanHourDisplayFieldInfo(2),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanLiteralDisplayFieldInfo(":"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanMinuteDisplayFieldInfo(2),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanLiteralDisplayFieldInfo(":"),
                new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanSecondDisplayFieldInfo(2)});

            //Bind Data
            AccessDataSource dataParser = new DataService().AccessDataSource;
            // Binding fills columns 0 to 4, so ColumnCount becomes 5 before the increment below.
            sViewTimeSpan.DataSource = dataParser.GetNWINDData("Orders");

            sViewTimeSpan.BindDataColumn(0, "OrderID");
            sViewTimeSpan.BindDataColumn(1, "ShipVia");
            sViewTimeSpan.BindDataColumn(2, "ShipCountry");
            sViewTimeSpan.BindDataColumn(3, "OrderDate");
            sViewTimeSpan.BindDataColumn(4, "RequiredDate");
            // This adds column 5 after the last bound column, and the loop fills it.
            sViewTimeSpan.ColumnCount++;
            // The label names the computed column, which has no data field behind it.
            sViewTimeSpan.Columns[5].Label = "Buffer";
            sViewTimeSpan.Columns[5].CellType = cell;

            //Set Value Column[5] = Column[4] - Column[3].
            for (int i = 0; i < sViewTimeSpan.RowCount; i++)
            {
                // This subtracts OrderDate (column 3) from RequiredDate (column 4) to give a
                // TimeSpan. For example, an order on the 1st that is required on the 29th of the
                // same month gives 28 days. Both cells must hold DateTime values, or the cast
                // throws.
                sViewTimeSpan.Cells[i, 5].Value = ((DateTime)this.sViewTimeSpan.Cells[i, 4].Value) - ((DateTime)this.sViewTimeSpan.Cells[i, 3].Value);
            }
        }


        /// <summary>
        /// Get Union Mapped Data from FromDB
        /// </summary>
        private string[] GetMappedData(string selectColumn, string orderColumn, string tableName)
        {
            // In the format, {0} is the selected column, {1} the table and {2} the order column.
            // So the query selects the select column and the order column, and orders by the order
            // column; each name is quoted first.
            DataSet dsMapData = new DataService().AccessDataSource.GetNWINDDataComplete(string.Format("SELECT DISTINCT {0},{2} FROM {1} ORDER BY {2} ASC", QuoteIdentifier(selectColumn), QuoteIdentifier(tableName), QuoteIdentifier(orderColumn)));
            // Only the first result column is collected, joined with '|' between values.
            string sMapData = "";
            foreach (DataRow dr in dsMapData.Tables[0].Rows)
            {
                // A null field adds nothing before its '|'.
                sMapData += dr[0] + "|";
            }
            // Trimming the last '|' avoids an empty final entry; for example, rows A and B give
            // "A|B|", then "A|B", then { "A", "B" }.
            return sMapData.TrimEnd('|').Split('|');
        }

        /// <summary>
        /// Wraps a name in backticks for the query text.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Doubling each backtick keeps it inside the quotes, so "a`b" becomes "`a``b`"; null
            // is treated as an empty name.
            return "`" + (name ?? "").Replace("`", "``") + "`";
        }

        #region Code Generated by Visual Studio

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases components, and only when the designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class still releases its own resources, whether or not components was
            // disposed.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;
        /// <summary>
        /// The sheets are added in field order in InitializeComponent, so Sheets[0] is
        /// sViewCharMask, which the constructor then makes the active sheet.
        /// </summary>
        private FpSpread spread;
        private SheetView sViewCharMask;
        private SheetView sViewComboBox;
        private SheetView sViewDateTime;
        private SheetView sViewMask;
        private SheetView sViewNumber;
        private SheetView sViewTextBox;
        private SheetView sViewTimeSpan;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spread = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None);
            this.sViewCharMask = new FarPoint.Win.Spread.SheetView();
            this.sViewComboBox = new FarPoint.Win.Spread.SheetView();
            this.sViewDateTime = new FarPoint.Win.Spread.SheetView();
            this.sViewMask = new FarPoint.Win.Spread.SheetView();
            this.sViewNumber = new FarPoint.Win.Spread.SheetView();
            this.sViewTextBox = new FarPoint.Win.Spread.SheetView();
            this.sViewTimeSpan = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewCharMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewTimeSpan)).BeginInit();

            this.SuspendLayout();

            this.pnlMain.Controls.Add(this.spread);

            // spread
            this.spread.AccessibleDescription = "spread, FieldsEditorControl, Row 0, Column 0";
            this.spread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spread.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spread.Location = new System.Drawing.Point(0, 0);
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sViewCharMask,
            this.sViewComboBox,
            this.sViewDateTime,
            this.sViewMask,
            this.sViewNumber,
            this.sViewTextBox,
            this.sViewTimeSpan});
            this.spread.Size = new System.Drawing.Size(477, 487);
            this.spread.TabIndex = 0;
            this.spread.ActiveSheetIndex = 3;

            // sViewCharMask
            this.sViewCharMask.Reset();
            this.sViewCharMask.SheetName = "GCCharMask";
            this.sViewCharMask.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sViewCharMask.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // sViewComboBox
            this.sViewComboBox.Reset();
            this.sViewComboBox.SheetName = "GCComboBox";
            this.sViewComboBox.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sViewComboBox.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // sViewDateTime
            this.sViewDateTime.Reset();
            this.sViewDateTime.SheetName = "GCDateTime";
            this.sViewDateTime.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sViewDateTime.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // sViewMask
            this.sViewMask.Reset();
            this.sViewMask.SheetName = "GCMask";
            this.sViewMask.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sViewMask.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // sViewNumber
            this.sViewNumber.Reset();
            this.sViewNumber.SheetName = "GCNumber";
            this.sViewNumber.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sViewNumber.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // sViewTextBox
            this.sViewTextBox.Reset();
            this.sViewTextBox.SheetName = "GCTextBox";
            this.sViewTextBox.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sViewTextBox.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // sViewTimeSpan
            this.sViewTimeSpan.Reset();
            this.sViewTimeSpan.SheetName = "GCTimeSpan";
            this.sViewTimeSpan.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sViewTimeSpan.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // GCInputManCellType
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GCInputManCellType";

            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewCharMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sViewTimeSpan)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
