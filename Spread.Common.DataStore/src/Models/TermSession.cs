/*
 * One term of a school year. The dashboard source adds the years elapsed since 2018 to Year.
 */
using Newtonsoft.Json;
using System;

namespace Spread.Common.DataStore.Models
{
    public class TermSession
    {
        public Int32 SessionID { get; set; }
        public int TermNumber { get; set; }
        public Int32 Year { get; set; }
    }

}
