// Stand-in for the spreadsheet control library (not to be had here): Excel files open through MiniExcel, for the sheet
// names and cell values (a formula cell the engine can't compute keeps the value the file holds), and save through
// ClosedXML, values and formulas (Computing.cs);
// opening also reads the cells' formulas and the workbook's names (ExcelIO.cs). A file that is not a workbook opens nothing and answers false.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FarPoint.Excel;
using MiniExcelLibs;

namespace FarPoint.Excel
{
    [Flags] public enum ExcelOpenFlags { NoFlagsSet = 0, UseOpenXmlReader = 1 }
    [Flags] public enum ExcelSaveFlags { NoFlagsSet = 0, NoFlushEngine = 1, UseOOXMLFormat = 2 }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        public bool OpenExcel(string fileName) => OpenExcel(fileName, ExcelOpenFlags.NoFlagsSet);

        public bool OpenExcel(string fileName, ExcelOpenFlags flags)
        {
            using (var stream = File.OpenRead(fileName)) return OpenExcel(stream);
        }

        /// <summary>Puts the workbook's sheets in place of this control's sheets.</summary>
        public bool OpenExcel(Stream stream)
        {
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            List<string> names;
            try { names = MiniExcel.GetSheetNames(new MemoryStream(bytes.ToArray())); }
            catch (InvalidDataException) { return false; }
            var definedNames = new Dictionary<string, string>();
            var formulas = SheetFormulas(new MemoryStream(bytes.ToArray()), definedNames);
            Sheets.Clear();
            foreach (var name in names)
            {
                var sheet = new SheetView(name);
                int row = 0;
                foreach (IDictionary<string, object> cells in MiniExcel.Query(new MemoryStream(bytes.ToArray()), false, name, ExcelType.XLSX))
                {
                    foreach (var cell in cells.Where(c => c.Value != null))
                    {
                        int column = SheetView.ColumnIndex(cell.Key);
                        sheet.Cells[row, column].Value = cell.Value;
                        sheet.ColumnCount = Math.Max(sheet.ColumnCount, column + 1);
                    }
                    row++;
                }
                sheet.RowCount = Math.Max(sheet.RowCount, row);
                Sheets.Add(sheet);
                sheet.PutFormulas(formulas, name);
            }
            foreach (var name in definedNames) Sheets[0].AddCustomName(name.Key, name.Value);
            activeSheetIndex = -1;
            ActiveSheetIndex = 0;
            return true;
        }

        /// <summary>Writes every sheet's values and formulas (the formula engine's copy) as an .xlsx workbook, whatever the file's extension.</summary>
        public bool SaveExcel(string fileName, ExcelSaveFlags flags)
        {
            var bytes = new MemoryStream();
            ComputedCopy.Of(Sheets[0]).Save(Sheets[0], bytes);
            File.WriteAllBytes(fileName, bytes.ToArray());
            return true;
        }
    }
}
