/*
 * Holds business KPI targets for one month and year, with the list serialized to JSON as
 * BusinessKPITargets. The Month and Year setters throw NotSupportedException outside 1–12 and
 * 1000–9999.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Spread.Common.DataStore.Models
{
    public class TargetMaster
    {
        /// <summary>
        /// The list is created here, so KPITargets is empty rather than null before any
        /// deserialization or adds.
        /// </summary>
        public TargetMaster()
        {
            KPITargets = new List<KPIMetrics>();
        }

        /// <summary>
        /// Both fields default to 0, so reading Month or Year before assignment gives 0, which the
        /// setters would reject.
        /// </summary>
        private int _month;
        private int _year;
        public int Month {
            get
            {
                return _month;
            }
            set
            {
                if (value < 1 || value > 12)
                    throw new NotSupportedException("Value not supported.\nExpected Value: 1 to 12\nActual Value: " + value.ToString());
                _month = value;
            }
        }
        public int Year
        {
            get
            {
                return _year;
            }
            set
            {
                // For example, 999 or 10000 throws and leaves the previous year in place.
                if (value < 1000 || value > 9999)
                    throw new NotSupportedException("Value not supported.\nExpected value 1000 to 9999\nActual value: " + value.ToString());
                _year = value;
            }
        }

        [JsonProperty("BusinessKPITargets")]
        public List<KPIMetrics> KPITargets { get; set; }
    }
}
