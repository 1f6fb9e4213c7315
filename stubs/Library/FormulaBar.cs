// Stand-in for the spreadsheet control library (not to be had here): the name box and the formula box that follow
// the active cell of the control they are attached to.
using System;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    /// <summary>Shows the address of the active cell; Enter on a typed address makes that cell active.</summary>
    public class NameBox : TextBox
    {
        private FpSpread spread;

        public void Attach(FpSpread spread)
        {
            Detach();
            this.spread = spread;
            spread.Invalidated += Follow;
            Follow(null, null);
        }

        public void Detach()
        {
            if (spread != null) spread.Invalidated -= Follow;
            spread = null;
        }

        private void Follow(object sender, EventArgs e)
        {
            var sheet = spread?.ActiveSheet;
            if (sheet != null && !Focused) Text = FpSpread.ColumnName(sheet.ActiveColumnIndex) + (sheet.ActiveRowIndex + 1);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var sheet = spread?.ActiveSheet;
            var cell = sheet == null || e.KeyCode != Keys.Enter ? null : Formulas.Resolve(sheet, Text.Trim());
            if (cell == null) return;
            spread.EndEdit();   // an open edit goes into its own cell, as a click on another cell leaves it
            sheet.SetActiveCell(cell.Row, cell.Column);
            spread.ScrollIntoView(cell.Row, cell.Column);
            spread.Focus();
        }
    }

    /// <summary>Shows the formula (or the text) of the active cell; Enter puts what is typed into that cell.</summary>
    public class FormulaTextBox : TextBox
    {
        private FpSpread spread;

        public void Attach(FpSpread spread)
        {
            Detach();
            this.spread = spread;
            spread.Invalidated += Follow;
            Follow(null, null);
        }

        public void Detach()
        {
            if (spread != null) spread.Invalidated -= Follow;
            spread = null;
        }

        private void Follow(object sender, EventArgs e)
        {
            var cell = spread?.ActiveSheet?.ActiveCell;
            if (cell != null && !Focused) Text = Shown(cell);
        }

        /// <summary>What the box shows for a cell: its array formula in braces, else what an edit of it starts from.</summary>
        private static string Shown(Cell cell) => cell.FormulaArray != "" ? "{=" + cell.FormulaArray + "}" : cell.EditText;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var sheet = spread?.ActiveSheet;
            var cell = sheet?.ActiveCell;
            if (cell == null || ReadOnly || e.KeyCode != Keys.Enter) return;
            string text = Text;
            spread.CancelEdit();   // the cell's own open editor closes unwritten, as Escape leaves it, so a later click writes nothing back
            // A text left as shown writes nothing; else it goes in as the editor's Enter puts it (a formula whatever AllowUserFormulas says), unless the cell is locked on a protected sheet.
            if (text != Shown(cell) && !FpSpread.Protected(sheet, sheet.ActiveRowIndex, sheet.ActiveColumnIndex))
                spread.SetCellText(sheet, sheet.ActiveRowIndex, sheet.ActiveColumnIndex, text, true);
            e.SuppressKeyPress = true;
            spread.Focus();
            Follow(null, null);   // a refused text gives way to what the cell holds
        }
    }
}
