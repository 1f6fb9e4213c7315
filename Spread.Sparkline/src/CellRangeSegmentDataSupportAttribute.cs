/*
 * Marks a property with a display text and a flag saying whether it accepts a multi-cell range;
 * both values are fixed at construction.
 */
using System;

namespace Spread.Sparkline
{
    [AttributeUsage(AttributeTargets.Property)]
    class CellRangeSegmentDataSupportAttribute : Attribute
    {
        bool _multiCell;
        string _text;
        public CellRangeSegmentDataSupportAttribute(string text, bool multiCell = false)
        {
            _text = text;
            _multiCell = multiCell;
        }
        public string Text { get { return _text; } }
        public bool MultiCell { get { return _multiCell; } }
    }
}
