// Stand-in for the spreadsheet control library (not to be had here): rich values (a value with named fields, shown
// by its text; Ctrl+Shift+F5 on one shows its fields in a plain data card) and external variables. A formula that is
// the name of an external variable the code registered is evaluated by that variable, like a custom function; an
// array result fills the cells from the formula's cell on. Field formulas (such as B6.[Week 2]) are held, not
// computed. Also tables added by their corners, and turned back into ranges.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.CalcEngine;

namespace GrapeCity.CalcEngine
{
    public enum PrimitiveValueType { Empty, Number, Text, Logical, Error, Rich }
    public enum CalcError { Value }

    public struct CellValue
    {
        public string Text { get; set; }
        public double Number { get; set; }
        public CalcError Error { get; set; }
    }

    public interface IPrimitiveValue : IReadonlyPrimitiveValue
    {
        void SetValue(object value, bool convert);
        void SetValue(CalcError error);
    }

    public interface IRichValue : IReadonlyPrimitiveValue
    {
        int FieldCount { get; }
        string GetFieldName(int index);
        bool IsSameField(IRichValue value);
        bool? ShowDetailsIcon { get; set; }
        bool TryGetFieldValue(int index, IPrimitiveValue result);
        bool TryGetFieldValue(int index, ref CellValue result);
        bool TryGetFieldValue(string name, out object value);
    }

    /// <summary>A value whose fields the stand-in reads from an object: by default its public properties.</summary>
    public abstract class ObjectRichValue : IRichValue
    {
        internal abstract object Item { get; }
        internal virtual string[] FieldNames => Item?.GetType().GetProperties().Select(p => p.Name).ToArray() ?? new string[0];
        internal virtual object Field(int index) => Item.GetType().GetProperty(FieldNames[index]).GetValue(Item);

        public int FieldCount => FieldNames.Length;
        public string GetFieldName(int index) => FieldNames[index];
        public bool IsSameField(IRichValue value) => value is ObjectRichValue other && other.Item?.GetType() == Item?.GetType();
        public bool? ShowDetailsIcon { get; set; }
        public bool TryGetFieldValue(int index, IPrimitiveValue result)
        {
            if (index < 0 || index >= FieldCount) return false;
            result.SetValue(Field(index), false);
            return true;
        }
        public bool TryGetFieldValue(int index, ref CellValue result)
        {
            if (index < 0 || index >= FieldCount) return false;
            result.Text = Convert.ToString(Field(index));
            return true;
        }
        public bool TryGetFieldValue(string name, out object value)
        {
            int index = Array.FindIndex(FieldNames, f => string.Equals(f, name, StringComparison.OrdinalIgnoreCase));
            value = index < 0 ? null : Field(index);
            return index >= 0;
        }

        public PrimitiveValueType ValueType => PrimitiveValueType.Rich;
        public double GetNumber(IEvaluationContext context) => throw new NotSupportedException();
        public DateTime GetDate(IEvaluationContext context) => throw new NotSupportedException();
        public TimeSpan GetTime(IEvaluationContext context) => throw new NotSupportedException();
        public bool GetLogical(IEvaluationContext context) => throw new NotSupportedException();
        public CalcError GetError(IEvaluationContext context) => throw new NotSupportedException();
        public object GetObject(IEvaluationContext context) => Item;

        /// <summary>The value of the item's default member, or the item as text.</summary>
        public virtual string GetText(IEvaluationContext context)
        {
            var name = Item?.GetType().GetCustomAttribute<DefaultMemberAttribute>()?.MemberName;
            var member = name == null ? null : Item.GetType().GetProperty(name);
            return Convert.ToString(member != null ? member.GetValue(Item) : Item);
        }

        public override string ToString() => GetText(null);
    }

    public class RichValue<T> : ObjectRichValue
    {
        public RichValue(T value) { Value = value; }
        public T Value { get; }
        internal override object Item => Value;
    }

    /// <summary>A value the code computes when a formula names it; Dirty has the formulas that name it evaluated again.</summary>
    public abstract class ExternalVariable
    {
        internal readonly List<(FpSpread Spread, string Name)> owners = new List<(FpSpread, string)>();

        protected abstract void EvaluateCore(IEvaluationContext context, IValue result);

        /// <summary>The result as cells hold it.</summary>
        internal object Evaluate()
        {
            var result = new Value(null);
            EvaluateCore(new EvaluationContext(), result);
            return result.ToCells();
        }

