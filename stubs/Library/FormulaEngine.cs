// Stand-in for the spreadsheet control library (not to be had here): the formula engine as far as the code hands it
// range references as text ("Data!B2:B13"); those resolve to the cells they name. An expression evaluates to its reference only.
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet;

namespace GrapeCity.CalcEngine
{
    public enum ValueType { Empty, Reference }

    public interface IReferenceSource
    {
        string Name { get; }
    }

    public class RangeReference
    {
        public RangeReference(int row, int column, int row2, int column2) { Row = row; Column = column; Row2 = row2; Column2 = column2; }
        public int Row { get; }
        public int Column { get; }
        public int Row2 { get; }
        public int Column2 { get; }
    }

    /// <summary>A parsed formula: its text, read in the context it was parsed in.</summary>
    public class Expression
    {
        internal Expression(string text, SheetView context) { Text = text; Context = context; }
        internal string Text { get; }
        internal SheetView Context { get; }
    }

    /// <summary>The value of an expression: a reference where it names cells, else empty.</summary>
    internal class ReferenceValue : Value, IReferenceSource
    {
        private readonly SheetView sheet;
        private readonly CellRange range;
        internal ReferenceValue(SheetView sheet, CellRange range) : base(null) { this.sheet = sheet; this.range = range; }
        public override ValueType ValueType => range == null ? ValueType.Empty : ValueType.Reference;
        public string Name => sheet?.SheetName;
        public override IReferenceSource GetReferenceSource(object context) => range == null ? null : this;
        public override RangeReference GetReference(object context, int index)
            => range == null ? null : new RangeReference(range.Row, range.Column, range.Row + range.RowCount - 1, range.Column + range.ColumnCount - 1);
    }

    public class FormulaEngine
    {
        private SheetView context;
        internal FormulaEngine(FpSpread spread) { }

        public void EnterContext(IReferenceSource source, int row, int column) => context = (source as Worksheet)?.Sheet;
        public void ExitContext() => context = null;

        public bool Parse(string formula, out Expression expression, bool r1c1 = false)
        {
            expression = string.IsNullOrWhiteSpace(formula) ? null : new Expression(formula, context);
            return expression != null;
        }

        public static string UnparseA1Reference(RangeReference reference)
            => RangeText.A1(new CellRange(reference.Row, reference.Column, reference.Row2 - reference.Row + 1, reference.Column2 - reference.Column + 1));
    }
}

namespace FarPoint.Win.Spread.Model
{
    public interface IExpressionSupport2
    {
        Expression ParseFormula(int row, int column, string formula);
    }

    /// <summary>A sheet's data model, as far as it parses formulas in the sheet's context.</summary>
    public class SheetDataModel : IExpressionSupport2
    {
        private readonly SheetView sheet;
        internal SheetDataModel(SheetView sheet) { this.sheet = sheet; }
        public Expression ParseFormula(int row, int column, string formula) => new Expression(formula, sheet);
    }
}

namespace FarPoint.Win.Spread
{
    public partial class SheetModels
    {
        private readonly SheetView sheet;
        internal SheetModels(SheetView sheet) { this.sheet = sheet; Data = new SheetDataModel(sheet); }
        public SheetDataModel Data { get; }
    }

    public partial class SheetView
    {
        private SheetModels models;
        public SheetModels Models => models ?? (models = new SheetModels(this));

        /// <summary>Evaluates an expression that names cells (relative parts count from row, column).</summary>
        public void EvaluateExpression(int row, int column, Expression expression, out IValue value)
        {
            var (sheet, range) = RangeText.Resolve(expression?.Text, expression?.Context ?? this, row, column);
            value = new ReferenceValue(sheet, range);
        }
    }
}
