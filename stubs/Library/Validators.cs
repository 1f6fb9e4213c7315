// Stand-in for the spreadsheet control library (not to be had here): cell validators and the notices they give
// when an edited value fails them (a red line round the cell, a tip, a message box); the value stays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// Each cell of a sheet maps to a list of validators, filled by AddValidators and emptied by
    /// ClearValidators, which also drops the cell's red-line mark. Passes lets a null or
    /// empty-string value through and otherwise defers to the subclass's IsValid; the range and
    /// required-type validators convert with As, so a value that cannot be converted fails. Each
    /// action gets the cell and its validity: LineNotify adds or removes the mark, while the tip
    /// and message-box notices act only on failure.
    /// </summary>
    public enum ValidateReasons { Error }

    public abstract class ValidateActionBase
    {
        public ValidateReasons DoActionReason { get; set; } = ValidateReasons.Error;
        internal abstract void DoAction(FpSpread spread, SheetView sheet, int row, int column, bool valid);
    }

    /// <summary>Marks an invalid cell with a red line until it holds a valid value.</summary>
    public class LineNotify : ValidateActionBase
    {
        internal override void DoAction(FpSpread spread, SheetView sheet, int row, int column, bool valid)
        {
            if (valid) sheet.lineMarks.Remove((row, column));
            else sheet.lineMarks.Add((row, column));
        }
    }

    public class TipNotify : ValidateActionBase
    {
        public ToolTipIcon ToolTipIcon { get; set; }
        public string ToolTipTitle { get; set; }
        public string ToolTipText { get; set; }
        internal override void DoAction(FpSpread spread, SheetView sheet, int row, int column, bool valid)
        {
            if (!valid) spread.ShowTip(row, column, ToolTipIcon, ToolTipTitle, ToolTipText);
        }
    }

    public class MessageBoxNotify : ValidateActionBase
    {
        public string Message { get; set; }
        public string Caption { get; set; }
        public MessageBoxIcon Icon { get; set; }
        internal override void DoAction(FpSpread spread, SheetView sheet, int row, int column, bool valid)
        {
            if (!valid) MessageBox.Show(spread.FindForm(), Message, Caption, MessageBoxButtons.OK, Icon);
        }
    }

    public abstract class BaseDataValidator
    {
        public List<ValidateActionBase> Actions { get; } = new List<ValidateActionBase>();

        /// <summary>Whether the value passes; an empty cell always does.</summary>
        internal bool Passes(object value) => value == null || value as string == "" || IsValid(value);
        internal abstract bool IsValid(object value);

        /// <summary>A value as the type asked for, or null when it is not one.</summary>
        internal static object As(object value, Type type)
        {
            if (type == typeof(DateTime))
                return value is DateTime ? value : value is string s && DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d) ? (object)d : null;
            try { return value is bool && type == typeof(double) ? null : Convert.ChangeType(value, type, CultureInfo.CurrentCulture); }
            catch (Exception) { return null; }
        }
    }

    public class RangeValidator : BaseDataValidator
    {
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public Type RequiredType { get; set; }
        internal override bool IsValid(object value)
        {
            var type = RequiredType ?? typeof(double);
            var v = As(value, type) as IComparable;
            return v != null && v.CompareTo(As(MinValue, type)) >= 0 && v.CompareTo(As(MaxValue, type)) <= 0;
        }
    }

    public class RequiredTypeValidator : BaseDataValidator
    {
        public Type RequiredType { get; set; }
        internal override bool IsValid(object value) => As(value, RequiredType) != null;
    }

    public class TextLengthValidator : BaseDataValidator
    {
        public int MinimumLength { get; set; }
        public int MaximumLength { get; set; }
        internal override bool IsValid(object value)
        {
            int length = Convert.ToString(value, CultureInfo.CurrentCulture).Length;
            return length >= MinimumLength && length <= MaximumLength;
        }
    }

    public class IncludeListValidator : BaseDataValidator
    {
        public string[] Candidates { get; set; }
        internal override bool IsValid(object value) => Candidates != null && Candidates.Contains(Convert.ToString(value, CultureInfo.CurrentCulture));
    }

    public partial class SheetView
    {
        internal readonly Dictionary<(int, int), List<BaseDataValidator>> validators = new Dictionary<(int, int), List<BaseDataValidator>>();
        internal readonly HashSet<(int, int)> lineMarks = new HashSet<(int, int)>();

        public void AddValidators(CellRange range, BaseDataValidator validator)
        {
            for (int r = range.Row; r < range.Row + range.RowCount; r++)
                for (int c = range.Column; c < range.Column + range.ColumnCount; c++)
                {
                    if (!validators.TryGetValue((r, c), out var list)) validators[(r, c)] = list = new List<BaseDataValidator>();
                    list.Add(validator);
                }
        }

        public void ClearValidators(int row, int column, int rowCount, int columnCount)
        {
            for (int r = row; r < row + rowCount; r++)
                for (int c = column; c < column + columnCount; c++)
                {
                    validators.Remove((r, c));
                    lineMarks.Remove((r, c));
                }
        }
    }
}
