// Stand-in for the spreadsheet control library (not to be had here): the base classes of custom functions and the
// values they are handed and give back.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GrapeCity.CalcEngine
{
    [Flags]
    public enum FunctionAttributes : long { None = 0, Array = 1, DefaultResultType = 2 }

    public interface IEvaluationContext { }

    public interface IReadonlyPrimitiveValue
    {
        PrimitiveValueType ValueType { get; }
        double GetNumber(IEvaluationContext context);
        string GetText(IEvaluationContext context);
        DateTime GetDate(IEvaluationContext context);
        TimeSpan GetTime(IEvaluationContext context);
        bool GetLogical(IEvaluationContext context);
        CalcError GetError(IEvaluationContext context);
        object GetObject(IEvaluationContext context);
    }

    public interface IValue : IPrimitiveValue
    {
        ValueType ValueType { get; }
        IReferenceSource GetReferenceSource(object context);
        RangeReference GetReference(object context, int index);
        IReadonlyPrimitiveValue GetPrimitiveValue(IEvaluationContext context);
        IValuesArray CreateValuesArray(int rowCount, int columnCount);
        IValuesArray GetValuesArray();
        void SetValue(IValuesArray values);
        void SetValue(double value, bool isDateTime);
    }

    public interface IValuesArray
    {
        IValue this[int row, int column] { get; }
    }

    public interface IArguments
    {
        IValue this[int index] { get; }
        int Count { get; }
        IEvaluationContext EvaluationContext { get; }
    }

    /// <summary>One value: a number, a text, a logical, nothing, or an array of values.</summary>
    internal class Value : IValue, IReadonlyPrimitiveValue, IValuesArray
    {
        internal object Content;
        internal Value(object content) { Content = content; }

        internal Value[,] Array => Content as Value[,];

        public virtual ValueType ValueType => ValueType.Empty;
        public virtual IReferenceSource GetReferenceSource(object context) => null;
        public virtual RangeReference GetReference(object context, int index) => null;
        public IReadonlyPrimitiveValue GetPrimitiveValue(IEvaluationContext context) => this;
        public double GetNumber(IEvaluationContext context)
        {
            try { return Content == null ? 0 : Convert.ToDouble(Content, CultureInfo.CurrentCulture); }
            catch (FormatException) { return 0; }
        }
        public string GetText(IEvaluationContext context) => Convert.ToString(Content, CultureInfo.CurrentCulture) ?? "";
        PrimitiveValueType IReadonlyPrimitiveValue.ValueType
            => Content == null ? PrimitiveValueType.Empty : Content is string ? PrimitiveValueType.Text : Content is bool ? PrimitiveValueType.Logical
                : Content is CalcError ? PrimitiveValueType.Error : Content is IRichValue ? PrimitiveValueType.Rich : PrimitiveValueType.Number;
        public DateTime GetDate(IEvaluationContext context) => Content is DateTime d ? d : DateTime.FromOADate(GetNumber(context));
        public TimeSpan GetTime(IEvaluationContext context) => Content is TimeSpan t ? t : TimeSpan.FromDays(GetNumber(context));
        public bool GetLogical(IEvaluationContext context) => Content is bool b ? b : GetNumber(context) != 0;
        public CalcError GetError(IEvaluationContext context) => (CalcError)Content;
        public object GetObject(IEvaluationContext context) => Content;
        public void SetValue(object value, bool convert) => Content = value;
        public void SetValue(CalcError error) => Content = error;

        public IValuesArray CreateValuesArray(int rowCount, int columnCount)
        {
            var array = new Value[rowCount, columnCount];
            for (int r = 0; r < rowCount; r++)
                for (int c = 0; c < columnCount; c++)
                    array[r, c] = new Value(null);
            return new Value(array);
        }
        public IValuesArray GetValuesArray() => Array != null ? this : new Value(new[,] { { this } });
        public void SetValue(IValuesArray values) => Content = ((Value)values).Content;
        public void SetValue(double value, bool isDateTime) => Content = isDateTime ? (object)DateTime.FromOADate(value) : value;
        public IValue this[int row, int column] => Array[row, column];

        /// <summary>The content as cells hold it: an array becomes an object[,] of its values.</summary>
        internal object ToCells()
        {
            if (Array == null) return Content;
            var cells = new object[Array.GetLength(0), Array.GetLength(1)];
            for (int r = 0; r < cells.GetLength(0); r++)
                for (int c = 0; c < cells.GetLength(1); c++)
                    cells[r, c] = Array[r, c].Content;
            return cells;
        }
    }

    internal class Arguments : IArguments
    {
        private readonly List<IValue> values;
        internal Arguments(List<IValue> values) { this.values = values; }
        public IValue this[int index] => values[index];
        public int Count => values.Count;
        public IEvaluationContext EvaluationContext { get; } = new EvaluationContext();
    }

    internal class EvaluationContext : IEvaluationContext { }

    /// <summary>A custom function: the engine hands it its arguments and a value to set its result in.</summary>
    public abstract class Function
    {
        protected Function(string name, int minArgs, int maxArgs, FunctionAttributes attributes)
        {
            Name = name; MinArgs = minArgs; MaxArgs = maxArgs; Attributes = attributes;
        }
        public string Name { get; }
        public int MinArgs { get; }
        public int MaxArgs { get; }
        public FunctionAttributes Attributes { get; }

        protected abstract void Evaluate(IArguments arguments, IValue result);

        /// <summary>Calls the function with argument values; gives its result as cells hold it.</summary>
        internal virtual object Invoke(List<object> args)
        {
            var result = new Value(null);
            Evaluate(new Arguments(args.ConvertAll(a => (IValue)new Value(a))), result);
            return result.ToCells();
        }
    }
}

namespace FarPoint.CalcEngine
{
    /// <summary>A custom function of the older kind: it is handed argument values and returns its result.</summary>
    public abstract class FunctionInfo
    {
        public abstract string Name { get; }
        public abstract int MinArgs { get; }
        public abstract int MaxArgs { get; }
        public abstract object Evaluate(object[] args);
    }

    /// <summary>An array result of a FunctionInfo.</summary>
    public abstract class CalcArray
    {
        public abstract int RowCount { get; }
        public abstract int ColumnCount { get; }
        public abstract object GetValue(int row, int column);
    }

    public static class CalcConvert
    {
        public static double ToDouble(object value) => value == null ? 0 : Convert.ToDouble(value, CultureInfo.CurrentCulture);
        public static int ToInt(object value) => (int)ToDouble(value);
    }
}
