// Stand-in for the spreadsheet control library (not to be had here): custom names, held as text.
using System.Collections.Generic;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        internal readonly Dictionary<string, string> customNames = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

        public void AddCustomName(string name, string formula) { customNames[name] = formula; ComputedCopy.Changed(); }

        public void AddCustomName(string name, string formula, int baseRow, int baseColumn) => AddCustomName(name, formula);

        public void AddCustomName(string name, string formula, int baseRow, int baseColumn, bool isArray, string comment)
            => AddCustomName(name, formula);

        /// <summary>What a name stands for, on this sheet or on another of the workbook; null when none has it.</summary>
        internal string FindCustomName(string name)
        {
            if (customNames.TryGetValue(name, out var formula)) return formula;
            foreach (var sheet in (IEnumerable<SheetView>)FpSpread?.Sheets ?? new SheetView[0])
                if (sheet.customNames.TryGetValue(name, out formula)) return formula;
            return null;
        }
    }
}
