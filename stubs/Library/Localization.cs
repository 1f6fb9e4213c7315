// Stand-in for the spreadsheet control library (not to be had here): language packages, which give built-in
// functions and table item specifiers the names formulas show and accept while the package is in effect.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GrapeCity.CalcEngine;

namespace GrapeCity.CalcEngine
{
    public enum StructuredItemSpecifiers { All, Data, Headers, Totals, ThisRow }
}

namespace GrapeCity.Spreadsheet.Localization
{
    public class LanguagePackage
    {
        internal readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, string> specifiers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public LanguagePackage(string name, string nativeName) { Name = name; NativeName = nativeName; }
        public string Name { get; }
        public string NativeName { get; }

        public void CreateFunctionAlias(BuiltinFunction function, string alias) => aliases[function.Name] = alias;

        public void MapAlias(StructuredItemSpecifiers specifier, string alias)
            => specifiers["#" + (specifier == StructuredItemSpecifiers.ThisRow ? "This Row" : specifier.ToString())] = "#" + alias;
    }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        private static readonly Regex Names = new Regex("\"[^\"]*\"|(?<name>[A-Za-z_][\\w.]*)(?=\\()|\\[(?<item>#[^\\]]+)\\]");

        /// <summary>A formula as the language package in effect shows it: aliases for function names and item specifiers.</summary>
        internal string Localize(string formula) => Translate(formula, false);

        /// <summary>A formula written with the package's aliases, back in the names the engine keeps.</summary>
        internal string Delocalize(string formula) => Translate(formula, true);

        private string Translate(string formula, bool back)
        {
            var package = workbook?.LanguagePackage;
            if (formula == null || package == null || package.aliases.Count + package.specifiers.Count == 0) return formula;
            string Map(Dictionary<string, string> map, string key)
            {
                if (!back) return map.TryGetValue(key, out var alias) ? alias : key;
                var found = map.FirstOrDefault(p => string.Equals(p.Value, key, StringComparison.OrdinalIgnoreCase));
                return found.Key ?? key;
            }
            return Names.Replace(formula, m => m.Groups["name"].Success ? Map(package.aliases, m.Value)
                : m.Groups["item"].Success ? "[" + Map(package.specifiers, m.Groups["item"].Value) + "]" : m.Value);
        }
    }
}
