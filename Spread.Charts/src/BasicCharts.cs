/*
 * Shows one chart on a sheet at a time, with its type picked from a combo box. Each new choice
 * clears the sheet and its charts and writes header names from the data objects' properties. The
 * adapter then fills the rows, and a chart of the mapped series type is added over the whole
 * range. The constructor runs the handler once itself, so a chart is shown at start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Chart;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Data;
using FarPoint.Win.Spread.Model;
using Spread.Common.Features.Sample;

namespace Spread.Charts
{
    /// <summary>
    /// Fills Sheet1 with sample data and draws a single chart of the chosen basic type over it.
    /// </summary>
    public class BasicCharts : BaseSampleControl
    {
        private SpreadDataBindingAdapter _dataAdapter;

        /// <summary>
        /// Maps type name to the series type given to AddChart.
        /// </summary>
        Dictionary<string, Type> _chartTypes = new Dictionary<string, Type>
        {
            {"Column",      typeof(BarSeries) },
            {"Line",        typeof(LineSeries) },
            {"Area",        typeof(AreaSeries) },
            {"Pie",         typeof(PieSeries) },
            {"Stock",       typeof(CandlestickSeries) }
        };

        public BasicCharts()
        {
            this.InitializeComponent();
            this.Name = "Basic Chart Types";
            // The adapter writes into Sheet1 of fpSpread1 whenever the handler gives it a new
            // DataSource.
            _dataAdapter = new SpreadDataBindingAdapter()
            {
                Spread = fpSpread1,
                SheetName = "Sheet1",
                DataAutoCellTypes = false
            };

            _cbChartType.DataSource = _chartTypes.Keys.ToList();
            // Attached after DataSource is set, then called once by hand so the first item's chart
            // is drawn before any user choice.
            _cbChartType.SelectedIndexChanged += _cbChartType_SelectedIndexChanged;
            _cbChartType_SelectedIndexChanged(this, new EventArgs());
        }

        void _cbChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string typeName = _cbChartType.SelectedItem.ToString();
            // A stock chart reads a date and four prices per row, the others a year and five countries.
            List<object> list = typeName == "Stock" ? DataSource.GetStockData() : DataSource.GetMarketShareData(3);
            // The old chart and cells go first, so rows from a longer list don't stay under a
            // shorter one.
            fpSpread1_Sheet1.Charts.Clear();
            fpSpread1_Sheet1.ClearRange(0, 0, fpSpread1_Sheet1.RowCount, fpSpread1_Sheet1.ColumnCount,
                        false, FarPoint.Win.Spread.ClipboardCopyOptions.All);

            // Row 0 holds the header names from column 1 on; the data rows go under it from column 0.
            int col = 1;
            // The first property gets no header. With a year and five countries, columns 1 to 5
            // get names and col ends at 6. Reading list[0] needs a non-empty list.
            foreach (PropertyInfo property in list[0].GetType().GetProperties().Skip(1))
            {
                fpSpread1_Sheet1.Cells[0, col].Value = property.Name;
                col++;
            }
            _dataAdapter.DataSource = list;
            // The data starts at row 1, column 0, and spans list.Count rows by col columns, under
            // the header row.
            _dataAdapter.MapperInfo = new MapperInfo(1, 0, list.Count, col);
            _dataAdapter.FillSpreadDataByDataSource();

            // The range includes the header row, so it is list.Count + 1 rows tall and col columns
            // wide. For example, 4 data rows of six properties give a 5 by 6 range.
            fpSpread1_Sheet1.AddChart(new CellRange(0, 0, list.Count + 1, col), _chartTypes[typeName], 600, 500, 100, 150, ChartViewType.View2D, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// The label and combo box go on pnlControls, and the spreadsheet fills pnlMain. Its one
        /// sheet is named Sheet1, the name the adapter's SheetName must match.
        /// </summary>
        private void InitializeComponent()
        {
            this._lChartType = new System.Windows.Forms.Label();
            this._cbChartType = new System.Windows.Forms.ComboBox();
            this.fpSpread1 = new FarPoint.Win.Spread.FpSpread();
            this.fpSpread1_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.fpSpread1);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this._cbChartType);
            this.pnlControls.Controls.Add(this._lChartType);
            // 
            // _lChartType
            // 
            this._lChartType.AutoSize = true;
            this._lChartType.Location = new System.Drawing.Point(6, 25);
            this._lChartType.Name = "_lChartType";
            this._lChartType.Size = new System.Drawing.Size(65, 13);
            this._lChartType.TabIndex = 0;
            this._lChartType.Text = "Chart Type :";
            // 
            // _cbChartType
            // 
            this._cbChartType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbChartType.FormattingEnabled = true;
            this._cbChartType.Location = new System.Drawing.Point(20, 42);
            this._cbChartType.Name = "_cbChartType";
            this._cbChartType.Size = new System.Drawing.Size(111, 21);
            this._cbChartType.TabIndex = 1;
            // 
            // fpSpread1
            // 
            this.fpSpread1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread1.Location = new System.Drawing.Point(0, 0);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpSpread1_Sheet1});
            this.fpSpread1.Size = new System.Drawing.Size(477, 487);
            this.fpSpread1.TabIndex = 0;
            // 
            // fpSpread1_Sheet1
            // 
            this.fpSpread1_Sheet1.Reset();
            this.fpSpread1_Sheet1.SheetName = "Sheet1";
            // 
            // BasicCharts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BasicCharts";
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Label _lChartType;
        private ComboBox _cbChartType;
        private FpSpread fpSpread1;
        private SheetView fpSpread1_Sheet1;
    }
}
