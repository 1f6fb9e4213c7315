// Stand-in for the spreadsheet control library (not to be had here): the editor events. A combo box cell is
// edited with a drop-down list; choosing an item puts it in the cell and raises ComboSelChange.
using System;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win
{
    public class FpCombo : ComboBox { }
}

namespace FarPoint.Win.Spread
{
    public enum ButtonDrawModes { CurrentCell, AlwaysPrimaryButton, AlwaysSecondaryButton }

    public delegate void EditorNotifyEventHandler(object sender, EditorNotifyEventArgs e);

    public class EditorNotifyEventArgs : EventArgs
    {
        public EditorNotifyEventArgs(Control editingControl, int row, int column)
        {
            EditingControl = editingControl; Row = row; Column = column;
        }
        public Control EditingControl { get; }
        public int Row { get; }
        public int Column { get; }
    }

    public partial class FpSpread
    {
        private FpCombo combo;

        public event EditorNotifyEventHandler ComboSelChange;
        public event EditorNotifyEventHandler EditChange;
        public ButtonDrawModes ButtonDrawMode { get; set; }

        public void CancelCellEditing() => CancelEdit();

        private void RaiseEditChange(Control editingControl)
            => EditChange?.Invoke(this, new EditorNotifyEventArgs(editingControl, ActiveSheet.ActiveRowIndex, ActiveSheet.ActiveColumnIndex));

        /// <summary>Opens the drop-down list of a combo box cell; a chosen item is put in the cell.</summary>
        private void BeginComboEdit(ComboBoxCellType type)
        {
            var sheet = ActiveSheet;
            int row = sheet.ActiveRowIndex, column = sheet.ActiveColumnIndex;
            combo = new FpCombo
            {
                Bounds = CellBounds(sheet, row, column),
                DropDownStyle = type.Editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList,
                MaxDropDownItems = Math.Max(1, type.MaxDrop)
            };
            combo.Items.AddRange(type.Items);
            combo.SelectedItem = sheet.Cells[row, column].Text;
            var chosen = combo;
            void Commit()
            {
                if (combo != chosen || chosen.SelectedItem == null) return;
                SetCellText(sheet, row, column, Convert.ToString(chosen.SelectedItem));
                ComboSelChange?.Invoke(this, new EditorNotifyEventArgs(chosen, row, column));
                type.OnEditingStopped();
                EndComboEdit();
            }
            combo.SelectionChangeCommitted += (s, e) => Commit();
            combo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Commit(); else if (e.KeyCode == Keys.Escape) EndComboEdit(); };
            combo.LostFocus += (s, e) => BeginInvoke(new Action(EndComboEdit));
            Controls.Add(combo);
            combo.Focus();
            combo.DroppedDown = true;
        }

        private void EndComboEdit()
        {
            if (combo == null) return;
            var box = combo;
            combo = null;
            Controls.Remove(box);
            box.Dispose();
        }
    }
}
