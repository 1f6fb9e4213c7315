// Stand-in for the spreadsheet control library (not to be had here): Excel-style data validation rules, held per
// cell. A rule's bounds are literals, cell references, named ranges or formulas computed by the formula engine
// (Computing.cs); a list's source is a reference or a named range, and a rule whose list is not known lets the value pass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using FarPoint.Win.Spread.Model;
using GrapeCity.Spreadsheet;

namespace GrapeCity.Spreadsheet
{
    public enum DataValidationType { WholeNumber, Decimal, List, Date, Time, TextLength, Custom }
    public enum DataValidationErrorStyle { Stop, Warning }
    public enum DataValidationOperator { Between, NotBetween, EqualTo, LessThan, LessThanOrEqualTo, GreaterThanOrEqualTo }
}

namespace FarPoint.Win.Spread
{
    /// <summary>One rule; every cell of the block it was added to refers to it.</summary>
    public class ValidationRule
    {
        internal ValidationRule(int row, int column, DataValidationType type, DataValidationErrorStyle errorStyle, DataValidationOperator op, string formula1, string formula2)
        {
            Row = row; Column = column; Type = type; ErrorStyle = errorStyle; Operator = op; Formula1 = formula1; Formula2 = formula2;
        }
        internal int Row { get; }
        internal int Column { get; }
        public DataValidationType Type { get; }
        public DataValidationErrorStyle ErrorStyle { get; }
        public DataValidationOperator Operator { get; }
        public string Formula1 { get; }
        public string Formula2 { get; }
        public bool IgnoreBlank { get; set; } = true;
        public bool ShowError { get; set; } = true;
        public string ErrorTitle { get; set; } = "";
        public string ErrorMessage { get; set; } = "";
        public bool ShowInput { get; set; } = true;
        public string InputTitle { get; set; } = "";
        public string InputMessage { get; set; } = "";

        /// <summary>Whether the rule lets the value of a cell it covers stand.</summary>
        internal bool Accepts(SheetView sheet, int row, int column, object value)
        {
            string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
            if (text == "") return IgnoreBlank;
            if (Type == DataValidationType.Custom) return true;
            if (Type == DataValidationType.List)
            {
                var items = Items(sheet, row, column);
                return items == null || items.Any(i => string.Equals(i, text, StringComparison.CurrentCultureIgnoreCase));
            }
            double? n = Type == DataValidationType.TextLength ? text.Length : Number(value, Type);
            if (n == null || Type == DataValidationType.WholeNumber && n != Math.Floor(n.Value)) return false;
            double? a = Operand(sheet, Formula1, row, column), b = Operand(sheet, Formula2, row, column);
            if (a == null || b == null && (Operator == DataValidationOperator.Between || Operator == DataValidationOperator.NotBetween)) return true;
            switch (Operator)
            {
                case DataValidationOperator.Between: return n >= a && n <= b;
                case DataValidationOperator.NotBetween: return n < a || n > b;
                case DataValidationOperator.EqualTo: return n == a;
                case DataValidationOperator.LessThan: return n < a;
                case DataValidationOperator.LessThanOrEqualTo: return n <= a;
                default: return n >= a;
            }
        }

        /// <summary>A value as a number of the rule's kind: dates and times as OLE dates, times as the part of a day.</summary>
        internal static double? Number(object value, DataValidationType type)
        {
            if (type == DataValidationType.Date || type == DataValidationType.Time)
            {
                double days;
                if (value is DateTime d) days = d.ToOADate();
                else if (value is TimeSpan t) days = t.TotalDays;
                else if (value is string s && DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                    days = type == DataValidationType.Time && TimeSpan.TryParse(s, out t) ? t.TotalDays : d.ToOADate();
                else if (value is string s2 && TimeSpan.TryParse(s2, out t)) days = t.TotalDays;
                else if (value is IConvertible && !(value is string) && !(value is bool)) days = Convert.ToDouble(value);
                else return null;
                return type == DataValidationType.Time ? days - Math.Floor(days) : days;
            }
            if (value is string text)
                return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var n) ? n : (double?)null;
            return value is IConvertible && !(value is bool) ? Convert.ToDouble(value) : (double?)null;
        }

