/*
 * Holds the actual and target values for the KPI given by KPIId.
 */
namespace Spread.Common.DataStore.Models
{
    public class FinancialKPIMetrics
    {
        public int KPIId { get; set; }
        public double Actual { get; set; }
        public double Target { get; set; }
    }
}
