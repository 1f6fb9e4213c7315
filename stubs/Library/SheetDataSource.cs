// Stand-in for the spreadsheet control library (not to be had here): a sheet bound to a DataTable (or a DataSet's
// first table) holds one row per data row and, unless the code binds its columns one by one, one column per field.
using System;
using System.Data;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        public bool AutoGenerateColumns { get; set; } = true;
        public bool DataAutoCellTypes { get; set; } = true;

        private DataTable BoundTable => dataSource is DataSet set ? (set.Tables.Count > 0 ? set.Tables[0] : null) : dataSource as DataTable;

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
}
