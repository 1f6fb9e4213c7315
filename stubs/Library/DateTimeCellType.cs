// Stand-in for the spreadsheet control library (not to be had here): date-time (a number counts as an OLE Automation
// date) and check box cell types.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FarPoint.Win.Spread.CellType
{
    public enum DateTimeFormat { ShortDate, TimeOfDay, Custom }

    public class DateTimeCellType : BaseCellType
    {
        public DateTimeFormat DateTimeFormat { get; set; }
        public string UserDefinedFormat { get; set; }

        internal override string FormatText(object value)
        {
            if (value is double date) value = DateTime.FromOADate(date);
            if (!(value is DateTime d)) return base.FormatText(value);
            return DateTimeFormat == DateTimeFormat.TimeOfDay ? d.ToLongTimeString()
                : DateTimeFormat == DateTimeFormat.Custom ? d.ToString(UserDefinedFormat == "d" ? "%d" : UserDefinedFormat) : d.ToShortDateString();
        }
    }

    public class CheckBoxCellType : BaseCellType
    {
        public string TextTrue { get; set; }
        public string TextFalse { get; set; }
        public string Caption { get; set; }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            bool check = value is bool b ? b : Convert.ToString(value) == "1";
            var box = new Rectangle(r.X + 3, r.Y + (r.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(g, box, check ? ButtonState.Checked : ButtonState.Normal);
            FpSpread.DrawText(g, Rectangle.FromLTRB(box.Right + 2, r.Top, r.Right, r.Bottom), appearance, (check ? TextTrue : TextFalse) ?? Caption, false);
        }
    }
}
