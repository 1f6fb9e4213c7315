// Stand-in for the spreadsheet control library (not to be had here): the editing cell types' settings (spin
// buttons, auto-complete, check box and button texts), held as set, and the members a cell type of the project
// overrides.
using System.Drawing;
using System.Windows.Forms;

namespace FarPoint.Win.Spread.CellType
{
    public partial class BaseCellType
    {
        public virtual string Format(object obj) => FormatText(obj);
        public virtual object Parse(string s) => s;
        public virtual Control GetEditorControl(Appearance appearance, float zoomFactor) => null;
        public virtual object GetEditorValue() => null;
        public virtual void SetEditorValue(object value) { }
        public virtual Size GetPreferredSize(Graphics g, Size size, Appearance appearance, object value, float zoomFactor) => size;
    }

    public partial class GeneralCellType
    {
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public AutoCompleteSource AutoCompleteSource { get; set; }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get; set; }
        public bool AutoFillAutoCompleteCustomSource { get; set; }

        /// <summary>Gives an editor this type's completion: the custom items, and the column's own texts where it fills from them.</summary>
        internal void ApplyAutoComplete(TextBox editor, SheetView sheet, int column)
        {
            if (AutoCompleteMode == AutoCompleteMode.None) return;
            var items = new AutoCompleteStringCollection();
            if (AutoCompleteCustomSource != null)
                foreach (string item in AutoCompleteCustomSource) items.Add(item);
            if (AutoFillAutoCompleteCustomSource)
                for (int r = 0; r < sheet.RowCount; r++)
                    if (sheet.Cells[r, column].Value != null) items.Add(sheet.Cells[r, column].Text);
            editor.AutoCompleteMode = AutoCompleteMode;
            editor.AutoCompleteSource = AutoCompleteSource.CustomSource;
            editor.AutoCompleteCustomSource = items;
        }
    }

    public partial class NumberCellType
    {
        public bool SpinButton { get; set; }
        public float SpinIntegerIncrement { get; set; } = 1;
        public bool SpinWrap { get; set; }
        public bool FractionMode { get; set; }
        public char OverflowCharacter { get; set; }
        public bool DropDownButton { get; set; }
    }

    /// <summary>A push button showing its text; a click on it raises the control's ButtonClicked.</summary>
    public class ButtonCellType : BaseCellType
    {
        public string Text { get; set; }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            var face = Rectangle.Inflate(r, -2, -2);
            ButtonRenderer.DrawButton(g, face, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
            FpSpread.DrawText(g, face, new Appearance { Font = appearance.Font, HorizontalAlignment = CellHorizontalAlignment.Center, VerticalAlignment = CellVerticalAlignment.Center }, Text, false);
        }
    }
}
