namespace GrapeCity.BusinessKPI.Sparkline
{
    using FarPoint.Win.Spread;

    /// <summary>The setting of a target sparkline group; it has nothing to set.</summary>
    public class TargetSparklineSetting : ISparklineSetting
    {
    }
}
