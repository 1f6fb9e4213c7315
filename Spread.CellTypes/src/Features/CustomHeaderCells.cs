using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Spread.CellTypes.Features
{
    public partial class CustomHeaderCells : Common.Features.Sample.BaseSampleControl
    {
        #region Constructor

        DataTable _table;
        int _ascii;
        char _character;
        Random _random;

        public CustomHeaderCells()
        {
            // 65 is 'A'. The loop below advances it once per column, which yields the names A
            // through I.
            _ascii = 65;
            _random = new Random();
            InitializeComponent();
            Name = "Custom Header Cells";

            sheetView.DataAutoSizeColumns = false;

            sheetView.Columns.Default.Width = 90;
            sheetView.Rows.Default.Height = 25;

            //set the height of the column that will contain the controls
            sheetView.ColumnHeader.Rows[0].Height = 35;

            _table = new DataTable();
            // Columns starting from A's ascii value
            for (var i = 1; i < 10; i++)
            {
                _character = (char)_ascii;
                _table.Columns.Add(new DataColumn { ColumnName = _character.ToString(), DataType = typeof(Int32) });
                _ascii += 1;
            }
            // Add some random data
            var row = 50;
            for (var i = 0; i < row; i++)
            {
                // Random.Next excludes its upper bound, so each of the nine values lies in -100 to
                // 199, and about a third of them are negative.
                _table.Rows.Add(_random.Next(-100, 200), _random.Next(-100, 200), _random.Next(-100, 200), _random.Next(-100, 200), _random.Next(-100, 200), _random.Next(-100, 200), _random.Next(-100, 200), _random.Next(-100, 200), _random.Next(-100, 200));
            }

            sheetView.DataSource = _table;

            //Add conditional formatting rule to highlight value less than 0 in red.
            var conditionRules = new[]{
                    new UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator.LessThan, 0,false) { ForeColor = Color.Red , FontStyle = new SpreadFontStyle(RegularBoldItalicFontStyle.Italic)}
                                        };
            
            //Add Filter for Highlight the data greater than 120.
            var rowFilter = new HideRowFilter(sheetView);
            // Both filter items are paired with the same rowFilter instance, so columns D and F
            // add their definitions to one filter.
            var top10Filter = new Top10FilterItem(true, 10, false);
            var filterItem = new CustomFilterItem(new FilterCondition(CustomFilterOperatorType.GreaterThanOrEqual, 120), null, false);

            //Column B will contain the check box to highlight negative values
            sheetView.ColumnHeader.Columns[1].CellType = new ColumnHeaderCellType(sheetView, new CheckBox { Text = "< 0", TextAlign = ContentAlignment.MiddleCenter }, conditionRules) { TooltipText = "Highlight negative numbers" };

            //Column D will contain the Top 10 filter
            sheetView.ColumnHeader.Columns[3].CellType = new ColumnHeaderCellType(sheetView, new Button { Text = "Top 10" }, rowFilter, top10Filter) { TooltipText = "Show Top 10 values" };

            //Column F will contain the filter for values of at least 120
            sheetView.ColumnHeader.Columns[5].CellType = new ColumnHeaderCellType(sheetView, new CheckBox { Text = ">= 120", TextAlign = ContentAlignment.MiddleCenter }, rowFilter, filterItem) { TooltipText = "Values greater than 120" };
        }
        #endregion

        /// <summary>
        /// A header cell type that shows a hosted control instead of text. The constructor that is
        /// used decides whether clicks toggle a filter or conditional formatting. Each instance
        /// keeps a single on/off state and is assigned to just one column here.
        /// </summary>
        public class ColumnHeaderCellType : BaseCellType
        {
            public Control Control { get; private set; }

            FarPoint.Win.Spread.SheetView _sheet;
            /// <summary>
            /// True while the action is applied; it is flipped after every click.
            /// </summary>
            bool _active;
            bool _filterAction;

            #region filter params
            public IRowFilter RowFilter { get; set; }
            public BaseFilterItem FilterItem { get; set; }
            #endregion

            #region conditional format params

            public ConditionalFormattingRule[] ConditionalFormattingRules
            {
                get;
                set;
            }

            ToolTip _toolTip;
            /// <summary>
            /// Stops Show from being called again while the pointer stays over the control, and is
            /// cleared on mouse leave.
            /// </summary>
            bool _tooltipVisible;

            public string TooltipText
            {
                get;
                set;
            }
            #endregion

            #region constructor

            /// <summary>
            /// Filter variant: setting _filterAction to true makes Control_Click apply or reset
            /// FilterItem on the clicked column.
            /// </summary>
            public ColumnHeaderCellType(SheetView sheet, Control control, IRowFilter rowFilter, BaseFilterItem filterItem)
                : this(sheet, control)
            {
                RowFilter = rowFilter;
                FilterItem = filterItem;
                _filterAction = true;
            }
            /// <summary>
            /// Formatting variant: clicks add or clear the given rules on the clicked column.
            /// </summary>
            public ColumnHeaderCellType(SheetView sheet, Control control, ConditionalFormattingRule[] rule)
                : this(sheet, control)
            {
                _sheet = sheet;
                Control = control;
                ConditionalFormattingRules = rule;
                _filterAction = false;
            }
            /// <summary>
            /// Shared setup for both public constructors. It creates the tooltip and subscribes to
            /// the control's click and hover events.
            /// </summary>
            ColumnHeaderCellType(SheetView sheet, Control control)
            {
                _sheet = sheet;
                Control = control;
                _toolTip = new ToolTip();

                Control.Click += Control_Click;
                Control.MouseEnter += Control_MouseEnter;
                Control.MouseLeave += Control_MouseLeave;
            }
            #endregion

            void Control_MouseEnter(object sender, EventArgs e)
            {
                //show the tooltip on mouse enter
                if (!_tooltipVisible)
                {
                    // The point is in the spread's coordinates, which places the tip just below
                    // the hosted control's left edge.
                    _toolTip.Show(TooltipText, _sheet.FpSpread, new Point(Control.Left, Control.Bottom));
                    _tooltipVisible = true;
                }
            }

            void Control_MouseLeave(object sender, EventArgs e)
            {
                //Hide ToolTip on mouse leave
                _toolTip.Hide(_sheet.FpSpread);
                _tooltipVisible = false;
            }

            void Control_Click(object sender, EventArgs e)
            {
                // The click event carries no cell, so the column comes from converting the screen
                // cursor position to spread coordinates and hit-testing it against the header.
                var mousePos = _sheet.FpSpread.PointToClient(MousePosition);
                var columnIndex = _sheet.FpSpread.HitTest(mousePos.X, mousePos.Y).HeaderInfo.Column;

                if (_filterAction)
                {
                    if (_active)
                    {
                        //Remove filtering
                        ResetFilter(columnIndex);

                    }
                    else
                    {
                        //Add filtering 
                        ApplyFilter(columnIndex);
                    }
                }
                else
                {
                    if (_active)
                    {
                        RemoveFormattingRules(columnIndex);
                    }
                    else
                    {
                        AddFormattingRules(columnIndex);
                    }

                }
                // Toggled after the action, so the first click applies it and the second click
                // removes it.
                _active = !_active;
            }
            /// <summary>
            /// Adds a definition for this column holding FilterItem to the shared row filter,
            /// installs that filter on the sheet only when a different one is active, and then runs
            /// the auto-filter with the item's display name.
            /// </summary>
            void ApplyFilter(int col)
            {
                // Create an auto-filter definition and assign the row filter associated with the sheet
                var columnDefinition = new FilterColumnDefinition(col, FilterListBehavior.UseColumnValuesUnion);
                columnDefinition.Filters.Add(FilterItem);
                RowFilter.ColumnDefinitions.Add(columnDefinition);

                if (_sheet.RowFilter != RowFilter)
                    _sheet.RowFilter = RowFilter;

                _sheet.AutoFilterColumn(col, FilterItem.DisplayName, 0);
            }

            void ResetFilter(int col)
            {
                _sheet.AutoFilterReset(col);
            }

            /// <summary>
            /// Add conditional formatting rules
            /// </summary>
            void AddFormattingRules(int col)
            {
                // Clearing first keeps repeated adds from stacking copies of the rules on the
                // column.
                RemoveFormattingRules(col);

                // Covers every row of the single column col, from row 0 through RowCount - 1.
                _sheet.SetConditionalFormatting(0, col, _sheet.RowCount, 1, true, ConditionalFormattingRules);
            }
            /// <summary>
            /// Removes conditional formatting rules from the sheet
            /// </summary>
            void RemoveFormattingRules(int col)
            {
                // A null result means the range has no formatting to clear.
                ConditionalFormatting[] conditions = _sheet.GetConditionalFormatting(0, col, _sheet.RowCount, 1);
                if (null == conditions)
                    return;

                foreach (var condition in conditions)
                {
                    condition.Clear();
                }
            }
            #region unused base overrides
            public override string Format(object obj)
            {
                // Header text is never formatted, because the hosted control fills the cell
                // instead.
                return string.Empty;
            }

            public override Control GetEditorControl(FarPoint.Win.Spread.Appearance appearance, float zoomFactor)
            {
                return null;
            }

            public override object GetEditorValue()
            {
                return null;
            }

            public override Size GetPreferredSize(Graphics g, Size size, FarPoint.Win.Spread.Appearance appearance, object value, float zoomFactor)
            {
                // Scales the offered size by the zoom factor and truncates it. For example, 90 by
                // 35 at zoom 1.5 gives 135 by 52.
                return new Size((int)(size.Width * zoomFactor), (int)(size.Height * zoomFactor));
            }

            public override void PaintCell(Graphics g, Rectangle r, FarPoint.Win.Spread.Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
            {
                // Instead of drawing, each paint moves the hosted control onto the cell rectangle
                // and adds it to the spread's controls, so the control matches the cell's position
                // whenever the cell is painted.
                Control.Bounds = r;
                _sheet.FpSpread.Controls.Add(Control);
            }

            public override object Parse(string s)
            {
                return null;
            }

            public override void SetEditorValue(object value)
            {
                // Do nothing.
            }
            #endregion
        }
    }
}
