/*
 * Holds one bullet sparkline anchored at a sheet cell and built from six cell ranges: measure,
 * target, forecast, good, bad and max. Property setters raise PropertyChanged with the old and new
 * values, and data changes in the measure and target ranges are passed on as Updated. For XML,
 * Serialize turns each range into a sheet-qualified A1 formula string, and Deserialize only stores
 * those strings; ReloadFormula must then run, once all sheets exist, to parse them back into
 * ranges. Binary serialization instead stores the segment objects directly through GetObjectData
 * and the protected constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Globalization;
using System.Text.RegularExpressions;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;

namespace Spread.Sparkline
{
    [Serializable]
    public class BulletSparkline : ISparkline, IPropertyChangedNotification, ISerializeSupport, ISerializable, ICloneable
    {
        /// <summary>
        /// Cell that hosts the sparkline; set by the constructors or by the Row and Column setters,
        /// which also notify.
        /// </summary>
        int _row;
        int _column;
        /// <summary>
        /// The six data sources; each stays null until a range constructor, a setter, binary
        /// deserialization or ReloadFormula assigns it.
        /// </summary>
        ISegmentData _measure;
        ISegmentData _target;
        ISegmentData _forecast;
        ISegmentData _good;
        ISegmentData _bad;
        ISegmentData _max;

        /// <summary>
        /// Sheet-qualified A1 text for each range, filled by Serialize or Deserialize and read by
        /// ReloadFormula; a null or empty string leaves the matching range as it is.
        /// </summary>
        string _measureFormula;
        string _targetFormula;
        string _forecastFormula;
        string _goodFormula;
        string _badFormula;
        string _maxFormula;

        public int Row
        {
            get
            {
                return _row;
            }
            set
            {
                // The old value is captured before assigning so listeners get both; the event is
                // raised even when the new value equals the old one.
                int old = _row;
                _row = value;
                PropertyChanged?.Invoke(this, new PropertyTrackChangedEventArgs("Row", old, value));
            }
        }

        public int Column
        {
            get
            {
                return _column;
            }
            set
            {
                int old = _column;
                _column = value;
                PropertyChanged?.Invoke(this, new PropertyTrackChangedEventArgs("Column", old, value));
            }
        }

        /// <summary>
        /// Only assigned by the two constructors that take a SheetView; the parameterless and
        /// serialization constructors leave it null.
        /// </summary>
        public SheetView Sheet { get; }

        [CellRangeSegmentDataSupport("Measure", false)]
        public ISegmentData Measure
        {
            get
            {
                return _measure;
            }
            set
            {
                // Assigning here does not subscribe to DataChanged, so a segment set through this
                // property does not raise Updated; only the range constructor and ReloadFormula
                // subscribe.
                ISegmentData old = _measure;
                _measure = value;
                PropertyChanged?.Invoke(this, new PropertyTrackChangedEventArgs("Measure", old, value));
            }
        }

        [CellRangeSegmentDataSupport("Target", false)]
        public ISegmentData Target
        {
            get
            {
                return _target;
            }
            set
            {
                ISegmentData old = _target;
                _target = value;
                PropertyChanged?.Invoke(this, new PropertyTrackChangedEventArgs("Target", old, value));
            }
        }

        [CellRangeSegmentDataSupport("Forecast", false)]
        public ISegmentData Forecast
        {
            get
            {
                return _forecast;
            }
            set
            {
                ISegmentData old = _forecast;
                _forecast = value;
                PropertyChanged?.Invoke(this, new PropertyTrackChangedEventArgs("Forecast", old, value));
            }
        }

        [CellRangeSegmentDataSupport("Good", false)]
        public ISegmentData Good
        {
            get
            {
                return _good;
            }
            set
            {
                ISegmentData old = _good;
                _good = value;
                PropertyChanged?.Invoke(this, new PropertyTrackChangedEventArgs("Good", old, value));
            }
        }

        [CellRangeSegmentDataSupport("Bad", false)]
        public ISegmentData Bad
        {
            get
            {
                return _bad;
            }
            set
            {
                ISegmentData old = _bad;
                _bad = value;
                PropertyChanged?.Invoke(this, new PropertyTrackChangedEventArgs("Bad", old, value));
            }
        }

        [CellRangeSegmentDataSupport("Max", false)]
        public ISegmentData Max
        {
            get
            {
                return _max;
            }
            set
            {
                ISegmentData old = _max;
                _max = value;
                PropertyChanged?.Invoke(this, new PropertyTrackChangedEventArgs("Max", old, value));
            }
        }

        /// <summary>
        /// Static list shared by all instances, holding a weak reference to each object made by the
        /// parameterless constructor; additions are made under a lock on the list itself.
        /// </summary>
        static List<WeakReference> __ENCList = new List<WeakReference>();

        public event EventHandler Updated;

        public event PropertyTrackChangedEventHandler PropertyChanged;

        public BulletSparkline()
        {
            lock (__ENCList)
            {
                __ENCList.Add(new WeakReference(this));
            }
        }

        public BulletSparkline(SheetView sheet, int row, int column, SheetCellRange measure, SheetCellRange target, SheetCellRange forecast, SheetCellRange good, SheetCellRange bad, SheetCellRange max)
        {
            Sheet = sheet;
            _row = row;
            _column = column;
            // Each range is copied into a new segment with its sheet, top-left cell and size, plus
            // a fresh ChartDataSetting; a null range argument throws NullReferenceException here.
            _measure = new CellRangeSegmentData(measure.SheetView, measure.Row, measure.Column, measure.RowCount, measure.ColumnCount, new ChartDataSetting());
            _target = new CellRangeSegmentData(target.SheetView, target.Row, target.Column, target.RowCount, target.ColumnCount, new ChartDataSetting());
            _forecast = new CellRangeSegmentData(forecast.SheetView, forecast.Row, forecast.Column, forecast.RowCount, forecast.ColumnCount, new ChartDataSetting());
            _good = new CellRangeSegmentData(good.SheetView, good.Row, good.Column, good.RowCount, good.ColumnCount, new ChartDataSetting());
            _bad = new CellRangeSegmentData(bad.SheetView, bad.Row, bad.Column, bad.RowCount, bad.ColumnCount, new ChartDataSetting());
            _max = new CellRangeSegmentData(max.SheetView, max.Row, max.Column, max.RowCount, max.ColumnCount, new ChartDataSetting());
            // Only measure and target are subscribed, so changes in forecast, good, bad or max
            // cells do not raise Updated.
            _measure.DataChanged += SegmentData_DataChanged;
            _target.DataChanged += SegmentData_DataChanged;

        }

        /// <summary>
        /// Leaves all six segments null; they must be set through the properties or by
        /// ReloadFormula before use.
        /// </summary>
        public BulletSparkline(SheetView sheet, int row, int column)
        {
            Sheet = sheet;
            _row = row;
            _column = column;
        }

        protected BulletSparkline(SerializationInfo info, StreamingContext context)
        {
            if (__ENCList == null)
            {
                __ENCList.Add(new WeakReference(this));
            }
            // Keys match those written by GetObjectData; Sheet is not restored and no DataChanged
            // handlers are attached.
            _row = info.GetInt32("Row");
            _column = info.GetInt32("Column");
            _measure = (ISegmentData)info.GetValue("Measure", typeof(ISegmentData));
            _target = (ISegmentData)info.GetValue("Target", typeof(ISegmentData));
            _forecast = (ISegmentData)info.GetValue("Forecast", typeof(ISegmentData));
            _good = (ISegmentData)info.GetValue("Good", typeof(ISegmentData));
            _bad = (ISegmentData)info.GetValue("Bad", typeof(ISegmentData));
            _max = (ISegmentData)info.GetValue("Max", typeof(ISegmentData));
        }

        /// <summary>
        /// Returns null when the formula does not parse or does not evaluate to a cell reference.
        /// The first parse is only a syntax check, run in a context on the active sheet at cell
        /// 0,0, and that context is left on both branches before anything else happens.
        /// </summary>
        private CellRangeSegmentData ParseFormula(FpSpread spread, string formula, bool useR1C1, Hashtable customFunctions, Hashtable customNames, ArrayList dataModels)
        {
            IValue result;
            Workbook wb = (Workbook)spread.AsWorkbook();
            SheetView sv = null;
            int count = spread.Sheets.Count;
            CellRangeSegmentData csrdata = null;
            GrapeCity.CalcEngine.FormulaEngine calcEngine = wb.FormulaEngine;
            calcEngine.EnterContext((IReferenceSource)wb.ActiveSheet, 0, 0);
            if (calcEngine.Parse(formula, out var expr))
            {
                calcEngine.ExitContext();
                // The formula is parsed again by the active sheet's data model and evaluated at
                // cell 0,0; only the result's type and reference are used.
                spread.ActiveSheet.EvaluateExpression(0, 0, ((FarPoint.Win.Spread.Model.IExpressionSupport2)spread.ActiveSheet.Models.Data).ParseFormula(0, 0, formula), out result);
                GrapeCity.CalcEngine.ValueType expressionValueType = result.ValueType;
                if (expressionValueType == GrapeCity.CalcEngine.ValueType.Reference)
                {
                    IReferenceSource rs = result.GetReferenceSource(null);
                    // Bounds are inclusive, so a reference from row 2 to row 5 and column 1 to 1
                    // becomes a range of 4 rows and 1 column below.
                    RangeReference rr = result.GetReference(null, 0);
                    if (rs != null)
                    {
                        // Sheets are matched by exact, case-sensitive name and the first match
                        // wins; if none matches, sv stays null and the range is still built.
                        for (int i = 0; i < count; i++)
                        {
                            if (rs.Name.Equals(spread.Sheets[i].SheetName))
                            {
                                sv = spread.Sheets[i];
                                break;
                            }
                        }
                        csrdata = new CellRangeSegmentData(sv, rr.Row, rr.Column, rr.Row2 - rr.Row + 1, rr.Column2 - rr.Column + 1, new ChartDataSetting());
                     }
                }
            }
            else
            {
                calcEngine.ExitContext();
            }
            return csrdata;

        }
        /// <summary>
        /// A sheet name that is not one plain word is quoted, so that the formula still parses when
        /// it is read back.
        /// </summary>
        private static string QuoteSheetName(string name)
        {
            // "Sheet1" or "Data_2" come back unchanged, while "My Sheet" becomes 'My Sheet'; an
            // embedded quote is doubled, so Q1's becomes 'Q1''s'. Null passes through as null.
            return name == null || Regex.IsMatch(name, @"^[A-Za-z_][\w.]*$") ? name : "'" + name.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Attached to the measure and target segments; it drops the segment details and raises
        /// Updated, which a group listens to.
        /// </summary>
        private void SegmentData_DataChanged(object sender, SegmentDataChangedEventArgs e)
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        public object Clone()
        {
            // Each segment is cast to SheetCellRange and rebuilt by the range constructor, so the
            // copy gets new segment objects with the same measure and target subscriptions;
            // handlers on this object's own events are not carried over.
            return new BulletSparkline(Sheet, _row, _column, (SheetCellRange)_measure, (SheetCellRange)_target, (SheetCellRange)_forecast, (SheetCellRange)_good, (SheetCellRange)_bad, (SheetCellRange)_max);
        }

        public bool Deserialize(System.Xml.XmlNodeReader r)
        {
            // Attributes are read in a fixed order; the first missing one returns false, and any
            // values read before it stay applied.
            if (!r.MoveToAttribute("Row"))
            {
                return false;
            }
            // Row and Column go through their setters, so PropertyChanged fires for each.
            Row = System.Xml.XmlConvert.ToInt32(r.Value);

            if (!r.MoveToAttribute("Column"))
            {
                return false;
            }
            Column = System.Xml.XmlConvert.ToInt32(r.Value);
            if (!r.MoveToAttribute("MeasureFormula"))
            {
                return false;
            }
            // Only the text is kept here; the segments are rebuilt later by ReloadFormula.
            _measureFormula = r.Value;
            if (!r.MoveToAttribute("TargetFormula"))
            {
                return false;
            }
            _targetFormula = r.Value;
            if (!r.MoveToAttribute("ForecastFormula"))
            {
                return false;
            }
            _forecastFormula = r.Value;
            if (!r.MoveToAttribute("GoodFormula"))
            {
                return false;
            }
            _goodFormula = r.Value;
            if (!r.MoveToAttribute("BadFormula"))
            {
                return false;
            }
            _badFormula = r.Value;
            if (!r.MoveToAttribute("MaxFormula"))
            {
                return false;
            }
            _maxFormula = r.Value;
            return true;
        }

        /// <summary>
        /// Run this after loading, once every sheet exists, because the formulas name their sheets.
        /// An empty formula keeps the current data. Replacement measure and target data are
        /// subscribed to DataChanged, as in the range constructor.
        /// </summary>
        public void ReloadFormula(FpSpread spread, SheetView ownerSheetView)
        {
            // Every sheet's data model is gathered and passed to ParseFormula along with each
            // formula.
            ArrayList al = new ArrayList();
            foreach (SheetView sheet in spread.Sheets)
            {
                al.Add(sheet.Models.Data);
            }
            if (!string.IsNullOrEmpty(_measureFormula))
            {
                // A formula that fails to parse or does not evaluate to a reference sets the
                // segment to null rather than keeping the old one.
                _measure = ParseFormula(spread, _measureFormula, false, null, null, al);
                if (_measure != null) _measure.DataChanged += SegmentData_DataChanged;
            }
            if (!string.IsNullOrEmpty(_targetFormula))
            {
                _target = ParseFormula(spread, _targetFormula, false, null, null, al);
                if (_target != null) _target.DataChanged += SegmentData_DataChanged;
            }
            if (!string.IsNullOrEmpty(_forecastFormula))
            {
                // Forecast, good, bad and max are replaced without a DataChanged subscription, as
                // in the range constructor.
                _forecast = ParseFormula(spread, _forecastFormula, false, null, null, al);
            }
            if (!string.IsNullOrEmpty(_goodFormula))
            {
                _good = ParseFormula(spread, _goodFormula, false, null, null, al);
            }
            if (!string.IsNullOrEmpty(_badFormula))
            {
                _bad = ParseFormula(spread, _badFormula, false, null, null, al);
            }
            if (!string.IsNullOrEmpty(_maxFormula))
            {
                _max = ParseFormula(spread, _maxFormula, false, null, null, al);
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys must match those read by the serialization constructor; Sheet and the formula
            // strings are not written.
            info.AddValue("Row", Row);
            info.AddValue("Column", Column);
            info.AddValue("Measure", Measure);
            info.AddValue("Target", Target);
            info.AddValue("Forecast", Forecast);
            info.AddValue("Good", Good);
            info.AddValue("Bad", Bad);
            info.AddValue("Max", Max);
        }

        public object GetSparkLineData()
        {
            // The order is fixed as measure, target, forecast, good, bad, max, and null segments
            // are included as nulls.
            return new List<ISegmentData>() {
                this.Measure,
                this.Target,
                this.Forecast,
                this.Good,
                this.Bad,
                this.Max
            };
        }

        public bool Serialize(System.Xml.XmlTextWriter w)
        {
            try
            {
                // Invariant culture keeps the numbers free of locale formatting so XmlConvert can
                // read them back.
                w.WriteAttributeString("Row", Row.ToString(CultureInfo.InvariantCulture));
                w.WriteAttributeString("Column", Column.ToString(CultureInfo.InvariantCulture));

                // A segment that is not a CellRangeSegmentData throws here, and a null one throws
                // when its fields are read below; the catch turns either into false, but the Row
                // and Column attributes already written stay in the output.
                CellRangeSegmentData measureData = (CellRangeSegmentData)_measure;
                CellRangeSegmentData targetData = (CellRangeSegmentData)_target;
                CellRangeSegmentData forecastData = (CellRangeSegmentData)_forecast;
                CellRangeSegmentData goodData = (CellRangeSegmentData)_good;
                CellRangeSegmentData badData = (CellRangeSegmentData)_bad;
                CellRangeSegmentData maxData = (CellRangeSegmentData)_max;

                // Start plus count minus one gives the inclusive last cell, so a range at row 2
                // with 3 rows ends at row 4. The formula fields are overwritten as a side effect,
                // so a later ReloadFormula reads these strings.
                this._measureFormula = QuoteSheetName(measureData.SheetName) + "!" + GrapeCity.CalcEngine.FormulaEngine.UnparseA1Reference(new RangeReference(measureData.Row, measureData.Column, measureData.Row + measureData.RowCount - 1, measureData.Column + measureData.ColumnCount - 1));
                this._targetFormula = QuoteSheetName(targetData.SheetName) + "!" + GrapeCity.CalcEngine.FormulaEngine.UnparseA1Reference(new RangeReference(targetData.Row, targetData.Column, targetData.Row + targetData.RowCount - 1, targetData.Column + targetData.ColumnCount - 1));
                this._forecastFormula = QuoteSheetName(forecastData.SheetName) + "!" + GrapeCity.CalcEngine.FormulaEngine.UnparseA1Reference(new RangeReference(forecastData.Row, forecastData.Column, forecastData.Row + forecastData.RowCount - 1, forecastData.Column + forecastData.ColumnCount - 1));
                this._goodFormula = QuoteSheetName(goodData.SheetName) + "!" + GrapeCity.CalcEngine.FormulaEngine.UnparseA1Reference(new RangeReference(goodData.Row, goodData.Column, goodData.Row + goodData.RowCount - 1, goodData.Column + goodData.ColumnCount - 1));
                this._badFormula = QuoteSheetName(badData.SheetName) + "!" + GrapeCity.CalcEngine.FormulaEngine.UnparseA1Reference(new RangeReference(badData.Row, badData.Column, badData.Row + badData.RowCount - 1, badData.Column + badData.ColumnCount - 1));
                this._maxFormula = QuoteSheetName(maxData.SheetName) + "!" + GrapeCity.CalcEngine.FormulaEngine.UnparseA1Reference(new RangeReference(maxData.Row, maxData.Column, maxData.Row + maxData.RowCount - 1, maxData.Column + maxData.ColumnCount - 1));

                w.WriteAttributeString("MeasureFormula", _measureFormula);
                w.WriteAttributeString("TargetFormula", _targetFormula);
                w.WriteAttributeString("ForecastFormula", _forecastFormula);
                w.WriteAttributeString("GoodFormula", _goodFormula);
                w.WriteAttributeString("BadFormula", _badFormula);
                w.WriteAttributeString("MaxFormula", _maxFormula);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
