namespace GrapeCity.BusinessKPI.Sparkline
{
    using System.Collections.ObjectModel;
    using FarPoint.Win.Spread;

    /// <summary>
    /// Target sparklines that share one renderer and one setting; the sheet's sparkline container
    /// holds the group, and clearing a range removes the sparklines in it.
    /// </summary>
    public class TargetSparklineGroup : Collection<ISparkline>, ISparklineGroup
    {
        public ISparklineRenderer Renderer { get; set; }

        public ISparklineSetting Setting { get; set; }
    }
}
