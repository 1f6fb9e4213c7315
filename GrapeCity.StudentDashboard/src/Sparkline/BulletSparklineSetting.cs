using System;
using System.Drawing;

namespace GrapeCity.StudentDashboard.Sparkline
{
    /// <summary>The bullet graph's setting of the sparkline part (026), under this dashboard's namespace.</summary>
    [Serializable]
    public class BulletSparklineSetting : Spread.Sparkline.BulletSparklineSetting
    {
        public BulletSparklineSetting()
        {
        }

        public BulletSparklineSetting(int tickUnit, Color colorScheme, bool vertical) : base(tickUnit, colorScheme, vertical)
        {
        }
    }
}
