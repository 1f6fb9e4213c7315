// Stand-in for the spreadsheet control library (not to be had here): plain dialogs in place of the library's name
// manager and conditional formatting rules manager. Each lists what the sheets hold, and closes.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        /// <summary>Lists the custom names of every sheet with what each stands for.</summary>
        public void ShowListCustomNameForm(Form owner)
            => ShowList(owner, "Name Manager", new[] { "Name", "Refers to", "Sheet" },
                Sheets.SelectMany(s => s.customNames.Select(n => new[] { n.Key, "=" + n.Value, s.SheetName })));

        internal static void ShowList(Form owner, string title, string[] columns, IEnumerable<string[]> rows)
        {
            using (var form = new Form { Text = title, StartPosition = FormStartPosition.CenterParent, Width = 640, Height = 360, MinimizeBox = false, MaximizeBox = false })
            {
                var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
                foreach (var column in columns) list.Columns.Add(column, 600 / columns.Length);
                foreach (var row in rows) list.Items.Add(new ListViewItem(row));
                var close = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(list);
                form.Controls.Add(close);
                form.AcceptButton = close;
                form.ShowDialog(owner);
            }
        }
    }

    public static class ConditionalFormattingUtils
    {
        /// <summary>Lists the conditional format rules of the active sheet with the ranges they cover.</summary>
        public static void ShowConditionalFormattingManagerForm(Form owner, FpSpread spread)
            => FpSpread.ShowList(owner, "Conditional Formatting Rules Manager", new[] { "Rule", "Applies to" },
                spread.ActiveSheet.conditionalFormats.SelectMany(f => f.Rules.Select(rule => new[]
                {
                    rule.GetType().Name.Replace("ConditionalFormattingRule", "") + (rule is FormulaConditionalFormattingRule formula ? ": " + formula.Formula : ""),
                    string.Join(", ", f.Ranges.Select(RangeText.A1))
                })));
    }
}
