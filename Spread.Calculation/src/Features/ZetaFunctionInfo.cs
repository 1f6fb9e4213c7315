/*
 * Computes the same zeta values as ZetaFunction, but through the FarPoint CalcEngine FunctionInfo
 * API. Here the arguments arrive as an object array converted with CalcConvert, and the loop
 * counters are int. The count-by-2 double array is returned wrapped in an ArrayResult.
 */
namespace Spread.Calculation.Features
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using FarPoint.CalcEngine;

    internal sealed class ZetaFunctionInfo : FunctionInfo
    {
        /// <summary>
        /// Shared by all instances: incremented once per Evaluate call, with t1 and t2 set to
        /// DateTime.Now at the call's start and end.
        /// </summary>
        internal static int cnt;
        internal static DateTime t1;
        internal static DateTime t2;

        public override string Name => "ZETA";

        /// <summary>
        /// Arguments are s, the starting t, the row count and the step; an optional fifth argument
        /// gives the number of term pairs.
        /// </summary>
        public override int MinArgs => 4;

        public override int MaxArgs => 5;

        public override object Evaluate(object[] args)
        {
            cnt++;
            t1 = DateTime.Now;
            #region arguments
            var iter = 10000;
            var s = (double)CalcConvert.ToDouble(args[0]);
            var initial = (double)CalcConvert.ToDouble(args[1]);
            // A negative count makes the array allocation below throw, and a count of zero yields
            // an empty array.
            var count = (int)CalcConvert.ToInt(args[2]);
            var incr = (double)CalcConvert.ToDouble(args[3]);
            if (args.Length > 4)
            {
                iter = (int)CalcConvert.ToInt(args[4]);
            }
            #endregion
            // Row i holds zeta(s + i·t_i), with column 0 the real part and column 1 the imaginary
            // part.
            var arr = new double[count, 2];
            var task = new Task(() =>
            {
                Parallel.For(0, count, (i) =>
                {
                    // ζ Riemann Zeta function
                    var sum1 = 0D;
                    var sum2 = 0D;
                    var incre = initial + i * incr;
                    for (int k = 1; k <= iter; k++)
                    {
                        // positive odd integer
                        var key1 = 2 * k - 1;
                        // positive even integer
                        var key2 = 2 * k;
                        // Iteration k adds term n = 2k−1 and subtracts term n = 2k of the eta
                        // series; at k = 1 these are n = 1 and n = 2.
                        var theta1 = (incre * Math.Log(key1)) % (2 * Math.PI);
                        var theta2 = (incre * Math.Log(key2)) % (2 * Math.PI);
                        var m = -1D * s;
                        var h = Math.Pow(key1, m);
                        var n = Math.Pow(key2, m);
                        sum1 += h * Math.Cos(theta1) - n * Math.Cos(theta2);
                        sum2 += n * Math.Sin(theta2) - h * Math.Sin(theta1);
                    }

                    // Divides the eta sum by 1 − 2^(1−s−it) (that is, a + ib) to obtain zeta; with
                    // s = 1 and t = 0, a and b are both zero.
                    var a = 1 - Math.Pow(2, 1 - s) * Math.Cos(incre * Math.Log(2));
                    var b = Math.Pow(2, 1 - s) * Math.Sin(incre * Math.Log(2));
                    var x = (a * sum1 + b * sum2) / (Math.Pow(a, 2) + Math.Pow(b, 2));
                    var y = (a * sum2 - b * sum1) / (Math.Pow(a, 2) + Math.Pow(b, 2));
                    Interlocked.Exchange(ref arr[i, 0], x);
                    Interlocked.Exchange(ref arr[i, 1], y);
                });
            });
            // Returns only after all Parallel.For iterations have finished, so arr is fully
            // written before it is wrapped.
            task.RunSynchronously();
            t2 = DateTime.Now;
            return new ArrayResult(arr);
        }
    }
}
