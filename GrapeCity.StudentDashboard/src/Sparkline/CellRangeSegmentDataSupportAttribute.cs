/*
 * A read-only marker for properties: it carries a text and a multi-cell flag, both fixed by its
 * constructors, as on DistributionSparkline's First and Second segment data, which pass their own
 * name and true.
 */
namespace GrapeCity.StudentDashboard.Sparkline
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public class CellRangeSegmentDataSupportAttribute : Attribute
    {
        private bool _multiCell;
        private string _text;

        /// <summary>
        /// MultiCell keeps its default false here.
        /// </summary>
        public CellRangeSegmentDataSupportAttribute(string text)
        {
            this._text = text;
        }

        public CellRangeSegmentDataSupportAttribute(string text, bool multi) : this(text)
        {
            this._multiCell = multi;
        }

        public bool MultiCell
        {
            get
            {
                return this._multiCell;
            }
        }

        public string Text
        {
            get
            {
                return this._text;
            }
        }
    }
}
