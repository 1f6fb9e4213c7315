/*
 * Shows a season standings table in a spreadsheet control: rows 0 to 2 hold a title, a year
 * selector and column headers, and each row from 3 down holds one team. Loading and each year
 * change follow the same path. The selected season string picks a year and the data service
 * returns current and previous match lists. CreatePointTable counts each team's matches, wins and
 * losses, and UpdateRank sorts both tables and sets current and previous ranks. UpdateDataOnSpread
 * binds the current table and adds formulas and data bars, and the sparklines come last because
 * they read the bound cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Data;
using FarPoint.Win.Spread.Model;
using GrapeCity.PointTable.SparkLines;
using Spread.Common.DataStore;
using Spread.Common.DataStore.Models;

namespace GrapeCity.PointTable
{
    public partial class GCPointTableControl : Spread.Common.Features.Sample.BaseSampleControl
    {
        private FpSpread fpSpread;
        /// <summary>
        /// Filled once on load and read by every later CreatePointTable call; while it is null,
        /// CreatePointTable returns empty tables.
        /// </summary>
        private List<Team> teamList;
        /// <summary>
        /// Replaced on each year change. WinLossStatusOfLast5Match reads it for the
        /// last-five-matches column.
        /// </summary>
        private List<Match> matchListCurrent;
        private List<Match> matchListPrevious;
        /// <summary>
        /// Sorted by UpdateRank and bound to the sheet from row 3. List index i maps to sheet row i
        /// + 3.
        /// </summary>
        private List<MatchPointTable> pointTableListCurrent;
        private List<MatchPointTable> PointTanbleListPrevious;
        /// <summary>
        /// Season text as shown in the combo, either "first-second" years or a single year.
        /// SetCellType sets it before the first data load reads it.
        /// </summary>
        private string selectedYr = "";
        /// <summary>
        /// Combo items built in SetCellType. FpSpread_ComboSelChange checks each selection against
        /// this list.
        /// </summary>
        private List<string> year;
        private DataService _dataService;
        /// <summary>
        /// Shared between successive BindSparklineInRow calls so all rows of one column join a
        /// single bullet group. Null means the next call starts a new group.
        /// </summary>
        private BulletChartSparklineGroup _bullGroup = null;
        /// <summary>
        /// The spreadsheet is created here, but data loading waits for the Load event. By then the
        /// handle exists and the control can be placed over pnlMain.
        /// </summary>
        public GCPointTableControl()
        {
            this.InitializeComponent();
            this.AddUIControls();
            this.Load += GCPointTableControl_Load;
        }
  
        /// <summary>
        /// The order matters. SetCellType must run before selectedYr is split, because
        /// Convert.ToInt32 throws on the empty initial string. UpdateRank must run before binding
        /// so the rank columns hold values. Sparklines come after binding because they read the M
        /// to D cells.
        /// </summary>
        private void GCPointTableControl_Load(object sender, EventArgs e)
        {
            _dataService = new DataService();
            this.SetRowColCount();
            this.AddEventHandlers();
            this.SetCellType();
            teamList = _dataService.JsonDataSource.GetAllTeams();
            // For "A-B" the second year is passed and for a single year that year is passed,
            // together with the full season string.
            var year = selectedYr.Split('-');
            var matches = _dataService.JsonDataSource.GetCurrentAndPreviousMatches(year.Count() < 2 ? Convert.ToInt32(year[0]) : Convert.ToInt32(year[1]), selectedYr);
            // Index 0 of the returned collection is the selected season and index 1 the one before
            // it, which gives the previous ranks.
            matchListCurrent = matches[0];
            matchListPrevious = matches[1];
            pointTableListCurrent = CreatePointTable(matchListCurrent);
            PointTanbleListPrevious = CreatePointTable(matchListPrevious);
            UpdateRank(pointTableListCurrent, PointTanbleListPrevious);
            this.UpdateDataOnSpread();
            this.CreateSparkLineForWinLoss();
            this.SetColor();
            this.SetColumnsRowsVisibility();
            this.SetFont();
            this.SetColWidth();
            this.SetHeaderAndText();
        }

        #region Sample Task Code

        /// <summary>
        /// If the chosen text is not in the year list, selectedYr keeps its old value and that
        /// season is reloaded.
        /// </summary>
        private void FpSpread_ComboSelChange(object sender, EditorNotifyEventArgs e)
        {
            string selected = (((e.EditingControl as FarPoint.Win.FpCombo).SelectedItem).ToString());
            selectedYr = (year.IndexOf(selected) >= 0 ) ? year[year.IndexOf(selected)] : selectedYr;
            ProgressForm pf = new ProgressForm();
            // The progress dialog is posted to the UI thread first. The data is read on the task; the sheet
            // is filled and the modal dialog disposed back on the UI thread.
            Task.Factory.StartNew(() => {
                // This will be run on the main thread where controls can be accessed safely
                this.BeginInvoke(new System.Action(() => {
                    // The selector cell is rewritten with the accepted season string.
                    fpSpread.Sheets[0].Cells[1, 4].Text = selectedYr.ToString();
                    // The progress form is laid over pnlMain at its screen position and size, so
                    // the sheet shows through at 60% opacity.
                    pf.Location = this.PointToScreen(pnlMain.Location);
                    pf.Size = pnlMain.Size;
                    pf.Opacity = 0.6;
                    pf._progressBar.Width = pf.Width / 2;
                    pf._progressBar.Height = 30;
                    // The bar is half the form wide and 30 high. Its left edge at W/2 − W/4 and
                    // top at H/2 − 15 centre it. For example, on an 800×600 form it is 400 wide,
                    // placed at (200, 285).
                    pf._progressBar.Location = new Point(pf.Width / 2 - pf.Width / 4, pf.Height / 2 - 15);
                    pf.ShowDialog();
                }));
                // This mirrors the Load path and reassigns the shared lists from the background
                // task. The sheet is touched only in the posted callback below.
                var year = selectedYr.Split('-');
                var matches = _dataService.JsonDataSource.GetCurrentAndPreviousMatches(year.Count() < 2 ? Convert.ToInt32(year[0]) : Convert.ToInt32(year[1]), selectedYr);
                matchListCurrent = matches[0];
                matchListPrevious = matches[1];
                pointTableListCurrent = CreatePointTable(matchListCurrent);
                PointTanbleListPrevious = CreatePointTable(matchListPrevious);
                UpdateRank(pointTableListCurrent, PointTanbleListPrevious);
                // This will be run on the main thread where controls can be accessed safely
                this.BeginInvoke(new System.Action(() => {
                    fpSpread.SuspendLayout();
                    this.UpdateDataOnSpread();
                    // Sparklines from the previous season are removed first. Without this, the new
                    // groups would be added on top of the old ones.
                    fpSpread.ActiveSheet.SparklineContainer.Clear();
                    this.CreateSparkLineForWinLoss();
                    fpSpread.ResumeLayout();
                    // Disposing the form ends the modal dialog opened in the first posted
                    // callback, which removes the overlay once the sheet is refilled.
                    pf.Dispose();
                }));
            });
       }

        private void FpSpread_EditChange(object sender, EditorNotifyEventArgs e)
        {
            // Columns 5 to 8 are M, W, L and D. An edit is rejected when W+L+D would exceed M; while W or L
            // is edited, D (the formula M-W-L) still holds its old value and follows from them, so it is left out.
            if(e.Column >= 5 && e.Column <= 8)
            {
                // While a value is not a number (e.g. emptied by Backspace), there is nothing to compare.
                if (!int.TryParse(fpSpread.Sheets[0].Cells[e.Row, 5].Text, out int totalMatch) ||
                    !int.TryParse(fpSpread.Sheets[0].Cells[e.Row, 6].Text, out int won) ||
                    !int.TryParse(fpSpread.Sheets[0].Cells[e.Row, 7].Text, out int loss) ||
                    !int.TryParse(fpSpread.Sheets[0].Cells[e.Row, 8].Text, out int draw)) return;
                // For example, with M=10, W=6, L=5 and D=0, an edit of W is checked as 10 < 6+5,
                // so it is cancelled. When D is edited, it is added to the sum.
                if (totalMatch < (won + loss + (e.Column == 6 || e.Column == 7 ? 0 : draw)))
                {
                    fpSpread.CancelCellEditing();
                    MessageBox.Show("Total match (M) must be greater or equal to Won(W)+L(Loss)+D(Draw).");
                }
            }
        }

        #endregion

        #region Set Layout UI

        /// <summary>
        /// This must run in the constructor, before Load, because every later method reaches the
        /// sheet through fpSpread and pnlMain hosts it.
        /// </summary>
        private void AddUIControls()
        {
            fpSpread = new FpSpread();   
            fpSpread.Sheets.Clear();
            fpSpread.Sheets.Add(new SheetView());            
            fpSpread.Dock = DockStyle.Fill;
            pnlMain.Controls.Add(fpSpread);
        }

        private void SetRowColCount()
        {
            // Three header rows plus room for 15 teams, and 15 columns A to O, which the formulas
            // and header labels address.
            fpSpread.Sheets[0].RowCount = 18;
            fpSpread.Sheets[0].ColumnCount = 15;
        }

        /// <summary>
        /// Only data rows get the taller height, starting at row 3 and one per team.
        /// </summary>
        private void SetRowHeight(int rowCnt)
        {
            for (int i = 3; i < rowCnt + 3; i++)
            {

                fpSpread.Sheets[0].SetRowHeight(i, 35);
            }
        }

        private void SetColWidth()
        {
            for (int i = 0; i < 9; i++)
            {
                fpSpread.Sheets[0].Columns[i].Width = 35;
            }
            // Column 4 (Team) is set after the loop, so its 200 overrides the loop's 35.
            fpSpread.Sheets[0].Columns[4].Width = 200;
            for (int i = 9; i < 15; i++)
            {
                fpSpread.Sheets[0].Columns[i].Width = 130;
            }


        }

        private void SetFont()
        {
            // The whole-control font comes first; the row and column fonts after it override it
            // for the title, the Team column and the two header rows.
            fpSpread.Font = new Font("MS Sans Serif", 9, FontStyle.Regular);
            fpSpread.Sheets[0].Rows[0].Font = new Font("MS Sans Serif", 18, FontStyle.Bold);
            fpSpread.Sheets[0].Columns[4].Font = new Font("MS Sans Serif", 10);
            fpSpread.Sheets[0].Rows[1,2].Font = new Font("MS Sans Serif", 9, FontStyle.Bold);
            fpSpread.Sheets[0].Rows[0].HorizontalAlignment = CellHorizontalAlignment.Center;
            fpSpread.Sheets[0].Rows[2].HorizontalAlignment = CellHorizontalAlignment.Center;
            // Vertical centring is set for every row, from 0 to the last.
            fpSpread.Sheets[0].Rows[0, fpSpread.Sheets[0].Rows.Count - 1].VerticalAlignment = CellVerticalAlignment.Center;
            fpSpread.Sheets[0].Cells[1, 0].HorizontalAlignment = CellHorizontalAlignment.Right;
            fpSpread.Sheets[0].Columns[1, 2].HorizontalAlignment = CellHorizontalAlignment.Right;
        }
        #endregion

        #region Add Features

        private void SetCellType()
        {
            // Used for Avg W% and Avg L%: two decimals, never below zero, and an empty cell shows
            // 0.
            NumberCellType averageNumberCellType = new NumberCellType
            {
                NullDisplay = "0",
                DecimalPlaces = 2,
                MinimumValue = 0,
            };
            fpSpread.Sheets[0].Columns[10].CellType = averageNumberCellType;
            fpSpread.Sheets[0].Columns[11].CellType = averageNumberCellType;
            TextCellType textCellType = new TextCellType();
            // In rows 1 and 2, text cells replace the number type so header labels such as "Avg
            // W%" display as text. Row 2 columns 5 to 8 get the same treatment for M, W, L and D.
            fpSpread.Sheets[0].Cells[1, 10, 2, 10].CellType = textCellType;
            fpSpread.Sheets[0].Cells[1, 11, 2, 11].CellType = textCellType;
            fpSpread.Sheets[0].Cells[2, 5].CellType = textCellType;
            fpSpread.Sheets[0].Cells[2, 6].CellType = textCellType;
            fpSpread.Sheets[0].Cells[2, 7].CellType = textCellType;
            fpSpread.Sheets[0].Cells[2, 8].CellType = textCellType;
            fpSpread.Sheets[0].Cells[1, 0].Text = "Select Year : ";
            ComboBoxCellType fpCombo = new ComboBoxCellType();
            year = new List<string>();
            // For current year Y the items are "Y-1-Y", "Y-2-Y-1", "Y-3-Y-2" and the single year
            // "Y-4". FpSpread_ComboSelChange and the loader split them on '-'.
            year.AddRange(new string[]{
                                (DateTime.Now.Year - 1).ToString() + "-" +  DateTime.Now.Year.ToString(),
                                (DateTime.Now.Year - 2).ToString() + "-" +  (DateTime.Now.Year - 1).ToString(),
                                (DateTime.Now.Year - 3).ToString() + "-" +  (DateTime.Now.Year - 2).ToString(),
                                (DateTime.Now.Year - 4).ToString()});
            fpCombo.Items = year.ToArray();
            fpSpread.Sheets[0].Cells[1,4].CellType = fpCombo;
            selectedYr = year[0];
            // A non-editable combo limits input to the four listed seasons.
            fpCombo.Editable = false;
            fpCombo.MaxDrop = 4;
            fpSpread.Sheets[0].Cells[1,4].Text = (DateTime.Now.Year - 1).ToString() +"-"+  DateTime.Now.Year.ToString();
            fpSpread.Sheets[0].Columns[3].Locked = true;
        }

        private void AddEventHandlers()
        {
            // Both handlers work on the sheet, so they are attached only after SetRowColCount has
            // sized it.
            fpSpread.ComboSelChange += FpSpread_ComboSelChange;
            fpSpread.EditChange += FpSpread_EditChange;
        }
        #endregion
        
        #region Set Header And Text
        
        private void SetHeaderAndText()
        {
            fpSpread.Sheets[0].Columns[3].Locked = true;
            // Title, selector and header rows are locked, except the year combo cell. Without that
            // exception, no season could be chosen.
            fpSpread.Sheets[0].Rows[0,2].Locked = true;
            fpSpread.Sheets[0].Cells[1,4,1,4].Locked = false;
            fpSpread.Sheets[0].SetRowHeight(2, 25);
            fpSpread.Sheets[0].Rows[2].BackColor = Color.Gray;
            fpSpread.Sheets[0].Rows[1].BackColor = Color.FromArgb(187, 189, 178);
            fpSpread.Sheets[0].Rows[1].ForeColor = Color.DarkRed;
            fpSpread.Sheets[0].Rows[2].ForeColor = Color.White;
            // Columns 9 to 14 hold sparklines and formula results, so they are read-only.
            fpSpread.Sheets[0].Columns[9, fpSpread.Sheets[0].Columns.Count - 1].Locked = true;
            fpSpread.Sheets[0].Cells[0, 0].Text = "GC Point Table";

            // Add Span cell
            fpSpread.Sheets[0].AddSpanCell(0, 0, 1, 15);
            // The first four cells of row 1 merge to hold the "Select Year :" label left of the
            // combo in column 4.
            fpSpread.Sheets[0].AddSpanCell(1, 0, 1, 4);
            fpSpread.Sheets[0].Rows[0].Height = 50;
            //Start assigning text to cell
            fpSpread.Sheets[0].Cells[2, 0].Text = "#";
            fpSpread.Sheets[0].Cells[2, 1].Text = "CR";
            fpSpread.Sheets[0].Cells[2, 2].Text = "PR";
            fpSpread.Sheets[0].Cells[2, 3].Text = "T";
            fpSpread.Sheets[0].Cells[2, 4].Text = "Team";
            fpSpread.Sheets[0].Cells[2, 5].Text = "M";
            fpSpread.Sheets[0].Cells[2, 6].Text = "W";
            fpSpread.Sheets[0].Cells[2, 7].Text = "L";
            fpSpread.Sheets[0].Cells[2, 8].Text = "D";
            fpSpread.Sheets[0].Cells[2, 9].Text = "W%L%D%";
            fpSpread.Sheets[0].Cells[2, 10].Text = "Avg W%";
            fpSpread.Sheets[0].Cells[2, 11].Text = "Avg L%";
            fpSpread.Sheets[0].Cells[2, 12].Text = "Points";
            fpSpread.Sheets[0].Cells[2, 13].Text = "Last 5 Matches";
            fpSpread.Sheets[0].Cells[2, 14].Text = "% vs Target";
            //Frozen row
            fpSpread.Sheets[0].FrozenRowCount = 3;
        }
        
        #endregion

        #region Design sheet

        /// <summary>
        /// The bar covers rowCnt rows of one column from row 3. Its length scales against the fixed
        /// maxValue rather than the data's own maximum.
        /// </summary>
        private void AddAverageDatabarFormatting(int rowCnt,int col,int maxValue, Color fillcolor)
        {
            FarPoint.Win.Spread.DatabarConditionalFormattingRule databarConditionalFormattingRule = new  FarPoint.Win.Spread.DatabarConditionalFormattingRule();
            databarConditionalFormattingRule.BorderColor = fillcolor;
            databarConditionalFormattingRule.FillColor = fillcolor;
            databarConditionalFormattingRule.Maximum = new FarPoint.Win.Spread.ConditionalFormattingValue(maxValue, FarPoint.Win.Spread.ConditionalFormattingValueType.Number);
            databarConditionalFormattingRule.Priority = 3;
            databarConditionalFormattingRule.ShowBorder = true;
            fpSpread.Sheets[0].SetConditionalFormatting(new CellRange[] { new CellRange(3, col, rowCnt, 1) }, new FarPoint.Win.Spread.IConditionalFormattingRule[]{ databarConditionalFormattingRule });

        }

        private void SetColumnsRowsVisibility()
        {
            fpSpread.Sheets[0].ColumnHeader.Visible = false;
            fpSpread.Sheets[0].RowHeader.Visible = false;
        }
        private void SetColor()
        {
            fpSpread.Sheets[0].AlternatingRows.Count = 2;
            fpSpread.Sheets[0].AlternatingRows[0].BackColor = Color.FromArgb(246,246,246);
            fpSpread.Sheets[0].AlternatingRows[1].BackColor = Color.FromArgb(228,228,228);
        }

        #endregion

        #region Add Sparkline

        /// <summary>
        /// Each column of bullet charts needs its own group, so _bullGroup is reset between loops.
        /// The last loop leaves it null for the next reload.
        /// </summary>
        private void CreateSparkLineForWinLoss()
        {
            int rowCnt = pointTableListCurrent.Count();
            for (int i = 3; i < rowCnt + 3; i++)
            {
                //Adding BulletChart Sparkline
                BindSparklineInRow(i, 9, false);
                // Writes the visible position number in column 0, so row 3 shows 1.
                SetSerialCount(i);
            }
            _bullGroup = null;
            for (int i = 3; i < rowCnt + 3; i++)
            {
                //Adding BulletChart Sparkline
                BindSparklineInRow(i, 14, true);
            }
            _bullGroup = null;
            for (int i = 3; i < rowCnt + 3; i++)
            {
                //Adding WinLoss Sparkline
                BindExcelSparklineInRow(i, 13, this.WinLossStatusOfLast5Match(pointTableListCurrent[i - 3].TeamId));
            }
            _bullGroup = null;
            for (int i = 3; i < rowCnt + 3; i++)
            {
                //Adding UpDown Sparkline
                BindUpDownSparklineInRow(i, 3);
            }
        }

        private void SetSerialCount(int row)
        {
            // Row 3 gives 1, row 4 gives 2, matching rank order after the sort.
            fpSpread.Sheets[0].Cells[row, 0].Text = (row - 2).ToString();
        }

        private void BindUpDownSparklineInRow(int row, int col)
        {
            ExcelSparklineGroup winLossGroup = new ExcelSparklineGroup();
            ExcelSparklineSetting winLossSetting = new ExcelSparklineSetting();
            ExcelSparkline winLossSparkLine = new ExcelSparkline();
            fpSpread.ActiveSheet.SparklineContainer.Add(winLossGroup);
            
            winLossGroup.Renderer = new CustomUpDownSparkline(Color.FromArgb(19,122,24), Color.FromArgb(250, 34, 14), Color.FromArgb(249, 191, 39));
            winLossGroup.Setting = winLossSetting;
            // Relative to column 3, this reads columns 1 and 2 of the same row, the CR and PR
            // ranks. The renderer draws the up or down change between them.
            winLossSparkLine.Formula = "RC[-2]:RC[-1]";
            winLossSetting.ShowNegative = true;
            winLossSparkLine.Column = col;
            winLossSparkLine.Row = row;
            winLossGroup.Add(winLossSparkLine);

        }

        /// <summary>
        /// data comes from WinLossStatusOfLast5Match, with 1, 0 or -1 per match and the newest
        /// first.
        /// </summary>
        private void BindExcelSparklineInRow(int row, int col, int[] data)
        {
            //Bind Sparkline data only if there is 
            int totalMatch = 0;
            // Only a team whose M cell holds a nonzero number gets coloured marks. Otherwise the
            // same sparkline is added with transparent colours, so the cell stays blank but keeps
            // its place.
            if (Int32.TryParse(fpSpread.Sheets[0].Cells[row, 5].Text, out totalMatch) && fpSpread.Sheets[0].Cells[row, 5].Text != "0")
            {
                ExcelSparklineGroup winLossGroup = new ExcelSparklineGroup();
                ExcelSparklineSetting winLossSetting = new ExcelSparklineSetting();
                ExcelSparkline winLossSparkLine = new ExcelSparkline();
                fpSpread.ActiveSheet.SparklineContainer.Add(winLossGroup);
                winLossGroup.Renderer = new CustomWinLossSparklineRenderer(
                    data, 
                    Color.FromArgb(19,122,24),
                    Color.FromArgb(250, 34, 14), 
                    Color.FromArgb(249, 191, 39));
                winLossGroup.Setting = winLossSetting;
                winLossSetting.ShowNegative = true;
                winLossSparkLine.Column = col;
                winLossSparkLine.Row = row;

                winLossGroup.Add(winLossSparkLine);
            }
            else
            {
                ExcelSparklineGroup winLossGroup = new ExcelSparklineGroup();
                ExcelSparklineSetting winLossSetting = new ExcelSparklineSetting();
                ExcelSparkline winLossSparkLine = new ExcelSparkline();
                fpSpread.ActiveSheet.SparklineContainer.Add(winLossGroup);
                winLossGroup.Renderer = new CustomWinLossSparklineRenderer(data, Color.Transparent, Color.Transparent, Color.Transparent);
                winLossGroup.Setting = winLossSetting;
                winLossSetting.ShowNegative = true;
                winLossSparkLine.Column = col;
                winLossSparkLine.Row = row;

                winLossGroup.Add(winLossSparkLine);
            }
        }
        /// <summary>
        /// Adding bullChart sparkline
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="percentageVsTarget"></param>
        private void BindSparklineInRow(int row, int col,bool percentageVsTarget)
        {
            // The boolean chooses between the two bullet columns: false for W%L%D% in column 9 and
            // true for % vs Target in column 14. Both read the same M, W, L and D cells.
            BulletChartSparklineSetting bClSetting = new BulletChartSparklineSetting(           
                Color.FromArgb(19, 122, 24), 
                Color.FromArgb(250, 34, 14), 
                Color.FromArgb(249, 191, 39),
                percentageVsTarget,
                10);
           

            BulletChartSparklineGroup bCLGroup = new BulletChartSparklineGroup();
            bCLGroup.Setting = bClSetting;
            // These four one-cell ranges are M, W, L and D of this row, passed to the chart in
            // that order.
            var team1ScoreCellRange = new FarPoint.Win.Spread.Chart.SheetCellRange(fpSpread.Sheets[0], row, 5, 1, 1);
            var team2ScoreCellRange =  new FarPoint.Win.Spread.Chart.SheetCellRange(fpSpread.Sheets[0], row, 6, 1, 1);
            var team3ScoreCellRange = new FarPoint.Win.Spread.Chart.SheetCellRange(fpSpread.Sheets[0], row, 7, 1, 1);
            var team4ScoreCellRange = new FarPoint.Win.Spread.Chart.SheetCellRange(fpSpread.Sheets[0], row, 8, 1, 1);
            BulletChartSparkline bullChart = new BulletChartSparkline(
                fpSpread.Sheets[0], 
                row, 
                col,
                team1ScoreCellRange,
                team2ScoreCellRange,
                team3ScoreCellRange,
                team4ScoreCellRange);

            // The first row of a column creates the shared group and adds it to the sheet. Later
            // rows only join it, so one column yields one group.
            if(_bullGroup == null)
            {
                _bullGroup = new BulletChartSparklineGroup();
                _bullGroup.Setting = bClSetting;
                _bullGroup.Add(bullChart);
                fpSpread.ActiveSheet.SparklineContainer.Add(_bullGroup);
            }
            else
            {
                _bullGroup.Add(bullChart);
            }
        }

        #endregion

        #region Bind Data

        private void UpdateDataOnSpread()
        {
            // With no teams or no matches, nothing is bound, and the data area becomes one spanned
            // message cell.
            if (pointTableListCurrent.Count > 0)
            {
                SpreadDataBindingAdapter adapter = new SpreadDataBindingAdapter();
                adapter.DataSource = pointTableListCurrent;
                adapter.Spread = fpSpread;
                adapter.SheetName = "Sheet1";
                // Fills count rows from row 3, in columns 0 to 7 (#, CR, PR, T, Team, M, W, L)
                // from the list's properties. D and later columns come from formulas.
                adapter.MapperInfo = new MapperInfo(3, 0, pointTableListCurrent.Count, 8);
                adapter.FillSpreadDataByDataSource();
                AddDrawMatchFormula(pointTableListCurrent.Count());
                this.AddAverageDatabarFormatting(pointTableListCurrent.Count(), 10, 100, Color.FromArgb(19, 122, 24));
                this.AddAverageDatabarFormatting(pointTableListCurrent.Count(), 11, 100, Color.FromArgb(250, 34, 14));
                // The points scale tops out at TotalMatch of the first, top-ranked team times 2,
                // which is all wins at 2 points. For example, 14 matches give 28.
                this.AddAverageDatabarFormatting(pointTableListCurrent.Count(), 12, pointTableListCurrent[0].TotalMatch * 2, Color.FromArgb(198, 198, 198));
                this.SetRowHeight(pointTableListCurrent.Count);
            }
            else
            {
                fpSpread.Sheets[0].AddSpanCell(3, 0, fpSpread.Sheets[0].RowCount, fpSpread.Sheets[0].ColumnCount);
                fpSpread.Sheets[0].Cells[3, 0].Text = "No record found.";
            }
            // Runs in both branches, so data cells get their types and locks even when the table
            // is empty.
            this.UpdateDataCellType();
        }

        private void UpdateDataCellType()
        {
            NumberCellType numberTextBox = new NumberCellType
            {
                NullDisplay = "0",
                DecimalPlaces = 0,
                MinimumValue = 0,
            };
            // Columns 3 and 5 (T and M) are locked in every data row. Columns 5 to 8 are whole
            // numbers with a zero floor.
            fpSpread.Sheets[0].Cells[3, 3, fpSpread.Sheets[0].RowCount-1, 3].Locked = true;
            fpSpread.Sheets[0].Cells[3, 5, fpSpread.Sheets[0].RowCount-1, 5].Locked = true;
            fpSpread.Sheets[0].Cells[3, 5, fpSpread.Sheets[0].RowCount-1, 8].CellType = numberTextBox;
        }

        /// <summary>
        /// Sheet row r is A1 row r+1, with F=M, G=W, H=L, I=D. For row 3: I4 = F4-G4-H4, K4 =
        /// G4*100/F4, L4 = H4*100/F4 and M4 = G4*2+I4. For example, M=10, W=6, L=3 gives D=1, 60
        /// and 30 percent and 13 points.
        /// </summary>
        private void AddDrawMatchFormula(int countrow)
        {
            for (int row = 3; row < (countrow + 3); row++)
            {
                //MatchDrawn formula
                fpSpread.Sheets[0].Cells[row, 8].Formula = "F" + (row + 1).ToString() + "-G" + (row + 1).ToString() + "-H" + (row + 1).ToString();
                fpSpread.Sheets[0].Cells[row, 10].Formula = "(G" + (row + 1).ToString() + "*100)/F" + (row + 1).ToString();
                fpSpread.Sheets[0].Cells[row, 11].Formula = "(H" + (row + 1).ToString() + "*100)/F" + (row + 1).ToString();
                fpSpread.Sheets[0].Cells[row, 12].Formula = "(G" + (row + 1).ToString() + "*2)+(I" + (row + 1).ToString() + "*1)";
            }
        }

        #endregion

        #region Arrange into points table

        /// <summary>
        /// An empty match list or a missing team list gives an empty table. Otherwise every team
        /// gets a row, ordered by TeamId, even with no matches.
        /// </summary>
        private List<MatchPointTable> CreatePointTable(List<Match> matchList)
        {
            List<MatchPointTable> pointTableList = new List<MatchPointTable>();

            if (matchList.Count < 1 || teamList == null)
            {
                return pointTableList;
            }

            foreach (Team team in teamList.OrderBy(t => t.TeamId))
            {
                MatchPointTable point = new MatchPointTable
                {
                    TeamId = team.TeamId,
                    TeamName = team.Name,                  
                    TotalLoss = matchList.Where(m => (((m.Team1Id == team.TeamId || m.Team2Id == team.TeamId) && ((m.WinnerTeamId > 0) && (m.WinnerTeamId != team.TeamId))))).Count(),
                    TotalWin = matchList.Where(m => (((m.Team1Id == team.TeamId || m.Team2Id == team.TeamId) && (m.WinnerTeamId == team.TeamId)))).Count(),
                    TotalMatch = matchList.Where(m => m.Team1Id == team.TeamId || m.Team2Id == team.TeamId ).Count(),
                };

                pointTableList.Add(point);
            }
            return pointTableList;
        }

        /// <summary>
        /// Both lists are sorted in place, descending by 3W − L, that is 2 points per win plus the
        /// win-loss difference. For example, W=6, L=2 gives 16 and ranks above W=5, L=0 with 15.
        /// List.Sort does not keep equal keys in a fixed order.
        /// </summary>
        private void UpdateRank(List<MatchPointTable> pointTableCurrent, List<MatchPointTable> pointTablePrevious)
        {
            pointTableCurrent.Sort((X, Y) => ((Y.TotalWin * 2 + (Y.TotalWin - Y.TotalLoss)).CompareTo((X.TotalWin * 2 + (X.TotalWin - X.TotalLoss)))));
            pointTablePrevious.Sort((X, Y) => ((Y.TotalWin * 2 + (Y.TotalWin - Y.TotalLoss)).CompareTo((X.TotalWin * 2 + (X.TotalWin - X.TotalLoss)))));
            for (int i = 0; i < pointTableCurrent.Count(); i++)
            {
                // A team with no matches this season shows "-" instead of a position.
                pointTableCurrent[i].CurrentRank = ((pointTableCurrent[i].TotalMatch != 0 )? (i+1).ToString() : "-");;
                // If the team is absent from the previous table, IndexOf gives -1 and the rank
                // becomes "0". The loop below turns that into "-".
                pointTableCurrent[i].PreviousRank = (pointTablePrevious.Count > 0) ? (pointTablePrevious.IndexOf(pointTablePrevious.SingleOrDefault(t => t.TeamId == pointTableCurrent[i].TeamId)) +1).ToString() : "-";
            }
            // Without a previous season every PreviousRank is already "-", and the indexing below
            // has nothing to read.
            if(pointTablePrevious.Count < 1)
            {
                return;
            }
            for (int i = 0; i < pointTableCurrent.Count(); i++)
            {
                // A numeric rank indexes back into the sorted previous list. A team that played no
                // matches then shows "-".
                pointTableCurrent[i].PreviousRank = pointTableCurrent[i].PreviousRank == "0" ? "-"
                    : (pointTablePrevious[Convert.ToInt32(pointTableCurrent[i].PreviousRank) - 1].TotalMatch == 0) ? "-" 
                    : pointTableCurrent[i].PreviousRank;
            }

        }

        // -1 Loss ,0 Draw ,1 Win
        private int[] WinLossStatusOfLast5Match(int teamId)
        {
            // Slots stay 0 when a team has fewer than five matches, so the renderer always gets
            // five values.
            int[] winLossStatus = new int[5]; 
            // Newest match first: index 0 is the most recent of at most five of this team's
            // matches.
            Match[] last5Match = matchListCurrent.OrderBy(m => m.MatchDate).Reverse().Where(m => (m.Team1Id == teamId || m.Team2Id == teamId )).Take(5).ToArray();
            int index = 0;
            foreach(Match m in last5Match)
            {
                // 1 if this team won, -1 if the other participant won, and 0 when the winner id
                // matches neither team, as for an unset winner.
                winLossStatus[index++] = m.WinnerTeamId == teamId ? 1 : (m.WinnerTeamId == teamId) ? 0 : (m.WinnerTeamId == m.Team1Id || m.WinnerTeamId == m.Team2Id) ? -1: 0;
            }
            return winLossStatus;
        }
        #endregion
    }
}
