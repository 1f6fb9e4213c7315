/*
 * Maps integer KPI keys to KPI names, serialized to JSON as BusinessKPIItems; the dictionary
 * starts empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Spread.Common.DataStore.Models
{
    public class KPIList
    {
        public KPIList()
        {
            Items = new Dictionary<int, string>();
        }
        [JsonProperty("BusinessKPIItems")]
        public Dictionary<int,string> Items { get; set; }
    }
}
