// Stand-in for the spreadsheet control library (not to be had here): a sheet bound to a DataTable (or a DataSet's
// first table) holds one row per data row and, unless the code binds its columns one by one, one column per field.
// Also the rows' and columns' defaults and the insertion of columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FarPoint.Win.Spread
{
    public partial class Rows
    {
        public Row Default => this[-1];
    }

    public partial class Columns : IEnumerable<Column>
    {
        public Column Default => this[-1];

        /// <summary>Inserts columns at an index: the cells and columns from there on move right.</summary>
        public void Add(int index, int count)
        {
            foreach (var key in sheet.data.Keys.Where(k => k.Item2 >= index).OrderByDescending(k => k.Item2).ToList())
            {
                sheet.data[(key.Item1, key.Item2 + count)] = sheet.data[key];
                sheet.data.Remove(key);
            }
            foreach (var key in sheet.columnData.Keys.Where(k => k >= index).OrderByDescending(k => k).ToList())
            {
                sheet.columnData[key + count] = sheet.columnData[key];
                sheet.columnData.Remove(key);
            }
            sheet.ColumnCount += count;
        }

        public IEnumerator<Column> GetEnumerator() => Enumerable.Range(0, Count).Select(c => this[c]).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class SheetView
    {
        private object dataSource;

        public bool AutoGenerateColumns { get; set; } = true;
        public bool DataAutoSizeColumns { get; set; } = true;
        public bool DataAutoCellTypes { get; set; } = true;

        private DataTable BoundTable => dataSource is DataSet set ? (set.Tables.Count > 0 ? set.Tables[0] : null) : dataSource as DataTable;

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                var table = BoundTable;
                if (table == null) return;
                RowCount = table.Rows.Count;
                if (AutoGenerateColumns)
                {
                    ColumnCount = table.Columns.Count;
                    foreach (DataColumn column in table.Columns)
                        BindDataColumn(column.Ordinal, column.ColumnName);
                }
                FpSpread?.Invalidate();
            }
        }

        /// <summary>Shows a field of the bound table in a column, headed by the field's name.</summary>
        public void BindDataColumn(int column, string field)
        {
            var table = BoundTable;
            Columns[column].Label = field;
            for (int r = 0; r < table.Rows.Count; r++)
                Data(r, column, true).Value = table.Rows[r][field] is DBNull ? null : table.Rows[r][field];
            FpSpread?.Invalidate();
        }
    }

    public partial class FpSpread
    {
        /// <summary>The active sheet's data source.</summary>
        public object DataSource { get => ActiveSheet?.DataSource; set => ActiveSheet.DataSource = value; }
    }
}
