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

    public enum EditorFocusCursorPosition { End }

    public partial class NumberCellType : BaseCellType
    {
        public int DecimalPlaces { get; set; } = 2;
        public bool NegativeRed { get; set; }
        public bool ShowSeparator { get; set; }
        public EditorFocusCursorPosition FocusPosition { get; set; }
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
        public string CurrencySymbol { get; set; } = "$";
        internal override string Pattern => "\"" + CurrencySymbol + "\"" + base.Pattern;
    }

    public class PercentCellType : NumberCellType
    {
        public PercentCellType() { DecimalPlaces = 0; }
        public string PercentSign { get; set; } = "%";
        internal override string Pattern => (DecimalPlaces == 0 ? "0" : "0." + new string('0', DecimalPlaces)) + "%";
    }

    /// <summary>Holds its mask; shows the value as plain text.</summary>
    public class MaskCellType : BaseCellType
    {
        public string Mask { get; set; }
        public char MaskChar { get; set; }
        public string NullDisplay { get; set; }
    }

    /// <summary>A drop-down list of items: the grid edits it with a combo box and raises EditingStopped when a choice is made.</summary>
    public class ComboBoxCellType : BaseCellType
    {
        public string[] Items { get; set; } = new string[0];
        public string[] ItemData { get; set; }
        public EditorValue EditorValue { get; set; }
        public bool DropDownWhenStartEditing { get; set; }
        public bool Editable { get; set; }
        public FarPoint.Win.DropDownOptions DropDownOptions { get; set; }
        public int ListWidth { get; set; }
        public bool StopEditingAfterDropDownItemSelected { get; set; }
        public event EventHandler EditingStopped;
        internal void OnEditingStopped() => EditingStopped?.Invoke(this, EventArgs.Empty);

        /// <summary>Holding item data, a cell keeps the item's data and shows the item.</summary>
        internal override string FormatText(object value)
        {
            int index = EditorValue == EditorValue.ItemData && ItemData != null ? Array.IndexOf(ItemData, Convert.ToString(value)) : -1;
            return index >= 0 && index < Items.Length ? Items[index] : base.FormatText(value);
        }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            int button = Math.Min(16, r.Width / 2);
            base.PaintCell(g, new Rectangle(r.X, r.Y, r.Width - button, r.Height), appearance, value, isSelected, isLocked, zoomFactor);
            System.Windows.Forms.ControlPaint.DrawComboButton(g, r.Right - button - 1, r.Y + 1, button, Math.Max(1, r.Height - 3), System.Windows.Forms.ButtonState.Flat);
        }
    }
}

namespace FarPoint.Win.Spread.CellType
{
    public enum EditorValue { String, Index, ItemData }
}
