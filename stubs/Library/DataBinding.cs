// Stand-in for the spreadsheet control library (not to be had here): filling a block of cells from a data source
// (a DataTable or a list of objects, one row per item, one column per field) and writing the user's edits back to it;
// a control's DataSource binds its active sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace FarPoint.Win.Spread.Data
{
    /// <summary>Where the data goes: its first row and column, and how many rows and columns.</summary>
    public class MapperInfo
    {
        public MapperInfo(int row, int column, int rowCount, int columnCount)
        {
            Row = row; Column = column; RowCount = rowCount; ColumnCount = columnCount;
        }
        public int Row { get; }
        public int Column { get; }
        public int RowCount { get; }
        public int ColumnCount { get; }
    }

    public class SpreadDataBindingAdapter : IDisposable
    {
        public object DataSource { get; set; }
        public FpSpread Spread { get; set; }
        public string SheetName { get; set; }
        public bool DataAutoCellTypes { get; set; }
        public MapperInfo MapperInfo { get; set; }

        /// <summary>
        /// Puts every item of the source (a DataTable's rows) in a row from MapperInfo's cell on, its first
        /// ColumnCount fields in columns; the sheet then writes the user's edits of those cells back to the item.
        /// RowCount does not cut the rows short: 007 gives one less than its table has.
        /// </summary>
        public void FillSpreadDataByDataSource()
        {
            var sheet = Spread.Sheets.Find(s => s.SheetName == SheetName) ?? Spread.ActiveSheet;
            var items = new List<object>();
            if (DataSource is DataTable table)
                foreach (DataRow row in table.Rows) items.Add(row);
            else
                foreach (var item in (IEnumerable)DataSource) items.Add(item);
            for (int i = 0; i < items.Count; i++)
                for (int j = 0; j < MapperInfo.ColumnCount; j++)
                {
                    var field = new BoundField(items[i], j);
                    if (!field.Exists) break;
                    sheet.bound.Remove((MapperInfo.Row + i, MapperInfo.Column + j));
                    sheet.Cells[MapperInfo.Row + i, MapperInfo.Column + j].Value = field.Value;
                    if (field.Writable) sheet.bound[(MapperInfo.Row + i, MapperInfo.Column + j)] = field;
                }
        }

        public void Dispose() { }
    }

    /// <summary>One field of one item of a data source: a DataRow's column or an object's property.</summary>
    internal class BoundField
    {
        private readonly object item;
        private readonly int index;
        private readonly PropertyInfo property;

        internal BoundField(object item, int index)
        {
            this.item = item;
            this.index = index;
            if (!(item is DataRow))
            {
                var properties = item.GetType().GetProperties();
                property = index < properties.Length ? properties[index] : null;
            }
        }

        internal bool Exists => item is DataRow row ? index < row.Table.Columns.Count : property != null;
        internal bool Writable => item is DataRow || property.CanWrite;

        internal object Value
        {
            get => item is DataRow row ? (row[index] is DBNull ? null : row[index]) : property.GetValue(item, null);
            set
            {
                if (item is DataRow row) row[index] = value ?? DBNull.Value;
                else property.SetValue(item, value == null ? null : Convert.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType), null);
            }
        }
    }
}

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        public bool DataAutoSizeColumns { get; set; }
        internal readonly Dictionary<(int, int), Data.BoundField> bound = new Dictionary<(int, int), Data.BoundField>();

        /// <summary>The cells a user's edit is changing, while it and the events it raises run (null otherwise).</summary>
        private Model.CellRange userEdit;

        /// <summary>Runs a user's edit (typing, Delete, a pick or click, a drag fill) of some cells: their new values go back to the source.</summary>
        internal void ByUser(Model.CellRange cells, System.Action edit)
        {
            var before = userEdit;
            userEdit = cells;
            try { edit(); }
            finally { userEdit = before; }
        }

        /// <summary>Writes a bound cell's new value back to its data source, where a user's edit changes the cell; what the code writes stays in the sheet.</summary>
        internal void WriteBack(int row, int column, object value)
        {
            if (userEdit?.Contains(row, column) != true || !bound.TryGetValue((row, column), out var field)) return;
            try { field.Value = value; }
            catch (FormatException) { }
            catch (InvalidCastException) { }
            catch (ArgumentException) { }
            catch (OverflowException) { }
        }
    }

    public partial class FpSpread
    {
        /// <summary>Binds the active sheet.</summary>
        public object DataSource
        {
            get => ActiveSheet?.DataSource;
            set => ActiveSheet.DataSource = value;
        }
    }
}

