// Stand-in for the spreadsheet control library (not to be had here): built-in functions are computed by handing them
// on to the NuGet package ClosedXML. The control's sheets (values, formulas, array formulas, custom names, tables) are
// copied into one in-memory workbook, built again on the first read after anything changed; a formula cell's value is
// read from that copy. The sheets of another control that a formula names ([Book]Sheet!A1, Book its workbook's name)
// are copied with them. Each formula is read once by the package as it goes in; one it can't read is left out. A
// formula that is one call of a registered custom function keeps its own evaluation (CalcEngine.cs); a formula the
// package can't compute (#NAME?) has no value and shows its text. A name that is one OFFSET of a range, and
// INDIRECT of a text, which the package doesn't know, are handed on as the range they give. Inserting or removing
// rows and columns moves the A1 references of formulas and names that point past them.
// Saving an Excel file writes this copy.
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
        private FpSpread home;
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
            if (built == version && copied.Take(sheets.Count).Select(c => c.Sheet).SequenceEqual(sheets) && copied.All(c => c.Name == CopyName(c.Sheet))) return;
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

        /// <summary>A sheet's name in the copy: another control's sheet is named "Book|Sheet", after its workbook.</summary>
        private string CopyName(SheetView sheet)
            => sheet.FpSpread == null || sheet.FpSpread == home ? sheet.SheetName : sheet.FpSpread.workbook?.Name + "|" + sheet.SheetName;

        private void Build(List<SheetView> sheets)
        {
            book?.Dispose();
            book = new XLWorkbook();
            cells.Clear(); worksheets.Clear();
            home = sheets.FirstOrDefault()?.FpSpread;
            for (int i = 0; i < sheets.Count; i++)   // the sheets of other controls that formulas name come after the control's own
                foreach (var formula in sheets[i].data.Values.Select(d => d.Formula).Concat(sheets[i].arrayFormulas.Select(a => a.Formula)).Where(f => f?.Contains("]") == true).ToList())
                    foreach (Match m in BookReference.Matches(formula))
                        if (GrapeCity.Spreadsheet.Workbook.Named(m.Groups["book"].Value) is FpSpread other && other != home && !other.Sheets.Any(sheets.Contains))
                        {
                            sheets.AddRange(other.Sheets);
                            if (home != null) other.readers.Add(home);
                        }
            copied = sheets.Select(s => (s, CopyName(s))).ToList();
            foreach (var (sheet, name) in copied)
                Try(() => worksheets[sheet] = book.AddWorksheet(name));
            var copies = worksheets.Select(p => (Sheet: p.Key, Worksheet: p.Value, Data: p.Key.data.ToList())).ToList();
            foreach (var (sheet, ws, _) in copies)
                foreach (var table in sheet.tables.Values.OrderBy(t => t.Range.Row))
                    Try(() =>
                    {
                        // Made before the cells are copied: the package makes room for a total row by moving the rows below down.
                        for (int c = table.Range.Column; c < table.Range.Column + table.Range.ColumnCount; c++)
                            if (sheet.data.TryGetValue((table.Range.Row, c), out var header) && Convert(header.Held) is XLCellValue text)
                                ws.Cell(table.Range.Row + 1, c + 1).Value = text;
                        ws.Range(table.Range.Row + 1, table.Range.Column + 1, table.Range.Row + table.Range.RowCount, table.Range.Column + table.Range.ColumnCount)
                            .CreateTable(table.Name).ShowTotalsRow = table.TotalRowVisible;
                    });
            foreach (var (sheet, ws, data) in copies)
                foreach (var entry in data.Where(e => e.Value.Formula == null || Formulas.CallsCustomFunction(sheet, e.Value.Formula)))
                    if (Convert(entry.Value.Held) is XLCellValue value)
                        Try(() => ws.Cell(entry.Key.Item1 + 1, entry.Key.Item2 + 1).Value = value);
            foreach (var (sheet, ws, _) in copies)
                foreach (var name in sheet.customNames.Concat(sheet.names))
                {
                    var refersTo = Qualified(sheet, name.Value);
                    Try(() => ws.DefinedNames.Add(name.Key, refersTo));
                    if (sheet.FpSpread == home) Try(() => book.DefinedNames.Add(name.Key, refersTo));   // the first sheet's name serves the others too
                }
            foreach (var name in home?.workbook?.names ?? new Dictionary<string, string>())
                Try(() => book.DefinedNames.Add(name.Key, Quoted(name.Value.TrimStart('='))));
            // Each formula is read once over the copied values, before any formula is in; those the package reads go in after.
            var reads = new List<System.Action>();
            foreach (var (sheet, ws, data) in copies)
            {
                foreach (var entry in data.Where(e => e.Value.Formula != null && !Formulas.CallsCustomFunction(sheet, e.Value.Formula)))
                    if (!sheet.arrayFormulas.Any(a => a.Range.Contains(entry.Key.Item1, entry.Key.Item2)))
                        Try(() =>
                        {
                            var cell = ws.Cell(entry.Key.Item1 + 1, entry.Key.Item2 + 1);
                            var text = Checked(sheet, cell, Translate(sheet, entry.Key.Item1, entry.Key.Item2, entry.Value.Formula));
                            reads.Add(() => { cell.FormulaA1 = text; cells[entry.Value] = cell; });
                        });
                foreach (var (range, formula) in sheet.arrayFormulas.Where(a => !Formulas.CallsCustomFunction(sheet, a.Formula)))
                    Try(() =>
                    {
                        var text = Checked(sheet, ws.Cell(range.Row + 1, range.Column + 1), Translate(sheet, range.Row, range.Column, formula));
                        reads.Add(() =>
                        {
                            ws.Range(range.Row + 1, range.Column + 1, range.Row + range.RowCount, range.Column + range.ColumnCount).FormulaArrayA1 = text;
                            for (int r = range.Row; r < range.Row + range.RowCount; r++)
                                for (int c = range.Column; c < range.Column + range.ColumnCount; c++)
                                    cells[sheet.Data(r, c, true)] = ws.Cell(r + 1, c + 1);
                        });
                    });
            }
            reads.ForEach(Try);
            foreach (var cell in cells.Values.Where(c => !c.HasArrayFormula && c.FormulaA1.IndexOf("INDIRECT(", StringComparison.OrdinalIgnoreCase) >= 0).ToList())
                Try(() => cell.FormulaA1 = Indirect(cell.Worksheet, cell.Address.ToString(), cell.FormulaA1));
        }

        private static readonly Regex FieldAccess = new Regex(@"(?<![\w.$])\$?[A-Za-z]{1,3}\$?\d+\.");

        /// <summary>
        /// A formula in A1 form, once the package has read it over the copied values; it throws where the package can't
        /// (text it can't parse, a field of a cell's value such as B6.[Week 2], a reference it can't follow).
        /// </summary>
        private static string Checked(SheetView sheet, IXLCell cell, string text)
        {
            if (sheet.ReferenceStyle == ReferenceStyle.R1C1) text = ClosedXML.Parser.FormulaConverter.ToA1(text, cell.Address.RowNumber, cell.Address.ColumnNumber);
            if (FieldAccess.IsMatch(Strings.Replace(text, m => new string(' ', m.Length)))) throw new FormatException(text);
            cell.Worksheet.Evaluate(text, cell.Address.ToString());
            return text;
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
                if (!worksheets.TryGetValue(sheet, out var ws)) return null;
                var address = ws.Cell(row + 1, column + 1).Address.ToString();
                return Read(() => ws.Evaluate(Indirect(ws, address, Translate(sheet, row, column, formula)), address));
            }
        }

        /// <summary>The sheet and cells a reference's text names on a sheet (a reference, a name, also one that is one OFFSET, INDIRECT of a text); null for none.</summary>
        internal Reference Referenced(SheetView sheet, string text)
        {
            lock (this)
            {
                Update(sheet);
                if (!worksheets.TryGetValue(sheet, out var ws)) return null;
                var range = Range(ws, Indirect(ws, "A1", Translate(sheet, 0, 0, text)));
                var target = worksheets.FirstOrDefault(p => p.Value == range?.Worksheet).Key;
                if (target == null) return null;
                var (first, last) = (range.RangeAddress.FirstAddress, range.RangeAddress.LastAddress);
                return new Reference { Sheet = target, Row = first.RowNumber - 1, Column = first.ColumnNumber - 1, Row2 = last.RowNumber - 1, Column2 = last.ColumnNumber - 1 };
            }
        }

        /// <summary>The cells a reference's text names: A1 on the sheet, Sheet!A1:B2 or a name; null for none.</summary>
        private IXLRange Range(IXLWorksheet ws, string text)
        {
            try { return PlainReference.IsMatch(text) ? ws.Range(text) : book.Range(text); }
            catch (Exception) { return null; }
        }

        /// <summary>The package knows no INDIRECT: each INDIRECT(text) goes on as the reference its text gives (#REF! for none), the text computed in the cell's place.</summary>
        private string Indirect(IXLWorksheet ws, string address, string formula)
        {
            for (int at; (at = Strings.Replace(formula, m => new string(' ', m.Length)).LastIndexOf("INDIRECT(", StringComparison.OrdinalIgnoreCase)) >= 0;)
            {
                var args = Arguments(formula, at + 9, out int end);
                var range = Read(() => ws.Evaluate(args[0], address)) is string text ? Range(ws, Quoted(text.Trim())) : null;
                formula = formula.Substring(0, at) + (range?.RangeAddress.ToStringFixed(XLReferenceStyle.A1, true) ?? "#REF!") + formula.Substring(Math.Min(end + 1, formula.Length));
            }
            return formula;
        }

        /// <summary>The arguments of a call, its list starting at an index (after the opening parenthesis); end is the index of the closing one.</summary>
        private static List<string> Arguments(string formula, int start, out int end)
        {
            var args = new List<string>();
            bool quoted = false;
            int depth = 0, from = start;
            for (end = start; end < formula.Length; end++)
            {
                char ch = formula[end];
                if (ch == '"') quoted = !quoted;
                else if (quoted) continue;
                else if (ch == '(') depth++;
                else if (ch == ')' && depth-- == 0) break;
                else if (ch == ',' && depth == 0) { args.Add(formula.Substring(from, end - from)); from = end + 1; }
            }
            args.Add(formula.Substring(from, end - from));
            return args;
        }

        private static readonly Regex PlainReference = new Regex(@"^\$?[A-Za-z]{1,3}\$?\d+(?::\$?[A-Za-z]{1,3}\$?\d+)?$");
        private static readonly Regex Strings = new Regex("\"[^\"]*\"");
        private static readonly Regex WholeColumns = new Regex(@"(?<![\w$.:])(\$?[A-Za-z]{1,3}):(\$?[A-Za-z]{1,3})(?![\w(!:])");
        private static readonly Regex ColumnSpecifier = new Regex(@"(?<![\w\]'])\[(?<inner>(?:[^\[\]]|\[[^\[\]]*\])*)\]");

        /// <summary>A name's reference with its sheet written out, as a workbook's name needs it.</summary>
        private string Qualified(SheetView sheet, string refersTo)
        {
            refersTo = refersTo.TrimStart('=');
            return Offset(Quoted(PlainReference.IsMatch(refersTo) ? "'" + CopyName(sheet).Replace("'", "''") + "'!" + refersTo : refersTo));
        }

        /// <summary>The package knows no OFFSET: a name that is one OFFSET of a range goes on as the range it gives.</summary>
        private string Offset(string formula)
        {
            if (!formula.StartsWith("OFFSET(", StringComparison.OrdinalIgnoreCase)) return formula;
            var args = Arguments(formula, 7, out int end);
            if (end != formula.Length - 1) return formula;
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
            formula = Books(sheet, Quoted(formula.TrimStart('=')));
            if (sheet.ReferenceStyle == ReferenceStyle.A1)
                formula = Replace(formula, WholeColumns, m => m.Groups[1].Value + "1:" + m.Groups[2].Value + copied.Max(c => c.Sheet.RowCount));
            var table = sheet.GetTable(row, column);
            return table == null ? formula : Replace(formula, ColumnSpecifier, m =>
            {
                var inner = m.Groups["inner"].Value.TrimStart('@');
                return table.Name + (inner.StartsWith("[") && inner.Contains(",") ? "[" + inner + "]" : "[[#This Row]," + (inner.StartsWith("[") ? inner : "[" + inner + "]") + "]");
            });
        }

        private static readonly Regex BookReference = new Regex(@"(?<![\w.\[\]])(?:'\[(?<book>[^\[\]']+)\](?<sheet>[^']+)'|\[(?<book>[^\[\]']+)\](?<sheet>[A-Za-z_][\w.]*))!");

        /// <summary>
        /// A formula with its references to another control's sheets ([Book]Sheet!A1) written as those sheets' copies
        /// ('Book|Sheet'!A1); in a formula of another control, its references to that control's own sheets too.
        /// </summary>
        private string Books(SheetView sheet, string formula)
        {
            if (sheet.FpSpread != null && sheet.FpSpread != home)
                foreach (var own in sheet.FpSpread.Sheets)
                    formula = Replace(formula, new Regex(@"(?<![\w.\]'|])(?:'" + Regex.Escape(own.SheetName) + "'|" + Regex.Escape(own.SheetName) + ")!"), m => "'" + CopyName(own) + "'!");
            return Replace(formula, BookReference, m => GrapeCity.Spreadsheet.Workbook.Named(m.Groups["book"].Value)?.Sheets
                .Find(s => string.Equals(s.SheetName, m.Groups["sheet"].Value, StringComparison.OrdinalIgnoreCase)) is SheetView other ? "'" + CopyName(other) + "'!" : m.Value);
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
        /// <summary>The controls whose formulas read this one's sheets ([Book]Sheet!A1): they are drawn again with it.</summary>
        internal readonly HashSet<FpSpread> readers = new HashSet<FpSpread>();
        private static bool invalidating;

        protected override void OnInvalidated(System.Windows.Forms.InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            if (invalidating) return;
            invalidating = true;
            try { foreach (var reader in readers.Where(r => !r.IsDisposed)) reader.Invalidate(); }
            finally { invalidating = false; }
        }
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
