/*
 * Combines a revenue breakdown and an expense breakdown with a month and year whose setters throw
 * ArgumentException for out-of-range values.
 */
using System;

namespace Spread.Common.DataStore.Models
{
    public class BusinessStat
    {
        /// <summary>
        /// Both fields start at 0, so Month and Year read 0 until they are set, which is a value
        /// their own setters would refuse.
        /// </summary>
        private int _month;
        private int _year;

        public BusinessRevenue Revenue { get; set; }
        public BusinessExpense Expense { get; set; }

        public int Month
        {
            get
            {
                return _month;
            }
            set
            {
                // Only 1 through 12 pass; for example 0 or 13 throws, and the field keeps its
                // previous value.
                if(value < 1 || value > 12)
                    throw new ArgumentException($"Invalid value for Month.\nExpected value: 1 to 12\n" +
                        $"Value: {value}");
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
                    throw new ArgumentException("Invalid value for Year.\nExpected value: 1000 to 9999\n" +
                        $"Value: {value}");
                _year = value;
            }
        }
    }
}
