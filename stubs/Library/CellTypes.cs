// Stand-in for the spreadsheet control library (not to be had here): cell types that format and paint a value as text.
using System;
using System.Drawing;
using FarPoint.Win.Spread;

namespace FarPoint.Win.Spread.CellType
{
    public interface ICellType { }

    public partial class BaseCellType : ICellType
    {
        /// <summary>The text this type shows for a value; a rich value shows its own text.</summary>
        internal virtual string FormatText(object value)
            => value is GrapeCity.CalcEngine.IReadonlyPrimitiveValue rich ? rich.GetText(null) : Convert.ToString(value);

        public virtual void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            FpSpread.DrawText(g, r, appearance, appearance.Text ?? FormatText(value), value is IConvertible && !(value is string) && !(value is bool));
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

    public partial class CurrencyCellType : NumberCellType
    {
        public string CurrencySymbol { get; set; } = "$";
        public bool ShowCurrencySymbol { get; set; } = true;
        internal override string Pattern => (ShowCurrencySymbol ? "\"" + CurrencySymbol + "\"" : "") + base.Pattern;
    }

    public partial class PercentCellType : NumberCellType
    {
        public PercentCellType() { DecimalPlaces = 0; }
        public string PercentSign { get; set; } = "%";
        /// <summary>
        /// PercentSign never enters this pattern, so the sign drawn is always "%". In the library's
        /// PercentCellType, the sign shown is the one this property holds.
        /// </summary>
        internal override string Pattern => (DecimalPlaces == 0 ? "0" : "0." + new string('0', DecimalPlaces)) + "%";
    }

    public enum TextOrientation { TextHorizontal, TextRotateCustom }

    /// <summary>Text, wrapped or turned by an angle, over a background picture.</summary>
    public class TextCellType : BaseCellType
    {
        public bool WordWrap { get; set; }
        public TextOrientation TextOrientation { get; set; }
        public int TextRotationAngle { get; set; }
        public FarPoint.Win.Picture BackgroundImage { get; set; }
        public System.Drawing.Text.HotkeyPrefix HotkeyPrefix { get; set; }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            var image = BackgroundImage?.Image;
            if (image != null)
                g.DrawImage(image, r.X, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
            if (TextOrientation == TextOrientation.TextRotateCustom && TextRotationAngle != 0)
            {
                var state = g.Save();
                g.TranslateTransform(r.X + 2, r.Bottom - 2);
                g.RotateTransform(-TextRotationAngle);
                using (var brush = new SolidBrush(appearance.ForeColor.IsEmpty ? Color.Black : appearance.ForeColor))
                    g.DrawString(FormatText(value), appearance.Font ?? SystemFonts.DefaultFont, brush, 0, -(appearance.Font ?? SystemFonts.DefaultFont).Height);
                g.Restore(state);
                return;
            }
            // "&" marks a hotkey, shown underlined: the stand-in leaves the mark out.
            if (!WordWrap) { base.PaintCell(g, r, appearance, HotkeyPrefix == System.Drawing.Text.HotkeyPrefix.Show ? FormatText(value).Replace("&", "") : value, isSelected, isLocked, zoomFactor); return; }
            var format = new StringFormat { Alignment = appearance.HorizontalAlignment == CellHorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near, LineAlignment = StringAlignment.Center };
            using (var brush = new SolidBrush(appearance.ForeColor.IsEmpty ? Color.Black : appearance.ForeColor))
                g.DrawString(FormatText(value), appearance.Font ?? SystemFonts.DefaultFont, brush, Rectangle.Inflate(r, -2, -1), format);
        }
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
        public int MaxDrop { get; set; } = 8;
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
            // The item's text is text: the value (an index or item data) goes on as a string, not as a number.
            base.PaintCell(g, new Rectangle(r.X, r.Y, r.Width - button, r.Height), appearance, Convert.ToString(value), isSelected, isLocked, zoomFactor);
            System.Windows.Forms.ControlPaint.DrawComboButton(g, r.Right - button - 1, r.Y + 1, button, Math.Max(1, r.Height - 3), System.Windows.Forms.ButtonState.Flat);
        }
    }
}

namespace FarPoint.Win.Spread.CellType
{
    public enum EditorValue { String, Index, ItemData }
}
