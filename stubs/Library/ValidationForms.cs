// Stand-in for the spreadsheet control library (not to be had here): plain dialogs in place of the library's data
// validation and cell validator editors. Each puts one rule on the active sheet's selection.
using System;
using System.Windows.Forms;
using GrapeCity.Spreadsheet;

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        /// <summary>Asks for a rule's type, operator, bounds and error style, and adds it to the selection.</summary>
        public void ShowDataValidationForm(Form owner, bool modal)
        {
            var type = Choice(typeof(DataValidationType));
            var op = Choice(typeof(DataValidationOperator));
            var style = Choice(typeof(DataValidationErrorStyle));
            TextBox value1 = new TextBox(), value2 = new TextBox();
            if (Ask(owner, "Data Validation", ("Allow", type), ("Data", op), ("Value 1", value1), ("Value 2", value2), ("Error style", style)))
            {
                var sheet = ActiveSheet;
                var s = sheet.GetSelection(0);
                sheet.Validations.Add(s.Row, s.Column, s.Row + s.RowCount - 1, s.Column + s.ColumnCount - 1, (DataValidationType)type.SelectedItem,
                    (DataValidationErrorStyle)style.SelectedItem, (DataValidationOperator)op.SelectedItem, value1.Text, value2.Text == "" ? null : value2.Text);
            }
        }

        /// <summary>Asks for a range, and adds a range validator that marks invalid cells to the selection.</summary>
        public void ShowCellValidatorsForm(Form owner, bool modal)
        {
            TextBox min = new TextBox(), max = new TextBox();
            if (Ask(owner, "Range Validator", ("Minimum", min), ("Maximum", max)))
            {
                var validator = new RangeValidator { MinValue = min.Text, MaxValue = max.Text };
                validator.Actions.Add(new LineNotify());
                ActiveSheet.AddValidators(ActiveSheet.GetSelection(0), validator);
            }
        }

        private static ComboBox Choice(Type values)
        {
            var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DataSource = Enum.GetValues(values) };
            return box;
        }

        private static bool Ask(Form owner, string title, params (string Label, Control Field)[] fields)
        {
            using (var form = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, Width = 320, Height = 80 + 30 * fields.Length })
            {
                int y = 10;
                foreach (var (label, field) in fields)
                {
                    form.Controls.Add(new Label { Text = label, Left = 10, Top = y + 3, Width = 90 });
                    field.SetBounds(105, y, 190, 22);
                    form.Controls.Add(field);
                    y += 30;
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 140, Top = y };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 220, Top = y };
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }
    }
}
