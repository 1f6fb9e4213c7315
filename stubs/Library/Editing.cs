// Stand-in for the spreadsheet control library (not to be had here): what an edit meets before it stands (the
// cell's validators and data validation rule), the tips that tell of it, and what is drawn over the grid
// (invalid marks, circles, floating controls). While a cell is edited, its Text is the text typed in the editor.
using System;
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.Spreadsheet;
using Color = System.Drawing.Color;

namespace FarPoint.Win.Spread
{
    public class SheetViewEventArgs : EventArgs
    {
        public SheetViewEventArgs(SheetView view, int row, int column) { View = view; Row = row; Column = column; }
        public SheetView View { get; }
        public int Row { get; }
        public int Column { get; }
    }

    public partial class SheetView
    {
        public event EventHandler<SheetViewEventArgs> CellChanged;
        internal void RaiseCellChanged(int row, int column) => CellChanged?.Invoke(this, new SheetViewEventArgs(this, row, column));
    }

    public partial class FpSpread
    {
        private ToolTip tip;

        /// <summary>While a cell is edited, the text typed in its editor (what the cell's Text gives); null otherwise.</summary>
        internal string EditingText(SheetView sheet, int row, int column)
            => editor is TextBox box && sheet == ActiveSheet && row == sheet.ActiveRowIndex && column == sheet.ActiveColumnIndex ? box.Text : null;

        /// <summary>
        /// Runs an edited cell's validators (their notices act on the result), then its rule: a value a Stop rule
        /// refuses is put back as it was. Raises CellChanged for a value that stands.
        /// </summary>
        private bool Accept(SheetView sheet, int row, int column, object oldValue, string oldFormula)
        {
            var cell = sheet.Cells[row, column];
            if (sheet.validators.TryGetValue((row, column), out var list))
                foreach (var validator in list)
                {
                    bool valid = validator.Passes(cell.Value);
                    foreach (var action in validator.Actions) action.DoAction(this, sheet, row, column, valid);
                }
            var rule = sheet.Validations.At(row, column);
            if (rule != null && !AcceptedBefore(rule, sheet, row, column, oldValue, oldFormula))
            {
                if (rule.ShowError)
                    ShowTip(row, column, ToolTipIcon.Error, rule.ErrorTitle == "" ? "Invalid value" : rule.ErrorTitle,
                        rule.ErrorMessage == "" ? "The value does not meet the validation rule of this cell." : rule.ErrorMessage);
                if (rule.ErrorStyle == DataValidationErrorStyle.Stop)
                {
                    if (oldFormula != "") cell.Formula = oldFormula;
                    else cell.Value = oldValue;
                    return false;
                }
            }
            else sheet.Validations.circles.Remove((row, column));
            sheet.RaiseCellChanged(row, column);
            return true;
        }

        /// <summary>Whether a rule accepts a cell's new value, checked against the sheet as it was before the edit (a list computed from this very cell still offers it).</summary>
        private static bool AcceptedBefore(ValidationRule rule, SheetView sheet, int row, int column, object oldValue, string oldFormula)
        {
            var d = sheet.Data(row, column, true);
            var (value, held, formula) = (d.Value, d.Held, d.Formula);
            d.Formula = oldFormula == "" ? null : oldFormula;
            d.Value = oldValue;
            try { return rule.Accepts(sheet, row, column, value); }
            finally { d.Value = held; d.Formula = formula; }
        }

        /// <summary>A cell became active: the selection starts there, and its rule's input message shows.</summary>
        private void CellEntered(SheetView sheet, int row, int column)
        {
            sheet.ClearSelection();
            var rule = sheet.Validations.At(row, column);
            if (rule != null && rule.ShowInput && rule.InputMessage != "")
                ShowTip(row, column, ToolTipIcon.Info, rule.InputTitle, rule.InputMessage);
        }

        /// <summary>Shows a tip under a cell, where the control is on a form.</summary>
        internal void ShowTip(int row, int column, ToolTipIcon icon, string title, string text)
        {
            if (FindForm() == null) return;
            if (tip == null) tip = new ToolTip();
            tip.ToolTipIcon = icon;
            tip.ToolTipTitle = title ?? "";
            var r = CellBounds(ActiveSheet, row, column);
            tip.Show(text ?? "", this, r.Left, r.Bottom + 2, 5000);
        }

        private void PaintOverlays(Graphics g, SheetView sheet)
        {
            Rectangle Bounds(int r, int c) => r < topRow || c < leftColumn ? Rectangle.Empty : CellBounds(sheet, r, c);
            using (var pen = new Pen(Color.Red, 2))
            {
                foreach (var (r, c) in sheet.lineMarks)
                    if (!Bounds(r, c).IsEmpty) g.DrawRectangle(pen, Rectangle.Inflate(Bounds(r, c), -2, -2));
                foreach (var (r, c) in sheet.Validations.circles)
                    if (!Bounds(r, c).IsEmpty) g.DrawEllipse(pen, Rectangle.Inflate(Bounds(r, c), 2, 1));
            }
            PaintFloatingObjects(g, sheet);
        }
    }
}
