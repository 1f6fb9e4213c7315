// Stand-in for the spreadsheet control library (not to be had here): a list of objects or a table's rows written into a
// block of cells; a control's DataSource binds its active sheet.
using System;
using System.Collections;
using System.Data;
using System.Linq;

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

    public class SpreadDataBindingAdapter
    {
        public FpSpread Spread { get; set; }
        public string SheetName { get; set; }
        public bool DataAutoCellTypes { get; set; }
        public object DataSource { get; set; }
        public MapperInfo MapperInfo { get; set; }

        /// <summary>Writes each item's property values (a row's fields), in order, into one row of the block.</summary>
        public void FillSpreadDataByDataSource()
        {
            var sheet = Spread.Sheets.First(s => s.SheetName == SheetName);
            int row = MapperInfo.Row;
            foreach (var item in DataSource is DataTable table ? table.Rows : (IEnumerable)DataSource)
            {
                if (row >= MapperInfo.Row + MapperInfo.RowCount) break;
                var values = item is DataRow dataRow ? dataRow.ItemArray.Select(v => v is DBNull ? null : v).ToArray()
                    : item.GetType().GetProperties().Select(p => p.GetValue(item)).ToArray();
                for (int i = 0; i < values.Length && i < MapperInfo.ColumnCount; i++)
                    sheet.Cells[row, MapperInfo.Column + i].Value = values[i];
                row++;
            }
        }
    }
}

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        public bool DataAutoSizeColumns { get; set; }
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

