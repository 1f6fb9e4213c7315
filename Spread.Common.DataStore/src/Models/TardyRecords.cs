/*
 * Tardy data grouped by session. Each record holds a student ID and a date, which the dashboard
 * source shifts by year and sorts.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Spread.Common.DataStore.Models
{
    public class TardyRecords
    {
        public Int32 SessionID { get; set; }
        public List<TardyRecord> StudentRecords { get; set; }
    }

    public class TardyRecord : IStudentRecord
    {
        public Int32 StudentID { get; set; }
        public DateTime Date { get; set; }
    }


}
