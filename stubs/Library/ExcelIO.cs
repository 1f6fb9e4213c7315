// Stand-in for the spreadsheet control library (not to be had here): the formulas of an Excel file, which MiniExcel
// does not give, are the <f> of each cell in the sheets' XML, and its names the workbook's definedName; text files are read as delimited text.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace FarPoint.Win.Spread
{
    public enum TextFileFlags { None }
    public enum IncludeHeaders { None }

    public partial class FpSpread
    {
        /// <summary>The formulas of each sheet, by sheet name: the cell address and the text of its &lt;f&gt;; the
        /// workbook's defined names go into <paramref name="names"/> where it is given.</summary>
        internal static Dictionary<string, List<(string, string)>> SheetFormulas(Stream stream, Dictionary<string, string> names = null)
        {
            XNamespace main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            XNamespace rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            var result = new Dictionary<string, List<(string, string)>>();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
            {
                XDocument Part(string path) { using (var s = zip.GetEntry(path).Open()) return XDocument.Load(s); }
                var targets = Part("xl/_rels/workbook.xml.rels").Root.Elements()
                    .ToDictionary(e => (string)e.Attribute("Id"), e => ((string)e.Attribute("Target")).TrimStart('/').Replace("xl/", ""));
                foreach (var sheet in Part("xl/workbook.xml").Descendants(main + "sheet"))
                    result[(string)sheet.Attribute("name")] = Part("xl/" + targets[(string)sheet.Attribute(rel + "id")])
                        .Descendants(main + "c").Where(c => c.Element(main + "f") != null)
                        .Select(c => ((string)c.Attribute("r"), c.Element(main + "f").Value)).ToList();
                foreach (var name in names == null ? new XElement[0] : Part("xl/workbook.xml").Descendants(main + "definedName"))
                    names[(string)name.Attribute("name")] = name.Value;
            }
            return result;
        }
    }

    public partial class SheetView
    {
        /// <summary>Reads delimited text into the sheet from its first cell: one row per row delimiter, one cell per field.</summary>
        public void LoadTextFile(Stream stream, TextFileFlags flags, IncludeHeaders headers, string rowDelimiter, string columnDelimiter, string textQualifier)
        {
            var text = new StreamReader(stream, Encoding.ASCII).ReadToEnd();
            var rows = text.Split(new[] { rowDelimiter }, System.StringSplitOptions.None);
            for (int r = 0; r < rows.Length; r++)
            {
                if (rows[r].Trim() == "") continue;
                if (r >= RowCount) RowCount = r + 1;
                var fields = new List<string>();
                var field = new StringBuilder();
                bool quoted = false;
                foreach (char ch in rows[r].TrimStart('\n'))
                {
                    if (ch.ToString() == textQualifier) quoted = !quoted;
                    else if (!quoted && ch.ToString() == columnDelimiter) { fields.Add(field.ToString()); field.Clear(); }
                    else field.Append(ch);
                }
                fields.Add(field.ToString());
                if (fields.Count > ColumnCount) ColumnCount = fields.Count;
                for (int c = 0; c < fields.Count; c++) Cells[r, c].Text = fields[c];
            }
        }
    }
}
