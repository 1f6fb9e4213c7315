/*
 * Defines a timetable slot and a dated assignment, the two record types built by the calendar
 * source.
 */
using System;

namespace Spread.Common.DataStore.Models
{
    public class ScheduleEntry
    {
        /// <summary>
        /// Each instance gets a new Guid, so two slots with the same subject, day and hour still
        /// have different IDs.
        /// </summary>
        public Guid ID { get; }
        public DayOfWeek DayOfWeek { get; }
        public Int32 Hour { get; }
        public String Subject { get; }

        public ScheduleEntry(String subject, DayOfWeek dayOfWeek, Int32 hour)
        {
            ID = Guid.NewGuid();
            DayOfWeek = dayOfWeek;
            Hour = hour;
            Subject = subject;
        }
    }

    public class Assignment
    {
        public Guid ID { get; }
        /// <summary>
        /// Only Date is settable, so cached assignments can be moved to another year while their ID
        /// and description stay fixed.
        /// </summary>
        public DateTime Date { get; set; }
        public String Description { get; }

        public Assignment(DateTime date, String description)
        {
            ID = Guid.NewGuid();
            Date = date;
            Description = description;
        }
    }
}
