// Stand-in for the spreadsheet control library (not to be had here): a list of objects written into a block of cells.
using System.Collections;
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

        /// <summary>Writes each item's property values, in order, into one row of the block.</summary>
        public void FillSpreadDataByDataSource()
        {
            var sheet = Spread.Sheets.First(s => s.SheetName == SheetName);
            int row = MapperInfo.Row;
            foreach (var item in (IEnumerable)DataSource)
            {
                if (row >= MapperInfo.Row + MapperInfo.RowCount) break;
                var properties = item.GetType().GetProperties();
                for (int i = 0; i < properties.Length && i < MapperInfo.ColumnCount; i++)
                    sheet.Cells[row, MapperInfo.Column + i].Value = properties[i].GetValue(item);
                row++;
            }
        }
    }
}
