/*
 * Shows a spreadsheet bound to a customer table in which one chosen column gets an auto-completing
 * general cell type. The constructor builds the designer controls, fills the source and mode combo
 * boxes, then binds the data and fills the column combo box and the custom item list. All three
 * combo boxes share one SelectedIndexChanged handler, which passes their selected indexes to
 * CustomAutoComplete. That method remembers the last configured column, so only one column keeps
 * the auto-complete cell type at a time.
 */
using System;
using FarPoint.Win.Spread.CellType;
using System.Data;
using System.Windows.Forms;

namespace Spread.CellTypes.Features
{
    public partial class AutoCompleteDemo : Common.Features.Sample.BaseSampleControl
    {
        private FarPoint.Win.Spread.SheetView sheetView;

        /// <summary>
        /// Holds the same strings shown in customListBox and is reused as the custom source each
        /// time a column is configured.
        /// </summary>
        private AutoCompleteStringCollection _autoCompleteStringcollection;
        /// <summary>
        /// -1 means no column has been configured yet, so there is nothing to revert.
        /// </summary>
        private int _previousColumn = -1;
        private GeneralCellType _autoFillCellType;
        private TextCellType _textCellType;

        public AutoCompleteDemo()
        {
            InitializeComponent();

            Name = "AutoComplete";

            InitializeControls();
            SetupSpreadSheet();
        }

        private void InitializeControls()
        {
            dataSourceComboBox.DataSource = new[] { "CustomSource and All Column Items Below Cell", "CustomSource Only", "Column Items Below Cell Only" };
            dataSourceComboBox.SelectedIndex = 0;

            modeComboBox.DataSource = Enum.GetValues(typeof(AutoCompleteMode));
            // Enum.GetValues returns AutoCompleteMode in value order (None, Suggest, Append,
            // SuggestAppend), so index 3 selects SuggestAppend, and each index equals the enum
            // value that CustomAutoComplete casts back.
            modeComboBox.SelectedIndex = 3;
        }

        private void SetupSpreadSheet()
        {
            spread.Sheets[0].Columns.Default.Width = 90;
            spread.Sheets[0].Rows.Default.Height = 25;

            //Bind DataTable for demo.
            DataSet dt = new Common.DataStore.DataService().AccessDataSource.GetNWINDData("Customers");
            spread.DataSource = dt;

            //Combobox
            string tempColumnNames = null;

            // Builds a string like "Label (0) |Label (1) |". After the trailing bar is trimmed and
            // the string is split, a list position equals the column index that the handler passes
            // as the column.
            foreach (FarPoint.Win.Spread.Column column in sheetView.Columns)
            {
                tempColumnNames = tempColumnNames + column.Label + " (" + column.Index + ") " + "|";
            }
            tempColumnNames = tempColumnNames.TrimEnd(new[] { '|' });
            _autoCompleteStringcollection = new AutoCompleteStringCollection();
            applyColumnComboBox.DataSource = tempColumnNames.Split('|');
            applyColumnComboBox.SelectedIndex = 0;

            var items = "Benjamin,Bruce,Cheryl,Daniel,Dave,Eric,Hana,Harol,Henry,Jane,Jessica,John,Julia,Kathy,Lance,Laura,Mark,Marry,Meggie,Mike,Naomi,Paul,Peter,Roger,Rose,Ruth,Ryan,Shirley, Tan,Thomas,Tony, Varun, $1234, VND1234, 12345 %,13 %, 02/19/1991,Sunday, August 08, 2007,Saturday, March 09, 1997, February,0901234567,0900000000".Split(',');

            customListBox.DataSource = items;

            _autoCompleteStringcollection.AddRange(items);
        }

        /// <summary>
        /// For the source index, 0 sets the custom source with auto-fill on, 1 sets it with
        /// auto-fill off, and 2 clears it and leaves auto-fill on.
        /// </summary>
        private void CustomAutoComplete(int column, int acm, int AutoFillAutoCompleteCustomSource)
        {
            _autoFillCellType = new GeneralCellType();
            _autoFillCellType.AutoCompleteSource = AutoCompleteSource.CustomSource;
            _textCellType = new TextCellType();

            if (AutoFillAutoCompleteCustomSource == 2)
            {
                _autoFillCellType.AutoCompleteCustomSource = null;
            }
            else
            {
                _autoFillCellType.AutoCompleteCustomSource = _autoCompleteStringcollection;
            }
            _autoFillCellType.AutoFillAutoCompleteCustomSource = (AutoFillAutoCompleteCustomSource != 1);
            _autoFillCellType.AutoCompleteMode = (AutoCompleteMode)acm;
            spread.ActiveSheet.Columns[column].CellType = _autoFillCellType;

            // Reselecting the same column only replaces its cell type, while a different column
            // returns the previous one to plain text.
            if (_previousColumn >= 0 && _previousColumn != column)
            {
                spread.ActiveSheet.Columns[_previousColumn].CellType = _textCellType;
            }
            _previousColumn = column;
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomAutoComplete(applyColumnComboBox.SelectedIndex, modeComboBox.SelectedIndex, dataSourceComboBox.SelectedIndex);
        }
    }
}
