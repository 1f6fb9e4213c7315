// Stand-in for the spreadsheet control library (not to be had here): cell types that format and paint a value as text.
using System;
using System.Drawing;
using FarPoint.Win.Spread;

namespace FarPoint.Win.Spread.CellType
{
    public interface ICellType { }

    public partial class BaseCellType : ICellType
    {
        /// <summary>The text this type shows for a value.</summary>
        internal virtual string FormatText(object value) => Convert.ToString(value);

        public virtual void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            FpSpread.DrawText(g, r, appearance, FormatText(value), value is IConvertible && !(value is string) && !(value is bool));
        }
    }

    public partial class GeneralCellType : BaseCellType { }

    public partial class NumberCellType : BaseCellType
    {
        public int DecimalPlaces { get; set; } = 2;
        public bool NegativeRed { get; set; }
        internal virtual string Pattern => "#,##0." + new string('0', DecimalPlaces);
        internal override string FormatText(object value)
        {
            try { return value == null || value is string ? Convert.ToString(value) : Convert.ToDouble(value).ToString(Pattern.TrimEnd('.')); }
            catch (Exception) { return Convert.ToString(value); }
        }
        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            if (NegativeRed && value is IConvertible && !(value is string) && Convert.ToDouble(value) < 0)
                appearance.ForeColor = Color.Red;
            base.PaintCell(g, r, appearance, value, isSelected, isLocked, zoomFactor);
        }
    }

    public class CurrencyCellType : NumberCellType
    {
        internal override string Pattern => "$" + base.Pattern;
    }

    public class PercentCellType : NumberCellType
    {
        public PercentCellType() { DecimalPlaces = 0; }
        internal override string Pattern => (DecimalPlaces == 0 ? "0" : "0." + new string('0', DecimalPlaces)) + "%";
    }
}
