/*
 * Attribute for properties that stores a text value and a multi-cell flag. The flag stays false
 * unless the two-argument constructor sets it.
 */
using System;

namespace GrapeCity.DashBoard.Sparklines
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CellRangeSegmentDataSupportAttribute : Attribute
    {
        private bool _multiCell;
        private string _text;

        public CellRangeSegmentDataSupportAttribute(string text)
        {
            _text = text;
        }

        public CellRangeSegmentDataSupportAttribute(string text, bool multi)
            : this(text)
        {
            _multiCell = multi;
        }

        public bool MultiCell
        {
            get { return _multiCell; }
        }

        public string Text
        {
            get { return _text; }
        }
    }
}
