/*
 * Shows two spreadsheets: an upper gallery of cell styles and a lower work sheet. Clicking a
 * gallery cell copies that cell's workbook style and its cell type onto the lower sheet's
 * selection, and moving to a cell in the lower sheet moves the gallery's active cell to that
 * cell's built-in style. The gallery's button row opens a NewStyle dialog. Its format dialog edits
 * the hidden cell (49, 0), and its OK handler turns that cell's format into a new named style
 * placed in the first free slot of rows 15–46. Menu items load theme, color, font and effect files
 * into both workbooks, or open a format dialog on the lower sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.CellType;
using Spread.Common.Features.Sample;
using Spread.Worksheet.Properties;
using GrapeCity.Spreadsheet;
using GrapeCity.Core;
using Color = System.Drawing.Color;

namespace Spread.Worksheet.Features
{
    public partial class CellStyles : BaseSampleControl
    {
        /// <summary>
        /// Gets one entry for each style made through the NewStyle dialog. Only its Count is read,
        /// by the button-row branch of fpSpread2_CellClick, which refuses creation once the list
        /// holds more than 50 names.
        /// </summary>
        private List<string> customStyles = new List<string>();
        /// <summary>
        /// Replaced on each click of the button row. It is kept in a field because the dialog's
        /// event handlers read its StyleName and Include flags and dispose it.
        /// </summary>
        private NewStyle newStyle;

        /// <summary>
        /// Load is hooked after InitializeComponent, so the gallery layout runs on a sheet that was
        /// already opened from the workbook file.
        /// </summary>
        public CellStyles()
        {
            InitializeComponent();
            this.Load += Form1_Load;
        }

        /// <summary>
        /// Builds the gallery through two views of one sheet. activeSheet2 is the workbook
        /// interface, used for named styles and borders. fpSpread2_Sheet1 is the SheetView, used
        /// for colors, focus, spans, heights and cell types. The cell positions chosen here must
        /// match the early returns in fpSpread2_CellClick and the name-to-cell table in
        /// fpSpread1_LeaveCell.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Set first so that AsWorkbook().ActiveSheet on the next line is the same sheet that
            // fpSpread2_Sheet1 formats.
            fpSpread2.ActiveSheet = fpSpread2_Sheet1;
            var activeSheet2 = fpSpread2.AsWorkbook().ActiveSheet;
            // code snippet starts from here
            //===================================
            fpSpread2_Sheet1.RowCount = 50;

            // Row layout of the 50 rows: 0–13 are style groups separated by dark header rows 0, 2,
            // 5, 7 and 12. Row 14 is the custom-styles title, rows 15–46 are 32×6 custom slots,
            // row 47 is a separator, row 48 is the button and row 49 is a hidden scratch cell.
            activeSheet2.Cells[1, 0].ApplyStyle(BuiltInStyle.Normal);
            activeSheet2.Cells[1, 1].ApplyStyle(BuiltInStyle.Bad);
            activeSheet2.Cells[1, 2].ApplyStyle(BuiltInStyle.Good);
            activeSheet2.Cells[1, 3].ApplyStyle(BuiltInStyle.Neutral);

            activeSheet2.Cells[3, 0].ApplyStyle(BuiltInStyle.Calculation);
            activeSheet2.Cells[3, 1].ApplyStyle(BuiltInStyle.CheckCell);
            activeSheet2.Cells[3, 2].ApplyStyle(BuiltInStyle.ExplanatoryText);
            activeSheet2.Cells[3, 3].ApplyStyle(BuiltInStyle.Input);
            activeSheet2.Cells[3, 4].ApplyStyle(BuiltInStyle.LinkedCell);
            activeSheet2.Cells[3, 5].ApplyStyle(BuiltInStyle.Note);

            activeSheet2.Cells[4, 0].ApplyStyle(BuiltInStyle.Output);
            activeSheet2.Cells[4, 1].ApplyStyle(BuiltInStyle.WarningText);

            activeSheet2.Cells[6, 0].ApplyStyle(BuiltInStyle.Heading1);
            activeSheet2.Cells[6, 1].ApplyStyle(BuiltInStyle.Heading2);
            activeSheet2.Cells[6, 2].ApplyStyle(BuiltInStyle.Heading3);
            activeSheet2.Cells[6, 3].ApplyStyle(BuiltInStyle.Heading4);
            activeSheet2.Cells[6, 4].ApplyStyle(BuiltInStyle.Title);
            activeSheet2.Cells[6, 5].ApplyStyle(BuiltInStyle.Total);

            // Rows 8–11 form an accent grid. The row gives the tint (20%, 40%, 60%, then full) and
            // the column is the accent number minus one, so 40% - Accent3 sits at (9, 2).
            activeSheet2.Cells[8, 0].ApplyStyle(BuiltInStyle.Accent1_20);
            activeSheet2.Cells[8, 1].ApplyStyle(BuiltInStyle.Accent2_20);
            activeSheet2.Cells[8, 2].ApplyStyle(BuiltInStyle.Accent3_20);
            activeSheet2.Cells[8, 3].ApplyStyle(BuiltInStyle.Accent4_20);
            activeSheet2.Cells[8, 4].ApplyStyle(BuiltInStyle.Accent5_20);
            activeSheet2.Cells[8, 5].ApplyStyle(BuiltInStyle.Accent6_20);
            
            activeSheet2.Cells[9, 0].ApplyStyle(BuiltInStyle.Accent1_40);
            activeSheet2.Cells[9, 1].ApplyStyle(BuiltInStyle.Accent2_40);
            activeSheet2.Cells[9, 2].ApplyStyle(BuiltInStyle.Accent3_40);
            activeSheet2.Cells[9, 3].ApplyStyle(BuiltInStyle.Accent4_40);
            activeSheet2.Cells[9, 4].ApplyStyle(BuiltInStyle.Accent5_40);
            activeSheet2.Cells[9, 5].ApplyStyle(BuiltInStyle.Accent6_40);
            
            activeSheet2.Cells[10, 0].ApplyStyle(BuiltInStyle.Accent1_60);
            activeSheet2.Cells[10, 1].ApplyStyle(BuiltInStyle.Accent2_60);
            activeSheet2.Cells[10, 2].ApplyStyle(BuiltInStyle.Accent3_60);
            activeSheet2.Cells[10, 3].ApplyStyle(BuiltInStyle.Accent4_60);
            activeSheet2.Cells[10, 4].ApplyStyle(BuiltInStyle.Accent5_60);
            activeSheet2.Cells[10, 5].ApplyStyle(BuiltInStyle.Accent6_60);
           
            activeSheet2.Cells[11, 0].ApplyStyle(BuiltInStyle.Accent1);
            activeSheet2.Cells[11, 1].ApplyStyle(BuiltInStyle.Accent2);
            activeSheet2.Cells[11, 2].ApplyStyle(BuiltInStyle.Accent3);
            activeSheet2.Cells[11, 3].ApplyStyle(BuiltInStyle.Accent4);
            activeSheet2.Cells[11, 4].ApplyStyle(BuiltInStyle.Accent5);
            activeSheet2.Cells[11, 5].ApplyStyle(BuiltInStyle.Accent6);
            
            activeSheet2.Cells[13, 0].ApplyStyle(BuiltInStyle.Comma);
            activeSheet2.Cells[13, 1].ApplyStyle(BuiltInStyle.Comma_0);
            activeSheet2.Cells[13, 2].ApplyStyle(BuiltInStyle.Currency);
            activeSheet2.Cells[13, 3].ApplyStyle(BuiltInStyle.Currency_0);
            activeSheet2.Cells[13, 4].ApplyStyle(BuiltInStyle.Percent);

            // Dark gray header bands with light text. Row 14 gets the same colors because it later
            // holds the "Custom Styles" title.
            fpSpread2_Sheet1.Cells[0, 0].BackColor = Color.FromArgb(255, 74, 74, 74);
            fpSpread2_Sheet1.Cells[2, 0].BackColor = Color.FromArgb(255, 74, 74, 74);
            fpSpread2_Sheet1.Cells[5, 0].BackColor = Color.FromArgb(255, 74, 74, 74);           
            fpSpread2_Sheet1.Cells[7, 0].BackColor = Color.FromArgb(255, 74, 74, 74);
            fpSpread2_Sheet1.Cells[12, 0].BackColor = Color.FromArgb(255, 74, 74, 74);
            fpSpread2_Sheet1.Cells[14, 0].BackColor = Color.FromArgb(255, 74, 74, 74);

            fpSpread2_Sheet1.Cells[0, 0].ForeColor = Color.FromArgb(255, 235, 235, 235);
            fpSpread2_Sheet1.Cells[2, 0].ForeColor = Color.FromArgb(255, 235, 235, 235);
            fpSpread2_Sheet1.Cells[5, 0].ForeColor = Color.FromArgb(255, 235, 235, 235);
            fpSpread2_Sheet1.Cells[7, 0].ForeColor = Color.FromArgb(255, 235, 235, 235);
            fpSpread2_Sheet1.Cells[12, 0].ForeColor = Color.FromArgb(255, 235, 235, 235);
            fpSpread2_Sheet1.Cells[14, 0].ForeColor = Color.FromArgb(255, 235, 235, 235);

            // Headers, and the blank cells to the right of short groups, cannot take focus. The
            // black fill hides the blank ones. Row 1 has four styles, so columns 4–5 are blanked.
            // Row 4 has two, so columns 2–5 are blanked. Row 13 has five, so column 5 is blanked.
            fpSpread2_Sheet1.Cells[0, 0].CanFocus = false;
            fpSpread2_Sheet1.Cells[1, 4, 1, 5].CanFocus = false;
            fpSpread2_Sheet1.Cells[1, 4, 1, 5].BackColor = Color.Black;
            fpSpread2_Sheet1.Cells[2, 0].CanFocus = false;
            fpSpread2_Sheet1.Cells[4, 2, 4, 5].CanFocus = false;
            fpSpread2_Sheet1.Cells[4, 2, 4, 5].BackColor = Color.Black;
            fpSpread2_Sheet1.Cells[5, 0].CanFocus = false;
            fpSpread2_Sheet1.Cells[7, 0].CanFocus = false;
            fpSpread2_Sheet1.Cells[12, 0].CanFocus = false;
            fpSpread2_Sheet1.Cells[13, 5].CanFocus = false;
            fpSpread2_Sheet1.Cells[14, 5].CanFocus = false;
            fpSpread2_Sheet1.Cells[13, 5].BackColor = Color.Black;
            // The custom slots start black, and Normal-styled, which NewStyle_OKdialog uses to
            // spot an unused slot.
            fpSpread2_Sheet1.Cells[15, 0, 46, 5].BackColor = Color.Black;

            //border
            var border = new Border(new BorderLine(BorderLineStyle.Thick, GrapeCity.Spreadsheet.Color.FromKnownColor(GrapeCity.Core.KnownColor.Black)));
            // A thick black border around each styled group. Each range covers exactly the columns
            // that hold a style in that row.
            activeSheet2.Cells[1, 0, 1, 3].Borders.ApplyBorder(border);
            activeSheet2.Cells[3, 0, 3, 5].Borders.ApplyBorder(border);
            activeSheet2.Cells[4, 0, 4, 1].Borders.ApplyBorder(border);
            activeSheet2.Cells[6, 0, 6, 5].Borders.ApplyBorder(border);
            activeSheet2.Cells[8, 0, 11, 5].Borders.ApplyBorder(border);
            activeSheet2.Cells[13, 0, 13, 5].Borders.ApplyBorder(border);
            activeSheet2.Cells[15, 0, 46, 5].Borders.ApplyBorder(border);

            //customize grid lines
            GridLine gridline = new GridLine(GridLineType.None);
            // With grid lines off, only the borders and black fills separate the cells.
            fpSpread2_Sheet1.HorizontalGridLine = gridline;
            fpSpread2_Sheet1.VerticalGridLine = gridline;

            //title custom styles
            fpSpread2_Sheet1.Cells[14, 0].ColumnSpan = 6;
            // The title spans all six gallery columns with no padding, so its dark band runs the
            // full width.
            fpSpread2_Sheet1.Cells[14, 0].CellPadding.All = 0;
            fpSpread2_Sheet1.Cells[14, 0].Text = "Custom Styles";

            // Custom rows start at height 0. NewStyle_OKdialog restores a row's height when it
            // fills the row's first slot.
            fpSpread2_Sheet1.Rows[15, 46].Height = 0;
            //new style cell
            fpSpread2_Sheet1.Cells[48, 0].ColumnSpan = 6;
            // The button cell spans six columns. HotkeyPrefix.Show draws the "&" in the text as an
            // underline under N instead of a literal ampersand. The picture is left-aligned and
            // TextIndent 26 starts the text past it.
            fpSpread2_Sheet1.Cells[48, 0].CellPadding.All = 0;
            var newStyleCell = new TextCellType();
            newStyleCell.BackgroundImage = new FarPoint.Win.Picture(Resources.new_style);
            newStyleCell.BackgroundImage.AlignHorz = FarPoint.Win.HorizontalAlignment.Left;
            newStyleCell.BackgroundImage.AlignVert = FarPoint.Win.VerticalAlignment.Center;
            newStyleCell.HotkeyPrefix = HotkeyPrefix.Show;
            fpSpread2_Sheet1.Cells[48, 0].BackColor = Color.Black;
            fpSpread2_Sheet1.Cells[48, 0].CellType = newStyleCell;
            fpSpread2_Sheet1.Cells[48, 0].ForeColor = Color.FromArgb(255, 240, 240, 240);
            fpSpread2_Sheet1.Cells[48, 0].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread2_Sheet1.Cells[48, 0].Text = "&New Cell Style...";
            fpSpread2_Sheet1.Cells[48, 0].TextIndent = 26;
            // Row 47 is a 2-pixel strip that carries only the double-line border. Row 49 is zero
            // height because it is the scratch cell that the format dialog edits.
            fpSpread2_Sheet1.Rows[47].Height = 2;
            fpSpread2_Sheet1.Rows[49].Height = 0;
            // Only one side gets a double dark-gray line; the other three sides are empty.
            fpSpread2_Sheet1.Cells[47, 0, 47, 5].Border = new FarPoint.Win.ComplexBorder(FarPoint.Win.ComplexBorderSide.Empty, new FarPoint.Win.ComplexBorderSide(FarPoint.Win.ComplexBorderSideStyle.DoubleLine, Color.FromArgb(255, 74, 74, 74)), FarPoint.Win.ComplexBorderSide.Empty, FarPoint.Win.ComplexBorderSide.Empty);

            fpSpread2_Sheet1.Rows[48].Height = 26;
            // The last 4 rows (46–49) stay pinned at the bottom, so the separator and button stay
            // visible however far the gallery scrolls.
            fpSpread2_Sheet1.FrozenTrailingRowCount = 4;

            fpSpread2_Sheet1.GrayAreaBackColor = Color.Black;

            //===================================
            // code snippet ends here
            fpSpread2.SetCursor(CursorType.Normal, Cursors.Arrow);

            // Starts on the Normal cell, which matches the "Normal" case in fpSpread1_LeaveCell.
            fpSpread2_Sheet1.SetActiveCell(1, 0);
        }

        /// <summary>
        /// First drops clicks on header rows and on the blank cells beside short groups. Then the
        /// button cell opens style creation, and any other cell, custom slots included, is applied
        /// to the lower sheet.
        /// </summary>
        private void fpSpread2_CellClick(object sender, CellClickEventArgs e)
        {
            if (e.Row == 0 || e.Row == 2 || e.Row == 5 || e.Row == 7 || e.Row == 12)
            {
                return;
            }

            // Row 1 holds styles only in columns 0–3.
            if (e.Row == 1 && e.Column > 3)
            {
                return;
            }

            // Row 4 holds styles only in columns 0–1.
            if (e.Row == 4 && e.Column > 1)
            {
                return;
            }

            // Row 13 holds styles only in columns 0–4.
            if (e.Row == 13 && e.Column > 4)
            {
                return;
            }

            if (e.Row == 48 && e.Column == 0)
            {
                if (customStyles.Count > 50)
                {
                    MessageBox.Show("You cannot create more then 50 style here.");
                    return;
                }
                // Each click creates a fresh dialog. Handlers are attached before the modal
                // ShowDialog because the events fire while it is open.
                newStyle = new NewStyle();
                newStyle.OpenFormatDialog += NewStyle_OpenFormatDialog;
                newStyle.OKdialog += NewStyle_OKdialog;
                newStyle.ShowDialog();
            }
            else
            {
                
                // The style goes through the workbook interface and the cell type through the
                // SheetView. Both are copied so the target looks like the gallery cell. With no
                // selection, the active cell is used as a 1×1 range.
                var sheet = fpSpread1.AsWorkbook().ActiveSheet;
                var selections = fpSpread1.ActiveSheet.GetSelections();

                if (selections.Length == 0)
                {
                    selections = new[] { new FarPoint.Win.Spread.Model.CellRange(fpSpread1.ActiveSheet.ActiveRowIndex, fpSpread1.ActiveSheet.ActiveColumnIndex, 1, 1) };
                }
                foreach (var range in selections)
                {
                    // The inline comments give the -1 convention. Row -1 means whole columns are
                    // selected, Column -1 means whole rows, and both -1 means the whole sheet,
                    // where the sheet-wide style and the DefaultStyle cell type are set.
                    if (range.Row == -1)
                    {
                        if (range.Column == -1)
                        {
                            //rows == -1; columns == -1
                            sheet.Cells.Style = fpSpread2.AsWorkbook().ActiveSheet.Cells[e.Row, e.Column].Style;
                            fpSpread1.ActiveSheet.DefaultStyle.CellType = fpSpread2.ActiveSheet.Cells[e.Row, e.Column].CellType;
                        }
                        else
                        {
                            //rows == -1; columns > 0
                            sheet.Columns[range.Column, range.Column + range.ColumnCount - 1].Style = fpSpread2.AsWorkbook().ActiveSheet.Cells[e.Row, e.Column].Style;
                            // End index is start + count - 1, inclusive. Columns B–D give Column 1
                            // and ColumnCount 3, so the range is Columns[1, 3].
                            fpSpread1.ActiveSheet.Columns[range.Column, range.Column + range.ColumnCount - 1].CellType = fpSpread2.ActiveSheet.Cells[e.Row, e.Column].CellType;
                        }
                    }
                    else
                    {
                        if (range.Column == -1)
                        {
                            //rows > 0; columns = -1
                            sheet.Rows[range.Row, range.Row + range.RowCount - 1].Style = fpSpread2.AsWorkbook().ActiveSheet.Cells[e.Row, e.Column].Style;
                            fpSpread1.ActiveSheet.Rows[range.Row, range.Row + range.RowCount - 1].CellType = fpSpread2.ActiveSheet.Cells[e.Row, e.Column].CellType;
                        }
                        else
                        {
                            //rows > 0; columns > 0;
                            sheet.Cells[range.Row, range.Column, range.Row + range.RowCount - 1, range.Column + range.ColumnCount - 1].Style = fpSpread2.AsWorkbook().ActiveSheet.Cells[e.Row, e.Column].Style;
                            // A 3-row, 2-column block at (2, 1) becomes Cells[2, 1, 4, 2].
                            fpSpread1.ActiveSheet.Cells[range.Row, range.Column, range.Row + range.RowCount - 1, range.Column + range.ColumnCount - 1].CellType = fpSpread2.ActiveSheet.Cells[e.Row, e.Column].CellType;
                        }
                    }
                }
                // Shows the name of the copied style, read from the gallery cell after all ranges
                // are done.
                this.Text = $"Applied style \"{fpSpread2.AsWorkbook().ActiveSheet.Cells[e.Row, e.Column].Style.Name}\"";
            }
            
        }

        /// <summary>
        /// Needs a style name. It scans rows 15–46 left to right, top to bottom, for the first cell
        /// whose style resolves to "Normal", which is an unused slot, and fills only that one. If
        /// no slot is Normal, nothing is created.
        /// </summary>
        private void NewStyle_OKdialog(object s, EventArgs e)
        {
            if (string.IsNullOrEmpty(newStyle.StyleName))
            {
                MessageBox.Show("Please enter a style name first.");
                return;
            }
            // Read before the loop because the scratch cell (49, 0) is reset at the end. Its
            // format holds whatever the format dialog set.
            StyleFormat format = fpSpread2.AsWorkbook().ActiveSheet.GetStyleFormat(49, 0);
            ICellType cellType = fpSpread2.ActiveSheet.Cells[49, 0].CellType;
            for (int row = 15; row < 47; row++)
            {
                for(int column = 0; column < 6; column++)
                {
                    // The cell's style name is looked up in the workbook's Styles collection, and
                    // that entry's Name is what gets compared.
                    if (fpSpread2.AsWorkbook().Styles[fpSpread2.AsWorkbook().ActiveSheet.Cells[row, column].Style.Name].Name == "Normal")
                    {
                        IStyle style = ConvertStyleFormatToIStyle(newStyle.StyleName, format, newStyle.IncludeBorder, newStyle.IncludeAlignment, newStyle.IncludeProtection, newStyle.IncludePatterns, newStyle.IncludeNumber, newStyle.IncludeFont);
                        // ConvertStyleFormatToIStyle returns null for a name already in use. It
                        // has then shown its own message, and no slot has been touched.
                        if (style == null)
                        {
                            return;
                        }
                        fpSpread2.AsWorkbook().ActiveSheet.Cells[row, column].Style = style;
                        fpSpread2.ActiveSheet.Cells[row, column].CellType = cellType;
                        // The cell shows its own style name, and a later click copies that style
                        // through the apply branch.
                        fpSpread2.ActiveSheet.Cells[row, column].Text = style.Name;
                        customStyles.Add(style.Name);
                        if (newStyle.IncludeBorder)
                        {
                            // Borders are also drawn on the slot cell itself, using the same
                            // border taken from the scratch format.
                            fpSpread2.AsWorkbook().ActiveSheet.Cells[row, column].Borders.ApplyBorder(format.Border);
                        }

                        // Brings the row up from height 0 to its preferred height, revealing it.
                        // The row's other slots become visible too, as black cells.
                        fpSpread2.ActiveSheet.Rows[row].Height = fpSpread2.ActiveSheet.Rows[row].GetPreferredHeight();
                        newStyle.Dispose();
                        // Resets the scratch cell's cell type and style so the next style starts
                        // from a plain cell.
                        fpSpread2.ActiveSheet.Cells[49, 0].ResetCellType();
                        fpSpread2.AsWorkbook().ActiveSheet.Cells[49, 0].ApplyStyle("Normal");
                        return;
                    }               
                }
            }
        }

        /// <summary>
        /// Opens FormatCells on the hidden scratch cell (49, 0) of the gallery, so edits land there
        /// and not on any visible style. The single 1×1 range gives a one-element IRange array, and
        /// its first entry is passed.
        /// </summary>
        private void NewStyle_OpenFormatDialog(object s, EventArgs e)
        {
            var workbook = fpSpread2.AsWorkbook();
            var sheet = workbook.ActiveSheet;
            var selections = new[] { new FarPoint.Win.Spread.Model.CellRange(49, 0, 1, 1) };
            ArrayList list = new ArrayList();
            foreach (var range in selections)
            {
                list.Add(sheet.Cells[range.Row, range.Column, range.Row + range.RowCount - 1, range.Column + range.ColumnCount - 1]);
            }
            var ranges = new IRange[list.Count];
            list.CopyTo(ranges);
            var formatCellsDialog = new FormatCells(ranges[0]);
            formatCellsDialog.ShowDialog(this);
        }

        /// <summary>
        /// Chooses the starting folder in GetThemeToApply.
        /// </summary>
        enum ft 
        {
            theme,
            color,
            effect,
            font
        }        

        /// <summary>
        /// Returns the chosen file path, or null when the dialog is not closed with OK. Each case
        /// sets the start folder only if that fixed folder exists; otherwise the dialog keeps its
        /// default.
        /// </summary>
        private string GetThemeToApply(ft initDir, string filter)
        {
            string fileName = null;
            OpenFileDialog dialog = new OpenFileDialog();
          
            dialog.Filter = filter;
            dialog.FilterIndex = 0;
            switch(initDir)
            {
                case ft.theme:
                    if(Directory.Exists(@"C:\Program Files (x86)\Microsoft Office\root\Document Themes 16"))
                    {
                        dialog.InitialDirectory = @"C:\Program Files (x86)\Microsoft Office\root\Document Themes 16";
                    }
                    break;
                case ft.color:
                    if (Directory.Exists(@"C:\Program Files (x86)\Microsoft Office\root\Document Themes 16\Theme Colors"))
                    {
                        dialog.InitialDirectory = @"C:\Program Files (x86)\Microsoft Office\root\Document Themes 16\Theme Colors";
                    }
                    break;
                case ft.effect:
                    if (Directory.Exists(@"C:\Program Files (x86)\Microsoft Office\root\Document Themes 16\Theme Effects"))
                    {
                        dialog.InitialDirectory = @"C:\Program Files (x86)\Microsoft Office\root\Document Themes 16\Theme Effects";
                    }
                    break;
                case ft.font:
                    if (Directory.Exists(@"C:\Program Files (x86)\Microsoft Office\root\Document Themes 16\Theme Fonts"))
                    {
                        dialog.InitialDirectory = @"C:\Program Files (x86)\Microsoft Office\root\Document Themes 16\Theme Fonts";
                    }
                    break;
            }
           
            dialog.Title = "Apply Theme From File";

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                fileName = dialog.FileName;
            }
            return fileName;
        }

        /// <summary>
        /// Loads the file into the lower workbook, then hands that workbook's resulting Theme to
        /// the gallery, so both share one theme. Any exception is shown in a dialog instead of
        /// leaving the handler.
        /// </summary>
        private void themeApplyThemeToolStripMenuItem_Clicked(object sender, EventArgs e)
        {
            string themeFile = GetThemeToApply(ft.theme, "Excel Theme (*.THMX;*.XLSX)|*.THMX;*.XLSX|All Files (*.*)|*.*");
            if (themeFile != null)
            {
                try
                {
                    fpSpread1.AsWorkbook().ApplyTheme(themeFile);
                    fpSpread2.AsWorkbook().ApplyTheme(fpSpread1.AsWorkbook().Theme);
                }
                catch (Exception ex)
                {
                    ThreadExceptionDialog exceptionDialog = new ThreadExceptionDialog(ex);
                    exceptionDialog.ShowDialog(this);
                }
            }
        }

        private void themeApplyColorSchemeToolStripMenuItem_Clicked(object sender, EventArgs e)
        {
            // Each workbook loads the same file into its own color scheme. If the first load
            // throws, the gallery is not updated.
            string colorFile = GetThemeToApply(ft.color, "Excel Theme Colors (*.XML)|*.XML|All Files (*.*)|*.*");
            if (colorFile != null)
            {
                try
                {
                    fpSpread1.AsWorkbook().Theme.ColorScheme.Load(colorFile);
                    fpSpread2.AsWorkbook().Theme.ColorScheme.Load(colorFile);
                }
                catch (Exception ex)
                {
                    ThreadExceptionDialog exceptionDialog = new ThreadExceptionDialog(ex);
                    exceptionDialog.ShowDialog(this);
                }
            }
        }
        private void themeApplyEffectsSchemeToolStripMenuItem_Clicked(object sender, EventArgs e)
        {
            // Same pattern as the color scheme, for effect scheme files.
            string effectFile = GetThemeToApply(ft.effect, "Excel Theme Effects (*.EFTX)|*.EFTX|All Files (*.*)|*.*");
            if (effectFile != null)
            {
                try
                {
                    fpSpread1.AsWorkbook().Theme.EffectScheme.Load(effectFile);
                    fpSpread2.AsWorkbook().Theme.EffectScheme.Load(effectFile);
                }
                catch (Exception ex)
                {
                    ThreadExceptionDialog exceptionDialog = new ThreadExceptionDialog(ex);
                    exceptionDialog.ShowDialog(this);
                }
            }
        }
        private void themeApplyFontSchemeToolStripMenuItem_Clicked(object sender, EventArgs e)
        {
            // Same pattern as the color scheme, for font scheme files.
            string fontFile = GetThemeToApply(ft.font, "Excel Theme Font (*.XML)|*.XML|All Files (*.*)|*.*");
            if (fontFile != null)
            {
                try
                {
                    fpSpread1.AsWorkbook().Theme.FontScheme.Load(fontFile);
                    fpSpread2.AsWorkbook().Theme.FontScheme.Load(fontFile);
                }
                catch (Exception ex)
                {
                    ThreadExceptionDialog exceptionDialog = new ThreadExceptionDialog(ex);
                    exceptionDialog.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Wraps each selected range of the lower sheet as an IRange, using the active cell when
        /// nothing is selected. Only the first range is given to FormatCells.
        /// </summary>
        private void formatCellsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var workbook = fpSpread1.AsWorkbook();
            var sheet = workbook.ActiveSheet;
            var selections = fpSpread1.ActiveSheet.GetSelections();

            if (selections.Length == 0)
            {
                selections = new[] { new FarPoint.Win.Spread.Model.CellRange(fpSpread1.ActiveSheet.ActiveRowIndex, fpSpread1.ActiveSheet.ActiveColumnIndex, 1, 1) };
            }
            ArrayList list = new ArrayList();
            foreach (var range in selections)
            {
                list.Add(sheet.Cells[range.Row, range.Column, range.Row + range.RowCount - 1, range.Column + range.ColumnCount - 1]);
            }
            var ranges = new IRange[list.Count];
            list.CopyTo(ranges);
            var formatCellsDialog = new FormatCells(ranges[0]);
            formatCellsDialog.ShowDialog(this);
        }

        /// <summary>
        /// Sets the workbook style and the SheetView cell type on the same inclusive rectangle,
        /// from (startRow, startCol) to (lastRow, lastCol).
        /// </summary>
        private void ApplyStyleAndCellTypeOnRange(IStyle style, ICellType cellType, IWorksheet worksheet, SheetView sheetView, int startRow, int startCol, int lastRow, int lastCol)
        {
            worksheet.Cells[startRow, startCol, lastRow, lastCol].Style = style;
            sheetView.Cells[startRow, startCol, lastRow, lastCol].CellType = cellType;
        }

        /// <summary>
        /// Creates a workbook style under stylename, passing "Good" as the second argument. It then
        /// copies every part of the StyleFormat, and the Include flags record which parts the style
        /// carries. If the name is already taken it warns and returns null, adding nothing.
        /// </summary>
        private IStyle ConvertStyleFormatToIStyle(string stylename, StyleFormat styleFormat, bool includeBorder, bool includeAlignment, bool includeProtection, bool includePatterns, bool includeNumber, bool includeFont)
        {           

            var style = fpSpread2.AsWorkbook().Styles[stylename];
            if (style == null)
            {
                style = fpSpread2.AsWorkbook().Styles.Add(stylename, "Good");              
            }
            else
            {
                MessageBox.Show("This style name is already exist. Please enter a new name.");
                return null;
            }
            style.IncludeBorder = includeBorder;
            style.IncludeAlignment = includeAlignment;
            style.IncludeProtection = includeProtection;
            style.IncludePatterns = includePatterns;
            style.IncludeNumber = includeNumber;
            style.IncludeFont = includeFont;
            style.Font.ApplyFont(styleFormat.Font);
            style.IndentLevel = styleFormat.Alignment.Indent;
            style.HorizontalAlignment = styleFormat.Alignment.HAlignment;
            style.VerticalAlignment = styleFormat.Alignment.VAlignment;
            style.ShrinkToFit = styleFormat.Alignment.ShrinkToFit;
            style.WrapText = styleFormat.Alignment.WrapText;
            style.Orientation = styleFormat.Alignment.TextRotation;
            style.Locked = styleFormat.Protection.Locked;        
            style.NumberFormat = styleFormat.NumberFormat.FormatCode;
            style.Borders.ApplyBorder(styleFormat.Border);
            style.Interior.ApplyInterior(styleFormat.Fill);
            return style;
        }

        /// <summary>
        /// e.NewRow and e.NewColumn give the cell being entered in the lower sheet. If that cell's
        /// style is built-in, the gallery's active cell moves to where Form1_Load placed that
        /// style. Custom styles, and names not listed, leave the gallery selection unchanged.
        /// </summary>
        private void fpSpread1_LeaveCell(object sender, LeaveCellEventArgs e)
        {
            var workbook = fpSpread1.AsWorkbook();
            var worksheet = workbook.ActiveSheet;
            SheetView sheetView = fpSpread1.ActiveSheet;
            var style = worksheet.Cells[e.NewRow, e.NewColumn].Style;
            if (style.BuiltIn)
            {
                // These are the styles' display names, not the BuiltInStyle member names. For
                // example, CheckCell is "Check Cell", Accent1_20 is "20% - Accent1" and Comma_0 is
                // "Comma [0]".
                switch (style.Name)
                {
                    case "Normal":
                        fpSpread2_Sheet1.SetActiveCell(1, 0);
                        break;
                    case "Bad":
                        fpSpread2_Sheet1.SetActiveCell(1, 1);
                        break;
                    case "Good":
                        fpSpread2_Sheet1.SetActiveCell(1, 2);
                        break;
                    case "Neutral":
                        fpSpread2_Sheet1.SetActiveCell(1, 3);
                        break;
                    case "Calculation":
                        fpSpread2_Sheet1.SetActiveCell(3, 0);
                        break;
                    case "Check Cell":
                        fpSpread2_Sheet1.SetActiveCell(3, 1);
                        break;
                    case "Explanatory Text":
                        fpSpread2_Sheet1.SetActiveCell(3, 2);
                        break;
                    case "Input":
                        fpSpread2_Sheet1.SetActiveCell(3, 3);
                        break;
                    case "Linked Cell":
                        fpSpread2_Sheet1.SetActiveCell(3, 4);
                        break;
                    case "Note":
                        fpSpread2_Sheet1.SetActiveCell(3, 5);
                        break;
                    case "Output":
                        fpSpread2_Sheet1.SetActiveCell(4, 0);
                        break;
                    case "Warning Text":
                        fpSpread2_Sheet1.SetActiveCell(4, 1);
                        break;
                    case "Heading1":
                        fpSpread2_Sheet1.SetActiveCell(6, 0);
                        break;
                    case "Heading2":
                        fpSpread2_Sheet1.SetActiveCell(6, 1);
                        break;
                    case "Heading3":
                        fpSpread2_Sheet1.SetActiveCell(6, 2);
                        break;
                    case "Heading4":
                        fpSpread2_Sheet1.SetActiveCell(6, 3);
                        break;
                    case "Title":
                        fpSpread2_Sheet1.SetActiveCell(6, 4);
                        break;
                    case "Total":
                        fpSpread2_Sheet1.SetActiveCell(6, 5);
                        break;
                    case "20% - Accent1":
                        fpSpread2_Sheet1.SetActiveCell(8, 0);
                        break;
                    case "20% - Accent2":
                        fpSpread2_Sheet1.SetActiveCell(8, 1);
                        break;
                    case "20% - Accent3":
                        fpSpread2_Sheet1.SetActiveCell(8, 2);
                        break;
                    case "20% - Accent4":
                        fpSpread2_Sheet1.SetActiveCell(8, 3);
                        break;
                    case "20% - Accent5":
                        fpSpread2_Sheet1.SetActiveCell(8, 4);
                        break;
                    case "20% - Accent6":
                        fpSpread2_Sheet1.SetActiveCell(8, 5);
                        break;
                    case "40% - Accent1":
                        fpSpread2_Sheet1.SetActiveCell(9, 0);
                        break;
                    case "40% - Accent2":
                        fpSpread2_Sheet1.SetActiveCell(9, 1);
                        break;
                    case "40% - Accent3":
                        fpSpread2_Sheet1.SetActiveCell(9, 2);
                        break;
                    case "40% - Accent4":
                        fpSpread2_Sheet1.SetActiveCell(9, 3);
                        break;
                    case "40% - Accent5":
                        fpSpread2_Sheet1.SetActiveCell(9, 4);
                        break;
                    case "40% - Accent6":
                        fpSpread2_Sheet1.SetActiveCell(9, 5);
                        break;
                    case "60% - Accent1":
                        fpSpread2_Sheet1.SetActiveCell(10, 0);
                        break;
                    case "60% - Accent2":
                        fpSpread2_Sheet1.SetActiveCell(10, 1);
                        break;
                    case "60% - Accent3":
                        fpSpread2_Sheet1.SetActiveCell(10, 2);
                        break;
                    case "60% - Accent4":
                        fpSpread2_Sheet1.SetActiveCell(10, 3);
                        break;
                    case "60% - Accent5":
                        fpSpread2_Sheet1.SetActiveCell(10, 4);
                        break;
                    case "60% - Accent6":
                        fpSpread2_Sheet1.SetActiveCell(10, 5);
                        break;
                    case "Accent1":
                        fpSpread2_Sheet1.SetActiveCell(11, 0);
                        break;
                    case "Accent2":
                        fpSpread2_Sheet1.SetActiveCell(11, 1);
                        break;
                    case "Accent3":
                        fpSpread2_Sheet1.SetActiveCell(11, 2);
                        break;
                    case "Accent4":
                        fpSpread2_Sheet1.SetActiveCell(11, 3);
                        break;
                    case "Accent5":
                        fpSpread2_Sheet1.SetActiveCell(11, 4);
                        break;
                    case "Accent6":
                        fpSpread2_Sheet1.SetActiveCell(11, 5);
                        break;
                    case "Comma":
                        fpSpread2_Sheet1.SetActiveCell(13, 0);
                        break;
                    case "Comma [0]":
                        fpSpread2_Sheet1.SetActiveCell(13, 1);
                        break;
                    case "Currency":
                        fpSpread2_Sheet1.SetActiveCell(13, 2);
                        break;
                    case "Currency [0]":
                        fpSpread2_Sheet1.SetActiveCell(13, 3);
                        break;
                    case "Percent":
                        fpSpread2_Sheet1.SetActiveCell(13, 4);
                        break;
                }
            }
        }
    }
}
