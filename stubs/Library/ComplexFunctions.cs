// Stand-in for the spreadsheet control library (not to be had here): COMPLEX and IMABS, which the formula package
// (ClosedXML) lacks, computed by the stand-in as functions every control knows (CalcEngine.cs).
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using FarPoint.CalcEngine;

namespace FarPoint.Win.Spread
{
    /// <summary>COMPLEX(re, im[, suffix]): the complex number's text, as "3+4i", "-0.5i" or "2".</summary>
    internal sealed class ComplexFunction : FunctionInfo
    {
        public override string Name => "COMPLEX";
        public override int MinArgs => 2;
        public override int MaxArgs => 3;

        internal static string Number(double n) => n.ToString("G15", CultureInfo.InvariantCulture);

        public override object Evaluate(object[] args)
        {
            var suffix = args.Length > 2 && Convert.ToString(args[2]) != "" ? Convert.ToString(args[2]) : "i";
            double re, im;
            try { re = CalcConvert.ToDouble(args[0]); im = CalcConvert.ToDouble(args[1]); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException) { return "#VALUE!"; }
            if (suffix != "i" && suffix != "j") return "#VALUE!";
            if (im == 0) return Number(re);
            var imaginary = (im == 1 ? "" : im == -1 ? "-" : Number(im)) + suffix;
            return re == 0 ? imaginary : Number(re) + (im > 0 ? "+" : "") + imaginary;
        }
    }

    /// <summary>IMABS(z): the modulus of a complex number given as COMPLEX writes it (or a plain number).</summary>
    internal sealed class ImAbsFunction : FunctionInfo
    {
        private const string Real = @"(?:\d+(?:\.\d*)?|\.\d+)(?:[Ee][+-]?\d+)?";
        private static readonly Regex Text = new Regex(@"^(?:(?<re>[+-]?" + Real + @")(?=[+-]|$))?(?:(?<im>[+-]?(?:" + Real + @")?)[ij])?$");

        public override string Name => "IMABS";
        public override int MinArgs => 1;
        public override int MaxArgs => 1;

        public override object Evaluate(object[] args)
        {
            var m = Text.Match(args[0] is IConvertible n && !(args[0] is string) ? ComplexFunction.Number(CalcConvert.ToDouble(n)) : Convert.ToString(args[0]) ?? "");
            if (!m.Success) return "#NUM!";
            double Part(string text) => text == "" || text == "+" ? 1 : text == "-" ? -1 : double.Parse(text, CultureInfo.InvariantCulture);
            double re = m.Groups["re"].Success ? Part(m.Groups["re"].Value) : 0, im = m.Groups["im"].Success ? Part(m.Groups["im"].Value) : 0;
            return Math.Sqrt(re * re + im * im);
        }
    }
}
