/*
 * Groups absence dates by session, where each AbsentRecord pairs a student ID with a date.
 */
using System;
using System.Collections.Generic;

namespace Spread.Common.DataStore.Models
{
    public class AbsentRecords
    {
        public int SessionID { get; set; }
        public List<AbsentRecord> StudentRecords { get; set; }

        /// <summary>
        /// StudentRecords is left null, so a list has to be assigned before records are added.
        /// </summary>
        public AbsentRecords()
        {
        }
    }
    public class AbsentRecord : IStudentRecord
    {
        public int StudentID { get; set; }
        public DateTime Date { get; set; }
    }
}
