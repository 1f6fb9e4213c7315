// Stand-in for the spreadsheet control library (not to be had here): the input cell types (text box, combo box,
// date-time, number, mask, char mask) and their fields, held as set; a cell shows its value through its fields.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using GrapeCity.Win.Spread.InputMan.CellType.Fields;

namespace GrapeCity.Win.Spread.InputMan.CellType.Fields
{
    public abstract class DateFieldInfo
    {
        internal abstract string Format(DateTime date);
    }

    public class DateYearFieldInfo : DateFieldInfo { internal override string Format(DateTime date) => date.ToString("yyyy"); }
    public class DateMonthFieldInfo : DateFieldInfo { internal override string Format(DateTime date) => date.ToString("MM"); }
    public class DateDayFieldInfo : DateFieldInfo { internal override string Format(DateTime date) => date.ToString("dd"); }
    public class DateHourFieldInfo : DateFieldInfo { internal override string Format(DateTime date) => date.ToString("HH"); }
    public class DateMinuteFieldInfo : DateFieldInfo { internal override string Format(DateTime date) => date.ToString("mm"); }
    public class DateSecondFieldInfo : DateFieldInfo { internal override string Format(DateTime date) => date.ToString("ss"); }

    public class DateLiteralFieldInfo : DateFieldInfo
    {
        private readonly string text;
        public DateLiteralFieldInfo(string text) { this.text = text; }
        internal override string Format(DateTime date) => text;
    }

    public class TimeSpanSignFieldInfo : TimeSpanFieldInfo
    {
        private readonly string positive, negative;
        public TimeSpanSignFieldInfo(string positive, string negative) { this.positive = positive; this.negative = negative; }
        internal override string Format(TimeSpan span) => span < TimeSpan.Zero ? negative : positive;
    }

    public class TimeSpanDayFieldInfo : TimeSpanFieldInfo
    {
        private readonly int digits;
        public TimeSpanDayFieldInfo(int digits) { this.digits = digits; }
        internal override string Format(TimeSpan span) => Math.Abs(span.Days).ToString(new string('0', digits));
    }

    /// <summary>A field of the shown text: the sign, a part of the span with its digits, or literal text.</summary>
    public abstract class TimeSpanDisplayFieldInfo
    {
        internal abstract string Format(TimeSpan span);
    }

    public class TimeSpanSignDisplayFieldInfo : TimeSpanDisplayFieldInfo
    {
        private readonly string positive, negative;
        public TimeSpanSignDisplayFieldInfo(string positive, string negative) { this.positive = positive; this.negative = negative; }
        internal override string Format(TimeSpan span) => span < TimeSpan.Zero ? negative : positive;
    }

    public class TimeSpanLiteralDisplayFieldInfo : TimeSpanDisplayFieldInfo
    {
        private readonly string text;
        public TimeSpanLiteralDisplayFieldInfo(string text) { this.text = text; }
        internal override string Format(TimeSpan span) => text;
    }

    public abstract class TimeSpanPartDisplayFieldInfo : TimeSpanDisplayFieldInfo
    {
        private readonly int digits;
        protected TimeSpanPartDisplayFieldInfo(int digits) { this.digits = digits; }
        internal abstract int Part(TimeSpan span);
        internal override string Format(TimeSpan span) => Math.Abs(Part(span)).ToString(new string('0', digits));
    }

    public class TimeSpanDayDisplayFieldInfo : TimeSpanPartDisplayFieldInfo
    {
        public TimeSpanDayDisplayFieldInfo(int digits) : base(digits) { }
        internal override int Part(TimeSpan span) => span.Days;
    }

    public class TimeSpanHourDisplayFieldInfo : TimeSpanPartDisplayFieldInfo
    {
        public TimeSpanHourDisplayFieldInfo(int digits) : base(digits) { }
        internal override int Part(TimeSpan span) => span.Hours;
    }

    public class TimeSpanMinuteDisplayFieldInfo : TimeSpanPartDisplayFieldInfo
    {
        public TimeSpanMinuteDisplayFieldInfo(int digits) : base(digits) { }
        internal override int Part(TimeSpan span) => span.Minutes;
    }

    public class TimeSpanSecondDisplayFieldInfo : TimeSpanPartDisplayFieldInfo
    {
        public TimeSpanSecondDisplayFieldInfo(int digits) : base(digits) { }
        internal override int Part(TimeSpan span) => span.Seconds;
    }
}

namespace GrapeCity.Win.Spread.InputMan.CellType
{
    public enum LineStyle { None, Thin }

