// Stand-in for the spreadsheet control library (not to be had here): the name box and the formula box that show
// the active cell of an attached control (its A1 name, and its formula or text), refreshed whenever it paints.
using System;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    public class NameBox : ComboBox
    {
        private FpSpread spread;

        public void Attach(FpSpread spread)
        {
            Detach();
            this.spread = spread;
            spread.Paint += Show;
        }

        public void Detach()
        {
            if (spread != null) spread.Paint -= Show;
            spread = null;
        }

        private void Show(object sender, EventArgs e)
        {
            var sheet = spread.ActiveSheet;
            if (sheet != null) Text = FpSpread.ColumnName(sheet.ActiveColumnIndex) + (sheet.ActiveRowIndex + 1);
        }
    }

    public class FormulaTextBox : TextBox
    {
        private FpSpread spread;

        public void Attach(FpSpread spread)
        {
            Detach();
            this.spread = spread;
            spread.Paint += Show;
        }

        public void Detach()
        {
            if (spread != null) spread.Paint -= Show;
            spread = null;
        }

        private void Show(object sender, EventArgs e)
        {
            var sheet = spread.ActiveSheet;
            if (sheet == null) return;
            var cell = sheet.Cells[sheet.ActiveRowIndex, sheet.ActiveColumnIndex];
            Text = cell.Formula != "" ? "=" + cell.Formula : cell.Text;
        }
    }
}
