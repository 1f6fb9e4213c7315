using FarPoint.Win.Spread;

namespace GrapeCity.StudentDashboard.Sparkline
{
    /// <summary>The setting of a distribution sparkline group: it has nothing to set.</summary>
    public class DistributionSparklineSetting : ISparklineSetting
    {
    }
}
