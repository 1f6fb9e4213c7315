/*
 * Builds a spreadsheet report from four sheets: the user types yearly figures on the data sheet,
 * picks five headline metrics on the settings sheet, and reads a protected report that is driven
 * entirely by formulas. The constructor fills the sheets in a fixed order. The settings sheet
 * defines lstMetrics over the data sheet's metric names. Calculations defines lstYears,
 * SelectedYear and Years, and the report's validation, formulas and sparklines then read those
 * names and the Calculations cells. The chosen year in the report's K2 flows through SelectedYear
 * into Calculations, which looks figures up with MATCH and INDEX and feeds them back to the
 * report. Code uses zero-based row and column indexes, while formulas use one-based A1 addresses,
 * so index 4 in code is row 5 in a formula.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Chart;
using FarPoint.Win.Spread.Model;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet;
using Spread.Common.Features.Sample;
using Color = System.Drawing.Color;

namespace GrapeCity.AnnualFinancialReport
{
	public partial class AnnualFinancialReport : BaseSampleControl
	{
		/// <summary>
		/// Holds the four sheets in tab order Financial Report, Financial Data Input, Key Metric
		/// Settings, Calculations; the Init methods reach each sheet through its field, never by
		/// tab position.
		/// </summary>
		private FpSpread fpSpread;
		private SheetView _svFinancialReport;
		private SheetView _svFinancialDataInput;
		private SheetView _svKeyMetricSettings;
		private SheetView _svCalculations;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem _miConditionalFormats;
		private ToolStripMenuItem _miNameManager;
		private FormulaTextBox formulaTextBox1;
		private NameBox nameBox;

		public AnnualFinancialReport()
		{
			InitializeComponent();
			SetupComponents();
			InitFinancialDataInput( _svFinancialDataInput );
			InitKeyMetricsSettings( _svKeyMetricSettings );
			InitCalculations( _svCalculations );
			// The report comes last because its K2 validation and header formulas use lstYears,
			// SelectedYear and Years, which InitCalculations adds, and its formulas and sparklines
			// point at Calculations cells filled just before.
			InitFinancialReport( _svFinancialReport );
		}

		private void SetupComponents()
		{
			// The stream only feeds the input-map load, so the using block disposes it straight
			// afterwards.
			using( var s = new MemoryStream( Properties.Resources.ExcelCompatibility ) )
				fpSpread.LoadXmlInputMapFile( s );
			// Both helpers follow fpSpread's active cell, so they must be attached after the
			// spread exists, which InitializeComponent guarantees.
			nameBox.Attach( fpSpread );
			formulaTextBox1.Attach( fpSpread );
			// ParentForm is read when the item is clicked, not when the handler is attached, so
			// the dialogs get whatever form hosts the control at that moment.
			_miConditionalFormats.Click += ( s, e ) => ConditionalFormattingUtils.ShowConditionalFormattingManagerForm( ParentForm, fpSpread );
			_miNameManager.Click += ( s, e ) => fpSpread.ShowListCustomNameForm( ParentForm );
		}

		/// <summary>
		/// Lays out the editable data sheet: titles in B2:B3, a header row at index 4 (sheet row 5)
		/// holding the years, and up to 25 metric rows at indexes 5..29 (B6:I30). The lstMetrics,
		/// lstYears and INDEX formulas on other sheets depend on this layout.
		/// </summary>
		private void InitFinancialDataInput( SheetView dataInput )
		{
			dataInput.HorizontalGridLine = new GridLine( GridLineType.None );
			dataInput.VerticalGridLine = new GridLine( GridLineType.None );

			// Columns A and J are thin margins. B holds the metric names, and the seven columns at
			// indexes 2..8 (C:I) hold one year each.
			dataInput.SetColumnWidth( 0, 15 );
			dataInput.SetColumnWidth( 1, 150 );
			dataInput.SetMultipleColumnWidths( 2, 7, 121 );
			dataInput.SetColumnWidth( 9, 15 );

			dataInput.SetRowHeight( 0, 11 );
			dataInput.SetRowHeight( 1, 51 );
			dataInput.SetRowHeight( 2, 24 );
			dataInput.SetMultipleRowHeights( 3, 2, 34 );
			// Sets 25 rows starting at index 5, which is exactly the 25-metric capacity that
			// B6:B30 in the formulas allows for.
			dataInput.SetMultipleRowHeights( 5, 25, 26 );

			dataInput.Cells[ 1, 1 ].Value = "INPUT YOUR FINANCIAL DATA";
			dataInput.Cells[ 1, 1 ].ForeColor = Color.FromArgb( 255, 38, 94, 53 );
			dataInput.Cells[ 1, 1 ].Font = new Font( "Trebuchet MS", 24f );

			dataInput.Cells[ 2, 1 ].Value = "YOU CAN DEFINE UP TO 25 KEY METRICS FOR 7 YEARS";
			dataInput.Cells[ 2, 1 ].ForeColor = Color.FromArgb( 255, 89, 89, 89 );
			dataInput.Cells[ 2, 1 ].Font = new Font( "Ariel", 14f );

			// The array starts at B5. Its first row becomes the header (years in C5:I5), and the
			// 14 sample metrics fill B6:I19, leaving rows 20..30 free for more metrics.
			dataInput.SetArray( 4, 1, new object[,] {
				{"METRIC NAME", 2010, 2011, 2012, 2013, 2014, 2015, 2016},
				{"REVENUES", 125000, 134137.45, 142728.38, 150687.46, 165044.56, 180026.63, 180583.88},
				{"OPERATING EXPENSES", 65000, 70962.31, 75924.86, 78901.27, 81674.37, 80883.33, 94419.45},
				{"OPERATING PROFIT", 60000.0, 64207.3, 68857.69, 75643.25, 76755.26, 77317.83, 73425.99},
				{"DEPRECIATION", 4500.0, 4517.77, 4656.92, 4974.21, 5024.11, 5068.42, 5546.88},
				{"INTEREST", 2500.0, 2745.82, 2893.11, 3136.12, 3148.53, 3338.3, 3789.47},
				{"NET PROFIT", 54000.0, 54761.08, 55860.81, 59747.95, 61483.59, 66272.1, 67474.85},
				{"TAX", 22000.0, 23920.54, 25576.74, 27498.86, 28335.67, 29424.53, 31408.25},
				{"PROFIT AFTER TAX", 32000.0, 34943.49, 38418.53, 39895.05, 40607.73, 42438.2, 50247.68},
				{"METRIC 1", 12.8, 12.81, 13.78, 14.29, 15.57, 16.78, 19.96},
				{"METRIC 2", 18.2, 18.59, 19.22, 20.17, 20.48, 21.84, 26.01},
				{"METRIC 3", 19.1, 20.55, 21.87, 23.19, 24.67, 26.39, 31.08},
				{"METRIC 4", 12.1, 12.21, 12.59, 13.7, 13.76, 14.59, 14.92},
				{"METRIC 5", 0.75, 0.79, 0.85, 0.89, 0.91, 1.0, 1.03},
				{"METRIC 6", 0.23, 0.25, 0.27, 0.28, 0.29, 0.3, 0.34}
			} );
			dataInput.Cells[ 4, 1, 4, 8 ].ForeColor = Color.White;
			dataInput.Cells[ 4, 1, 4, 8 ].BackColor = Color.FromArgb( 255, 38, 94, 53 );
			dataInput.Cells[ 4, 1, 4, 8 ].Font = new Font( "Ariel", 11f );

			// Freezing five rows keeps the title rows and the year header visible while the metric
			// rows scroll.
			dataInput.FrozenRowCount = 5;
			dataInput.Rows[ 4 ].Border = new ComplexBorder( ComplexBorderSide.Empty, ComplexBorderSide.Empty, ComplexBorderSide.Empty, new ComplexBorderSide( ComplexBorderSideStyle.NormalThin, Color.Black ) );

			// ROW() is one-based, so the first data row (index 5, sheet row 6) is even and shaded,
			// and the shading alternates from there.
			var r2 = new FormulaConditionalFormattingRule( "MOD(ROW(),2)=0" )
			{
				BackColor = Color.FromArgb( 255, 242, 242, 242 ),
				Border = new ComplexBorder( ComplexBorderSide.Empty, new ComplexBorderSide( Color.FromArgb( 255, 217, 217, 217 ) ), ComplexBorderSide.Empty, new ComplexBorderSide( Color.FromArgb( 255, 217, 217, 217 ) ) )
			};

			// CellRange takes a start row and column plus counts, so (5,1,25,8) covers 25 rows by
			// 8 columns, which is B6:I30. The Cells indexer on the following lines takes end
			// indexes instead.
			dataInput.SetConditionalFormatting( new[] { new CellRange( 5, 1, 25, 8 ) }, new IConditionalFormattingRule[] { r2 } );

			dataInput.Cells[ 5, 2, 29, 8 ].CellType = new CurrencyCellType() { ShowSeparator = true };

			// Locking everything by default and then unlocking B6:I30 leaves only metric names and
			// figures editable once Protect is on; the year header stays fixed.
			dataInput.DefaultStyle.Locked = true;
			dataInput.Cells[ 5, 1, 29, 8 ].Locked = false;
			dataInput.Protect = true;
		}

		/// <summary>
		/// Builds the picker where the user chooses five metric names in C5:C9. Calculations reads
		/// each choice by row to drive the report's key-metric cards.
		/// </summary>
		private void InitKeyMetricsSettings( SheetView keyMetricSettings )
		{
			keyMetricSettings.HorizontalGridLine = new GridLine( GridLineType.None );
			keyMetricSettings.VerticalGridLine = new GridLine( GridLineType.None );

			keyMetricSettings.SetColumnWidth( -1, 64 ); // row header
			keyMetricSettings.SetColumnWidth( 0, 15 );
			keyMetricSettings.SetColumnWidth( 1, 30 );
			keyMetricSettings.SetColumnWidth( 2, 168 );
			keyMetricSettings.SetColumnWidth( 3, 28 );
			keyMetricSettings.SetMultipleColumnWidths( 4, 2, 127 );
			keyMetricSettings.SetRowHeight( -1, 26 );
			keyMetricSettings.SetRowHeight( 0, 11 );
			keyMetricSettings.SetRowHeight( 1, 51 );
			keyMetricSettings.SetRowHeight( 2, 34 );
			keyMetricSettings.SetRowHeight( 3, 31 );

			keyMetricSettings.Cells[ 1, 1 ].Value = @"DEFINE KEY METRICS HERE";
			keyMetricSettings.Cells[ 1, 1 ].ForeColor = Color.FromArgb( 255, 38, 94, 53 );
			keyMetricSettings.Cells[ 1, 1 ].Font = new Font( "Trebuchet MS", 24f );

			keyMetricSettings.Cells[ 2, 1 ].Value = @"SELECT UP TO 5 KEY METRICS TO SHOW AT THE TOP OF THE REPORT";
			keyMetricSettings.Cells[ 2, 1 ].ForeColor = Color.FromArgb( 255, 89, 89, 89 );
			keyMetricSettings.Cells[ 2, 1 ].Font = new Font( "Ariel", 14f );

			// Writes the ranks 1..5 into B5:B9 and the default choices into C5:C9.
			keyMetricSettings.SetArray( 4, 1, new object[,] { { 1, "REVENUES" }, { 2, "NET PROFIT" }, { 3, "INTEREST" }, { 4, "DEPRECIATION" }, { 5, "OPERATING PROFIT" } } );

			keyMetricSettings.Cells[ 4, 1, 8, 1 ].Font = new Font( "Trebuchet MS", 11f );
			keyMetricSettings.Cells[ 4, 2, 8, 2 ].Font = new Font( "Trebuchet MS", 10f );
			// The OFFSET is as tall as the count of non-blank names. With the 14 sample names
			// COUNTA gives 14, so lstMetrics is B6:B19, and newly typed names join the list.
			keyMetricSettings.AddCustomName( "lstMetrics", "OFFSET('Financial Data Input'!$B$6:$B$30,0,0,COUNTA('Financial Data Input'!$B$6:$B$30),1)", 0, 0 );
			// Limits C5:C9 to names in lstMetrics. The Stop style rejects any other entry and
			// shows the message below.
			var v = keyMetricSettings.Validations.Add( new RangeReference( 4, 2, 8, 2 ), DataValidationType.List,
				DataValidationErrorStyle.Stop, DataValidationOperator.Between, "=lstMetrics", null );
			v.ErrorMessage =
				"A metric from your financial data needs to be entered for Key Metrics to work correctly. Click Cancel and enter a different metric or add the metric to the Financial Data Input sheet. ";
			v.ErrorTitle = "Whoops!";

			var r1 = new FormulaConditionalFormattingRule( "MOD(ROW(),2)=0" )
			{
				BackColor = Color.FromArgb( 255, 242, 242, 242 ),
				Border = new ComplexBorder(
					new ComplexBorderSide( ComplexBorderSideStyle.NormalThick, Color.FromArgb( 255, 166, 166, 166 ) ),
					new ComplexBorderSide( Color.FromArgb( 255, 217, 217, 217 ) ),
					ComplexBorderSide.Empty,
					new ComplexBorderSide( Color.FromArgb( 255, 217, 217, 217 ) ) )
			};

			var r2 = new FormulaConditionalFormattingRule( "MOD(ROW(),2)=0" )
			{
				BackColor = Color.FromArgb( 255, 242, 242, 242 ),
				Border = new ComplexBorder(
					ComplexBorderSide.Empty,
					new ComplexBorderSide( Color.FromArgb( 255, 217, 217, 217 ) ),
					new ComplexBorderSide( ComplexBorderSideStyle.NormalThick, Color.FromArgb( 255, 166, 166, 166 ) ),
					new ComplexBorderSide( Color.FromArgb( 255, 217, 217, 217 ) ) )
			};

			// CellRange counts are (rows, columns), so r1 covers B5:B9 and r2 covers C5:C9. r1
			// adds the thick left edge and r2 the thick right edge on shaded rows, so the outline
			// below stays unbroken.
			keyMetricSettings.SetConditionalFormatting( new[] { new CellRange( 4, 1, 5, 1 ) }, new IConditionalFormattingRule[] { r1 } );
			keyMetricSettings.SetConditionalFormatting( new[] { new CellRange( 4, 2, 5, 1 ) }, new IConditionalFormattingRule[] { r2 } );

			keyMetricSettings.SetOutlineBorder( new CellRange( 4, 1, 5, 2 ),
				new ComplexBorder(
					new ComplexBorderSide( ComplexBorderSideStyle.NormalThick, Color.FromArgb( 255, 166, 166, 166 ) )
				) );

			keyMetricSettings.Cells[ 4, 4, 8, 4 ].Font = new Font( "Ariel", 11f );
			keyMetricSettings.Cells[ 4, 4, 8, 4 ].ForeColor = Color.FromArgb( 255, 128, 128, 128 );
			// Each row checks its own C cell. The expanding $C$5:C5 range flags only later
			// repeats: if C5 and C7 both hold REVENUES, E7 shows the duplicate note and E5 stays
			// empty.
			keyMetricSettings.Cells[ 4, 4, 8, 4 ].Formula = "IF(ISBLANK(C5),\"← Please select a value from drop-down\",IF(COUNTIF($C$5:C5,C5)>1,\"You have selected \"&C5&\" more than once.\",\"\"))";

			keyMetricSettings.DefaultStyle.Locked = true;
			// Unlocks indexes 4..8 in columns 2..8 so the picks can change under protection; C5
			// starts active so the drop-down is the first thing selected.
			keyMetricSettings.Cells[ 4, 2, 8, 8 ].Locked = false;
			keyMetricSettings.Protect = true;
			keyMetricSettings.SetActiveCell( 4, 2 );
		}

		/// <summary>
		/// Fills the helper sheet that turns the report year into column positions and lookups. Row
		/// 3 holds the selected and previous years, rows 6 and 7 hold a five-year window, rows
		/// 8..12 hold the key-metric data, and rows 15..39 hold all metrics.
		/// </summary>
		private void InitCalculations( SheetView calculations )
		{
			calculations.SetColumnWidth( -1, 64 ); // row header
			calculations.SetColumnWidth( 1, 230 );

			calculations.SetRowHeight( 0, 46 );
			calculations.SetMultipleRowHeights( 2, 10, 26 );
			calculations.SetRowHeight( 12, 21 );
			calculations.SetMultipleRowHeights( 13, 26, 26 );

			calculations.DefaultStyle.Font = new Font( "Trebuchet MS", 10f );
			calculations.DefaultStyle.ForeColor = Color.FromArgb( 255, 89, 89, 89 );
			calculations.DefaultStyle.VerticalAlignment = CellVerticalAlignment.Center;

			calculations.Cells[ 0, 0 ].Value = "This worksheet is used for the Financial Report calculations and should remain hidden.";
			calculations.Cells[ 0, 0 ].ForeColor = Color.FromArgb( 255, 57, 140, 80 );
			calculations.Cells[ 0, 0 ].Font = new Font( "Ariel", 11f );

			calculations.Cells[ 1, 3 ].Value = "Position";
			// The OFFSET skips the METRIC NAME label in B5. COUNTA over B5:I5 gives 8, so the
			// width is 7 and lstYears is C5:I5 (2010..2016).
			calculations.AddCustomName( "lstYears", "OFFSET('Financial Data Input'!$B$5:$I$5,0,1,1,COUNTA('Financial Data Input'!$B$5:$I$5)-1)", 0, 0 );
			// SelectedYear points at the report's K2, the only cell left unlocked on the report.
			calculations.AddCustomName( "SelectedYear", "'Financial Report'!$K$2", 0, 0 );
			calculations.Cells[ 2, 1 ].Value = "This year";
			calculations.Cells[ 2, 2 ].Formula = "SelectedYear";
			// MATCH gives the year's place in lstYears, and the +1 turns it into a column number
			// inside B6:I30. For 2016 the place is 7, so D3 is 8, which is column I.
			calculations.Cells[ 2, 3 ].Formula = "MATCH(C3,lstYears,0)+1";
			calculations.Cells[ 3, 1 ].Value = "Previous Year";
			calculations.Cells[ 3, 2 ].Formula = "C3-1";
			calculations.Cells[ 3, 3 ].Formula = "MATCH(C4,lstYears,0)+1";

			calculations.Cells[ 5, 1 ].Value = "Position";
			// The same MATCH per column turns each year in row 7 into its column in B6:I30; with
			// 2016 selected C6:G6 become 4, 5, 6, 7, 8.
			calculations.Cells[ 5, 2, 5, 6 ].Formula = "MATCH(C7,lstYears,0)+1";
			// COUNT skips the #N/A of years before 2010. For 2011, G7 and F7 match but E7..C7
			// (2009..2007) do not, so Years is 2 and the report's trend header reads 2 YEAR TREND.
			calculations.Cells[ 5, 8 ].Formula = "COUNT(C6:G6)";
			calculations.AddCustomName( "Years", "Calculations!$I$6", 0, 0 );

			calculations.SetOutlineBorder( new CellRange( 5, 1, 1, 6 ),
				new ComplexBorder(
					ComplexBorderSide.Empty,
					ComplexBorderSide.Empty,
					ComplexBorderSide.Empty,
					new ComplexBorderSide( ComplexBorderSideStyle.NormalThick, Color.FromArgb( 255, 166, 166, 166 ) )
				) );

			calculations.Cells[ 6, 1 ].Value = "Key Metrics";
			// Each cell takes its right neighbour minus one, and G7 takes the selected year, so
			// 2016 gives the window 2012..2016 across C7:G7.
			calculations.Cells[ 6, 2, 6, 5 ].Formula = "D7-1";
			calculations.Cells[ 6, 6 ].Formula = "C3";

			calculations.Cells[ 6, 1, 6, 6 ].Font = new Font( "Trebuchet MS", 14f );
			calculations.SetOutlineBorder( new CellRange( 6, 1, 1, 6 ),
				new ComplexBorder(
					ComplexBorderSide.Empty,
					ComplexBorderSide.Empty,
					ComplexBorderSide.Empty,
					new ComplexBorderSide( ComplexBorderSideStyle.NormalThick, Color.FromArgb( 255, 166, 166, 166 ) )
				) );

			// CHART DATA

			calculations.Cells[ 7, 0, 11, 0 ].Formula = "MATCH(B8,'Financial Data Input'!$B$6:$B$30,0)";
			// B8:B12 copy the five picks (blank stays ""), and column A turns each pick into its
			// row number within B6:B30, so REVENUES gives 1.
			calculations.Cells[ 7, 1, 11, 1 ].Formula = "IF('Key Metric Settings'!C5=\"\",\"\",'Key Metric Settings'!C5)";
			// INDEX crosses the metric row in $A with the year column in row 6. For REVENUES in
			// 2016 this gives INDEX(B6:I30,1,8), which is I6 = 180583.88. NA() rather than ""
			// keeps a missing value out of the sparklines.
			calculations.Cells[ 7, 2, 11, 6 ].Formula = "IFERROR(INDEX('Financial Data Input'!$B$6:$I$30,$A8,C$6),NA())";
			// Compares the selected year with the previous one: 180583.88/180026.63-1 is about
			// 0.0031. A blank or #N/A input turns into "" through IFERROR.
			calculations.Cells[ 7, 7, 11, 7 ].Formula = "IFERROR(G8/F8-1,\"\")";
			calculations.Cells[ 7, 7, 11, 7 ].CellType = new PercentCellType() { DecimalPlaces = 0 };

			// ALL METRICS DATA

			calculations.SetOutlineBorder( new CellRange( 12, 1, 1, 6 ),
				new ComplexBorder(
					ComplexBorderSide.Empty,
					ComplexBorderSide.Empty,
					ComplexBorderSide.Empty,
					new ComplexBorderSide( ComplexBorderSideStyle.NormalThick, Color.FromArgb( 255, 166, 166, 166 ) )
				) );

			calculations.Cells[ 13, 1 ].Value = "All Metrics (works up to 25 metrics)";
			calculations.Cells[ 13, 1 ].Font = new Font( "Trebuchet MS", 14f );

			calculations.SetOutlineBorder( new CellRange( 13, 1, 1, 6 ),
				new ComplexBorder(
					ComplexBorderSide.Empty,
					ComplexBorderSide.Empty,
					ComplexBorderSide.Empty,
					new ComplexBorderSide( ComplexBorderSideStyle.NormalThick, Color.FromArgb( 255, 166, 166, 166 ) )
				) );

			// ROWS over an expanding range numbers the rows 1 to 25, which gives each row the
			// metric row number that INDEX needs.
			calculations.Cells[ 14, 0, 38, 0 ].Formula = "ROWS($B$15:B15)"; // Position
			// A blank name cell equals 0 here, so unused data rows become "" instead of showing 0.
			calculations.Cells[ 14, 1, 38, 1 ].Formula = "IF('Financial Data Input'!B6=0,\"\",'Financial Data Input'!B6)"; // Metric
			// Rows without a name return #N/A instead of a lookup, so their sparklines plot
			// nothing.
			calculations.Cells[ 14, 2, 38, 6 ].Formula = "IF($B15=\"\",NA(),IFERROR(INDEX('Financial Data Input'!$B$6:$I$30,$A15,C$6),NA()))"; // Data
		}

		/// <summary>
		/// Builds the protected report: a year selector in K2, five key-metric cards in rows 7..11,
		/// and a 25-row table of all metrics from row 15. Every figure comes from Calculations
		/// formulas.
		/// </summary>
		private void InitFinancialReport( SheetView report )
		{
			report.HorizontalGridLine = new GridLine( GridLineType.None );
			report.VerticalGridLine = new GridLine( GridLineType.None );

			report.SetColumnWidth( -1, 64 ); // row header
			report.SetColumnWidth( 0, 14 );
			// The four card columns B, D, F, H get a 19-wide spacer after each one.
			for( int i = 1; i < 9; i += 2 )
			{
				report.SetColumnWidth( i, 185 );
				report.SetColumnWidth( i + 1, 19 );
			}

			// Columns J and L are narrower. J spans J:L for the fifth card, and 86+13+86 gives the
			// same 185 width as the other cards.
			for( int i = 9; i < 13; i += 2 )
			{
				report.SetColumnWidth( i, 86 );
				report.SetColumnWidth( i + 1, 13 );
			}
			report.SetColumnWidth( 13, 125 );

			report.SetRowHeight( -1, 25 ); // column header
			report.SetRowHeight( 0, 11 );
			report.SetRowHeight( 1, 51 );
			report.SetRowHeight( 2, 85 );
			report.SetRowHeight( 3, 9 );
			report.SetRowHeight( 4, 32 );
			report.SetRowHeight( 5, 25 );
			report.SetRowHeight( 6, 30 );
			report.SetRowHeight( 7, 56 );
			report.SetRowHeight( 12, 32 );

			report.Cells[ 1, 1 ].Font = new Font( "Trebuchet MS", 24f );
			report.Cells[ 1, 1 ].ForeColor = Color.FromArgb( 255, 38, 94, 53 );
			report.Cells[ 1, 1 ].Value = @"ANNUAL FINANCIAL REPORT";

			var mediumBorder = new ComplexBorderSide( ComplexBorderSideStyle.NormalMedium, Color.FromArgb( 255, 166, 166, 166 ) );
			report.Cells[ 1, 10 ].Border = new ComplexBorder( ComplexBorderSide.Empty, mediumBorder, ComplexBorderSide.Empty, mediumBorder );
			// K2 spans K:L and starts at 2016. SelectedYear reads it, so changing it recalculates
			// every figure on the report.
			report.Cells[ 1, 10 ].ColumnSpan = 2;
			report.Cells[ 1, 10 ].Font = new Font( "Trebuchet MS", 20f );
			report.Cells[ 1, 10 ].HorizontalAlignment = CellHorizontalAlignment.Center;
			report.Cells[ 1, 10 ].Value = 2016;

			report.Cells[ 1, 13 ].BackColor = Color.FromArgb( 255, 38, 94, 53 );
			var lightGreen = new ComplexBorderSide( Color.FromArgb( 255, 57, 140, 80 ) );
			report.Cells[ 1, 13 ].Border = new ComplexBorder( lightGreen );
			report.Cells[ 1, 13 ].Font = new Font( "Ariel", 10f, FontStyle.Bold );
			report.Cells[ 1, 13 ].ForeColor = Color.White;
			report.Cells[ 1, 13 ].HorizontalAlignment = CellHorizontalAlignment.Center;
			report.Cells[ 1, 13 ].VerticalAlignment = CellVerticalAlignment.Center;
			report.Cells[ 1, 13 ].Value = "Select  report year in Cell K2";
			report.Cells[ 2, 13 ].BackColor = Color.FromArgb( 255, 38, 94, 53 );
			report.Cells[ 2, 13 ].Border = new ComplexBorder( lightGreen );
			report.Cells[ 2, 13 ].Font = new Font( "Ariel", 10f, FontStyle.Bold );
			report.Cells[ 2, 13 ].ForeColor = Color.White;
			report.Cells[ 2, 13 ].HorizontalAlignment = CellHorizontalAlignment.Center;
			report.Cells[ 2, 13 ].VerticalAlignment = CellVerticalAlignment.Center;
			report.Cells[ 2, 13 ].Value = "To edit data, select the Financial Data Input sheet";
			report.Cells[ 1, 13, 2, 13 ].CellType = new TextCellType() { WordWrap = true };

			// Only years in lstYears are accepted, so MATCH in Calculations always finds the
			// selected year.
			var v = report.Validations.Add( new RangeReference( 1, 10, 1, 10 ), DataValidationType.List,
				DataValidationErrorStyle.Stop, DataValidationOperator.Between, "=lstYears", null );
			v.ErrorMessage =
				@"A year included in your financial data needs to be entered for this report to work correctly. Click Cancel and enter a different year or add information for the year on the Financial Data Input sheet.";
			v.ErrorTitle = "Whoops!";
			v.ShowError = true;

			report.Cells[ 2, 1 ].ForeColor = Color.FromArgb( 255, 89, 89, 89 );
			report.Cells[ 2, 1 ].Font = new Font( "Ariel", 18f );
			report.Cells[ 2, 1 ].Value = @"YOUR COMPANY NAME";

			report.SetOutlineBorder( new CellRange( 3, 1, 1, 11 ), new ComplexBorder( ComplexBorderSide.Empty, ComplexBorderSide.Empty, ComplexBorderSide.Empty, mediumBorder ) );

			report.Cells[ 4, 1 ].ForeColor = Color.FromArgb( 255, 89, 89, 89 );
			report.Cells[ 4, 1 ].Font = new Font( "Trebuchet MS", 14f );
			report.Cells[ 4, 1 ].Value = @"KEY METRICS";

			report.SetOutlineBorder( new CellRange( 4, 1, 1, 11 ), new ComplexBorder( ComplexBorderSide.Empty, ComplexBorderSide.Empty, ComplexBorderSide.Empty, mediumBorder ) );

			var currencyCellType = new CurrencyCellType{ DecimalPlaces = 0, ShowSeparator = true };
			var percentCellType = new PercentCellType{ DecimalPlaces = 0 };

			var thickGreen = new ComplexBorderSide( ComplexBorderSideStyle.NormalMedium, Color.FromArgb( 255, 38, 94, 53 ) );
			var defaultGray = new ComplexBorderSide( ComplexBorderSideStyle.NormalThin, Color.FromArgb( 255, 89, 89, 89 ) );

			// Builds five cards at columns 1, 3, 5, 7, 9. Card k = (i-1)/2 reads Calculations row
			// 8+k, so i=1 uses row 8 and i=9 uses row 12.
			for( int i = 1; i < 10; i += 2 )
			{
				report.Cells[ 6, i ].BackColor = Color.FromArgb( 255, 38, 94, 53 );
				report.Cells[ 6, i ].Border = new ComplexBorder( thickGreen );
				report.Cells[ 6, i ].Font = new Font( "Ariel", 9f, FontStyle.Bold );
				report.Cells[ 6, i ].ForeColor = Color.White;
				report.Cells[ 6, i ].Formula = String.Format( "Calculations!B{0}", 8 + ( i - 1 ) / 2 );
				report.Cells[ 6, i ].HorizontalAlignment = CellHorizontalAlignment.Center;

				report.Cells[ 7, i ].Border = new ComplexBorder( thickGreen, ComplexBorderSide.Empty, thickGreen, defaultGray );
				report.Cells[ 7, i ].CellType = currencyCellType;
				report.Cells[ 7, i ].Font = new Font( "Ariel", 20f );
				report.Cells[ 7, i ].ForeColor = Color.FromArgb( 255, 89, 89, 89 );
				// Shows the selected-year value from column G; an #N/A from a missing year shows
				// as empty instead.
				report.Cells[ 7, i ].Formula = String.Format( "IFERROR(Calculations!G{0},\"\")", 8 + ( i - 1 ) / 2 );
				report.Cells[ 7, i ].HorizontalAlignment = CellHorizontalAlignment.Center;

				report.Cells[ 8, i ].Border = new ComplexBorder( thickGreen, ComplexBorderSide.Empty, thickGreen, ComplexBorderSide.Empty );
				report.Cells[ 8, i ].CellType = percentCellType;
				report.Cells[ 8, i ].Font = new Font( "Ariel", 12f );
				report.Cells[ 8, i ].ForeColor = Color.FromArgb( 255, 89, 89, 89 );
				// Column H of Calculations holds the year-on-year change, shown as a whole
				// percent.
				report.Cells[ 8, i ].Formula = String.Format( "Calculations!H{0}", 8 + ( i - 1 ) / 2 );
				report.Cells[ 8, i ].HorizontalAlignment = CellHorizontalAlignment.Left;
				report.Cells[ 8, i ].TextIndent = 28;

				report.Cells[ 9, i ].Border = new ComplexBorder( thickGreen, ComplexBorderSide.Empty, thickGreen, ComplexBorderSide.Empty );
				// The fifth card spans three columns, so its bottom edge is drawn as an outline
				// over all three columns instead of one cell border.
				if( i < 9 )
					report.Cells[ 10, i ].Border = new ComplexBorder( thickGreen, ComplexBorderSide.Empty, thickGreen, thickGreen );
				else report.SetOutlineBorder( new CellRange( 10, i, 1, 3 ), new ComplexBorder( thickGreen, ComplexBorderSide.Empty, thickGreen, thickGreen ) );
			}

			// The thresholds are fractions, not percents: 0.005 is half a percent. The sample
			// revenue change of about 0.0031 lies between the two thresholds.
			var iconSetStyleRule = new IconSetConditionalFormattingRule( ConditionalFormattingIconSetStyle.ThreeArrowsColored )
			{
				IconRuleSet =
				{
					[ 0 ] = new ConditionalFormattingIconValue( 0.005, ConditionalFormattingValueType.Number, false, new ConditionalFormattingIconSetIndex( ConditionalFormattingIconSetStyle.ThreeArrowsColored, 2 ) ),
					[ 1 ] = new ConditionalFormattingIconValue( -0.005, ConditionalFormattingValueType.Number, true, new ConditionalFormattingIconSetIndex( ConditionalFormattingIconSetStyle.ThreeArrowsColored, 1 ) ),
					[ 2 ] = new ConditionalFormattingIconValue( 0.0, ConditionalFormattingValueType.Number, true, new ConditionalFormattingIconSetIndex( ConditionalFormattingIconSetStyle.ThreeArrowsColored, 0 ) ),
				}
			};

			var crs = new List<CellRange>();
			for( int i = 1; i < 10; i += 2 )
				crs.Add( new CellRange( 8, i, 1, 1 ) );
			// Besides the card percentages, the arrows also apply to the % CHANGE column of the
			// table, H16:H40.
			for( int i = 15; i < 40; i++ )
				crs.Add( new CellRange( i, 7, 1, 1 ) );
			report.SetConditionalFormatting( crs.ToArray(), new IConditionalFormattingRule[] { iconSetStyleRule } );

			var excelSparklineSetting = new ExcelSparklineSetting
			{
				ShowMarkers = true,
				MarkersColor = Color.FromArgb( 255, 38, 94, 53 ),
				SeriesColor = Color.FromArgb( 255, 166, 166, 166 )
			};
			// Each source is one Calculations row across C:G, the five-year window. The list lines
			// up by position with the row-10 card cells collected next.
			var crsf = new List<SheetCellRange>();
			for( int i = 7; i < 12; i++ )
				crsf.Add( new SheetCellRange( "Calculations", i, 2, 1, 5 ) );
			crs = new List<CellRange>();
			for( int i = 1; i < 10; i += 2 )
				crs.Add( new CellRange( 9, i, 1, 1 ) );

			report.AddSparkline( crsf.ToArray(), crs.ToArray(), SparklineType.Line, excelSparklineSetting );

			// Spanning the fifth card's rows over J:L gives it the same visible width as the
			// others.
			report.Cells[ 6, 9 ].ColumnSpan = 3;
			report.Cells[ 7, 9 ].ColumnSpan = 3;
			report.Cells[ 8, 9 ].ColumnSpan = 3;
			report.Cells[ 9, 9 ].ColumnSpan = 3;

			report.SetOutlineBorder( new CellRange( 11, 1, 1, 11 ), new ComplexBorder( ComplexBorderSide.Empty, ComplexBorderSide.Empty, ComplexBorderSide.Empty, mediumBorder ) );

			report.Cells[ 12, 1 ].Value = "ALL METRICS";
			report.Cells[ 12, 1 ].Font = new Font( "Trebuchet MS", 14f );
			report.Cells[ 12, 1 ].ForeColor = Color.FromArgb( 255, 89, 89, 89 );

			report.SetOutlineBorder( new CellRange( 12, 1, 1, 11 ), new ComplexBorder( ComplexBorderSide.Empty, ComplexBorderSide.Empty, ComplexBorderSide.Empty, mediumBorder ) );

			report.Cells[ 14, 1, 14, 11 ].BackColor = Color.FromArgb( 255, 38, 94, 53 );
			report.Cells[ 14, 1, 14, 11 ].Border = new ComplexBorder( thickGreen );
			report.Cells[ 14, 1, 14, 11 ].Font = new Font( "Ariel", 11f, FontStyle.Bold );
			report.Cells[ 14, 1, 14, 11 ].ForeColor = Color.White;
			report.Cells[ 14, 1, 14, 11 ].TextIndent = 8;

			report.Cells[ 14, 1 ].Value = "METRIC";
			// The headers follow K2 through SelectedYear, so 2016 gives REPORT YEAR (2016) and
			// PREVIOUS YEAR (2015).
			report.Cells[ 14, 3 ].Formula = "\"REPORT YEAR (\"&SelectedYear&\")\"";
			report.Cells[ 14, 5 ].Formula = "\"PREVIOUS YEAR (\"&SelectedYear-1&\")\"";
			report.Cells[ 14, 7 ].HorizontalAlignment = CellHorizontalAlignment.Center;
			report.Cells[ 14, 7 ].Value = "% CHANGE";
			// Every trend cell from the header down spans I:L so the sparklines get the wide area.
			for( int i = 14; i < 40; i++ )
				report.Cells[ i, 8, i, 8 ].ColumnSpan = 4;
			report.Cells[ 14, 8 ].Formula = "CONCATENATE(Years,\" YEAR TREND\")";

			var rAlternating = new FormulaConditionalFormattingRule( "MOD(ROW(),2)=0" )
			{
				BackColor = Color.FromArgb( 255, 242, 242, 242 ),
				Border = new ComplexBorder( ComplexBorderSide.Empty, new ComplexBorderSide( Color.FromArgb( 255, 217, 217, 217 ) ), ComplexBorderSide.Empty, new ComplexBorderSide( Color.FromArgb( 255, 217, 217, 217 ) ) )
			};

			// Shades every even sheet row across rows 16..40 and columns B..L, matching the
			// striping on the data sheet.
			report.SetConditionalFormatting( new[] { new CellRange( 15, 1, 25, 11 ) }, new IConditionalFormattingRule[] { rAlternating } );

			report.Cells[ 15, 1, 39, 1 ].Formula = "Calculations!B15";
			report.Cells[ 15, 3, 39, 3 ].CellType = currencyCellType;
			// Report row 16 reads Calculations row 15, a one-row offset that holds through the
			// table, so D is the selected year (G) and F is the previous year (F).
			report.Cells[ 15, 3, 39, 3 ].Formula = "IF($B16=\"\",\"\",Calculations!G15)";
			report.Cells[ 15, 5, 39, 5 ].CellType = currencyCellType;
			report.Cells[ 15, 5, 39, 5 ].Formula = "IF($B16=\"\",\"\",Calculations!F15)";
			report.Cells[ 15, 7, 39, 7 ].CellType = percentCellType;
			// Works out the change from the report's own D and F cells. Blank rows divide "" and
			// fall back to "" through IFERROR.
			report.Cells[ 15, 7, 39, 7 ].Formula = "IFERROR($D16/$F16-1,\"\")";
			report.Cells[ 15, 7, 39, 7 ].HorizontalAlignment = CellHorizontalAlignment.Center;

			report.Cells[ 15, 1, 39, 9 ].Font = new Font( "Trebuchet MS", 10f );
			report.Cells[ 15, 1, 39, 9 ].ForeColor = Color.FromArgb( 255, 89, 89, 89 );
			report.Cells[ 15, 1, 39, 9 ].TextIndent = 11;

			excelSparklineSetting = new ExcelSparklineSetting
			{
				ShowMarkers = true,
				MarkersColor = Color.FromArgb( 255, 38, 94, 53 ),
				SeriesColor = Color.FromArgb( 255, 166, 166, 166 )
			};
			crsf = new List<SheetCellRange>();
			// Sources are Calculations rows 15..39 (indexes 14..38), paired by position with
			// report rows 16..40, which is the same one-row offset as the formulas above.
			for( int i = 14; i < 39; i++ )
				crsf.Add( new SheetCellRange( "Calculations", i, 2, 1, 5 ) );
			crs = new List<CellRange>();
			for( int i = 15; i < 40; i++ )
				crs.Add( new CellRange( i, 8, 1, 1 ) );

			report.AddSparkline( crsf.ToArray(), crs.ToArray(), SparklineType.Line, excelSparklineSetting );

			// Leaves only K2 editable, so the user changes the year and edits data on the input
			// sheet, as the instruction cells in N2:N3 say.
			report.DefaultStyle.Locked = true;
			report.Cells[ 1, 10 ].Locked = false;
			report.Protect = true;
			report.SetActiveCell( 1, 10 );
		}
	}
}