    public class DropDownInfo
    {
        public bool ShowShadow { get; set; }
    }

    public class GcTextBoxCellType : BaseCellType
    {
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public AutoCompleteSource AutoCompleteSource { get; set; }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get; set; }
    }

    public class GcComboBoxCellType : BaseCellType
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    public class DateFieldCollectionInfo : List<DateFieldInfo> { }

    public class GcDateTimeCellType : BaseCellType
    {
        public DropDownInfo DropDown { get; } = new DropDownInfo();
        public DateFieldCollectionInfo Fields { get; } = new DateFieldCollectionInfo();
        public char PromptChar { get; set; }

        /// <summary>A date shown field by field; without fields, as it is.</summary>
        internal override string FormatText(object value)
            => value is DateTime date && Fields.Count > 0 ? string.Concat(Fields.Select(f => f.Format(date))) : base.FormatText(value);
    }

    public class NumberIntegerPartFieldInfo
    {
        public int MinDigits { get; set; } = 1;
    }

    public class NumberSignFieldInfo
    {
        public string NegativePattern { get; set; } = "-";
    }

    public class NumberFieldCollectionInfo
    {
        public NumberIntegerPartFieldInfo IntegerPart { get; } = new NumberIntegerPartFieldInfo();
        public NumberSignFieldInfo SignSuffix { get; } = new NumberSignFieldInfo();
    }

    public class AlternateTextInfo
    {
        public string Text { get; set; }
    }

    public class AlternateTextCollectionInfo
    {
        public AlternateTextInfo Null { get; } = new AlternateTextInfo();
        public AlternateTextInfo Zero { get; } = new AlternateTextInfo();
    }

    public class GcNumberCellType : BaseCellType
    {
        public DropDownInfo DropDown { get; } = new DropDownInfo();
        public NumberFieldCollectionInfo Fields { get; } = new NumberFieldCollectionInfo();
        public AlternateTextCollectionInfo AlternateText { get; } = new AlternateTextCollectionInfo();

        /// <summary>Null and zero as their alternate text where one is set; a number with at least MinDigits integer digits.</summary>
        internal override string FormatText(object value)
        {
            if (value == null && AlternateText.Null.Text != null) return AlternateText.Null.Text;
            if (!(value is IConvertible) || value is string) return base.FormatText(value);
            double number = Convert.ToDouble(value);
            if (number == 0 && AlternateText.Zero.Text != null) return AlternateText.Zero.Text;
            // SignSuffix.NegativePattern is never read here, so a negative number keeps .NET's
            // leading minus sign, whereas in the library the suffix field's negative pattern is
            // written after the number.
            return number.ToString(new string('0', Math.Max(1, Fields.IntegerPart.MinDigits)) + ".##########");
        }
    }

    public class MaskFieldCollectionInfo
    {
        internal string Pattern = "";
        public void AddRange(string pattern) => Pattern += pattern;
    }

    public class GcMaskCellType : BaseCellType
    {
        private static readonly Regex Digits = new Regex(@"\\D\{(\d+)\}");
        public MaskFieldCollectionInfo Fields { get; } = new MaskFieldCollectionInfo();
        public string RecommendedValue { get; set; }
        public bool ShowRecommendedValue { get; set; }

        /// <summary>Text put into the pattern: each \D{n} takes the next n characters, the rest is literal.</summary>
        internal override string FormatText(object value)
        {
            string text = Convert.ToString(value);
            if (string.IsNullOrEmpty(text) || Fields.Pattern == "") return text;
            int next = 0;
            return Digits.Replace(Fields.Pattern, m =>
            {
                int n = Math.Min(int.Parse(m.Groups[1].Value), Math.Max(0, text.Length - next));
                string part = text.Substring(next, n);
                next += n;
                return part;
            });
        }
    }

    public class BorderInfo
    {
        public Color Color { get; private set; }
        public LineStyle Style { get; private set; }
        public void SetAllLines(Color color, LineStyle style) { Color = color; Style = style; }
    }

    public class InputBoxInfo
    {
        public bool AutoSize { get; set; } = true;
        public Size Size { get; set; }
        public BorderInfo Border { get; } = new BorderInfo();
    }

    /// <summary>The char boxes, each at the position it was added at.</summary>
    public class CharBoxInfoCollection : List<(InputBoxInfo Box, int Position)>
    {
        public void Add(InputBoxInfo box, int position) => Add((box, position));
    }

    public class GcCharMaskCellType : BaseCellType
    {
        public CharBoxInfoCollection CharBoxes { get; } = new CharBoxInfoCollection();
    }
}
