/*
 * Loads financial KPI definitions and monthly targets from bundled JSON files with Json.NET.
 * Targets are read from the file's "FinancialKPI" array and then re-dated so the newest record
 * falls in the current month and each older record one month earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spread.Common.DataStore.Utilities;
using Spread.Common.DataStore.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Spread.Common.DataStore.DataSourceEntities
{
    public class FinancialKPIDataSource
    {
        private void UpdateDatesInData(List<FinancialTargetMaster> targetMasterList)
        {
            int currentMonth = DateTime.Now.Month;
            int currentYear = DateTime.Now.Year;

            FinancialTargetMaster lastRecord = targetMasterList.Last();

            // Records are walked from newest to oldest by stored year and month, and each gets the
            // next month counting back from today. If it is now March 2024, the first four become
            // Mar 2024, Feb 2024, Jan 2024 and Dec 2023. Records that share a stored month still
            // each get a distinct month.
            foreach (FinancialTargetMaster record in targetMasterList.OrderByDescending(t => t.Year).ThenByDescending(t => t.Month))
            {
                record.Month = currentMonth;
                record.Year = currentYear;

                currentMonth--;
                // When the month counts back past January, it wraps to December of the previous
                // year.
                if (currentMonth == 0)
                {
                    currentMonth = 12;
                    currentYear--;
                }
            }
        }

        public FinancialKPIList GetAllKPIs()
        {
            string json = FileUtilities.LoadJSON("FinancialKPIList.json");
            FinancialKPIList kpiList = JsonConvert.DeserializeObject<FinancialKPIList>(json);
            return kpiList;
        }

        public List<FinancialTargetMaster> GetAllTargets()
        {
            string json = FileUtilities.LoadJSON("FinancialTargetMaster.json");
            dynamic dynamicObject = JObject.Parse(json);

            // The array is pulled out as JSON text and deserialized a second time, because the
            // list sits under a named property rather than at the root.
            string jArrayJson = dynamicObject["FinancialKPI"].ToString();
            List<FinancialTargetMaster> targetMasterList = JsonConvert.DeserializeObject<List<FinancialTargetMaster>>(jArrayJson);
            // Re-dating runs after deserialization, so callers never see the stored dates.
            UpdateDatesInData(targetMasterList);

            return targetMasterList;
        }
    }
}
