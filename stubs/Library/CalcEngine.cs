// Stand-in for the spreadsheet control library (not to be had here): the formula engine. Built-in functions are
// computed through ClosedXML (Computing.cs). A formula that is one call of a custom function the code registered,
// with literal or single-cell arguments (A1 or R1C1), is evaluated by calling that function (so are COMPLEX and IMABS,
// the stand-in's own, ComplexFunctions.cs); precedents and dependents are the references written in formulas; a range
// reference handed over as text resolves to its cells.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>A reference written in a formula: a block of cells on a sheet.</summary>
    internal class Reference
    {
        public SheetView Sheet;
        public int Row, Column, Row2, Column2;
        public bool Contains(SheetView sheet, int row, int column)
            => sheet == Sheet && row >= Row && row <= Row2 && column >= Column && column <= Column2;
    }

    internal static partial class Formulas
    {
        private const string SheetPart = @"(?:(?<sheet>'[^']+'|[A-Za-z_][\w.]*)!)?";
        private const string A1Cell = @"\$?[A-Za-z]{1,3}\$?\d+";
        private static readonly Regex A1 = new Regex(@"(?<![\w.$!\]])" + SheetPart + "(?<ref>" + A1Cell + "(?::" + A1Cell + ")?)(?![\\w(])");
        private static readonly Regex R1C1 = new Regex(@"(?<![\w.$!\]])" + SheetPart + @"(?<ref>R(?:\[-?\d+\]|\d+)?C(?:\[-?\d+\]|\d+)?(?::R(?:\[-?\d+\]|\d+)?C(?:\[-?\d+\]|\d+)?)?)(?![\w(])", RegexOptions.IgnoreCase);
        private static readonly Regex Skipped = new Regex("\"[^\"]*\"|\\[[^\\]]*\\]");
        private static readonly Regex Call = new Regex(@"^\s*=?\s*(?:VF\.)?(?<name>[A-Za-z_][\w.]*)\s*\((?<args>.*)\)\s*$", RegexOptions.Singleline);

        /// <summary>The formula's text with string literals and bracketed parts blanked, so no reference is found in them.</summary>
        private static string Blank(string formula) => Skipped.Replace(formula, m => new string(' ', m.Length));

        /// <summary>The references written in a formula set in a cell of the sheet.</summary>
        public static List<Reference> References(SheetView sheet, int row, int column, string formula)
        {
            var list = new List<Reference>();
            if (string.IsNullOrEmpty(formula)) return list;
            var regex = sheet.ReferenceStyle == ReferenceStyle.R1C1 ? R1C1 : A1;
            foreach (Match m in regex.Matches(Blank(formula)))
            {
                var target = SheetNamed(sheet, m.Groups["sheet"].Value);
                var parts = m.Groups["ref"].Value.Split(':');
                var a = Cell(parts[0], row, column, regex == R1C1);
                var b = parts.Length > 1 ? Cell(parts[1], row, column, regex == R1C1) : a;
                if (target == null || a.Row < 0 || a.Column < 0 || b.Row < 0 || b.Column < 0) continue;
                list.Add(new Reference { Sheet = target, Row = Math.Min(a.Row, b.Row), Column = Math.Min(a.Column, b.Column), Row2 = Math.Max(a.Row, b.Row), Column2 = Math.Max(a.Column, b.Column) });
            }
            return list;
        }

        /// <summary>A range reference handed over as text, such as "Data!B2:B13", resolved against a sheet.</summary>
        public static Reference Resolve(SheetView sheet, string text)
        {
            var refs = References(sheet, 0, 0, text);
            return refs.Count == 1 ? refs[0] : null;
        }

        private static SheetView SheetNamed(SheetView sheet, string name)
        {
            if (name == "") return sheet;
            name = name.Trim('\'');
            return (sheet.FpSpread?.Sheets ?? new List<SheetView> { sheet }).Find(s => string.Equals(s.SheetName, name, StringComparison.OrdinalIgnoreCase));
        }

        private static (int Row, int Column) Cell(string text, int row, int column, bool r1c1)
        {
            if (!r1c1)
            {
                var m = Regex.Match(text, @"\$?([A-Za-z]+)\$?(\d+)");
                return (int.Parse(m.Groups[2].Value) - 1, SheetView.ColumnIndex(m.Groups[1].Value));
            }
            var r = Regex.Match(text, @"R(\[-?\d+\]|\d+)?C(\[-?\d+\]|\d+)?", RegexOptions.IgnoreCase);
            return (Part(r.Groups[1].Value, row), Part(r.Groups[2].Value, column));
        }

        /// <summary>One R1C1 part: empty is the current line, [n] is relative to it, n is absolute (one-based).</summary>
        internal static int Part(string text, int current)
            => text == "" ? current : text.StartsWith("[") ? current + int.Parse(text.Trim('[', ']')) : int.Parse(text) - 1;

        /// <summary>An A1 formula written for one cell, moved by rows and columns: relative references follow.</summary>
        public static string Shift(string formula, int rows, int columns)
        {
            if (rows == 0 && columns == 0) return formula;
            var blank = Blank(formula);
            var text = new System.Text.StringBuilder(formula);
            foreach (Match m in A1.Matches(blank).Cast<Match>().Reverse())
            {
                var g = m.Groups["ref"];
                var moved = Regex.Replace(g.Value, @"(\$?)([A-Za-z]+)(\$?)(\d+)", p =>
                {
                    var col = p.Groups[1].Value == "$" ? p.Groups[2].Value : FpSpread.ColumnName(SheetView.ColumnIndex(p.Groups[2].Value) + columns);
                    var row = p.Groups[3].Value == "$" ? p.Groups[4].Value : (int.Parse(p.Groups[4].Value) + rows).ToString();
                    return p.Groups[1].Value + col + p.Groups[3].Value + row;
                });
                text.Remove(g.Index, g.Length).Insert(g.Index, moved);
            }
            return text.ToString();
        }

        /// <summary>
        /// Evaluates a formula that is one call of a registered custom function with literal or single-cell arguments.
        /// Returns false for any other formula, which stays uncomputed.
        /// </summary>
        public static bool TryEvaluate(SheetView sheet, int row, int column, string formula, out object result)
        {
            result = null;
            var spread = sheet?.FpSpread;
            if (spread != null && formula != null && spread.externalVariables.TryGetValue(formula.Trim(), out var variable))
            {
                result = variable.Evaluate();
                return true;
            }
            var m = formula == null ? Match.Empty : Call.Match(formula);
            if (spread == null || !m.Success || !spread.customFunctions.TryGetValue(m.Groups["name"].Value, out var function)) return false;
            var args = new List<object>();
            foreach (var arg in SplitArguments(m.Groups["args"].Value))
            {
                if (!Argument(sheet, row, column, arg.Trim(), out var value)) return false;
                args.Add(value);
            }
            if (function is GrapeCity.CalcEngine.Function f)
            {
                if (args.Count < f.MinArgs || args.Count > f.MaxArgs) return false;
                result = f.Invoke(args);
            }
            else
            {
                var info = (FarPoint.CalcEngine.FunctionInfo)function;
                if (args.Count < info.MinArgs || args.Count > info.MaxArgs) return false;
                var value = info.Evaluate(args.ToArray());
                if (value is FarPoint.CalcEngine.CalcArray array)
                {
                    var values = new object[array.RowCount, array.ColumnCount];
                    for (int r = 0; r < array.RowCount; r++)
                        for (int c = 0; c < array.ColumnCount; c++)
                            values[r, c] = array.GetValue(r, c);
                    value = values;
                }
                result = value;
            }
            return true;
        }

        public static bool CallsCustomFunction(SheetView sheet, string formula)
        {
            var m = Call.Match(formula);
            return sheet.FpSpread != null && (sheet.FpSpread.externalVariables.ContainsKey(formula.Trim())
                || m.Success && sheet.FpSpread.customFunctions.ContainsKey(m.Groups["name"].Value));
        }

        private static IEnumerable<string> SplitArguments(string text)
        {
            if (text.Trim() == "") yield break;
            int start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '"') quoted = !quoted;
                else if (text[i] == ',' && !quoted)
                {
                    yield return text.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return text.Substring(start);
        }

        private static bool Argument(SheetView sheet, int row, int column, string text, out object value)
        {
            value = null;
            if (text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\"") && text.IndexOf('"', 1) == text.Length - 1)
                value = text.Substring(1, text.Length - 2);
            else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                value = number;
            else if (text.Equals("TRUE", StringComparison.OrdinalIgnoreCase) || text.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
                value = text.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
            else
            {
                var refs = References(sheet, row, column, text);
                if (refs.Count != 1 || refs[0].Row != refs[0].Row2 || refs[0].Column != refs[0].Column2) return false;
                value = refs[0].Sheet.Data(refs[0].Row, refs[0].Column, false)?.Value;
            }
            return true;
        }
    }

    public partial class FpSpread
    {
        internal readonly Dictionary<string, object> customFunctions = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            { ["COMPLEX"] = new ComplexFunction(), ["IMABS"] = new ImAbsFunction() };   // the package lacks these two

        /// <summary>Registers a custom function for every sheet of the control; one of the same name is replaced.</summary>
        public void AddCustomFunction(GrapeCity.CalcEngine.Function function) => customFunctions[function.Name] = function;

        public void AddCustomFunction(FarPoint.CalcEngine.FunctionInfo function) => customFunctions[function.Name] = function;
    }

    public partial class SheetView
    {
        /// <summary>The cells whose formula calls a custom function, with the references each one reads.</summary>
        internal readonly Dictionary<(int, int), List<Reference>> calculated = new Dictionary<(int, int), List<Reference>>();
        internal readonly List<(CellRange Range, string Formula)> arrayFormulas = new List<(CellRange, string)>();
        private int calculating;

        /// <summary>Sets a formula in a block of cells; an A1 formula is written for the first cell and moves with each.</summary>
        internal void PutFormula(int row, int column, int row2, int column2, string formula)
        {
            formula = string.IsNullOrEmpty(formula) ? null : FpSpread?.Delocalize(formula) ?? formula;
            arrayFormulas.RemoveAll(a => a.Range.Contains(row, column));
            for (int r = row; r <= row2; r++)
                for (int c = column; c <= column2; c++)
                {
                    var d = Data(r, c, true);
                    d.Formula = formula != null && ReferenceStyle == ReferenceStyle.A1 ? Formulas.Shift(formula, r - row, c - column) : formula;
                    d.Value = null;
                    Track(r, c, d.Formula);
                }
            Changed(row, column, row2, column2);
            FpSpread?.Invalidate();
        }

        /// <summary>Sets one formula over a block: it is evaluated once, in the first cell, and its values fill the block.</summary>
        internal void PutArrayFormula(int row, int column, int row2, int column2, string formula)
        {
            arrayFormulas.RemoveAll(a => a.Range.Contains(row, column));
            for (int r = row; r <= row2; r++)
                for (int c = column; c <= column2; c++)
                {
                    var d = Data(r, c, true);
                    d.Formula = formula;
                    d.Value = null;
                    calculated.Remove((r, c));
                }
            arrayFormulas.Add((new CellRange(row, column, row2 - row + 1, column2 - column + 1), formula));
            Track(row, column, formula);
            Changed(row, column, row2, column2);
            FpSpread?.Invalidate();
        }

        internal string ArrayFormula(int row, int column) => arrayFormulas.Find(a => a.Range.Contains(row, column)).Formula;

        private void Track(int row, int column, string formula)
        {
            if (formula != null && Formulas.CallsCustomFunction(this, formula))
                calculated[(row, column)] = Formulas.References(this, row, column, formula);
            else
                calculated.Remove((row, column));
        }

        /// <summary>After cells changed: evaluates the custom-function formulas reading them (and those set in them).</summary>
        internal void Changed(int row, int column, int row2, int column2, bool setInside = true)
        {
            if (calculated.Count == 0 || calculating > 20) return;
            calculating++;
            try
            {
                foreach (var entry in calculated.ToList())
                {
                    var (r, c) = entry.Key;
                    bool inside = setInside && r >= row && r <= row2 && c >= column && c <= column2;
                    if (inside || entry.Value.Any(x => x.Sheet == this && x.Row <= row2 && x.Row2 >= row && x.Column <= column2 && x.Column2 >= column))
                        Evaluate(r, c);
                }
            }
            finally { calculating--; }
        }

        /// <summary>Evaluates the formula of a cell, writing its value (or an array formula's values) into the sheet.</summary>
        internal void Evaluate(int row, int column)
        {
            var d = Data(row, column, false);
            if (d?.Formula == null) calculated.Remove((row, column));
            if (d == null || !Formulas.TryEvaluate(this, row, column, d.Formula, out var result)) return;
            var values = result as object[,];
            // An external variable's array fills the cells from its formula's cell on.
            var array = arrayFormulas.Find(a => a.Range.Row == row && a.Range.Column == column).Range
                ?? (values != null && FpSpread.externalVariables.ContainsKey(d.Formula.Trim()) ? new CellRange(row, column, values.GetLength(0), values.GetLength(1)) : new CellRange(row, column, 1, 1));
            for (int r = 0; r < array.RowCount; r++)
                for (int c = 0; c < array.ColumnCount; c++)
                    Data(array.Row + r, array.Column + c, true).Value = values == null ? (r == 0 && c == 0 ? result : null)
                        : r < values.GetLength(0) && c < values.GetLength(1) ? values[r, c] : null;
            Changed(array.Row, array.Column, array.Row + array.RowCount - 1, array.Column + array.ColumnCount - 1, false);
            FpSpread?.Invalidate();
        }

        private void ResetFormulas()
        {
            calculated.Clear(); arrayFormulas.Clear(); dependentArrows.Clear(); precedentArrows.Clear();
        }

        /// <summary>Evaluates again every formula of the sheet that calls a custom function.</summary>
        public void Recalculate()
        {
            foreach (var key in calculated.Keys.ToList()) Evaluate(key.Item1, key.Item2);
        }

        public void RecalculateAll() => Recalculate();

        /// <summary>The formula cells of every sheet of the control, with the references written in each.</summary>
        internal IEnumerable<(SheetView Sheet, int Row, int Column, List<Reference> References)> FormulaCells()
        {
            foreach (var sheet in FpSpread?.Sheets ?? new List<SheetView> { this })
                foreach (var entry in sheet.data.ToList())
                {
                    if (entry.Value.Formula == null) continue;
                    var array = sheet.arrayFormulas.Find(a => a.Range.Contains(entry.Key.Item1, entry.Key.Item2)).Range;
                    if (array != null && (array.Row != entry.Key.Item1 || array.Column != entry.Key.Item2)) continue;
                    yield return (sheet, entry.Key.Item1, entry.Key.Item2, Formulas.References(sheet, entry.Key.Item1, entry.Key.Item2, entry.Value.Formula));
                }
        }

        /// <summary>The references written in a cell's formula (an array formula's, for any cell of its block).</summary>
        internal List<Reference> Precedents(int row, int column)
        {
            var array = arrayFormulas.Find(a => a.Range.Contains(row, column)).Range;
            if (array != null) { row = array.Row; column = array.Column; }
            return Formulas.References(this, row, column, Data(row, column, false)?.Formula);
        }

        /// <summary>The formula cells whose formula references the cell.</summary>
        internal List<Reference> Dependents(int row, int column)
            => FormulaCells().Where(f => f.References.Any(x => x.Contains(this, row, column)))
                .Select(f => new Reference { Sheet = f.Sheet, Row = f.Row, Column = f.Column, Row2 = f.Row, Column2 = f.Column }).ToList();
    }
}
