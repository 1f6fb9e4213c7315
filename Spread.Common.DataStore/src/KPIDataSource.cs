/*
 * Reads financial KPI definitions and monthly target records from JSON loaded through
 * FileUtilities.LoadJSON. It rewrites the target months so that the newest record always falls in
 * the current month.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Spread.Common.DataStore.Models;
using Spread.Common.DataStore.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spread.Common.DataStore
{
	public class KPIDataSource
	{
		public KPIList GetAllKPIs()
		{
			return JsonConvert.DeserializeObject<KPIList>(FileUtilities.LoadJSON("FinancialKPIList.json"));
		}

		public List<TargetMaster> GetAllTargets()
		{
			var jsonData = JObject.Parse(FileUtilities.LoadJSON("FinancialTargetMaster.json"));
			var targetMaster = JsonConvert.DeserializeObject<List<TargetMaster>>(jsonData["BusinessKPI"].ToString());
			this.UpdateDatesInTargetData(targetMaster);
			return targetMaster;
		}

		/// <summary>
		/// Walks the records from newest to oldest. The first gets the current month and each later
		/// one gets one month earlier, wrapping to December of the previous year. The second loop
		/// pads blank months back to January of the year reached. If the walk ended on January,
		/// nextMonth has wrapped to 12 and nothing is added. For example, in May three records
		/// become May, April and March, and February and January are added.
		/// </summary>
		private void UpdateDatesInTargetData(List<TargetMaster> targetMasterList)
		{
			int nextMonth = DateTime.Now.Month;
			int nextYear = DateTime.Now.Year;
			foreach (TargetMaster targetData in targetMasterList.OrderByDescending(t => t.Year).ThenByDescending(t => t.Month))
			{
				targetData.Month = nextMonth;
				targetData.Year = nextYear;
				nextMonth--;
				if (nextMonth == 0)
				{
					nextMonth = 12;
					nextYear--;
				}
			}

			for (; nextMonth > 0 && nextMonth < 12; nextMonth--)
			{
				var targetData = new TargetMaster { Year = nextYear, Month = nextMonth, KPITargets = new List<KPIMetrics>() };
				// The KPI list is reloaded for every padded month. Each padded month gets one
				// target per KPI, with actual and target set to zero.
				foreach (var item in this.GetAllKPIs().Items)
				{
					targetData.KPITargets.Add(new KPIMetrics { KPIId = item.Key, Actual = 0, Target = 0 });
				}
				targetMasterList.Add(targetData);
			}
		}

		private void UpdateDataInTargetJsonFile(List<TargetMaster> targetMasterList)
		{
			FileUtilities.WriteToJSON("TargetMaster.json", JsonConvert.SerializeObject(targetMasterList, Formatting.Indented));
		}
	}
}
