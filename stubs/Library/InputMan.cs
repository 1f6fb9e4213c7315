// Stand-in for the spreadsheet control library (not to be had here): the time-span cell type, showing a time span
// through its fields.
using System;
using System.Collections.Generic;
using System.Linq;
using FarPoint.Win.Spread.CellType;
using GrapeCity.Win.Spread.InputMan.CellType.Fields;

namespace GrapeCity.Win.Spread.InputMan.CellType.Fields
{
    public abstract class TimeSpanFieldInfo
    {
        internal abstract string Format(TimeSpan span);
    }

    public class TimeSpanHourFieldInfo : TimeSpanFieldInfo
    {
        private readonly int digits;
        public TimeSpanHourFieldInfo(int digits) { this.digits = digits; }
        internal override string Format(TimeSpan span) => ((int)span.TotalHours).ToString(new string('0', digits));
    }

    public class TimeSpanMinuteFieldInfo : TimeSpanFieldInfo
    {
        private readonly int digits;
        public TimeSpanMinuteFieldInfo(int digits) { this.digits = digits; }
        internal override string Format(TimeSpan span) => span.Minutes.ToString(new string('0', digits));
    }

    public class TimeSpanSecondFieldInfo : TimeSpanFieldInfo
    {
        private readonly int digits;
        public TimeSpanSecondFieldInfo(int digits) { this.digits = digits; }
        internal override string Format(TimeSpan span) => span.Seconds.ToString(new string('0', digits));
    }

    public class TimeSpanLiteralFieldInfo : TimeSpanFieldInfo
    {
        private readonly string text;
        public TimeSpanLiteralFieldInfo(string text) { this.text = text; }
        internal override string Format(TimeSpan span) => text;
    }
}

namespace GrapeCity.Win.Spread.InputMan.CellType
{
    public class TimeSpanFieldCollectionInfo : List<TimeSpanFieldInfo> { }

    public class TimeSpanDisplayFieldCollectionInfo : List<TimeSpanDisplayFieldInfo> { }

    public class GcTimeSpanCellType : BaseCellType
    {
        public TimeSpanFieldCollectionInfo Fields { get; } = new TimeSpanFieldCollectionInfo();
        public TimeSpanDisplayFieldCollectionInfo DisplayFields { get; } = new TimeSpanDisplayFieldCollectionInfo();
        public bool ShowRecommendedValue { get; set; }

        /// <summary>A time span (or text that reads as one) shown field by field, by its display fields where it has them; anything else as it is.</summary>
        internal override string FormatText(object value)
        {
            var span = value is TimeSpan t ? t : value is string s && TimeSpan.TryParse(s, out t) ? t : (TimeSpan?)null;
            if (span != null && DisplayFields.Count > 0) return string.Concat(DisplayFields.Select(f => f.Format(span.Value)));
            return span == null ? base.FormatText(value) : string.Concat(Fields.Select(f => f.Format(span.Value)));
        }
    }
}
