/*
 * Computes the Riemann zeta function at points s + i·t, where t runs from a start value in fixed
 * steps, and returns a count-by-2 array holding the real part and the imaginary part of each
 * result. The arguments are s, the starting t, the number of rows, the step, and an optional
 * number of term pairs. Each row is computed on its own inside a Parallel.For and written into a
 * private double array. That array is then copied into the engine's values array. The static cnt,
 * t1 and t2 record how many calls were made and when the last one started and ended.
 */
using GrapeCity.CalcEngine;

namespace Spread.Calculation.Features
{
    using System;
    using System.Threading.Tasks;

    internal sealed class ZetaFunction : Function
    {
        /// <summary>
        /// Shared by every instance: each Evaluate call increments it, and sets t1 and t2 to
        /// DateTime.Now at its start and end.
        /// </summary>
        internal static int cnt;
        internal static DateTime t1;
        internal static DateTime t2;

        public ZetaFunction()
            : base("ZETA", 4, 5, FunctionAttributes.Array | FunctionAttributes.DefaultResultType)
        {
        }

        protected override void Evaluate(IArguments args, IValue result)
        {
            cnt++;
            t1 = DateTime.Now;
            #region arguments
            // Number of odd/even term pairs, so the series is cut off after 2·iter terms; a fifth
            // argument overrides the default of 10000.
            var iter = 10000L;
            var s = ((IReadonlyPrimitiveValue)args[0].GetPrimitiveValue(args.EvaluationContext)).GetNumber(null);
            var initial = ((IReadonlyPrimitiveValue)args[1].GetPrimitiveValue(args.EvaluationContext)).GetNumber(null);
            // The cast truncates the row count, so 3.7 gives 3 rows.
            var count = (long)((IReadonlyPrimitiveValue)args[2].GetPrimitiveValue(args.EvaluationContext)).GetNumber(null);
            var incr = ((IReadonlyPrimitiveValue)args[3].GetPrimitiveValue(args.EvaluationContext)).GetNumber(null);
            if (args.Count > 4)
            {
                iter = (long)((IReadonlyPrimitiveValue)args[4].GetPrimitiveValue(args.EvaluationContext)).GetNumber(null);
            }
            #endregion
            // Column 0 receives the real part and column 1 the imaginary part of each row's zeta
            // value.
            var vA = result.CreateValuesArray((int)count, 2);
            var arr = new double[count, 2];
            // RunSynchronously blocks until Parallel.For has finished every row, so arr is
            // complete before the copy loop below reads it.
            var task = new Task(() =>
            {
                Parallel.For(0L, count, (i) =>
                {
                    // ζ Riemann Zeta function
                    var sum1 = 0D;
                    var sum2 = 0D;
                    // Imaginary part t for row i: with initial 14 and incr 0.5, rows 0, 1 and 2
                    // use t = 14, 14.5 and 15.
                    var incre = initial + i * incr;
                    for (int k = 1; k <= iter; k++)
                    {
                        // positive odd integer
                        var key1 = 2 * k - 1;
                        // positive even integer
                        var key2 = 2 * k;
                        // Sums the Dirichlet eta series Σ(-1)^(n-1)·n^-(s+it), using n^-(s+it) =
                        // n^-s·(cos(t ln n) − i·sin(t ln n)); odd n add and even n subtract. Cos
                        // and sin are 2π-periodic, so the modulo leaves them unchanged up to
                        // rounding.
                        var theta1 = (incre * Math.Log(key1)) % (2 * Math.PI);
                        var theta2 = (incre * Math.Log(key2)) % (2 * Math.PI);
                        var m = -1D * s;
                        var h = Math.Pow(key1, m);
                        var n = Math.Pow(key2, m);
                        sum1 += h * Math.Cos(theta1) - n * Math.Cos(theta2);
                        sum2 += n * Math.Sin(theta2) - h * Math.Sin(theta1);
                    }

                    // a + ib equals 1 − 2^(1−s−it), and zeta = eta / (a + ib); x and y come from
                    // multiplying by the conjugate and dividing by a² + b².
                    var a = 1 - Math.Pow(2, 1 - s) * Math.Cos(incre * Math.Log(2));
                    var b = Math.Pow(2, 1 - s) * Math.Sin(incre * Math.Log(2));
                    var x = (a * sum1 + b * sum2) / (Math.Pow(a, 2) + Math.Pow(b, 2));
                    var y = (a * sum2 - b * sum1) / (Math.Pow(a, 2) + Math.Pow(b, 2));
                    // Each row index is handled by exactly one iteration, so no two writes target
                    // the same cell.
                    System.Threading.Interlocked.Exchange(ref arr[i, 0], x);
                    System.Threading.Interlocked.Exchange(ref arr[i, 1], y);

                });
            });
            task.RunSynchronously();
            // write back the results to the spreadsheet
            for (int i = 0; i < count; i++)
            {
                vA[i, 0].SetValue(arr[i, 0], false);
                vA[i, 1].SetValue(arr[i, 1], false);
            }
            result.SetValue(vA);
            t2 = DateTime.Now;
        }
    }
}
