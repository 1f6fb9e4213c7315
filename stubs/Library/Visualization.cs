// Stand-in for the spreadsheet control library (not to be had here): visual functions, whose result a visualizer
// of the project paints into the cell.
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Win.Spread.Visualization;
using GrapeCity.CalcEngine;

namespace FarPoint.Win.Spread.Visualization
{
    /// <summary>The result of a visual function: its first argument and the rest, for the visualizer to paint.</summary>
    public class VisualizationData
    {
        internal VisualizationData(object value, List<object> parameters, FunctionVisualizer visualizer)
        {
            Value = value; Parameters = parameters; Visualizer = visualizer;
        }
        public object Value { get; }
        public List<object> Parameters { get; }
        internal FunctionVisualizer Visualizer { get; }
    }

    public abstract class FunctionVisualizer
    {
        protected abstract void PaintCell(Graphics graphics, Rectangle rect, object cellValue, ref GrapeCity.Spreadsheet.StyleFormat styleFormat, GrapeCity.Spreadsheet.IWorksheet worksheet);

        internal void Paint(Graphics graphics, Rectangle rect, VisualizationData data, SheetView sheet)
        {
            var format = new GrapeCity.Spreadsheet.StyleFormat(new GrapeCity.Spreadsheet.Style(null));
            PaintCell(graphics, rect, data, ref format, GrapeCity.Spreadsheet.Worksheet.Of(sheet));
        }
    }
}

namespace GrapeCity.Spreadsheet.Data
{
    /// <summary>A function whose value is painted by its visualizer: it gives its arguments as they are.</summary>
    public class VisualFunction : Function
    {
        private readonly FunctionVisualizer visualizer;

        public VisualFunction(string name, int minArgs, int maxArgs, FunctionAttributes attributes, FunctionVisualizer visualizer)
            : base(name, minArgs, maxArgs, attributes)
        {
            this.visualizer = visualizer;
        }

        protected override void Evaluate(IArguments arguments, IValue result) { }

        internal override object Invoke(List<object> args)
            => new VisualizationData(new Value(args[0]), args.GetRange(1, args.Count - 1).ConvertAll(a => (object)new Value(a)), visualizer);
    }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        /// <summary>Paints a cell's visual function result through its visualizer; false for any other value.</summary>
        internal static bool PaintVisualization(Graphics g, Rectangle rect, object value, SheetView sheet)
        {
            if (!(value is VisualizationData data)) return false;
            data.Visualizer.Paint(g, rect, data, sheet);
            return true;
        }
    }
}
