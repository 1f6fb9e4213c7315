// Stand-in for the spreadsheet control library (not to be had here): built-in functions are computed by handing them
// on to the NuGet package ClosedXML. The control's sheets (values, formulas, array formulas, custom names, tables) are
// copied into one in-memory workbook, built again on the first read after anything changed; a formula cell's value is
// read from that copy. A formula that is one call of a registered custom function keeps its own evaluation
// (CalcEngine.cs); a formula the package can't compute (#NAME?) has no value and shows its text. A name that is one
// OFFSET of a range, which the package doesn't know, is handed on as the range it gives. Inserting or removing
// rows and columns moves the A1 references of formulas and names that point past them. Saving an Excel file writes this copy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>The in-memory workbook that computes the formulas of a control's sheets (or of a sheet of none).</summary>
    internal class ComputedCopy
    {
        private static int version;
        /// <summary>Something a formula may read changed: every copy is built again when next read.</summary>
        internal static void Changed() => version++;

        private int built = -1;
        private List<(SheetView Sheet, string Name)> copied = new List<(SheetView, string)>();
        private XLWorkbook book;
        private readonly Dictionary<CellData, IXLCell> cells = new Dictionary<CellData, IXLCell>();
        private readonly Dictionary<SheetView, IXLWorksheet> worksheets = new Dictionary<SheetView, IXLWorksheet>();

        internal static ComputedCopy Of(SheetView sheet)
            => sheet.FpSpread != null ? sheet.FpSpread.computedCopy ?? (sheet.FpSpread.computedCopy = new ComputedCopy())
                : sheet.computedCopy ?? (sheet.computedCopy = new ComputedCopy());

        private static List<SheetView> SheetsOf(SheetView sheet) => sheet.FpSpread?.Sheets.ToList() ?? new List<SheetView> { sheet };

        private void Update(SheetView sheet)
        {
            var sheets = SheetsOf(sheet);
            if (built == version && copied.Select(c => c.Sheet).SequenceEqual(sheets) && copied.All(c => c.Name == c.Sheet.SheetName)) return;
            int start = version;
            try { Build(sheets); built = start; }
            catch (InvalidOperationException) { built = -1; }   // a sheet changed on another thread while it was copied
        }

        /// <summary>Runs one step of the copy; what the package refuses (a name, a table, a formula it can't read) is left out.</summary>
        private static void Try(System.Action step)
        {
            try { step(); }
            catch (Exception) { }
        }

        private void Build(List<SheetView> sheets)
        {
            book?.Dispose();
            book = new XLWorkbook();
            cells.Clear(); worksheets.Clear();
            copied = sheets.Select(s => (s, s.SheetName)).ToList();
            foreach (var sheet in sheets)
                Try(() => worksheets[sheet] = book.AddWorksheet(sheet.SheetName));
            var copies = worksheets.Select(p => (Sheet: p.Key, Worksheet: p.Value, Data: p.Key.data.ToList())).ToList();
            foreach (var (sheet, ws, data) in copies)
                foreach (var entry in data.Where(e => e.Value.Formula == null || Formulas.CallsCustomFunction(sheet, e.Value.Formula)))
                    if (Convert(entry.Value.Held) is XLCellValue value)
                        Try(() => ws.Cell(entry.Key.Item1 + 1, entry.Key.Item2 + 1).Value = value);
            foreach (var (sheet, ws, _) in copies)
            {
                foreach (var table in sheet.tables.Values)
                    Try(() => ws.Range(table.Range.Row + 1, table.Range.Column + 1, table.Range.Row + table.Range.RowCount, table.Range.Column + table.Range.ColumnCount).CreateTable(table.Name));
                foreach (var name in sheet.customNames.Concat(sheet.names))
                {
                    var refersTo = Qualified(sheet, name.Value);
                    Try(() => ws.DefinedNames.Add(name.Key, refersTo));
                    Try(() => book.DefinedNames.Add(name.Key, refersTo));   // the first sheet's name serves the others too
                }
            }
            foreach (var name in sheets.FirstOrDefault()?.FpSpread?.workbook?.names ?? new Dictionary<string, string>())
                Try(() => book.DefinedNames.Add(name.Key, Quoted(name.Value.TrimStart('='))));
            foreach (var (sheet, ws, data) in copies)
            {
                foreach (var entry in data.Where(e => e.Value.Formula != null && !Formulas.CallsCustomFunction(sheet, e.Value.Formula)))
                    if (!sheet.arrayFormulas.Any(a => a.Range.Contains(entry.Key.Item1, entry.Key.Item2)))
                        Try(() =>
                        {
                            var cell = ws.Cell(entry.Key.Item1 + 1, entry.Key.Item2 + 1);
                            var text = Translate(sheet, entry.Key.Item1, entry.Key.Item2, entry.Value.Formula);
                            if (sheet.ReferenceStyle == ReferenceStyle.R1C1) cell.FormulaR1C1 = text; else cell.FormulaA1 = text;
                            cells[entry.Value] = cell;
                        });
                foreach (var (range, formula) in sheet.arrayFormulas.Where(a => !Formulas.CallsCustomFunction(sheet, a.Formula)))
                    Try(() =>
                    {
                        ws.Range(range.Row + 1, range.Column + 1, range.Row + range.RowCount, range.Column + range.ColumnCount).FormulaArrayA1 = Translate(sheet, range.Row, range.Column, formula);
                        for (int r = range.Row; r < range.Row + range.RowCount; r++)
                            for (int c = range.Column; c < range.Column + range.ColumnCount; c++)
                                cells[sheet.Data(r, c, true)] = ws.Cell(r + 1, c + 1);
                    });
            }
        }

        /// <summary>A cell's value as the package holds it; null for none.</summary>
        private static XLCellValue? Convert(object value)
        {
            switch (value)
            {
                case null: return null;
                case string s: return s;
                case bool b: return b;
                case DateTime d: return d;
                case TimeSpan t: return t;
                case IConvertible n when !(n is char):
                    try { return System.Convert.ToDouble(n); } catch (Exception) { return null; }
                default: return null;
            }
        }

        /// <summary>The value a formula cell computes to: a number, text, a logical, an error's text; null where it can't be computed.</summary>
        private static object Read(Func<XLCellValue> compute)
        {
            XLCellValue v;
            try { v = compute(); } catch (Exception) { return null; }
            switch (v.Type)
            {
                case XLDataType.Number: return v.GetNumber();
                case XLDataType.Text: return v.GetText();
                case XLDataType.Boolean: return v.GetBoolean();
                case XLDataType.DateTime: return v.GetDateTime();
                case XLDataType.TimeSpan: return v.GetTimeSpan();
                case XLDataType.Error: return v.GetError() == XLError.NameNotRecognized ? null : v.ToString();
                default: return null;
            }
        }

        /// <summary>The computed value of a formula cell; false where the copy computes none (the cell keeps what it holds).</summary>
        internal bool TryGet(SheetView sheet, CellData d, out object value)
        {
            value = null;
            lock (this)
            {
                Update(sheet);
                if (!cells.TryGetValue(d, out var cell)) return false;
                value = Read(() => cell.Value);
                return value != null;
            }
        }

        /// <summary>Writes the copy as an .xlsx workbook: the sheets' values, their formulas as formulas, and the names.</summary>
        internal void Save(SheetView sheet, System.IO.Stream stream)
        {
            lock (this)
            {
                Update(sheet);
                book.SaveAs(stream);
            }
        }

        /// <summary>A formula computed in the context of a sheet's cell (a validation bound); null where it can't be.</summary>
        internal object Evaluate(SheetView sheet, int row, int column, string formula)
        {
            lock (this)
            {
                Update(sheet);
                return worksheets.TryGetValue(sheet, out var ws)
                    ? Read(() => ws.Evaluate(Translate(sheet, row, column, formula), ws.Cell(row + 1, column + 1).Address.ToString())) : null;
            }
        }

        private static readonly Regex PlainReference = new Regex(@"^\$?[A-Za-z]{1,3}\$?\d+(?::\$?[A-Za-z]{1,3}\$?\d+)?$");
        private static readonly Regex Strings = new Regex("\"[^\"]*\"");
        private static readonly Regex WholeColumns = new Regex(@"(?<![\w$.:])(\$?[A-Za-z]{1,3}):(\$?[A-Za-z]{1,3})(?![\w(!:])");
        private static readonly Regex ColumnSpecifier = new Regex(@"(?<![\w\]'])\[(?<inner>(?:[^\[\]]|\[[^\[\]]*\])*)\]");

        /// <summary>A name's reference with its sheet written out, as a workbook's name needs it.</summary>
        private string Qualified(SheetView sheet, string refersTo)
        {
            refersTo = refersTo.TrimStart('=');
            return Offset(Quoted(PlainReference.IsMatch(refersTo) ? "'" + sheet.SheetName.Replace("'", "''") + "'!" + refersTo : refersTo));
        }

        private static readonly Regex OffsetCall = new Regex(@"^OFFSET\((?<args>.*)\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>The package knows no OFFSET: a name that is one OFFSET of a range goes on as the range it gives.</summary>
        private string Offset(string formula)
        {
            var m = OffsetCall.Match(formula);
            if (!m.Success) return formula;
            var text = m.Groups["args"].Value;
            var args = new List<string>();
            for (int i = 0, depth = 0, start = 0; i <= text.Length; i++)
                if (i == text.Length || text[i] == ',' && depth == 0) { args.Add(text.Substring(start, i - start)); start = i + 1; }
                else if (text[i] == '(') depth++;
                else if (text[i] == ')') depth--;
            try
            {
                var range = book.Range(args[0].Trim());
                int At(int i, int otherwise) => args.Count > i && args[i].Trim() != "" ? (int)book.Evaluate(args[i]).GetNumber() : otherwise;
                int row = range.RangeAddress.FirstAddress.RowNumber + At(1, 0), column = range.RangeAddress.FirstAddress.ColumnNumber + At(2, 0);
                return range.Worksheet.Range(row, column, row + At(3, range.RowCount()) - 1, column + At(4, range.ColumnCount()) - 1)
                    .RangeAddress.ToStringFixed(XLReferenceStyle.A1, true);
            }
            catch (Exception) { return formula; }
        }

        /// <summary>Sheet names that need quotes (INV-1001!A1) written in them ('INV-1001'!A1), outside string literals.</summary>
        private string Quoted(string formula) => QuoteSheetNames(formula, copied.Select(c => c.Name));

        internal static string QuoteSheetNames(string formula, IEnumerable<string> names)
        {
            foreach (var name in names.Where(n => !string.IsNullOrEmpty(n) && !Regex.IsMatch(n, @"^[A-Za-z_][\w.]*$")))
                formula = Replace(formula, new Regex(@"(?<!['\w.])" + Regex.Escape(name) + "!"), m => "'" + name + "'!");
            return formula;
        }

        /// <summary>
        /// A formula as the package reads it: sheet names quoted, and inside a table an unqualified column ([Col] or
        /// [@Col]) written as that row's cell of the column (Table[[#This Row],[Col]]), as the control reads it.
        /// </summary>
        private string Translate(SheetView sheet, int row, int column, string formula)
        {
            formula = Quoted(formula.TrimStart('='));
            if (sheet.ReferenceStyle == ReferenceStyle.A1)
                formula = Replace(formula, WholeColumns, m => m.Groups[1].Value + "1:" + m.Groups[2].Value + copied.Max(c => c.Sheet.RowCount));
            var table = sheet.GetTable(row, column);
            return table == null ? formula : Replace(formula, ColumnSpecifier, m =>
            {
                var inner = m.Groups["inner"].Value.TrimStart('@');
                return table.Name + (inner.StartsWith("[") && inner.Contains(",") ? "[" + inner + "]" : "[[#This Row]," + (inner.StartsWith("[") ? inner : "[" + inner + "]") + "]");
            });
        }

        /// <summary>A formula with the pattern's matches outside string literals replaced.</summary>
        private static string Replace(string formula, Regex pattern, Func<Match, string> replace)
        {
            var blank = Strings.Replace(formula, m => new string(' ', m.Length));
            var text = new StringBuilder(formula);
            foreach (Match m in pattern.Matches(blank).Cast<Match>().Reverse())
                text.Remove(m.Index, m.Length).Insert(m.Index, replace(pattern.Match(formula, m.Index)));
            return text.ToString();
        }
    }

    public partial class FpSpread
    {
        internal ComputedCopy computedCopy;
    }

    public partial class SheetView
    {
        internal ComputedCopy computedCopy;

        /// <summary>The value the formula engine computes for a formula cell; false where it computes none.</summary>
        internal bool Computed(CellData d, out object value) => ComputedCopy.Of(this).TryGet(this, d, out value);

        /// <summary>A formula computed in the context of one of the sheet's cells; null where it can't be.</summary>
        internal object Compute(int row, int column, string formula) => ComputedCopy.Of(this).Evaluate(this, row, column, formula);

        /// <summary>Inserts (count &gt; 0) or removes (count &lt; 0) rows or columns at an index; A1 references past them move.</summary>
        internal void Insert(bool rows, int index, int count)
        {
            foreach (var sheet in FpSpread?.Sheets.ToList() ?? new List<SheetView> { this })
            {
                foreach (var d in sheet.data.Values.Where(d => d.Formula != null && sheet.ReferenceStyle == ReferenceStyle.A1))
                    d.Formula = Formulas.Move(d.Formula, sheet, this, rows, index, count);
                foreach (var name in sheet.customNames.ToList())
                    sheet.customNames[name.Key] = Formulas.Move(name.Value, sheet, this, rows, index, count);
            }
            Shift(rows, count > 0 ? index : index - count, count);
            ComputedCopy.Changed();
        }
    }

    internal static partial class Formulas
    {
        /// <summary>
        /// A formula of a sheet (home) with its A1 references to another sheet (target) moved for rows or columns inserted
        /// (count &gt; 0) or removed (count &lt; 0) at an index. A reference to removed cells becomes #REF!.
        /// </summary>
        public static string Move(string formula, SheetView home, SheetView target, bool rows, int index, int count)
        {
            var names = (home.FpSpread?.Sheets ?? new List<SheetView> { home }).Select(s => s.SheetName).ToList();
            var quoted = ComputedCopy.QuoteSheetNames(formula, names);
            var blank = Blank(quoted);
            var text = new StringBuilder(quoted);
            foreach (Match m in A1.Matches(blank).Cast<Match>().Reverse())
            {
                if (SheetNamed(home, m.Groups["sheet"].Value) != target) continue;
                var g = m.Groups["ref"];
                var parts = g.Value.Split(':').Select((part, i) => Moved(part, rows, index, count, i == 1, g.Value.Contains(":"))).ToList();
                bool gone = parts.Contains(null) || parts.Count == 2 && Line(parts[1], rows) < Line(parts[0], rows);
                text.Remove(g.Index, g.Length).Insert(g.Index, gone ? "#REF!" : string.Join(":", parts));
            }
            var moved = text.ToString();
            if (moved == quoted) return formula;
            foreach (var name in names.Where(n => quoted != formula && !formula.Contains("'" + n + "'!"))) moved = moved.Replace("'" + name + "'!", name + "!");
            return moved;
        }

        private static int Line(string part, bool rows) => rows ? Cell(part, 0, 0, false).Row : Cell(part, 0, 0, false).Column;

        /// <summary>One cell of a reference moved; null where a single cell was removed.</summary>
        private static string Moved(string part, bool rows, int index, int count, bool end, bool range)
        {
            string result = part;
            var p = Regex.Match(part, @"(\$?)([A-Za-z]+)(\$?)(\d+)");
            int i = rows ? int.Parse(p.Groups[4].Value) - 1 : SheetView.ColumnIndex(p.Groups[2].Value);
            if (i < index) return part;
            if (count > 0) i += count;
            else if (i >= index - count) i += count;
            else if (!range) return null;
            else i = end ? index - 1 : index;
            return p.Groups[1].Value + (rows ? p.Groups[2].Value : FpSpread.ColumnName(i)) + p.Groups[3].Value + (rows ? (i + 1).ToString() : p.Groups[4].Value);
        }
    }
}
