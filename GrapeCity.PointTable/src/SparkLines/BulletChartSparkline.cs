/*
 * Holds one bullet-chart sparkline: the cell (Row, Column) it draws in, plus four cell-range
 * segments named Target, Won, Loss and Draw, each wrapped as a CellRangeSegmentData. A change in
 * any segment is forwarded through Updated, and the property setters raise PropertyChanged with
 * the old and new values. XML serialization stores the segments as sheet-qualified A1 formula
 * strings, so after Deserialize the segment fields stay unset until ReloadFormula parses those
 * strings against a live FpSpread. Binary serialization stores the segment objects directly
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;
using FarPoint.Win.Spread.Model;
using System.Collections;
using GrapeCity.Spreadsheet;
using GrapeCity.CalcEngine;
using System.Globalization;
using System.Runtime.Serialization;

namespace GrapeCity.PointTable.SparkLines
{
	/// <summary>
	/// Represents the information required to render and interact with a single sparkline.
	/// </summary>
	[Serializable]
	public class BulletChartSparkline : ISparkline, IPropertyChangedNotification, FarPoint.Win.ISerializeSupport, ISerializable, ICloneable
	{
		/// <summary>
		/// Raised by the Row, Column, Target, Won, Loss and Draw setters with the property name,
		/// old value and new value, even when the new value equals the old one.
		/// </summary>
		public event PropertyTrackChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raised when any subscribed segment reports DataChanged; the group class subscribes to it
		/// in Add.
		/// </summary>
		public event EventHandler Updated;
		/// <summary>
		/// Reads the attributes in a fixed order and returns false at the first missing one; values
		/// read before that point stay assigned. Row and Column go through their setters, so
		/// PropertyChanged fires. The four formulas are only stored as strings and become segments
		/// when ReloadFormula runs.
		/// </summary>
		public bool Deserialize(XmlNodeReader r)
		{
			if (!r.MoveToAttribute("row"))
				return false;
			this.Row = XmlConvert.ToInt32(r.Value);
			if (!r.MoveToAttribute("column"))
				return false;
			this.Column = XmlConvert.ToInt32(r.Value);
			if (!r.MoveToAttribute("targetFormula"))
				return false;
			targetFormula = r.Value;
			if (!r.MoveToAttribute("wonFormula"))
				return false;
			wonFormula = r.Value;
			if (!r.MoveToAttribute("lossFormula"))
				return false;
			lossFormula = r.Value;
			if (!r.MoveToAttribute("drawFormula"))
				return false;
			drawFormula = r.Value;
			return true;
		}

		/// <summary>
		/// Rebuilds each segment from its stored formula against the given spread. A null or empty
		/// formula leaves its current segment untouched, and a formula that does not resolve to a
		/// cell reference sets that segment to null. Each new segment gets the DataChanged handler,
		/// so later changes surface as Updated.
		/// </summary>
		public void ReloadFormula(FpSpread spread, SheetView ownerSheetView)
		{
			ArrayList sheetModles = new ArrayList();
			foreach(SheetView sheetView in spread.Sheets){
				sheetModles.Add(sheetView.Models.Data);
			}
			if (!string.IsNullOrEmpty(this.lossFormula))
			{
				mLoss = this.ParseFormula(spread, this.lossFormula, false, null, null, sheetModles);
				if (mLoss != null)
					mLoss.DataChanged += new SegmentDataChangedEventHandler(segmentData_DataChanged);
			}
			if (!string.IsNullOrEmpty(this.wonFormula))
			{
				mWon = this.ParseFormula(spread, this.wonFormula, false, null, null, sheetModles);
				if (mWon != null)
					mWon.DataChanged += new SegmentDataChangedEventHandler(segmentData_DataChanged);
			}
			if (!string.IsNullOrEmpty(this.targetFormula))
			{
				mTarget = this.ParseFormula(spread, this.targetFormula, false, null, null, sheetModles);
				if (mTarget != null)
					mTarget.DataChanged += new SegmentDataChangedEventHandler(segmentData_DataChanged);
			}
			if (!string.IsNullOrEmpty(this.drawFormula))
			{
				mDraw = this.ParseFormula(spread, this.drawFormula, false, null, null, sheetModles);
				if (mDraw != null)
					mDraw.DataChanged += new SegmentDataChangedEventHandler(segmentData_DataChanged);
			}
		}

		/// <summary>
		/// Turns a formula into a segment, or returns null. The workbook's formula engine first
		/// parses the text in the active sheet's context at cell (0,0) purely as a syntax check,
		/// and the context is exited on both branches. The formula is then evaluated on the active
		/// sheet, and only a reference result yields a segment.
		/// </summary>
		private CellRangeSegmentData ParseFormula(FpSpread spread, string formula, bool useR1C1, Hashtable customFunctions, Hashtable customNames, ArrayList dataModels)
		{
			Workbook workbook = (Workbook)spread.AsWorkbook();

			SheetView sheetView = null;
			int sheetCount = spread.Sheets.Count;
			CellRangeSegmentData segmentData = null;
			FormulaEngine formulaEngine = workbook.FormulaEngine;
			formulaEngine.EnterContext((IReferenceSource)workbook.ActiveSheet, 0, 0);

			Expression expr;
			if (!formulaEngine.Parse(formula, out expr, false))
			{
				formulaEngine.ExitContext();
				return segmentData;
			}
			formulaEngine.ExitContext();

			IValue resultValue;

			spread.ActiveSheet.EvaluateExpression(0, 0, ((IExpressionSupport2)spread.ActiveSheet.Models.Data).ParseFormula(0, 0, formula), out resultValue);

			if (resultValue.ValueType == GrapeCity.CalcEngine.ValueType.Reference)
			{
				IReferenceSource referenceSource = resultValue.GetReferenceSource(null);
				RangeReference range = resultValue.GetReference(null, 0);
				if (referenceSource != null)
				{
					// Matches the reference's source to a sheet by exact, case-sensitive name. If
					// no sheet matches, sheetView stays null and the segment is built with a null
					// sheet.
					for (int i = 0; i < sheetCount; i++)
					{
						if (referenceSource.Name.Equals(spread.Sheets[i].SheetName))
						{
							sheetView = spread.Sheets[i];
							break;
						}
					}
					// Converts inclusive corners to a size: a reference to rows 2 through 5 in
					// column 1 gives Row 2, RowCount 5 - 2 + 1 = 4 and ColumnCount 1.
					segmentData = new CellRangeSegmentData(sheetView, range.Row, range.Column, range.Row2 - range.Row + 1, range.Column2 - range.Column + 1, new ChartDataSetting());
				}
			}
			return segmentData;
		}

		/// <summary>
		/// Writes row and column, then rebuilds every formula string from the live segments before
		/// writing it, so the stored formulas follow any range changes since load. A null segment
		/// throws here; the catch turns that into a false return after row and column have already
		/// been written.
		/// </summary>
		public bool Serialize(XmlTextWriter w)
		{
			try
			{
				w.WriteAttributeString("row", Row.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("column", Column.ToString(CultureInfo.InvariantCulture));
				CellRangeSegmentData loss = (CellRangeSegmentData)mLoss;
				CellRangeSegmentData draw = (CellRangeSegmentData)mDraw;
				CellRangeSegmentData won = (CellRangeSegmentData)mWon;
				CellRangeSegmentData target = (CellRangeSegmentData)mTarget;
				// End cells are computed from the size: a segment at row 3, column 1 with 4 rows
				// and 1 column becomes the range from row 3 to row 6 in column 1, prefixed with
				// the sheet name and '!'.
				lossFormula = ((SheetCellRange)loss).SheetName + "!" + FormulaEngine.UnparseA1Reference(new RangeReference(((CellRange)loss).Row, ((CellRange)loss).Column, ((CellRange)loss).Row + ((CellRange)loss).RowCount - 1, ((CellRange)loss).Column + ((CellRange)loss).ColumnCount - 1));
				drawFormula = ((SheetCellRange)draw).SheetName + "!" + FormulaEngine.UnparseA1Reference(new RangeReference(((CellRange)draw).Row, ((CellRange)draw).Column, ((CellRange)draw).Row + ((CellRange)draw).RowCount - 1, ((CellRange)draw).Column + ((CellRange)draw).ColumnCount - 1));
				wonFormula = ((SheetCellRange)won).SheetName + "!" + FormulaEngine.UnparseA1Reference(new RangeReference(((CellRange)won).Row, ((CellRange)won).Column, ((CellRange)won).Row + ((CellRange)won).RowCount - 1, ((CellRange)won).Column + ((CellRange)won).ColumnCount - 1));
				targetFormula = ((SheetCellRange)target).SheetName + "!" + FormulaEngine.UnparseA1Reference(new RangeReference(((CellRange)target).Row, ((CellRange)target).Column, ((CellRange)target).Row + ((CellRange)target).RowCount - 1, ((CellRange)target).Column + ((CellRange)target).ColumnCount - 1));

				w.WriteAttributeString("targetFormula", targetFormula);
				w.WriteAttributeString("wonFormula", wonFormula);
				w.WriteAttributeString("lossFormula", lossFormula);
				w.WriteAttributeString("drawFormula", drawFormula);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Stores the four segment objects rather than formulas; the keys must match those read by
		/// the protected constructor.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("row", Row);
			info.AddValue("column", Column);
			info.AddValue("target", Target);
			info.AddValue("won", Won);
			info.AddValue("loss", Loss);
			info.AddValue("draw", Draw);
		}

		private FarPoint.Win.Spread.Chart.ISegmentData mLoss;
		private int mColumn;
		private FarPoint.Win.Spread.Chart.ISegmentData mWon;
		private FarPoint.Win.Spread.Chart.ISegmentData mDraw;
		private int mRow;
		private FarPoint.Win.Spread.SheetView mSheetView;
		private FarPoint.Win.Spread.Chart.ISegmentData mTarget;
		private string targetFormula;
		private string wonFormula;
		private string lossFormula;
		private string drawFormula;

		/// <summary>
		/// Each constructor adds a weak reference to this instance to the shared static list under
		/// a lock, so concurrent construction does not corrupt the list.
		/// </summary>
		public BulletChartSparkline()
		{
			lock (__ENCList)
			{
				__ENCList.Add(new WeakReference(this));
			}
		}

		/// <summary>
		/// Restores row, column and the four segments from the keys written by GetObjectData; no
		/// DataChanged handlers are attached here.
		/// </summary>
		protected BulletChartSparkline(SerializationInfo info, StreamingContext context)
		{
			lock (__ENCList)
			{
				__ENCList.Add(new WeakReference(this));
			}
			mRow = info.GetInt32("row");
			mColumn = info.GetInt32("column");
			mTarget = (ISegmentData)info.GetValue("target", typeof(ISegmentData));
			mWon = (ISegmentData)info.GetValue("won", typeof(ISegmentData));
			mLoss = (ISegmentData)info.GetValue("loss", typeof(ISegmentData));
			mDraw = (ISegmentData)info.GetValue("draw", typeof(ISegmentData));
		}
		/// <summary>
		/// Wraps each given range in a new CellRangeSegmentData with a default ChartDataSetting and
		/// subscribes to its DataChanged, so all four ranges must be non-null.
		/// </summary>
		public BulletChartSparkline(SheetView sheetView, int row, int column, SheetCellRange target, SheetCellRange won, SheetCellRange loss, SheetCellRange draw)
		{
			lock (__ENCList)
			{
				__ENCList.Add(new WeakReference(this));
			}
			mSheetView = sheetView;
			mRow = row;
			mColumn = column;
			mTarget = new CellRangeSegmentData(target.SheetView, target.Row, target.Column, target.RowCount, target.ColumnCount, new ChartDataSetting());
			mWon = new CellRangeSegmentData(won.SheetView, won.Row, won.Column, won.RowCount, won.ColumnCount, new ChartDataSetting());
			mLoss = new CellRangeSegmentData(loss.SheetView, loss.Row, loss.Column, loss.RowCount, loss.ColumnCount, new ChartDataSetting());
			mDraw = new CellRangeSegmentData(draw.SheetView, draw.Row, draw.Column, draw.RowCount, draw.ColumnCount, new ChartDataSetting());
			mTarget.DataChanged += new SegmentDataChangedEventHandler(segmentData_DataChanged);
			mWon.DataChanged += new SegmentDataChangedEventHandler(segmentData_DataChanged);
			mLoss.DataChanged += new SegmentDataChangedEventHandler(segmentData_DataChanged);
			mDraw.DataChanged += new SegmentDataChangedEventHandler(segmentData_DataChanged);
		}
		/// <summary>
		/// Builds a new sparkline from the current segments cast to SheetCellRange, so the copy
		/// gets fresh segment objects over the same cells and its own DataChanged subscriptions. A
		/// segment that is not a SheetCellRange makes the cast throw.
		/// </summary>
		public object Clone()
		{
			return new BulletChartSparkline(mSheetView, mRow, mColumn, (SheetCellRange)mTarget, (SheetCellRange)mWon, (SheetCellRange)mLoss, (SheetCellRange)mDraw);
		}
		#region event process
		/// <summary>
		/// Forwards a change in any of the four segments as one Updated event with this sparkline
		/// as sender; the segment's event arguments are dropped.
		/// </summary>
		private void segmentData_DataChanged(object sender, SegmentDataChangedEventArgs e)
		{
			EventHandler eh = this.Updated;
			if (eh != null)
				eh(this, EventArgs.Empty);
		}
		#endregion event process
		#region property
		public int Column
		{
			get
			{
				return mColumn;
			}
			set
			{
				int tmpColumn = mColumn;
				mColumn = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyTrackChangedEventArgs("Column", tmpColumn, value));
			}
		}
		[CellRangeSegmentDataSupport("Target")]
		public ISegmentData Target
		{
			get
			{
				return mTarget;
			}
			set
			{
				ISegmentData tmpTarget = mTarget;
				mTarget = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyTrackChangedEventArgs("Target", tmpTarget, value));
			}
		}

		[CellRangeSegmentDataSupport("Won")]
		public ISegmentData Won
		{
			get
			{
				return mWon;
			}
			set
			{
				ISegmentData tmpWon = mWon;
				mWon = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyTrackChangedEventArgs("Won", tmpWon, value));
			}
		}

		[CellRangeSegmentDataSupport("Loss")]
		public ISegmentData Loss
		{
			get
			{
				return mLoss;
			}
			set
			{
				ISegmentData tmpLoss = mLoss;
				mLoss = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyTrackChangedEventArgs("Loss", tmpLoss, value));
			}
		}

		[CellRangeSegmentDataSupport("Draw")]
		public ISegmentData Draw
		{
			get
			{
				return mDraw;
			}
			set
			{
				ISegmentData tmpName = mDraw;
				mDraw = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyTrackChangedEventArgs("Draw", tmpName, value));
			}
		}

		public int Row
		{
			get
			{
				return mRow;
			}
			set
			{
				int tmpRow = mRow;
				mRow = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyTrackChangedEventArgs("Row", tmpRow, value));
			}
		}

		#endregion property

		#region ISparkline Members

		/// <summary>
		/// Returns the segments in the fixed order Target, Won, Loss, Draw. An entry is null when
		/// that segment was never set or its formula did not resolve to a reference.
		/// </summary>
		public object GetSparkLineData()
		{
			return new List<ISegmentData>() { Target, Won, Loss, Draw };
		}

		#endregion

		/// <summary>
		/// Weak references do not keep instances alive; entries are added only by the constructors.
		/// </summary>
		private static List<WeakReference> __ENCList = new List<WeakReference>();
	}
}