        protected void Dirty()
        {
            foreach (var (spread, name) in owners)
                foreach (var sheet in spread.Sheets)
                    foreach (var key in sheet.calculated.Keys.ToList())
                        if (string.Equals(sheet.Data(key.Item1, key.Item2, false)?.Formula?.Trim(), name, StringComparison.OrdinalIgnoreCase))
                            sheet.Evaluate(key.Item1, key.Item2);
        }
    }
}

namespace GrapeCity.Spreadsheet
{
    public interface IMedia
    {
        string ContentType { get; }
        Stream Data { get; }
    }

    /// <summary>A DataTable as one value: its fields are the columns, read in the first row; its text is the default column's.</summary>
    public class BuiltInRichValue : ObjectRichValue
    {
        private readonly DataTable table;
        private readonly string defaultColumn;
        private BuiltInRichValue(DataTable table, string defaultColumn) { this.table = table; this.defaultColumn = defaultColumn; }

        public static BuiltInRichValue FromDataTable(DataTable table, string defaultColumnName, bool showHeaders)
            => new BuiltInRichValue(table, defaultColumnName);

        internal override object Item => table;
        private DataRow First => table.Rows.Count > 0 ? table.Rows[0] : null;
        internal override string[] FieldNames => table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        internal override object Field(int index) => First?[index];

        public override string GetText(IEvaluationContext context)
            => First == null || defaultColumn == null ? table.TableName : Convert.ToString(First[defaultColumn]);
    }

    public partial interface INames
    {
        void AddExternalVariable(string name, ExternalVariable variable);
    }

    public partial class Workbook
    {
        public void AddExternalVariable(string name, ExternalVariable variable)
        {
            spread.externalVariables[name] = variable;
            variable.owners.Add((spread, name));
        }
    }

    internal partial class Worksheet
    {
        /// <summary>A table over a block of cells (zero-based, last row and column included), named TableN.</summary>
        public ITable Add(int row, int column, int row2, int column2, YesNoGuess hasHeaders, object tableStyle, object name)
            => Sheet.AddTable("Table" + ++((Workbook)Workbook).tableCount, row, column, row2 - row + 1, column2 - column + 1, null);

        public void AddExternalVariable(string name, ExternalVariable variable) => ((Workbook)Workbook).AddExternalVariable(name, variable);
    }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        internal readonly Dictionary<string, ExternalVariable> externalVariables = new Dictionary<string, ExternalVariable>(StringComparer.OrdinalIgnoreCase);

        public GrapeCity.Spreadsheet.IWorkbook GetRootWorkbook() => AsWorkbook();

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            var sheet = ActiveSheet;
            if (e.KeyData == (Keys.F5 | Keys.Control | Keys.Shift) && sheet?.Cells[sheet.ActiveRowIndex, sheet.ActiveColumnIndex].Value is IRichValue value)
                new DataCard(value).Show(FindForm());
        }
    }

    /// <summary>The data card of a rich value: its picture, where it has one, and its fields with their values.</summary>
    internal class DataCard : Form
    {
        internal DataCard(IRichValue value)
        {
            Text = value.GetText(null);
            Size = new System.Drawing.Size(320, 260);
            var fields = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            for (int i = 0; i < value.FieldCount; i++)
            {
                var field = new CellValue();
                if (value.TryGetFieldValue(i, ref field))
                    fields.Items.Add(value.GetFieldName(i) + ": " + (field.Text ?? field.Number.ToString()));
            }
            Controls.Add(fields);
            var media = value as GrapeCity.Spreadsheet.IMedia ?? (value as ObjectRichValue)?.Item as GrapeCity.Spreadsheet.IMedia;
            if (media != null)
                using (var data = media.Data)
                    Controls.Add(new PictureBox { Dock = DockStyle.Top, Height = 40, SizeMode = PictureBoxSizeMode.CenterImage, Image = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(data)) });
        }
    }
}

namespace FarPoint.Win.Spread.UndoRedo
{
    /// <summary>Turns a table back into a plain range: the cells stay, the table goes.</summary>
    public class ConvertTableToRangeUndoAction
    {
        private readonly SheetView sheet;
        private readonly string tableName;
        public ConvertTableToRangeUndoAction(FpSpread spread, SheetView sheet, string tableName) { this.sheet = sheet; this.tableName = tableName; }

        public bool PerformUndoAction(GrapeCity.Spreadsheet.IWorkbook workbook) => sheet.tables.Remove(tableName);
    }
}
