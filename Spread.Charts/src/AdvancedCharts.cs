/*
 * Shows chart types from seven chart groups over data written into one spreadsheet sheet. Picking
 * a group clears the old data, writes that group's data set and records its extent in rowCount and
 * colCount, then lists the group's chart types. Picking a type removes any chart and adds one over
 * the recorded extent, so data must be loaded before a chart is built. Every later step reaches
 * the chart as Charts[0], which holds because only one chart is kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Chart;
using FarPoint.Win.Spread;
using Spread.Common.Features.Sample;
using FarPoint.Win.Spread.Data;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.Chart;
using System.Linq;
using System.Reflection;

namespace Spread.Charts
{
    public class AdvancedCharts : BaseSampleControl
    {
        /// <summary>
        /// Binds a list to Sheet1 without assigning cell types from the data; it is detached on
        /// each reset.
        /// </summary>
        private SpreadDataBindingAdapter _dataAdapter;
        /// <summary>
        /// Extent of the data last written, header row included; used both for the chart range and
        /// for clearing the sheet. Both start at 0.
        /// </summary>
        private int rowCount;
        private int colCount;

        /// <summary>
        /// Outer keys fill the group list and inner keys fill the type list, and each type maps to
        /// the series class passed to AddChart. Group names are also matched as literal strings in
        /// the data switch and the "Hierarchy" range check.
        /// </summary>
        Dictionary<string, Dictionary<string, Type>> _chartTypes = new Dictionary<string, Dictionary<string, Type>>
        {
            {"Radar", new Dictionary<string, Type >
                    {
                        {"Point",           typeof(RadarPointSeries) },
                        {"Line",            typeof(RadarLineSeries) },
                        {"Area",            typeof(RadarAreaSeries) }
                    }
            },
            {"Polar", new Dictionary<string, Type>
                    {
                        {"Point",           typeof(PolarPointSeries) },
                        {"Line",            typeof(PolarLineSeries) },
                        {"Area",            typeof(PolarAreaSeries) }
                    }
            },
            {"Frequency", new Dictionary<string, Type>
                    {
                        {"Histogram",       typeof(HistogramSeries) },
                        {"Pareto",          typeof(ParetoSeries) }
                    }
            },

            {"Funnel", new Dictionary<string, Type>
                    {
                        {"Funnel",          typeof(FunnelSeries) }
                    }
            },
            {"Box and Whisker", new Dictionary<string, Type>
                    {
                        {"Box and Whisker",          typeof(BoxWhiskerSeries) },
                        {"Clustered",   typeof(ClusteredBoxWhiskerSeries) }
                    }
            },
            {"Waterfall", new Dictionary<string, Type>
                    {
                        {"Waterfall",       typeof(WaterfallSeries) },
                    }
            },
            {"Hierarchy", new Dictionary<string, Type>
                    {
                        {"Sunburst",        typeof(SunburstSeries) },
                        {"TreeMap",         typeof(TreemapSeries) }
                    }
            }
        };

        public AdvancedCharts()
        {
            this.InitializeComponent();
            this.Name = "Advanced Chart Types";
            _dataAdapter = new SpreadDataBindingAdapter()
            {
                Spread = fpSpread1,
                SheetName = "Sheet1",
                DataAutoCellTypes = false
            };

            _cbChartGroup.DataSource = _chartTypes.Keys.ToList();
            _cbChartGroup.SelectedIndexChanged += _cbChartGroup_SelectedIndexChanged;
            _cbChartType.SelectedIndexChanged += _cbChartType_SelectedIndexChanged;
            // Acts on the chart already on the sheet instead of rebuilding it.
            _chbView.CheckedChanged += (s, e) =>
            {
                (fpSpread1_Sheet1.Charts[0] as ChartShape).ViewType =
                    _chbView.Checked ? ChartViewType.View3D : ChartViewType.View2D;
            };
            // Loads the first data set at start-up; SelectedItem may still be null then, which the
            // handler covers by defaulting to Radar.
            _cbChartGroup_SelectedIndexChanged(this, new EventArgs());
        }

        void _cbChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string groupName = _cbChartGroup.SelectedItem.ToString();
            string typeName = _cbChartType.SelectedItem.ToString();
            // Throws KeyNotFoundException if the selected type is not listed under the selected
            // group.
            Type ChartType = _chartTypes[groupName][typeName];
            // Clearing keeps exactly one chart, so Charts[0] below and in the checkbox handler is
            // always this one.
            fpSpread1_Sheet1.Charts.Clear();
            // Hierarchy data skips the header row. With 5 records rowCount is 6: other groups
            // chart rows 0 to 5, Hierarchy charts 5 rows starting at row 1.
            CellRange charRange = groupName == "Hierarchy" ?
                 new CellRange(1, 0, rowCount - 1, colCount) : new CellRange(0, 0, rowCount, colCount);

            ChartViewType viewType = _chbView.Checked ? ChartViewType.View3D : ChartViewType.View2D;
            fpSpread1_Sheet1.AddChart(charRange, ChartType, 600, 500, 100, 150, viewType, true);
            SetChartProperties(groupName, typeName);
        }

        private void SetChartProperties(string grpName, string typeName)
        {
            // Title text: type "Line" in group "Radar" gives "Line Radar", while "Funnel" in group
            // "Funnel" stays "Funnel".
            string chartType = grpName == typeName ? grpName : string.Join(" ", typeName, grpName);
            (fpSpread1_Sheet1.Charts[0] as ChartShape).Model.LabelAreas.Clear();
            (fpSpread1_Sheet1.Charts[0] as ChartShape).Model.LabelAreas.Add(new LabelArea()
            {
                Text = chartType,
                Location = new PointF(0.5f, 0.05f),
                AlignmentX = 0.5f,
                AlignmentY = 0.5f
            });

            Series s = (fpSpread1_Sheet1.Charts[0] as ChartShape).Model.PlotAreas[0].Series[0];
            // Matches the title, so "Waterfall" is reached only for the Waterfall type in the
            // Waterfall group.
            switch (chartType)
            {
                // Marks the last point as a total; with 8 values that is index 7.
                case "Waterfall":
                    (s as WaterfallSeries).SetTotal((s as WaterfallSeries).Values.Count - 1, true);
                    break;
            }
        }

        void _cbChartGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            string groupName = "Radar";
            if (_cbChartGroup.SelectedItem != null)
            {
                groupName = _cbChartGroup.SelectedItem.ToString();
            }
            switch (groupName)
            {
                case "Radar":
                    SetData(DataSource.GetMarketShareData(3));
                    break;
                case "Polar":
                    SetPolarData();
                    break;
                case "Frequency":
                    SetData(DataSource.GetStudentsScore());
                    break;
                case "Funnel":
                    SetData(DataSource.GetSalesStageData());
                    break;
                case "Waterfall":
                    SetData(DataSource.GetProfitData());
                    break;
                case "Box and Whisker":
                    SetData(DataSource.GetBoxWhiskerData());
                    break;
                case "Hierarchy":
                    SetData(DataSource.GetHierarchicalData());
                    break;
            }

            // At most one group matches its key, so this is that group's type names, or an empty
            // list for an unknown group.
            List<string> charts = _chartTypes.Where(x => x.Key == groupName)
                                             .SelectMany(x => x.Value.Keys.ToList()).ToList();
            _cbChartType.DataSource = charts;
        }

        /// <summary>
        /// Column 0 holds the labels and columns 1 to 13 hold angles 0 to 360 in steps of 30, with
        /// sine and cosine as two-decimal text; at 90 the rows read 1.00 and 0.00.
        /// </summary>
        private void SetPolarData()
        {
            ResetSheetData();
            fpSpread1_Sheet1.Cells[0, 0].Text = "Angles(°)";
            fpSpread1_Sheet1.Cells[1, 0].Text = "Sin(x)";
            fpSpread1_Sheet1.Cells[2, 0].Text = "Cos(x)";
            for (int i = 0; i <= 12; i++)
            {
                fpSpread1_Sheet1.Cells[0, i + 1].Value = 30 * i;
                fpSpread1_Sheet1.Cells[1, i + 1].Text = Math.Sin((30 * i) * Math.PI / 180).ToString("0.00");
                fpSpread1_Sheet1.Cells[2, i + 1].Text = Math.Cos((30 * i) * Math.PI / 180).ToString("0.00");
            }
            // Three rows and columns 0 to 13, so colCount is 14.
            rowCount = 3;
            colCount = 14;
        }

        /// <summary>
        /// Row 0 gets the names of every property after the first, starting at column 1; the
        /// records fill from row 1 starting at column 0, so the first property's column has no
        /// header. With 4 properties headers land in columns 1 to 3 and col ends at 4. An empty
        /// list throws at list[0].
        /// </summary>
        private void SetData(List<Object> list)
        {
            ResetSheetData();
            int row = 0, col = 1;
            foreach (PropertyInfo property in list[0].GetType().GetProperties().Skip(1))
            {
                fpSpread1_Sheet1.Cells[row, col].Value = property.Name;
                col++;
            }
            _dataAdapter.DataSource = list;
            // Maps list.Count rows starting at row 1 across col columns.
            _dataAdapter.MapperInfo = new MapperInfo(1, 0, list.Count, col);
            _dataAdapter.FillSpreadDataByDataSource();
            // Adds the header row to the record count.
            rowCount = list.Count + 1;
            colCount = col;
        }

        /// <summary>
        /// Clears one row and one column past the previous extent, so it must run before rowCount
        /// and colCount are overwritten; with both still 0 it clears a single cell.
        /// </summary>
        private void ResetSheetData()
        {
            _dataAdapter.DataSource = null;
            fpSpread1_Sheet1.ClearRange(0, 0, rowCount + 1, colCount + 1,
                        false, FarPoint.Win.Spread.ClipboardCopyOptions.All);
        }

        /// <summary>
        /// Disposes the designer container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._lChartGroup = new System.Windows.Forms.Label();
            this._cbChartGroup = new System.Windows.Forms.ComboBox();
            this._lChartType = new System.Windows.Forms.Label();
            this._cbChartType = new System.Windows.Forms.ComboBox();
            this._chbView = new System.Windows.Forms.CheckBox();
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
            this.pnlControls.Controls.Add(this._chbView);
            this.pnlControls.Controls.Add(this._cbChartType);
            this.pnlControls.Controls.Add(this._lChartType);
            this.pnlControls.Controls.Add(this._cbChartGroup);
            this.pnlControls.Controls.Add(this._lChartGroup);
            // 
            // _lChartGroup
            // 
            this._lChartGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lChartGroup.AutoSize = true;
            this._lChartGroup.Location = new System.Drawing.Point(6, 25);
            this._lChartGroup.Name = "_lChartGroup";
            this._lChartGroup.Size = new System.Drawing.Size(70, 13);
            this._lChartGroup.TabIndex = 0;
            this._lChartGroup.Text = "Chart Group :";
            // 
            // _cbChartGroup
            // 
            this._cbChartGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbChartGroup.FormattingEnabled = true;
            this._cbChartGroup.Location = new System.Drawing.Point(20, 42);
            this._cbChartGroup.Name = "_cbChartGroup";
            this._cbChartGroup.Size = new System.Drawing.Size(111, 21);
            this._cbChartGroup.TabIndex = 1;
            // 
            // _lChartType
            // 
            this._lChartType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lChartType.AutoSize = true;
            this._lChartType.Location = new System.Drawing.Point(6, 81);
            this._lChartType.Name = "_lChartType";
            this._lChartType.Size = new System.Drawing.Size(65, 13);
            this._lChartType.TabIndex = 2;
            this._lChartType.Text = "Chart Type :";
            // 
            // _cbChartType
            // 
            this._cbChartType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbChartType.FormattingEnabled = true;
            this._cbChartType.Location = new System.Drawing.Point(20, 97);
            this._cbChartType.Name = "_cbChartType";
            this._cbChartType.Size = new System.Drawing.Size(111, 21);
            this._cbChartType.TabIndex = 3;
            // 
            // _chbView
            // 
            this._chbView.AutoSize = true;
            this._chbView.Location = new System.Drawing.Point(9, 138);
            this._chbView.Name = "_chbView";
            this._chbView.Size = new System.Drawing.Size(66, 17);
            this._chbView.TabIndex = 4;
            this._chbView.Text = "3D View";
            this._chbView.UseVisualStyleBackColor = true;
            // 
            // fpSpread1
            // 
            this.fpSpread1.AccessibleDescription = "";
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
            this.fpSpread1_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpSpread1_Sheet1.RowHeader.Columns.Default.Width = 35F;
            this.fpSpread1_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // AdvancedCharts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AdvancedCharts";
            this.pnlMain.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Label _lChartGroup;
        private CheckBox _chbView;
        private ComboBox _cbChartType;
        private Label _lChartType;
        private ComboBox _cbChartGroup;
        private FpSpread fpSpread1;
        private SheetView fpSpread1_Sheet1;
    }
}
