/*
 * Pairs a KPI name with its KPIType.
 */
using System;

namespace Spread.Common.DataStore.Models
{
    public class FinancialKPI
    {
        public string Name { get; set; }
        public KPIType Type { get; set; }
    }
}
