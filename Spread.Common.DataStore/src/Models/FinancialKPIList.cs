/*
 * Maps integer keys to financial KPIs, read from and written to JSON under the name
 * FinancialKPIItems; the dictionary starts empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Spread.Common.DataStore.Models
{
    public class FinancialKPIList
    {
        [JsonProperty("FinancialKPIItems")]
        public Dictionary<int,FinancialKPI> Items { get; set; }

        public FinancialKPIList()
        {
            Items = new Dictionary<int, FinancialKPI>();
        }
    }
}
