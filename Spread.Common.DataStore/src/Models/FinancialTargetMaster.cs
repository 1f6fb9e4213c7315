/*
 * Holds financial KPI targets for one month and year, with the target list named
 * FinancialKPITargets in JSON. The Month and Year setters throw NotSupportedException outside 1–12
 * and 1000–9999.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Spread.Common.DataStore.Models
{
    public class FinancialTargetMaster
    {
        /// <summary>
        /// Both fields default to 0, so a new instance reports Month 0 and Year 0 until they are
        /// assigned.
        /// </summary>
        private int _month;
        private int _year;

        [JsonProperty("FinancialKPITargets")]
        public List<FinancialKPIMetrics> KPITargets { get; set; }
        public int Month {
            get
            {
                return _month;
            }
            set
            {
                // JSON deserialization sets Month through this check, so a stored month of 0 or 13
                // makes loading fail.
                if (value < 1 || value > 12)
                    throw new NotSupportedException("Value not supported.\nExpected Value: 1 to 12\nActual Value: " + value.ToString());
                _month = value;
            }
        }
        public int Year {
            get
            {
                return _year;
            }
            set
            {
                if (value < 1000 || value > 9999)
                    throw new NotSupportedException("Value not supported.\nExpected Value: 1000 to 9999\nActual Value: " + value.ToString());
                _year = value;
            }
        }

        /// <summary>
        /// The list starts empty rather than null.
        /// </summary>
        public FinancialTargetMaster()
        {
            KPITargets = new List<FinancialKPIMetrics>();
        }
    }
}
