using System.Linq;

namespace GrapeCity.DashBoard
{
    /// <summary>Largest and smallest positive of a few numbers (column indexes or values, -1 meaning none).</summary>
    static class Extension
    {
        /// <summary>The largest of the values, or the seed when it is larger.</summary>
        public static double Max(double seed, params double[] values)
        {
            return values.Aggregate(seed, (max, v) => v > max ? v : max);
        }

        /// <summary>The smallest value above zero, or the seed when there is none.</summary>
        public static double PositiveMin(double seed, params double[] values)
        {
            return values.Where(v => v > 0).DefaultIfEmpty(seed).Min();
        }
    }
}
