/*
 * Builds a sample control that shows cell validation on a spreadsheet with three sheets: an
 * introduction sheet with two demo ranges, a schedule sheet and a names sheet. The constructor
 * runs in a fixed order: it creates the controls, adds the side labels, styles the sheets, fills
 * text and formulas, and then attaches validators. The names sheet's formulas join each employee
 * with the scheduling date in F4. They blank out anyone already booked on that date, so the
 * SchedNames list only offers free employees. When a date changes, the schedule sheet's
 * CellChanged handler rebuilds that list dropdown, and switching sheets changes what the side
 * panel shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Spread.Common.Features.Sample;

namespace Spread.DataValidation
{
    /// <summary>
    /// Hosted inside the base sample's pnlMain and pnlControls panels, which InitializeComponent
    /// fills.
    /// </summary>
    public class CellValidators : BaseSampleControl
    {
        #region "Member Declarations"
        private Label _lNamesSheetDesc;
        private Label _lSchedulesSheetDesc;
        private IContainer components;
        private FpSpread fpSpread;
        /// <summary>
        /// The sheet named "Names"; its column C is the source range of the SchedNames dropdown
        /// list.
        /// </summary>
        private SheetView _sheetNames;
        private SheetView _sheetSched;
        private SheetView _sheetIntro;
        private Button _bClearValidators;
        private Button _bAddEditValidator;
        private System.Windows.Forms.Panel _pnlButtons;

        #endregion

        #region "Constructor"
        public CellValidators()
        {
            // Must run first, because it creates fpSpread, the three sheets and the buttons that
            // every later step uses.
            InitializeComponent();

            Name = "Cell Validators";

            //For setting Description of sheets.
            SetDescription();

            // Overrides the index of 1 set in InitializeComponent, so the Introduction sheet opens
            // first. The ActiveSheetChanged handler is attached later and does not run here. The
            // starting state, with the labels hidden and the button panel visible, already suits
            // this sheet.
            fpSpread.ActiveSheetIndex = 0;

            //setting Default Sheet properties
            _sheetNames.ColumnHeader.Visible = false;
            _sheetNames.RowHeader.Visible = false;
  
            _sheetSched.ColumnHeader.Visible = false;
            _sheetSched.RowHeader.Visible = false;

            //Names for Cells and Ranges on Schedule Sheet
            _sheetSched.AddCustomName("SchedNames", "Names!$C$2:$C$100", 0, 0, false, "");
            // SchedDate names F4 of the schedule sheet, which the names sheet's column B formula
            // reads. SchedNames covers names column C, rows 2 to 100, and is the list source for
            // the dropdowns.
            _sheetSched.AddCustomName("SchedDate", "SampleValidators!$F$4", 0, 0, false, "");

            // Setting Styles on Empty Sheet
            _sheetIntro.Rows[1].Height = _sheetIntro.Rows[10].Height = 50;
            // Rows 1 and 10 hold the headings for the two demo ranges below them.
            _sheetIntro.Cells[1, 0].Font = _sheetIntro.Cells[10, 0].Font = new Font("Segoi UI", 10, FontStyle.Bold);
            _sheetIntro.Cells[1, 0].HorizontalAlignment = _sheetIntro.Cells[10, 0].HorizontalAlignment = CellHorizontalAlignment.Center;
            _sheetIntro.Cells[1, 0].VerticalAlignment = _sheetIntro.Cells[10, 0].VerticalAlignment = CellVerticalAlignment.Center;
            // Spans the heading across columns 0 to 9 of row 1.
            _sheetIntro.AddSpanCell(1, 0, 1, 10);
            _sheetIntro.Cells[1, 0].Text = "The range below has a RangeValidator applied to accept values between 1 and 5";

            LineNotify ln = new LineNotify();
            RangeValidator rangeValidator = new RangeValidator { MinValue = 1, MaxValue = 5 };
            // The arguments are start row, start column, row count and column count. So 2, 1, 8, 5
            // covers rows 2 to 9 and columns 1 to 5, the same block the next line colours with end
            // indices.
            ApplyCellValidator(_sheetIntro, 2, 1, 8, 5, rangeValidator, ln);
            _sheetIntro.Cells[2, 1, 9, 5].BackColor = Color.FromArgb(100, Color.SandyBrown);

            _sheetIntro.AddSpanCell(10, 0, 1, 10);
            _sheetIntro.Cells[10, 0].Text = "The range below has an IncludeListValidator applied to accept values 'hi' or 'hello' only";
            TipNotify tp2 = new TipNotify {ToolTipIcon = ToolTipIcon.Error, ToolTipTitle = "Wrong Value!", ToolTipText = "This cell accepts only 'hi' or 'hello'"};
            IncludeListValidator ilv2 =  new IncludeListValidator {Candidates = new string[] { "hi", "hello" }};
            // Both the tooltip and the shared LineNotify instance are attached, so a bad entry
            // here gets both notices.
            ApplyCellValidator(_sheetIntro, 11, 1, 8, 5, ilv2, tp2, ln);
            _sheetIntro.Cells[11, 1, 18, 5].BackColor = Color.FromArgb(100, Color.LightBlue);

            SetSheetStyle(_sheetNames);
            // SetClip pastes tab-separated text across one row of three columns to make the
            // header.
            _sheetNames.SetClip(0, 0, 1, 3, "Employee" + "\t" + "Name & Date" + "\t" + "Show Name");
            // Newline-separated text fills column 0, one name per row, from row 1 to row 11.
            _sheetNames.SetClip(1, 0, 11, 1, "Ada Brook " + "\n" + "Ben Corley " + "\n" + "Cara Dunmore " + "\n" + "Dev Ellery" + "\n" + "Eva Fairlie " + "\n" + "Finn Garrow " + "\n" + "Gia Holloway " + "\n" + "Hal Ingram " + "\n" + "Ivy Jessop " + "\n" + "Jon Kestrel " + "\n" + "Kai Lomond");
            // Column B, rows 2 to 100, builds a key from the name followed by the SchedDate text,
            // or stays blank when there is no name.
            _sheetNames.Cells[1, 1, 99, 1].Formula = "IF(A2<>\"\",A2&SchedDate,\"\")";
            // Column C shows the name only when the schedule sheet's column C has no matching
            // name-and-date key, meaning the employee is not yet booked on the scheduling date.
            _sheetNames.Cells[1, 2, 99, 2].Formula = "IF(COUNTIF(SampleValidators!C:C,B2)>0,\"\",Names!A2)";
            _sheetNames.FrozenRowCount = 1;

            SetSheetStyle(_sheetSched);
            _sheetSched.SetClip(0, 0, 1, 3, "Work Date" + "\t" + "Employee" + "\t" + "Name & Date");
            // Builds the same employee-and-date key that the COUNTIF on the names sheet looks for.
            _sheetSched.Cells[1, 2, 99, 2].Formula = "IF(B2<>\"\",B2&A2,\"\")";
            _sheetSched.Cells["E4"].Text = "Scheduling Date-->";
            _sheetSched.Cells["F4"].Text = DateTime.Now.ToShortDateString();
            _sheetSched.Cells["E4:F4"].BackColor = System.Drawing.Color.LightYellow;
            for (int i = 1; i <= 10; i++)
            {
                // Rows 1 to 10 get consecutive dates starting today, so row 1 matches F4's
                // starting value.
                _sheetSched.Cells[i, 0].Text = DateTime.Now.AddDays(i - 1).ToShortDateString();
            }
            // Sets up the starting dropdowns the same way the CellChanged handler later rebuilds
            // them.
            for (int i = 1; i < 100; i++)
            {
                if (_sheetSched.Cells[i, 0].Text == _sheetSched.Cells["F4"].Text)
                {
                    // Clears the cell first so a new list validation does not pile up on an old
                    // one.
                    _sheetSched.Validations.Clear(i, 1, i, 1);
                    var lv = _sheetSched.Cells[i, 1].Validation.Add(GrapeCity.Spreadsheet.DataValidationType.List, GrapeCity.Spreadsheet.DataValidationErrorStyle.Stop, GrapeCity.Spreadsheet.DataValidationOperator.NotBetween, "=SchedNames");
                    // Lets the employee cell stay empty without being rejected.
                    lv.IgnoreBlank = true;
                }
            }
            _sheetSched.FrozenRowCount = 1;
            // Attached after the initial fill, so none of the setup writes above start a rebuild.
            _sheetSched.CellChanged += _sheetSched_CellChanged;

            // Runs after SetSheetStyle has given each sheet 100 rows, which the validator ranges
            // of rows 1 to 99 need.
            AddValidators();

            //Action when Switching Sheets
            fpSpread.ActiveSheetChanged += FpSpread_ActiveSheetChanged;
        }
        #endregion

        #region "Event Handling methods"

        /// <summary>
        /// Matches the SheetName values set in InitializeComponent. Any other sheet, which here
        /// means Introduction, shows the button panel instead.
        /// </summary>
        private void FpSpread_ActiveSheetChanged(object sender, EventArgs e)
        {
            if (fpSpread.ActiveSheet.SheetName == "Names")
            {
                _lNamesSheetDesc.Visible = true;
                _lSchedulesSheetDesc.Visible = false;
                _pnlButtons.Visible = false;
            }
            else if (fpSpread.ActiveSheet.SheetName == "SampleValidators")
            {
                _lNamesSheetDesc.Visible = false;
                _lSchedulesSheetDesc.Visible = true;
                _pnlButtons.Visible = false;
            }
            else
            {
                _lNamesSheetDesc.Visible = false;
                _lSchedulesSheetDesc.Visible = false;
                _pnlButtons.Visible = true;
            }
        }
        #endregion

        #region "Helper methods"

        /// <summary>
        /// Both labels fill pnlControls and start hidden. They overlap, so
        /// FpSpread_ActiveSheetChanged keeps at most one of them visible.
        /// </summary>
        private void SetDescription()
        {
            _lNamesSheetDesc = new Label { Dock = DockStyle.Fill, Visible = false };
            _lNamesSheetDesc.Text = "TextLength Validator is set for cells in first column allowing 2 to 20 characters in name. If cell text(name) is shorter or longer, notify will be displayed.\r\n\r\n" +
                "Guidelines:\r\nWhen you want to schedule for 1 day, do as follow:\r\n1. Enter the date you want to schedule for in F4 cell(colored yellow) of SampleValidators sheet.\r\n2. The available employees for that day will appear in the dropdown list of 2nd column of SampleValidators sheet." +
                "On selecting an employee, his/her name will be removed from the list.\r\n3. You can add additional employees to the Names sheet and additional work days in SampleValidators sheet.\r\n";

            _lSchedulesSheetDesc = new Label { Dock = DockStyle.Fill, Visible = false };
            _lSchedulesSheetDesc.Text = "Scheduling Date Cell : \nThis cell has been named (SchedDate) so it is easier to use this cell in formulas on the worksheet.\n" +
                "Enter date, you wish to schedule for, in this cell.\r\n\r\n1. First Column uses RequiredType Validator to allow only dates\r\n2. Cell F4 uses a RangeValidator to allow scheduling dates to be in the range of next 100 days.\r\n";
            
            pnlControls.Controls.Add(_lNamesSheetDesc);
            pnlControls.Controls.Add(_lSchedulesSheetDesc);
        }

        /// <summary>
        /// Must run before the formula and validator ranges that reach row 99, because it sets 100
        /// rows and 6 columns. Only columns A to C get the header colour and the borders.
        /// </summary>
        private void SetSheetStyle(SheetView sheet)
        {
            sheet.RowCount = 100;
            sheet.ColumnCount = 6;
            sheet.Columns[0, 5].Width = 120;
            sheet.Rows[0].Height = 30;
            sheet.Cells[0, 0, 0, 2].BackColor = System.Drawing.Color.Purple;
            sheet.Cells[0, 0, 0, 2].ForeColor = System.Drawing.Color.White;
            sheet.Cells[0, 0, 0, 2].Font = new Font("Segoi UI", 10, FontStyle.Bold);
            sheet.Cells[0, 0, 99, 2].Border = new LineBorder(Color.Black, 1, true, true, true, true);
        }

        private void _sheetSched_CellChanged(object sender, SheetViewEventArgs e)
        {
            // Rebuilds when a work date in column A changes or when F4 (row 3, column 5) changes.
            if (e.Column == 0 || (e.Column == 5 && e.Row == 3))
            {
                for (int i = 1; i < 100; i++)
                {
                    // Column B is cleared on all rows 1 to 99, so rows whose date no longer
                    // matches lose their dropdown.
                    _sheetSched.Validations.Clear(i, 1, i, 1);
                    // Compares cell text, not date values. For example, if F4 becomes tomorrow's
                    // short date, only row 2, which holds today plus one, gets the list.
                    if (_sheetSched.Cells[i, 0].Text == _sheetSched.Cells[3, 5].Text)
                    {
                        var listValidator2 = _sheetSched.Cells[i, 1].Validation.Add(GrapeCity.Spreadsheet.DataValidationType.List, GrapeCity.Spreadsheet.DataValidationErrorStyle.Stop, GrapeCity.Spreadsheet.DataValidationOperator.NotBetween, "=SchedNames");
                        listValidator2.IgnoreBlank = true;
                    }
                }
            }
        }

        private void AddValidators()
        {
            // Add validator to first column of Names sheet, that allows only TextLength of 2-20 chars.
            LineNotify ln = new LineNotify();
            TextLengthValidator tlValidator = new TextLengthValidator {MinimumLength = 2, MaximumLength = 20};
            MessageBoxNotify mbHandNot1 = new MessageBoxNotify { Message = "Please make sure that Name should have 2-20 characters", Caption = "Invalid Length", Icon = MessageBoxIcon.Hand, DoActionReason = ValidateReasons.Error};
            // Rows 1 to 99 of names column A accept 2 to 20 characters. The message box is set to
            // act only for ValidateReasons.Error, while the shared LineNotify is attached as well.
            ApplyCellValidator(_sheetNames, 1, 0, 99, 1, tlValidator, ln, mbHandNot1);

            // Add validator to first column of SampleValidators sheet, that allows only value of type Date.
            RequiredTypeValidator rtValidator = new RequiredTypeValidator { RequiredType =typeof(DateTime)};
            MessageBoxNotify mbHandNot2 = new MessageBoxNotify { Message = "Please enter Date only", Caption = "Invalid Type", Icon = MessageBoxIcon.Hand, DoActionReason = ValidateReasons.Error};
            // Schedule column A, rows 1 to 99, accepts only values of type DateTime.
            ApplyCellValidator(_sheetSched, 1, 0, 99, 1, rtValidator, ln, mbHandNot2);

            //Create range validator that enables the Scheduling Date cell(F4 of SampleValidators) to contain a DateTime in the range from present DateTime to 100days in the future.
            var today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            // Runs from today at 00:00:00 to one second before midnight 100 days later. That makes
            // the last allowed moment 23:59:59 on today plus 99 days, or 100 calendar days
            // including today.
            RangeValidator rangeValidator = new RangeValidator{
                MinValue  = today,
                MaxValue  = today.AddDays(100).AddSeconds(-1),
                RequiredType = (typeof(DateTime))
            };
            MessageBoxNotify mbHandNot3 = new MessageBoxNotify { Message = string.Format("Please enter a Date in range from {0} to {1}", rangeValidator.MinValue, DateTime.Now.AddDays(99).ToShortDateString()), Caption = "Invalid Date for scheduling", Icon = MessageBoxIcon.Hand, DoActionReason = ValidateReasons.Error};
            // A row count and column count of 1 limit this validator to F4 alone.
            ApplyCellValidator(_sheetSched, 3, 5, 1, 1, rangeValidator, ln, mbHandNot3);
        }
        #endregion

        //Calling the Spread's Built-in Validators' Editor
        private void _bAddEditValidator_Click(object sender, EventArgs e)
        {
            // Opens the spreadsheet's own validator editor, owned by the hosting form.
            fpSpread.ShowCellValidatorsForm(ParentForm, true);
        }

        //Calling the Spread's built-in clear cell validators method.
        private void _bClearValidators_Click(object sender, EventArgs e)
        {
            // Always uses the first selection of sheet 0, the Introduction sheet, which is the
            // only sheet that shows these buttons. When there is no selection, nothing is cleared.
            CellRange cr = fpSpread.Sheets[0].GetSelection(0);
            if (cr != null) { fpSpread.Sheets[0].ClearValidators(cr.Row, cr.Column, cr.RowCount, cr.ColumnCount); }
        }

        //Generic Helper method to add validators to Cells
        private void ApplyCellValidator(SheetView sheet, int row, int col, int rowCount, int colCount, BaseDataValidator validator, params ValidateActionBase[] actions)
        {
            // Appends each action to the validator's Actions. The same LineNotify instance is
            // added to several validators.
            foreach (var a in actions) { validator.Actions.Add(a); }
            sheet.AddValidators(new CellRange(row, col, rowCount, colCount), validator);
        }

        #region "Methods from Designer

        /// <summary>
        /// Disposes the container when one exists, then lets the base control release its own
        /// resources.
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
        /// Layout is suspended and the spread and sheets are bracketed by BeginInit and EndInit
        /// while they are configured. The sheets are added in the order Introduction,
        /// SampleValidators, Names, so their indices are 0, 1 and 2, and the clear button relies on
        /// that order through Sheets[0].
        /// </summary>
        private void InitializeComponent()
        {
            fpSpread = new FpSpread();
            _sheetIntro = new SheetView();
            _sheetSched = new SheetView();
            _sheetNames = new SheetView();
            _bAddEditValidator = new Button();
            _bClearValidators = new Button();
            _pnlButtons = new Panel();
            pnlMain.SuspendLayout();
            pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)fpSpread).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_sheetIntro).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_sheetSched).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_sheetNames).BeginInit();
            _pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(fpSpread);
            pnlMain.Size = new Size(603, 599);
            // 
            // pnlControls
            // 
            pnlControls.Controls.Add(_pnlButtons);
            pnlControls.Size = new Size(199, 599);
            // 
            // fpSpread
            // 
            fpSpread.Dock = DockStyle.Fill;
            fpSpread.Location = new System.Drawing.Point(0, 0);
            fpSpread.Name = "fpSpread";
            fpSpread.Sheets.AddRange(new[]
            { _sheetIntro, _sheetSched, _sheetNames});
            fpSpread.Size = new Size(603, 599);
            fpSpread.TabIndex = 0;
            fpSpread.ActiveSheetIndex = 1;
            // 
            // _sheetIntro
            // 
            _sheetIntro.Reset();
            _sheetIntro.SheetName = "Introduction";
            // Formulas and custom names must be loaded with R1C1 reference style
            _sheetIntro.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            _sheetIntro.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            _sheetSched.Reset();
            _sheetSched.SheetName = "SampleValidators";
            // Formulas and custom names must be loaded with R1C1 reference style
            _sheetSched.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            _sheetSched.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // _sheetNames
            // 
            _sheetNames.Reset();
            _sheetNames.SheetName = "Names";
            // Formulas and custom names must be loaded with R1C1 reference style
            _sheetNames.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            _sheetNames.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // _bAddEditValidator
            // 
            _bAddEditValidator.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            _bAddEditValidator.Location = new System.Drawing.Point(15, 20);
            _bAddEditValidator.Name = "_bAddEditValidator";
            _bAddEditValidator.Size = new Size(130, 23);
            _bAddEditValidator.TabIndex = 0;
            _bAddEditValidator.Text = "Add/Edit Validators";
            _bAddEditValidator.UseVisualStyleBackColor = true;
            _bAddEditValidator.Click += new EventHandler(_bAddEditValidator_Click);
            // 
            // _bClearValidators
            // 
            _bClearValidators.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            _bClearValidators.Location = new System.Drawing.Point(15, 73);
            _bClearValidators.Name = "_bClearValidators";
            _bClearValidators.Size = new Size(130, 23);
            _bClearValidators.TabIndex = 1;
            _bClearValidators.Text = "Clear Validators";
            _bClearValidators.UseVisualStyleBackColor = true;
            _bClearValidators.Click += new EventHandler(_bClearValidators_Click);
            // 
            // _pnlButtons
            // 
            _pnlButtons.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            _pnlButtons.Controls.Add(_bAddEditValidator);
            _pnlButtons.Controls.Add(_bClearValidators);
            _pnlButtons.Location = new System.Drawing.Point(5, 14);
            _pnlButtons.Name = "_pnlButtons";
            _pnlButtons.Size = new Size(159, 127);
            _pnlButtons.TabIndex = 2;
            // 
            // CellValidation
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CellValidation";
            Size = new Size(803, 599);
            pnlMain.ResumeLayout(false);
            pnlControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)fpSpread).EndInit();
            ((System.ComponentModel.ISupportInitialize)_sheetIntro).EndInit();
            ((System.ComponentModel.ISupportInitialize)_sheetSched).EndInit();
            ((System.ComponentModel.ISupportInitialize)_sheetNames).EndInit();
            _pnlButtons.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
    }
}
