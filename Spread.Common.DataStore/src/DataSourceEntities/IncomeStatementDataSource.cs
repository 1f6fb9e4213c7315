/*
 * Loads business stats from BusinessStats.json and adds the same year offset to every record, so
 * the latest year in the file becomes the current year.
 */
using Newtonsoft.Json;
using Spread.Common.DataStore.Models;
using Spread.Common.DataStore.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spread.Common.DataStore.DataSourceEntities
{
    public class IncomeStatementDataSource
    {
        public List<BusinessStat> GetAllBusinessStats()
        {
            string json = FileUtilities.LoadJSON("BusinessStats.json");
            List<BusinessStat> stats = JsonConvert.DeserializeObject<List<BusinessStat>>(json);
            UpdateYearInStats(stats);
            return stats;
        }

        private void UpdateYearInStats(IEnumerable<BusinessStat> stats)
        {
            // After the descending sort, First() holds the greatest year. If the file's latest
            // year is 2019 and the current year is 2024, every Year gains 5. Months are left as
            // they are.
            stats = stats.OrderByDescending(stat => stat.Year).ThenBy(stat => stat.Month).AsEnumerable();
            int yearDifference = DateTime.Now.Year - stats.First().Year;
            foreach (BusinessStat stat in stats)
            {
                stat.Year += yearDifference;
            }
        }
    }
}
