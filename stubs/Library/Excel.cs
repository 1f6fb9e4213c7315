// Stand-in for the spreadsheet control library (not to be had here): Excel files are read through MiniExcel,
// for their sheet names and cell values only.
using System;
using System.Collections.Generic;
using System.Linq;
using MiniExcelLibs;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        /// <summary>Puts the values of one sheet of an Excel file in place of this sheet's contents.</summary>
        public bool OpenExcel(string fileName, int sheetIndex)
        {
            Load(fileName, MiniExcel.GetSheetNames(fileName)[sheetIndex]);
            return true;
        }

        internal void Load(string fileName, string sheetName)
        {
            data.Clear(); spans.Clear();
            int row = 0, columns = 0;
            foreach (IDictionary<string, object> cells in MiniExcel.Query(fileName, false, sheetName))
            {
                foreach (var cell in cells.Where(c => c.Value != null))
                {
                    int column = ColumnIndex(cell.Key);
                    Data(row, column, true).Value = cell.Value;
                    columns = Math.Max(columns, column + 1);
                }
                row++;
            }
            RowCount = row;
            ColumnCount = columns;
            FpSpread?.Invalidate();
        }
    }
}
