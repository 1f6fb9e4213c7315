// Stand-in for the spreadsheet control library (not to be had here): an Excel file opens through MiniExcel into
// sheets that hold its sheet names and cell values, nothing more.
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;
using MiniExcelLibs;

namespace FarPoint.Excel
{
    public enum ExcelOpenFlags { UseOpenXmlReader }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        /// <summary>Replaces the sheets with those of an .xlsx file (a Windows path is read as one here).</summary>
        public bool OpenExcel(string fileName, ExcelOpenFlags flags)
        {
            string path = fileName.Replace('\\', Path.DirectorySeparatorChar);
            var sheets = new List<SheetView>();
            foreach (var name in MiniExcel.GetSheetNames(path))
            {
                var sheet = new SheetView(name);
                int row = 0;
                foreach (IDictionary<string, object> cells in MiniExcel.Query(path, false, name))
                {
                    foreach (var cell in cells)
                        if (cell.Value != null) sheet.Cells[row, ColumnIndex(cell.Key)].Value = cell.Value;
                    row++;
                }
                sheets.Add(sheet);
            }
            Sheets.Clear();
            Sheets.AddRange(sheets);
            ActiveSheetIndex = 0;
            Invalidate();
            return true;
        }

        /// <summary>The zero-based index of A1-style column letters: A is 0, AA is 26.</summary>
        internal static int ColumnIndex(string letters)
        {
            int index = 0;
            foreach (char ch in letters) index = index * 26 + char.ToUpperInvariant(ch) - 'A' + 1;
            return index - 1;
        }
    }
}