        /// <summary>A bound: a literal, the value of the cell a reference names, or a formula's value (relative parts follow the cell).</summary>
        private double? Operand(SheetView sheet, string formula, int row, int column)
        {
            if (string.IsNullOrEmpty(formula)) return null;
            if (!formula.StartsWith("="))
                return Type == DataValidationType.Date || Type == DataValidationType.Time ? Number(formula, Type)
                    : double.TryParse(formula, NumberStyles.Any, CultureInfo.InvariantCulture, out var n) ? n : (double?)null;
            var cells = sheet.Resolve(formula.Substring(1), row - Row, column - Column) ?? new List<object> { sheet.Compute(row, column, Formulas.Shift(formula.Substring(1), row - Row, column - Column)) };
            return cells.Count != 1 ? null : Number(cells[0], Type == DataValidationType.TextLength ? DataValidationType.Decimal : Type);
        }

        /// <summary>The list a List rule offers, or null where it is not known (a function call).</summary>
        internal List<string> Items(SheetView sheet, int row, int column)
        {
            if (Formula1 == null) return null;
            if (!Formula1.StartsWith("=")) return Formula1.Split(',').Select(s => s.Trim()).ToList();
            return sheet.Resolve(Formula1.Substring(1), row - Row, column - Column)?.Select(v => Convert.ToString(v, CultureInfo.CurrentCulture) ?? "").ToList();
        }
    }

    /// <summary>The validation of a cell or block: Add puts one rule on the block; a setter sets it on the rules there.</summary>
    public class CellValidation
    {
        private readonly SheetView sheet;
        private readonly int row, column, row2, column2;
        internal CellValidation(SheetView sheet, int row, int column, int row2, int column2)
        {
            this.sheet = sheet; this.row = row; this.column = column; this.row2 = row2; this.column2 = column2;
        }

        public ValidationRule Add(DataValidationType type, DataValidationErrorStyle errorStyle, DataValidationOperator op, string formula1, string formula2 = null)
            => sheet.Validations.Add(row, column, row2, column2, type, errorStyle, op, formula1, formula2);

        private ValidationRule First => sheet.Validations.At(row, column);

        private void Set(Action<ValidationRule> set)
        {
            foreach (var rule in sheet.Validations.In(row, column, row2, column2)) set(rule);
        }

        public bool ShowError { get => First?.ShowError ?? false; set => Set(r => r.ShowError = value); }
        public string ErrorTitle { get => First?.ErrorTitle; set => Set(r => r.ErrorTitle = value); }
        public string ErrorMessage { get => First?.ErrorMessage; set => Set(r => r.ErrorMessage = value); }
        public bool ShowInput { get => First?.ShowInput ?? false; set => Set(r => r.ShowInput = value); }
        public string InputTitle { get => First?.InputTitle; set => Set(r => r.InputTitle = value); }
        public string InputMessage { get => First?.InputMessage; set => Set(r => r.InputMessage = value); }
    }

    /// <summary>A sheet's rules, and the cells circled as invalid.</summary>
    public class SheetValidations
    {
        private readonly SheetView sheet;
        internal readonly Dictionary<(int, int), ValidationRule> rules = new Dictionary<(int, int), ValidationRule>();
        internal readonly HashSet<(int, int)> circles = new HashSet<(int, int)>();
        internal SheetValidations(SheetView sheet) { this.sheet = sheet; }

        internal ValidationRule At(int row, int column) => rules.TryGetValue((row, column), out var rule) ? rule : null;

        internal IEnumerable<ValidationRule> In(int row, int column, int row2, int column2)
            => rules.Where(p => p.Key.Item1 >= row && p.Key.Item1 <= row2 && p.Key.Item2 >= column && p.Key.Item2 <= column2).Select(p => p.Value).Distinct().ToList();

