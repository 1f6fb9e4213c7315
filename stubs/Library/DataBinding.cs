// Stand-in for the spreadsheet control library (not to be had here): a sheet bound to a DataSet or DataTable shows
// its first table: column names as header labels, one row per record.
using System;
using System.Data;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        private object dataSource;

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                var table = value is DataSet set ? (set.Tables.Count > 0 ? set.Tables[0] : null) : value as DataTable;
                if (table == null) return;
                data.Clear();
                RowCount = table.Rows.Count;
                ColumnCount = table.Columns.Count;
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    Columns[c].Label = table.Columns[c].ColumnName;
                    for (int r = 0; r < table.Rows.Count; r++)
                        Data(r, c, true).Value = table.Rows[r][c] is DBNull ? null : table.Rows[r][c];
                }
                FpSpread?.Invalidate();
            }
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
