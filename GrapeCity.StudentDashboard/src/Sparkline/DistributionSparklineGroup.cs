using System;
using System.Collections.ObjectModel;
using FarPoint.Win.Spread;

namespace GrapeCity.StudentDashboard.Sparkline
{
    /// <summary>Distribution sparklines drawn by one renderer with one setting.</summary>
    public class DistributionSparklineGroup : Collection<ISparkline>, ISparklineGroup
    {
        public ISparklineRenderer Renderer { get; set; }

        public ISparklineSetting Setting { get; set; }
    }
}
