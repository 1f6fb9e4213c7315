// Stand-in for the spreadsheet control library (not to be had here): conditional format rules, held as set; only a formula
// rule that holds for a cell shows, through its back colour (ConditionalRules.cs).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// Holds conditional format rules and their thresholds as plain data, with no drawing or
    /// evaluation of its own. A sheet's ConditionalFormattingModel is created on first read of
    /// SheetModels.ConditionalFormatting; Add passes that sheet to the format's SetOn, and Clear
    /// empties the sheet's conditionalFormats list.
    /// </summary>
    public enum ConditionalFormattingValueType { Number, Percent, Percentile, Formula, AutomaticMinimum, AutomaticMaximum, Min, Max }
    public enum ConditionalFormattingIconSetStyle { ThreeArrowsColored, DownRedUpGreen, UpGreenDownRed }
    public enum DataBarAxisPosition { Automatic, CellMidPoint, None }

    public interface IConditionalFormattingRule { }

    public class ConditionalFormattingValue
    {
        public ConditionalFormattingValue(ConditionalFormattingValueType type) : this(null, type) { }
        public ConditionalFormattingValue(object value, ConditionalFormattingValueType type) { Value = value; Type = type; }
        public object Value { get; }
        public ConditionalFormattingValueType Type { get; }
    }

    public class ConditionalFormattingIconValue : ConditionalFormattingValue
    {
        public ConditionalFormattingIconValue(object value, ConditionalFormattingValueType type, bool isGreaterThanOrEqualTo) : base(value, type)
        {
            IsGreaterThanOrEqualTo = isGreaterThanOrEqualTo;
        }
        public ConditionalFormattingIconValue(object value, ConditionalFormattingValueType type, bool isGreaterThanOrEqualTo, ConditionalFormattingIconSetIndex icon)
            : this(value, type, isGreaterThanOrEqualTo)
        {
            Icon = icon;
        }
        public bool IsGreaterThanOrEqualTo { get; }
        public ConditionalFormattingIconSetIndex Icon { get; }
    }

    /// <summary>An icon: its place in an icon set.</summary>
    public class ConditionalFormattingIconSetIndex
    {
        public ConditionalFormattingIconSetIndex(ConditionalFormattingIconSetStyle style, int index) { Style = style; Index = index; }
        public ConditionalFormattingIconSetStyle Style { get; }
        public int Index { get; }
    }

    /// <summary>The thresholds of an icon set; setting one past the end extends the list.</summary>
    public class ConditionalFormattingIconValueList : List<ConditionalFormattingIconValue>
    {
        public new ConditionalFormattingIconValue this[int index]
        {
            get => base[index];
            set { while (Count <= index) Add(null); base[index] = value; }
        }
    }

    public class FormulaConditionalFormattingRule : IConditionalFormattingRule
    {
        public FormulaConditionalFormattingRule(string formula) { Formula = formula; }
        public string Formula { get; }
        public Color BackColor { get; set; }
        public FarPoint.Win.IBorder Border { get; set; }
    }

    public class UnaryComparisonConditionalFormattingRule : ConditionalFormattingRule
    {
        public UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator op, object value, bool isFormula)
        {
            Operator = op; Value = value; IsFormula = isFormula;
        }
        public UnaryComparisonOperator Operator { get; set; }
        public object Value { get; set; }
        public bool IsFormula { get; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public SpreadFontStyle FontStyle { get; set; }
    }

    public class IconSetConditionalFormattingRule : IConditionalFormattingRule
    {
        public IconSetConditionalFormattingRule(ConditionalFormattingIconSetStyle style) { IconSetStyle = style; }
        public ConditionalFormattingIconSetStyle IconSetStyle { get; }
        public bool ShowConditionalFormatOnly { get; set; }
        public bool Reversed { get; private set; }
        public ConditionalFormattingIconValueList IconRuleSet { get; } = new ConditionalFormattingIconValueList();
        public void Reverse() => Reversed = !Reversed;
    }

    public class DatabarConditionalFormattingRule : IConditionalFormattingRule
    {
        public int Priority { get; set; }
        public ConditionalFormattingValue Minimum { get; set; }
        public ConditionalFormattingValue Maximum { get; set; }
        public Color FillColor { get; set; }
        public bool Gradient { get; set; }
        public bool ShowBorder { get; set; }
        public Color BorderColor { get; set; }
        public RightToLeft Direction { get; set; }
        public bool UseNegativeFillColor { get; set; }
        public Color NegativeFillColor { get; set; }
        public bool UseNegativeBorderColor { get; set; }
        public Color NegativeBorderColor { get; set; }
        public DataBarAxisPosition AxisPosition { get; set; }
    }

    /// <summary>A sheet's conditional formats: what is added is set on the sheet, clearing takes all off.</summary>
    public class ConditionalFormattingModel
    {
        private readonly SheetView sheet;
        internal ConditionalFormattingModel(SheetView sheet) { this.sheet = sheet; }
        public void Add(ConditionalFormatting format) => format.SetOn(sheet);
        public void Clear() => sheet.conditionalFormats.Clear();
    }

    public partial class SheetModels
    {
        private ConditionalFormattingModel conditionalFormatting;
        public ConditionalFormattingModel ConditionalFormatting => conditionalFormatting ?? (conditionalFormatting = new ConditionalFormattingModel(sheet));
    }
}
