/*
 * A team with a numeric id and a name.
 */
using Newtonsoft.Json;
using System;

namespace Spread.Common.DataStore.Models
{
    public class Team
    {
        public Int32 TeamId { get; set; }
        public string Name { get; set; }
    }
}