        public ValidationRule Add(GrapeCity.CalcEngine.RangeReference range, DataValidationType type, DataValidationErrorStyle errorStyle, DataValidationOperator op, string formula1, string formula2)
            => Add(range.Row, range.Column, range.Row2, range.Column2, type, errorStyle, op, formula1, formula2);

        public ValidationRule Add(int row, int column, int row2, int column2, DataValidationType type, DataValidationErrorStyle errorStyle, DataValidationOperator op, string formula1, string formula2)
        {
            var rule = new ValidationRule(row, column, type, errorStyle, op, formula1, formula2);
            for (int r = row; r <= row2; r++)
                for (int c = column; c <= column2; c++)
                    rules[(r, c)] = rule;
            return rule;
        }

        public void Clear(int row, int column, int row2, int column2)
        {
            foreach (var key in rules.Keys.Where(k => k.Item1 >= row && k.Item1 <= row2 && k.Item2 >= column && k.Item2 <= column2).ToList())
                rules.Remove(key);
        }

        public void Clear() => rules.Clear();

        /// <summary>Circles every cell whose value its rule does not accept.</summary>
        public void CircleInvalid()
        {
            foreach (var p in rules)
                if (!p.Value.Accepts(sheet, p.Key.Item1, p.Key.Item2, sheet.Cells[p.Key.Item1, p.Key.Item2].Value))
                    circles.Add(p.Key);
            sheet.FpSpread?.Invalidate();
        }

        public void ClearCircles()
        {
            circles.Clear();
            sheet.FpSpread?.Invalidate();
        }
    }

    public partial class Cell
    {
        public CellValidation Validation => new CellValidation(sheet, Row1, Column1, Row2, Column2);
    }

    public partial class SheetView
    {
        private SheetValidations validations;
        public SheetValidations Validations => validations ?? (validations = new SheetValidations(this));

        private static readonly Regex Reference = new Regex(@"^(?:'?([^'!]+)'?!)?(\$?)([A-Z]+)(\$?)(\d+)(?::(\$?)([A-Z]+)(\$?)(\d+))?$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The values of the cells a reference or a custom name names, found on this sheet or the one it names; the
        /// relative parts move by the offset. Another reference (a name that is one OFFSET, INDIRECT of a text) is the one
        /// the formula engine's copy gives. Null where the text is not a reference (a function call, arithmetic).
        /// </summary>
        internal List<object> Resolve(string text, int rowOffset, int columnOffset)
        {
            text = text.Trim();
            var name = FindCustomName(text);
            var m = Reference.Match(name?.TrimStart('=') ?? text);
            if (!m.Success)
                return ComputedCopy.Of(this).Referenced(this, Formulas.Shift(text, rowOffset, columnOffset)) is var r && r != null
                    ? Values(r.Sheet, r.Row, r.Column, r.Row2, r.Column2) : null;
            if (name != null) rowOffset = columnOffset = 0;
            var sheet = m.Groups[1].Success ? FpSpread?.Sheets.Find(s => s.SheetName == m.Groups[1].Value) : this;
            if (sheet == null) return null;
            int Column(int g) => ColumnIndex(m.Groups[g + 1].Value) + (m.Groups[g].Value == "$" ? 0 : columnOffset);
            int Row(int g) => int.Parse(m.Groups[g + 3].Value) - 1 + (m.Groups[g + 2].Value == "$" ? 0 : rowOffset);
            int r1 = Row(2), c1 = Column(2);
            return Values(sheet, r1, c1, m.Groups[7].Success ? Row(6) : r1, m.Groups[7].Success ? Column(6) : c1);
        }

        private static List<object> Values(SheetView sheet, int r1, int c1, int r2, int c2)
        {
            var values = new List<object>();
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    values.Add(sheet.Cells[r, c].Value);
            return values;
        }

        /// <summary>Zero-based index of A1-style column letters: A is 0, AA is 26.</summary>
        internal static int ColumnIndex(string letters)
        {
            int index = 0;
            foreach (char ch in letters.ToUpperInvariant()) index = index * 26 + ch - 'A' + 1;
            return index - 1;
        }
    }
}
