/*
 * Models one bullet sparkline: the cell it sits in plus a measure range and a target range of
 * segment data. The Row, Column, Measure and Target setters raise PropertyChanged with the old and
 * new values. The range setters move a DataChanged subscription, so a data change in either range
 * raises Updated, which the owning group relays. GetSparkLineData returns the two ranges as a
 * list, Measure first.
 */
using System;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;
using System.Collections.Generic;

namespace GrapeCity.StudentDashboard.Sparkline
{
    public partial class BulletSparkline : ISparkline, IPropertyChangedNotification
    {
        #region Fields

        private int _row;
        private int _column;
        private ISegmentData _measure;
        private ISegmentData _target;
        #endregion

        #region Constructor, Destructor

        public BulletSparkline() : base()
        {
        }

        #endregion

        #region Events

        #region PropertyChanged
        public event EventHandler Updated;

        /// <summary>
        /// Raised only when a handler is attached; the args carry the property name with its old
        /// and new value.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName, object propertyOldValue, object propertyValue)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyTrackChangedEventArgs(propertyName, propertyOldValue, propertyValue));
            }
        }

        public event PropertyTrackChangedEventHandler PropertyChanged;

        #endregion

        #endregion

        #region Properties

        public int Row
        {
            get { return _row; }
            set
            {
                var old = _row;
                _row = value;
                NotifyPropertyChanged("Row", old, _row);
            }
        }

        public int Column
        {
            get { return _column; }
            set
            {
                var old = _column;
                _column = value;
                NotifyPropertyChanged("Column", old, _column);
            }
        }

        #region Measure
        [CellRangeSegmentDataSupport("Measure", false)]
        public ISegmentData Measure
        {
            get { return _measure; }
            set
            {
                ISegmentData old = _measure;
                // Detaching from the old range first means a replaced range can no longer raise
                // Updated on this sparkline; null is allowed on either side.
                if (old != null) old.DataChanged -= SegmentData_DataChanged;
                _measure = value;
                if (_measure != null) _measure.DataChanged += SegmentData_DataChanged;
                NotifyPropertyChanged("Measure", old, _measure);
            }
        }
        #endregion

        #region Target

        [CellRangeSegmentDataSupport("Target", false)]
        public ISegmentData Target
        {
            get { return _target; }
            set
            {
                ISegmentData old = _target;
                if (old != null) old.DataChanged -= SegmentData_DataChanged;
                _target = value;
                if (_target != null) _target.DataChanged += SegmentData_DataChanged;
                NotifyPropertyChanged("Target", old, _target);
            }
        }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Each SheetCellRange's sheet and bounds are copied into a new CellRangeSegmentData, and
        /// the fields are set directly, so construction raises no PropertyChanged.
        /// </summary>
        public BulletSparkline(SheetView sheet, int row, int column, SheetCellRange measure, SheetCellRange target)
        {
            Sheet = sheet;
            _row = row;
            _column = column;
            _measure = new CellRangeSegmentData(measure.SheetView, measure.Row, measure.Column, measure.RowCount,
                measure.ColumnCount, new ChartDataSetting());
            _target = new CellRangeSegmentData(target.SheetView, target.Row, target.Column, target.RowCount,
                target.ColumnCount, new ChartDataSetting());
            _measure.DataChanged += SegmentData_DataChanged;
            _target.DataChanged += SegmentData_DataChanged;
        }

        /// <summary>
        /// Measure and Target stay null here until they are assigned, for example by ReloadFormula
        /// after XML loading.
        /// </summary>
        public BulletSparkline(SheetView sheet, int row, int column)
        {
            Sheet = sheet;
            _row = row;
            _column = column;
        }

        public SheetView Sheet { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Funnels a data change in either range into a single Updated event with empty args.
        /// </summary>
        private void SegmentData_DataChanged(object sender, SegmentDataChangedEventArgs e)
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        public object GetSparkLineData()
        {
            return new List<ISegmentData> { Measure, Target };
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// The copy gets new segment data built from the current ranges' bounds instead of sharing
        /// the existing objects.
        /// </summary>
        public object Clone()
        {
            return new BulletSparkline(Sheet, _row, _column, (SheetCellRange)_measure, (SheetCellRange)_target);
        }
        #endregion
    }
}
