/*
 * A sample control that fills a two-sheet Spread workbook with border examples and lets the user
 * change borders, grid lines, diagonal lines and text rotation on the selected cells. The
 * constructor builds the designer controls, fills the combo boxes, and then draws fixed patterns
 * on both sheets. The button and combo handlers walk every selection on the active sheet through
 * GetActualCellRange, which turns whole-row or whole-column selections into concrete ranges. Most
 * generated borders take their style and color from LineStyleArray and ColorArray through
 * GetBorderLineStyle and GetColor, which wrap their index with a modulo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Design;
using FarPoint.Win.Spread.Model;
using Spread.Common.Features.Sample;

namespace Spread.Worksheet.Features
{
    public partial class BordersDemo : BaseSampleControl
    {
        #region Ctors and Init

        /// <summary>
        /// The order matters: InitializeComponent creates the spread and the controls,
        /// InitializeControls reads the spread's active sheet to seed the combos, and
        /// SetupSpreadSheet then writes into both sheets.
        /// </summary>
        public BordersDemo()
        {
            this.InitializeComponent();
            this.InitializeControls();
            this.SetupSpreadSheet();
        }
        /// <summary>
        /// Fills the option lists. It runs while the designer's ActiveSheetIndex of 1 is still in
        /// force, so the grid-line color shown at first comes from the second sheet.
        /// </summary>
        private void InitializeControls()
        {
            this.Name = "Borders and GridLines";
            this.borderStyleComboBox.DataSource = Enum.GetValues(typeof(ComplexBorderSideStyle));

            // Lists every public static property of Color, which are the named colors.
            // GetColor(string) later turns these names back into colors by the same reflection.
            foreach (var propertyInfo in typeof(Color).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
            {
                this.borderColorComboBox.Items.Add(propertyInfo.Name);
                this.gridLineColorComboBox.Items.Add(propertyInfo.Name);
            }
            // Selects the first entry so SetButton_Click always has a color name to read.
            this.borderColorComboBox.SelectedIndex = 0;
            this.gridLineColorComboBox.SelectedItem = this.spread.ActiveSheet.VerticalGridLine.Color.ToKnownColor().ToString();

            var angles = new int[] { 0, 30, 45, 60, 90 };
            this.textRotationComboBox.DataSource = angles;
            // Clears the selection that binding the DataSource makes, so no rotation angle is
            // chosen at first.
            this.textRotationComboBox.SelectedIndex = -1;
            this.textRotationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            // Checking the box raises CheckedChanged, which writes EnableDiagonalLine on the
            // active sheet through DiagonalLineCKB_CheckedChanged.
            this.diagonalLineCKB.Checked = true;
            this.gridLineCKB.Checked = true;
        }
        /// <summary>
        /// Draws the demo layout. On the first sheet it draws four groups of 2x2 blocks, four
        /// framed spans with neighbours bordered around them, diagonal cells, and a grid of every
        /// style combination. On the second sheet it writes a small table with rotated headers.
        /// </summary>
        private void SetupSpreadSheet()
        {
            // Switching the active sheet raises ActiveSheetChanged, so the grid-line and diagonal
            // controls resync to the first sheet.
            this.spread.ActiveSheet = this.spread.Sheets[0];
            int styleColorIndex = 0;
            int cellIndex = 0;

            //auto generate border
            for (int i = 1; i <= 10; i = i + 3)
            {
                // The loop walks i = 1, 4, 7, 10, giving four 2x2 blocks in rows i and i+1,
                // columns 1 and 2. Each block has one style and four colors. For example, block i
                // = 4 has styleColorIndex 1, so it gets DashDotDot, and its cells get
                // GetColor(1..4) = Green, Blue, Black and Red, with 4 wrapping to 0.
                cellIndex = 0;
                for (int j = i; j <= i + 1; j++)
                {
                    for (int k = 1; k <= 2; k++)
                    {
                        SetBorder(this.sheetView.Cells[j, k], new ComplexBorderSide(GetBorderLineStyle(styleColorIndex), GetColor(styleColorIndex + cellIndex)));
                        cellIndex++;
                    }
                }
                styleColorIndex++;
            }

            //set merged cells border
            SetCellsBorder(new Cell[] { sheetView.Cells[1, 4], sheetView.Cells[1, 5], sheetView.Cells[2, 4], sheetView.Cells[2, 5] }, 0);
            // Each cell gets four different sides starting at the given index. For index 1 this is
            // DashDotDot Green, then Double Blue, then SlantedDashDot Black, then Dashed Red, in
            // constructor order.
            SetCellsBorder(new Cell[] { sheetView.Cells[4, 4], sheetView.Cells[4, 5], sheetView.Cells[5, 4], sheetView.Cells[5, 5] }, 1);
            SetCellsBorder(new Cell[] { sheetView.Cells[7, 4], sheetView.Cells[7, 5], sheetView.Cells[8, 4], sheetView.Cells[8, 5] }, 2);
            SetCellsBorder(new Cell[] { sheetView.Cells[10, 4], sheetView.Cells[10, 5], sheetView.Cells[11, 4], sheetView.Cells[11, 5] }, 3);

            //overwrite border
            styleColorIndex = 0;
            // Same block layout in columns 7 and 8, but every cell's sides start one index further
            // along. Neighbouring cells therefore give different styles for the edge they share,
            // which shows which side wins where they meet.
            for (int i = 1; i <= 10; i = i + 3)
            {
                cellIndex = 0;
                for (int j = i; j <= i + 1; j++)
                {
                    for (int k = 7; k <= 8; k++)
                    {
                        SetCellBorder(sheetView.Cells[j, k], styleColorIndex + cellIndex);
                        cellIndex++;
                    }
                }
                styleColorIndex++;
            }

            // A 5-row by 6-column span at rows 14–18, columns 2–7 gets a purple frame.
            // SetMergeCellBorder then borders the cells just outside it. The block repeats at rows
            // 22, 30 and 38, with a different frame style each time.
            int baseRowIndex = 14;
            sheetView.Cells[baseRowIndex, 2].RowSpan = 5;
            sheetView.Cells[baseRowIndex, 2].ColumnSpan = 6;
            sheetView.Cells[baseRowIndex, 2].Border = new ComplexBorder(new ComplexBorderSide(ComplexBorderSideStyle.Dotted, Color.Purple));
            this.SetMergeCellBorder(baseRowIndex);

            baseRowIndex += 8;
            sheetView.Cells[baseRowIndex, 2].RowSpan = 5;
            sheetView.Cells[baseRowIndex, 2].ColumnSpan = 6;
            sheetView.Cells[baseRowIndex, 2].Border = new ComplexBorder(new ComplexBorderSide(ComplexBorderSideStyle.SlantedDashDot, Color.Purple));
            this.SetMergeCellBorder(baseRowIndex);

            baseRowIndex += 8;
            sheetView.Cells[baseRowIndex, 2].RowSpan = 5;
            sheetView.Cells[baseRowIndex, 2].ColumnSpan = 6;
            sheetView.Cells[baseRowIndex, 2].Border = new ComplexBorder(new ComplexBorderSide(ComplexBorderSideStyle.MediumDashDotDot, Color.Purple));
            this.SetMergeCellBorder(baseRowIndex);

            baseRowIndex += 8;
            sheetView.Cells[baseRowIndex, 2].RowSpan = 5;
            sheetView.Cells[baseRowIndex, 2].ColumnSpan = 6;
            sheetView.Cells[baseRowIndex, 2].Border = new ComplexBorder(new ComplexBorderSide(ComplexBorderSideStyle.DashDotDot, Color.Purple));
            this.SetMergeCellBorder(baseRowIndex);

            //set diagonal line style
            SetBorder(sheetView.Cells[3, 3], new ComplexBorderSide(ComplexBorderSideStyle.DashDotDot, Color.Black), true);
            SetBorder(sheetView.Cells[6, 3], new ComplexBorderSide(ComplexBorderSideStyle.DashDotDot, Color.Black), true);
            SetBorder(sheetView.Cells[9, 3], new ComplexBorderSide(ComplexBorderSideStyle.DashDotDot, Color.Black), true);
            SetBorder(sheetView.Cells[3, 6], new ComplexBorderSide(ComplexBorderSideStyle.DashDot, Color.Black), true);
            SetBorder(sheetView.Cells[6, 6], new ComplexBorderSide(ComplexBorderSideStyle.Hair, Color.Black), true);
            SetBorder(sheetView.Cells[9, 6], new ComplexBorderSide(ComplexBorderSideStyle.DashDot, Color.Black), true);

            //get all style and colors
            int count = LineStyleArray.Length;
            for (int index = 0; index < count; index++)
            {
                int rowNum = 0;
                for (int i = 0; i < count; i++)
                {
                    for (int j = 0; j < count; j++)
                    {
                        for (int k = 0; k < count; k++)
                        {
                            sheetView.Cells[rowNum, (index * 2) + 10].Border = index == count ? null : new ComplexBorder(new ComplexBorderSide(GetBorderLineStyle(index), GetColor(index)));
                            sheetView.Cells[rowNum, (index * 2) + 11].Border = i == count ? null : new ComplexBorder(new ComplexBorderSide(GetBorderLineStyle(i), GetColor(i)));
                            sheetView.Cells[rowNum + 1, (index * 2) + 11].Border = j == count ? null : new ComplexBorder(new ComplexBorderSide(GetBorderLineStyle(j), GetColor(j)));
                            sheetView.Cells[rowNum + 1, (index * 2) + 10].Border = k == count ? null : new ComplexBorder(new ComplexBorderSide(GetBorderLineStyle(k), GetColor(k)));
                            rowNum += 2;
                        }
                    }
                }
            }

            //init 2nd sheet
            secondSheetView.Rows[4].Height = 50;
            SetRotateText(secondSheetView.Cells[4, 2], "First Name", 45);
            SetRotateText(secondSheetView.Cells[4, 3], "Last Name", 45);
            SetRotateText(secondSheetView.Cells[4, 4], "Age", 45);
            SetRotateText(secondSheetView.Cells[4, 5], "Gender", 45);
            SetRotateText(secondSheetView.Cells[4, 6], "Score", 45);
            // SetBorder only replaces the Border, so the rotated cell types set just above stay in
            // place.
            for (int i = 2; i < 7; i++)
            {
                SetBorder(secondSheetView.Cells[4, i], new ComplexBorderSide(ComplexBorderSideStyle.DashDotDot, Color.Black), true);
            }

            secondSheetView.Cells[5, 2].Text = "John";
            secondSheetView.Cells[5, 3].Text = "Smith";
            secondSheetView.Cells[5, 4].Text = "18";
            secondSheetView.Cells[5, 5].Text = "Male";
            secondSheetView.Cells[5, 6].Text = "80";
            
            secondSheetView.Cells[6, 2].Text = "Micheal";
            secondSheetView.Cells[6, 3].Text = "Chang";
            secondSheetView.Cells[6, 4].Text = "21";
            secondSheetView.Cells[6, 5].Text = "Male";
            secondSheetView.Cells[6, 6].Text = "85";

            secondSheetView.Cells[7, 2].Text = "Jessica";
            secondSheetView.Cells[7, 3].Text = "Alba";
            secondSheetView.Cells[7, 4].Text = "23";
            secondSheetView.Cells[7, 5].Text = "Female";
            secondSheetView.Cells[7, 6].Text = "90";
        }
        #endregion
  
        /// <summary>
        /// Fires both on user clicks and when Spread_ActiveSheetChanged writes the checkbox, and
        /// then it stores the same value back on the sheet.
        /// </summary>
        private void DiagonalLineCKB_CheckedChanged(object sender, System.EventArgs e)
        {
            this.spread.ActiveSheet.EnableDiagonalLine = this.diagonalLineCKB.Checked;
        }
        /// <summary>
        /// Uses the chosen color name, or keeps the sheet's current vertical color if none is
        /// chosen. Vertical and horizontal lines always get the same settings.
        /// </summary>
        private void SetGridLineButton_Click(object sender, System.EventArgs e)
        {
            var gridColor = this.gridLineColorComboBox.SelectedItem == null ? this.spread.ActiveSheet.VerticalGridLine.Color : this.GetColor(this.gridLineColorComboBox.SelectedItem.ToString());
            if (this.gridLineCKB.Checked)
            {
                this.spread.ActiveSheet.VerticalGridLine = new GridLine(GridLineType.Flat, gridColor);
                this.spread.ActiveSheet.HorizontalGridLine = new GridLine(GridLineType.Flat, gridColor);
            }
            else
            {
                // A hidden grid still keeps its color, so Spread_ActiveSheetChanged can show it in
                // the combo.
                this.spread.ActiveSheet.VerticalGridLine = new GridLine(GridLineType.None, gridColor);
                this.spread.ActiveSheet.HorizontalGridLine = new GridLine(GridLineType.None, gridColor);
            }
            Console.WriteLine(this.gridLineColorComboBox.SelectedItem);
        }
        /// <summary>
        /// Syncs the grid-line and diagonal controls to whichever sheet just became active, because
        /// these settings belong to each sheet.
        /// </summary>
        private void Spread_ActiveSheetChanged(object sender, System.EventArgs e)
        {
            this.gridLineCKB.Checked = this.spread.ActiveSheet.VerticalGridLine.Type != GridLineType.None;
            this.gridLineColorComboBox.SelectedItem = this.spread.ActiveSheet.VerticalGridLine.Color.ToKnownColor().ToString();
            this.diagonalLineCKB.Checked = this.spread.ActiveSheet.EnableDiagonalLine;
        }
        /// <summary>
        /// Gives every cell in every selection one uniform border, with the style from
        /// borderStyleComboBox and the color from borderColorComboBox.
        /// </summary>
        private void SetButton_Click(object sender, System.EventArgs e)
        {
            foreach (CellRange selectedRange in this.spread.ActiveSheet.GetSelections())
            {
                var range = this.GetActualCellRange(selectedRange, this.spread.ActiveSheet.RowCount, this.spread.ActiveSheet.ColumnCount);
                for (int i = range.Row; i < range.Row + range.RowCount; i++)
                {
                    for (int j = range.Column; j < range.Column + range.ColumnCount; j++)
                    {
                        this.spread.ActiveSheet.Cells[i, j].Border = new ComplexBorder(new ComplexBorderSide((ComplexBorderSideStyle)this.borderStyleComboBox.SelectedItem, GetColor(this.borderColorComboBox.SelectedItem.ToString())));
                    }
                }
            }
        }
        /// <summary>
        /// Gives each selected cell a new TextCellType with the chosen custom angle, replacing any
        /// cell type it had before.
        /// </summary>
        private void TextRotationComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            foreach (CellRange selectedRange in this.spread.ActiveSheet.GetSelections())
            {
                var range = this.GetActualCellRange(selectedRange, this.spread.ActiveSheet.RowCount, this.spread.ActiveSheet.ColumnCount);
                for (int i = range.Row; i < range.Row + range.RowCount; i++)
                {
                    for (int j = range.Column; j < range.Column + range.ColumnCount; j++)
                    {
                        var tt = new TextCellType();
                        tt.TextOrientation = TextOrientation.TextRotateCustom;
                        tt.TextRotationAngle = int.Parse(this.textRotationComboBox.SelectedItem.ToString());
                        this.spread.ActiveSheet.Cells[i, j].CellType = tt;
                    }
                }
            }
        }
        /// <summary>
        /// Each click makes a new modal BorderEditor tied to the spread. Its ApplyChanged event
        /// sends the chosen border to _borderEditor_ApplyChanged.
        /// </summary>
        private void SetBorderButton_Click(object sender, EventArgs e)
        {
            var borderEditor = new BorderEditor(this.spread);
            borderEditor.ApplyChanged += _borderEditor_ApplyChanged;
            borderEditor.ShowDialog(this);
        }

        /// <summary>
        /// Assigns the editor's border to every cell in every selection of the active sheet.
        /// </summary>
        void _borderEditor_ApplyChanged(object sender, FarPoint.Win.ApplyBorderEventArgs e)
        {
            foreach (CellRange selectedRange in this.spread.ActiveSheet.GetSelections())
            {
                var range = this.GetActualCellRange(selectedRange, this.spread.ActiveSheet.RowCount, this.spread.ActiveSheet.ColumnCount);
                for (int i = range.Row; i < range.Row + range.RowCount; i++)
                {
                    for (int j = range.Column; j < range.Column + range.ColumnCount; j++)
                    {
                        this.spread.ActiveSheet.Cells[i, j].Border = e.Border;
                    }
                }
            }

        }

        /// <summary>
        /// Passes null so SetBorder calls ResetBorder on each selected cell. The loop counts from
        /// zero and adds the range origin, which covers the same cells as the other handlers.
        /// </summary>
        private void ClearBorderButton_Click(object sender, EventArgs e)
        {
            var sheet = this.spread.ActiveSheet;
            foreach (CellRange selectedRange in sheet.GetSelections())
            {
                var range = this.GetActualCellRange(selectedRange, sheet.RowCount, sheet.ColumnCount);
                for (int i = 0; i < range.RowCount; i++)
                {
                    for (int j = 0; j < range.ColumnCount; j++)
                    {
                        this.SetBorder(sheet.Cells[i + range.Row, j + range.Column], null);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the rotated cell type before the text. Cells later given a new cell type by
        /// TextRotationComboBox lose this one.
        /// </summary>
        private void SetRotateText(Cell _cell, string _text, int _angle)
        {
            var tt = new TextCellType();
            tt.TextOrientation = TextOrientation.TextRotateCustom;
            tt.TextRotationAngle = _angle;
            _cell.CellType = tt;
            _cell.Text = _text;
        }
        /// <summary>
        /// rowIndex is the top row of a span covering rows rowIndex to rowIndex+4 and columns 2–7.
        /// The eight cells sit two on each side, just outside it: row rowIndex−1 above, column 8 to
        /// the right, row rowIndex+5 below and column 1 to the left.
        /// </summary>
        private void SetMergeCellBorder(int rowIndex)
        {
            this.SetBorder(this.sheetView.Cells[rowIndex - 1, 3], new ComplexBorderSide(ComplexBorderSideStyle.Dashed, Color.Red));
            this.SetBorder(this.sheetView.Cells[rowIndex - 1, 6], new ComplexBorderSide(ComplexBorderSideStyle.SlantedDashDot, Color.Green));
            this.SetBorder(this.sheetView.Cells[rowIndex + 1, 8], new ComplexBorderSide(ComplexBorderSideStyle.MediumDashDotDot, Color.Blue));
            this.SetBorder(this.sheetView.Cells[rowIndex + 3, 8], new ComplexBorderSide(ComplexBorderSideStyle.DashDotDot, Color.Black));
            this.SetBorder(this.sheetView.Cells[rowIndex + 5, 6], new ComplexBorderSide(ComplexBorderSideStyle.DashDotDot, Color.Red));
            this.SetBorder(this.sheetView.Cells[rowIndex + 5, 3], new ComplexBorderSide(ComplexBorderSideStyle.MediumDashDotDot, Color.Green));
            this.SetBorder(this.sheetView.Cells[rowIndex + 3, 1], new ComplexBorderSide(ComplexBorderSideStyle.SlantedDashDot, Color.Blue));
            this.SetBorder(this.sheetView.Cells[rowIndex + 1, 1], new ComplexBorderSide(ComplexBorderSideStyle.Dashed, Color.Black));
        }
        /// <summary>
        /// Wraps the index over the four colors, so 5 % 4 = 1 gives Green. Callers here only pass
        /// non-negative indexes.
        /// </summary>
        private Color GetColor(int index)
        {
            return this.ColorArray[index % this.ColorArray.Length];
        }
        /// <summary>
        /// Reads the named static Color property. A name that is not such a property makes
        /// GetProperty return null and the call throw.
        /// </summary>
        private Color GetColor(string name)
        {
            return (Color)typeof(Color).GetProperty(name).GetValue(null, null);
        }
        /// <summary>
        /// A Row of −1 means whole columns were selected, and a Column of −1 means whole rows. For
        /// example, (−1, 3, ·, 1) becomes (0, 3, rowCount, 1), and if both are −1 the whole sheet
        /// is used.
        /// </summary>
        private FarPoint.Win.Spread.Model.CellRange GetActualCellRange(FarPoint.Win.Spread.Model.CellRange cellRange, int rowCount, int columnCount)
        {
            if (cellRange.Row == -1 && cellRange.Column == -1)
            {
                return new FarPoint.Win.Spread.Model.CellRange(0, 0, rowCount, columnCount);
            }
            else if (cellRange.Row == -1)
            {
                return new FarPoint.Win.Spread.Model.CellRange(0, cellRange.Column, rowCount, cellRange.ColumnCount);
            }
            else if (cellRange.Column == -1)
            {
                return new FarPoint.Win.Spread.Model.CellRange(cellRange.Row, 0, cellRange.RowCount, columnCount);
            }

            return cellRange;

        }
        /// <summary>
        /// Wraps like GetColor, so index 6 gives 6 % 4 = 2, which is Double.
        /// </summary>
        private ComplexBorderSideStyle GetBorderLineStyle(int index)
        {
            return this.LineStyleArray[index % this.LineStyleArray.Length];
        }
        private void SetCellsBorder(FarPoint.Win.Spread.Cell[] cells, int index)
        {
            foreach (var item in cells)
            {
                this.SetCellBorder(item, index);
            }
        }
        /// <summary>
        /// Builds four sides from index through index+3. Both lookups wrap, so any non-negative
        /// index works.
        /// </summary>
        private void SetCellBorder(FarPoint.Win.Spread.Cell cell, int index)
        {
            var top = new ComplexBorderSide(this.GetBorderLineStyle(index), this.GetColor(index));
            var bottom = new ComplexBorderSide(this.GetBorderLineStyle(index + 1), this.GetColor(index + 1));
            var left = new ComplexBorderSide(this.GetBorderLineStyle(index + 2), this.GetColor(index + 2));
            var right = new ComplexBorderSide(this.GetBorderLineStyle(index + 3), this.GetColor(index + 3));
            cell.Border = new ComplexBorder(top, bottom, left, right);
        }
        /// <summary>
        /// Four styles and four colors, paired by position. The generated patterns in
        /// SetupSpreadSheet depend on both arrays having these lengths.
        /// </summary>
        private ComplexBorderSideStyle[] LineStyleArray = new ComplexBorderSideStyle[] { ComplexBorderSideStyle.Dashed, ComplexBorderSideStyle.DashDotDot, ComplexBorderSideStyle.Double, ComplexBorderSideStyle.SlantedDashDot };
        private Color[] ColorArray = new Color[] { Color.Red, Color.Green, Color.Blue, Color.Black };
        private void SetBorder(Cell _cell, ComplexBorderSide _border)
        {
            this.SetBorder(_cell, _border, false);
        }
        /// <summary>
        /// A null side resets the cell to its default border. Otherwise the one side is used for
        /// all four edges, plus a fifth side and two true flags when _diagonalLine is set.
        /// </summary>
        private void SetBorder(Cell _cell, ComplexBorderSide _border, bool _diagonalLine)
        {
            if (_border == null)
            {
                _cell.ResetBorder();
            }
            else if (!_diagonalLine)
            {
                _cell.Border = new ComplexBorder(_border, _border, _border, _border);
            }
            else
            {
                _cell.Border = new ComplexBorder(_border, _border, _border, _border, _border, true, true);
            }
        }
        #region IDisposable

        /// <summary>
        /// Disposes the designer's component container before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

#region Design code

namespace Spread.Worksheet.Features
{
    partial class BordersDemo
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button setBorderButton;
        private System.Windows.Forms.Button clearBorderButton;
        private System.Windows.Forms.GroupBox quickSettingGroupBox;
        private System.Windows.Forms.Button setButton;
        private System.Windows.Forms.ComboBox borderColorComboBox;
        private System.Windows.Forms.Label borderColorLabel;
        private System.Windows.Forms.ComboBox borderStyleComboBox;
        private System.Windows.Forms.Label borderStyleLabel;
        private System.Windows.Forms.GroupBox textRotationGroupBox;
        private System.Windows.Forms.ComboBox textRotationComboBox;
        private System.Windows.Forms.Label textRotationLabel;
        private System.Windows.Forms.CheckBox diagonalLineCKB;
        private System.Windows.Forms.GroupBox gridLinesGroupBox;
        private System.Windows.Forms.ComboBox gridLineColorComboBox;
        private System.Windows.Forms.Label gridLineColorLabel;
        private System.Windows.Forms.CheckBox gridLineCKB;
        /// <summary>
        /// Holds both sheets. The designer sets it to start on the second sheet, and
        /// SetupSpreadSheet switches it to the first.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread spread;
        /// <summary>
        /// The first sheet, "Basic border", which gets all the generated border patterns.
        /// </summary>
        private FarPoint.Win.Spread.SheetView sheetView;
        private System.Windows.Forms.Button setGridLineButton;
        /// <summary>
        /// The second sheet, "Advanced Border", which holds the small table with rotated,
        /// diagonally bordered headers.
        /// </summary>
        private FarPoint.Win.Spread.SheetView secondSheetView;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridLinesGroupBox = new System.Windows.Forms.GroupBox();
            this.setGridLineButton = new System.Windows.Forms.Button();
            this.gridLineColorComboBox = new System.Windows.Forms.ComboBox();
            this.gridLineColorLabel = new System.Windows.Forms.Label();
            this.gridLineCKB = new System.Windows.Forms.CheckBox();
            this.textRotationGroupBox = new System.Windows.Forms.GroupBox();
            this.textRotationComboBox = new System.Windows.Forms.ComboBox();
            this.textRotationLabel = new System.Windows.Forms.Label();
            this.diagonalLineCKB = new System.Windows.Forms.CheckBox();
            this.quickSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.setButton = new System.Windows.Forms.Button();
            this.borderColorComboBox = new System.Windows.Forms.ComboBox();
            this.borderColorLabel = new System.Windows.Forms.Label();
            this.borderStyleComboBox = new System.Windows.Forms.ComboBox();
            this.borderStyleLabel = new System.Windows.Forms.Label();
            this.clearBorderButton = new System.Windows.Forms.Button();
            this.setBorderButton = new System.Windows.Forms.Button();
            this.spread = new FarPoint.Win.Spread.FpSpread();
            this.sheetView = new FarPoint.Win.Spread.SheetView();
            this.secondSheetView = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.gridLinesGroupBox.SuspendLayout();
            this.textRotationGroupBox.SuspendLayout();
            this.quickSettingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondSheetView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.spread);
            this.pnlMain.Size = new System.Drawing.Size(481, 611);
            // 
            // pnlControls
            // 
            this.pnlControls.AutoScroll = true;
            this.pnlControls.Controls.Add(this.gridLinesGroupBox);
            this.pnlControls.Controls.Add(this.setBorderButton);
            this.pnlControls.Controls.Add(this.textRotationGroupBox);
            this.pnlControls.Controls.Add(this.clearBorderButton);
            this.pnlControls.Controls.Add(this.quickSettingGroupBox);
            this.pnlControls.Size = new System.Drawing.Size(159, 611);
            // 
            // gridLinesGroupBox
            // 
            this.gridLinesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLinesGroupBox.Controls.Add(this.setGridLineButton);
            this.gridLinesGroupBox.Controls.Add(this.gridLineColorComboBox);
            this.gridLinesGroupBox.Controls.Add(this.gridLineColorLabel);
            this.gridLinesGroupBox.Controls.Add(this.gridLineCKB);
            this.gridLinesGroupBox.Location = new System.Drawing.Point(16, 422);
            this.gridLinesGroupBox.Name = "gridLinesGroupBox";
            this.gridLinesGroupBox.Size = new System.Drawing.Size(136, 171);
            this.gridLinesGroupBox.TabIndex = 4;
            this.gridLinesGroupBox.TabStop = false;
            this.gridLinesGroupBox.Text = "GridLines";
            // 
            // setGridLineButton
            // 
            this.setGridLineButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.setGridLineButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.setGridLineButton.Location = new System.Drawing.Point(16, 127);
            this.setGridLineButton.Name = "setGridLineButton";
            this.setGridLineButton.Size = new System.Drawing.Size(101, 23);
            this.setGridLineButton.TabIndex = 3;
            this.setGridLineButton.Text = "Set GridLine";
            this.setGridLineButton.UseVisualStyleBackColor = true;
            this.setGridLineButton.Click += new System.EventHandler(this.SetGridLineButton_Click);
            // 
            // gridLineColorComboBox
            // 
            this.gridLineColorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLineColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gridLineColorComboBox.FormattingEnabled = true;
            this.gridLineColorComboBox.Location = new System.Drawing.Point(16, 100);
            this.gridLineColorComboBox.Name = "gridLineColorComboBox";
            this.gridLineColorComboBox.Size = new System.Drawing.Size(101, 21);
            this.gridLineColorComboBox.TabIndex = 2;
            // 
            // gridLineColorLabel
            // 
            this.gridLineColorLabel.AutoSize = true;
            this.gridLineColorLabel.Location = new System.Drawing.Point(15, 74);
            this.gridLineColorLabel.Name = "gridLineColorLabel";
            this.gridLineColorLabel.Size = new System.Drawing.Size(76, 13);
            this.gridLineColorLabel.TabIndex = 1;
            this.gridLineColorLabel.Text = "GridLine Color:";
            // 
            // gridLineCKB
            // 
            this.gridLineCKB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLineCKB.Location = new System.Drawing.Point(13, 20);
            this.gridLineCKB.Name = "gridLineCKB";
            this.gridLineCKB.Size = new System.Drawing.Size(104, 51);
            this.gridLineCKB.TabIndex = 0;
            this.gridLineCKB.Text = "GridLine Visible";
            this.gridLineCKB.UseVisualStyleBackColor = true;
            // 
            // textRotationGroupBox
            // 
            this.textRotationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textRotationGroupBox.Controls.Add(this.textRotationComboBox);
            this.textRotationGroupBox.Controls.Add(this.textRotationLabel);
            this.textRotationGroupBox.Controls.Add(this.diagonalLineCKB);
            this.textRotationGroupBox.Location = new System.Drawing.Point(16, 242);
            this.textRotationGroupBox.Name = "textRotationGroupBox";
            this.textRotationGroupBox.Size = new System.Drawing.Size(136, 160);
            this.textRotationGroupBox.TabIndex = 3;
            this.textRotationGroupBox.TabStop = false;
            this.textRotationGroupBox.Text = "Diagonal Line and Text Rotation";
            // 
            // textRotationComboBox
            // 
            this.textRotationComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textRotationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textRotationComboBox.FormattingEnabled = true;
            this.textRotationComboBox.Location = new System.Drawing.Point(13, 133);
            this.textRotationComboBox.Name = "textRotationComboBox";
            this.textRotationComboBox.Size = new System.Drawing.Size(104, 21);
            this.textRotationComboBox.TabIndex = 2;
            this.textRotationComboBox.SelectedIndexChanged += new System.EventHandler(this.TextRotationComboBox_SelectedIndexChanged);
            // 
            // textRotationLabel
            // 
            this.textRotationLabel.AutoSize = true;
            this.textRotationLabel.Location = new System.Drawing.Point(10, 105);
            this.textRotationLabel.Name = "textRotationLabel";
            this.textRotationLabel.Size = new System.Drawing.Size(71, 13);
            this.textRotationLabel.TabIndex = 1;
            this.textRotationLabel.Text = "Text Rotation";
            // 
            // diagonalLineCKB
            // 
            this.diagonalLineCKB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.diagonalLineCKB.Location = new System.Drawing.Point(6, 38);
            this.diagonalLineCKB.Name = "diagonalLineCKB";
            this.diagonalLineCKB.Size = new System.Drawing.Size(111, 64);
            this.diagonalLineCKB.TabIndex = 0;
            this.diagonalLineCKB.Text = "Enable diagonal line";
            this.diagonalLineCKB.UseVisualStyleBackColor = true;
            this.diagonalLineCKB.CheckedChanged += new System.EventHandler(this.DiagonalLineCKB_CheckedChanged);
            // 
            // quickSettingGroupBox
            // 
            this.quickSettingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.quickSettingGroupBox.Controls.Add(this.setButton);
            this.quickSettingGroupBox.Controls.Add(this.borderColorComboBox);
            this.quickSettingGroupBox.Controls.Add(this.borderColorLabel);
            this.quickSettingGroupBox.Controls.Add(this.borderStyleComboBox);
            this.quickSettingGroupBox.Controls.Add(this.borderStyleLabel);
            this.quickSettingGroupBox.Location = new System.Drawing.Point(16, 61);
            this.quickSettingGroupBox.Name = "quickSettingGroupBox";
            this.quickSettingGroupBox.Size = new System.Drawing.Size(136, 163);
            this.quickSettingGroupBox.TabIndex = 2;
            this.quickSettingGroupBox.TabStop = false;
            this.quickSettingGroupBox.Text = "Quick Setting";
            // 
            // setButton
            // 
            this.setButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.setButton.Location = new System.Drawing.Point(13, 134);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(104, 23);
            this.setButton.TabIndex = 4;
            this.setButton.Text = "Set";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.SetButton_Click);
            // 
            // borderColorComboBox
            // 
            this.borderColorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.borderColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderColorComboBox.FormattingEnabled = true;
            this.borderColorComboBox.Location = new System.Drawing.Point(13, 96);
            this.borderColorComboBox.Name = "borderColorComboBox";
            this.borderColorComboBox.Size = new System.Drawing.Size(104, 21);
            this.borderColorComboBox.TabIndex = 3;
            // 
            // borderColorLabel
            // 
            this.borderColorLabel.AutoSize = true;
            this.borderColorLabel.Location = new System.Drawing.Point(10, 79);
            this.borderColorLabel.Name = "borderColorLabel";
            this.borderColorLabel.Size = new System.Drawing.Size(68, 13);
            this.borderColorLabel.TabIndex = 2;
            this.borderColorLabel.Text = "Border Color:";
            // 
            // borderStyleComboBox
            // 
            this.borderStyleComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.borderStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyleComboBox.FormattingEnabled = true;
            this.borderStyleComboBox.Location = new System.Drawing.Point(10, 37);
            this.borderStyleComboBox.Name = "borderStyleComboBox";
            this.borderStyleComboBox.Size = new System.Drawing.Size(107, 21);
            this.borderStyleComboBox.TabIndex = 1;
            // 
            // borderStyleLabel
            // 
            this.borderStyleLabel.AutoSize = true;
            this.borderStyleLabel.Location = new System.Drawing.Point(7, 20);
            this.borderStyleLabel.Name = "borderStyleLabel";
            this.borderStyleLabel.Size = new System.Drawing.Size(67, 13);
            this.borderStyleLabel.TabIndex = 0;
            this.borderStyleLabel.Text = "Border Style:";
            // 
            // clearBorderButton
            // 
            this.clearBorderButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clearBorderButton.Location = new System.Drawing.Point(16, 32);
            this.clearBorderButton.Name = "clearBorderButton";
            this.clearBorderButton.Size = new System.Drawing.Size(136, 23);
            this.clearBorderButton.TabIndex = 1;
            this.clearBorderButton.Text = "Clear Border";
            this.clearBorderButton.UseVisualStyleBackColor = true;
            this.clearBorderButton.Click += new System.EventHandler(this.ClearBorderButton_Click);
            // 
            // setBorderButton
            // 
            this.setBorderButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.setBorderButton.Location = new System.Drawing.Point(16, 3);
            this.setBorderButton.Name = "setBorderButton";
            this.setBorderButton.Size = new System.Drawing.Size(136, 23);
            this.setBorderButton.TabIndex = 0;
            this.setBorderButton.Text = "Set Border";
            this.setBorderButton.UseVisualStyleBackColor = true;
            this.setBorderButton.Click += new System.EventHandler(this.SetBorderButton_Click);
            // 
            // spread
            // 
            this.spread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spread.Location = new System.Drawing.Point(0, 0);
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sheetView,
            this.secondSheetView});
            this.spread.Size = new System.Drawing.Size(481, 611);
            this.spread.TabIndex = 0;
            this.spread.ActiveSheetChanged += new System.EventHandler(this.Spread_ActiveSheetChanged);

            this.spread.ActiveSheetIndex = 1;

            // 
            // sheetView
            // 
            this.sheetView.Reset();
            this.sheetView.SheetName = "Basic border";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheetView.EnableDiagonalLine = true;
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // secondSheetView
            // 
            this.secondSheetView.Reset();
            this.secondSheetView.SheetName = "Advanced Border";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.secondSheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.secondSheetView.EnableDiagonalLine = true;
            this.secondSheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // 
            // BordersDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BordersDemo";
            this.Size = new System.Drawing.Size(641, 611);
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.gridLinesGroupBox.ResumeLayout(false);
            this.gridLinesGroupBox.PerformLayout();
            this.textRotationGroupBox.ResumeLayout(false);
            this.textRotationGroupBox.PerformLayout();
            this.quickSettingGroupBox.ResumeLayout(false);
            this.quickSettingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondSheetView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

#endregion
