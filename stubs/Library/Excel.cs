// Stand-in for the spreadsheet control library (not to be had here): Excel files are read through MiniExcel,
// for their sheet names and cell values, and their cells' formulas (ExcelIO.cs).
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
            using (var stream = System.IO.File.OpenRead(fileName)) PutFormulas(FpSpread.SheetFormulas(stream), sheetName);
            FpSpread?.Invalidate();
        }

        /// <summary>Sets the formulas a file gives for a sheet; each cell keeps the value the file holds for it.</summary>
        internal void PutFormulas(Dictionary<string, List<(string, string)>> formulas, string sheetName)
        {
            foreach (var (address, formula) in formulas.TryGetValue(sheetName, out var list) ? list : new List<(string, string)>())
            {
                var cell = Cells[address];
                var held = cell.Value;
                cell.Formula = formula;
                Data(cell.Row1, cell.Column1, true).Value = held;
            }
        }
    }
}
