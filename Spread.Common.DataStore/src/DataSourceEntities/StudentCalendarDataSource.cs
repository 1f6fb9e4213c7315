/*
 * Generates a random weekly class timetable and a random year of assignments, caching both in the
 * instance so later calls reuse them. Subjects and assignment types come from fixed static lists.
 * A later request for another year re-dates the cached assignments instead of generating new ones.
 */
using Newtonsoft.Json;
using Spread.Common.DataStore.Models;
using Spread.Common.DataStore.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spread.Common.DataStore.DataSourceEntities
{
    public class StudentCalendarDataSource
    {
        public static List<string> Subjects { get; }
        public static List<string> AssignmentTypes { get; }

        /// <summary>
        /// The getter creates the list on first access, so callers never see null.
        /// </summary>
        private List<ScheduleEntry> Schedule
        {
            get
            {
                if (_schedule == null)
                {
                    _schedule = new List<ScheduleEntry>();
                }
                return _schedule;
            }

            set
            {
                _schedule = value;
            }
        }

        private List<Assignment> Assignments
        {
            get
            {
                if (_assignments == null)
                {
                    _assignments = new List<Assignment>();
                }
                return _assignments;
            }

            set
            {
                _assignments = value;
            }
        }

        private List<ScheduleEntry> _schedule;
        private List<Assignment> _assignments;

        static StudentCalendarDataSource()
        {
            Subjects = new List<string> { "English", "History", "Physics", "Chemistry", "Maths", "Programming", "Psychology", "French", "Art" };
            AssignmentTypes = new List<string> { "Test", "Homework" };
        }

        /// <summary>
        /// Moves each cached assignment to the given year, keeping its month and day. A 29 February
        /// with no match in a non-leap year becomes 1 March. For example, 2024-02-29 moved to 2025
        /// becomes 2025-03-01.
        /// </summary>
        private List<Assignment> UpdatedAssignments(int year)
        {
            Assignments.ForEach(assignment =>
            {
                if (assignment.Date.Month == 2 && assignment.Date.Day == 29 && !DateTime.IsLeapYear(year))
                {
                    assignment.Date = new DateTime(year, 3, 1);
                    return;
                }
                assignment.Date = new DateTime(year, assignment.Date.Month, assignment.Date.Day);
            });
            return Assignments;
        }

        public List<ScheduleEntry> GetSchedule()
        {
            // The cache is reused only when it holds exactly 50 entries. Any other count discards
            // it and rebuilds from scratch.
            if (Schedule.Count == 50)
            {
                return Schedule;
            }
            _schedule = new List<ScheduleEntry>();

            Random rand = new Random(); ;
            for (int i = 0; i < 50; i++)
            {
                // i % 5 + 1 maps onto Monday (1) through Friday (5), and 8 + i / 5 gives hours 8
                // to 17. For example, i = 12 gives Wednesday at 10.
                ScheduleEntry entry = new ScheduleEntry(Subjects[rand.Next(0, Subjects.Count)], (DayOfWeek)(i % 5 + 1), 8 + (i / 5));
                Schedule.Add(entry);
            }

            return Schedule;
        }

        public List<Assignment> GetAssignments(int year)
        {
            // Once assignments exist, the year argument only re-dates them. The random dates and
            // descriptions from the first call stay the same.
            if (Assignments.Count != 0)
            {
                return UpdatedAssignments(year);
            }

            Random rand = new Random();
            // The unseeded Random gives different results on each run. The first date lands 0 to 7
            // days after 1 January, each later one 4 to 11 days after the previous, and generation
            // stops after 31 December. Descriptions look like "Physics: Test".
            DateTime date = new DateTime(year, 1, 1).AddDays(rand.Next(0, 8));
            var lastDateOfYear = new DateTime(year, 12, 31);

            while (date <= lastDateOfYear)
            {
                Assignment assignment = new Assignment(date, string.Join(": ", Subjects[rand.Next(0, Subjects.Count)], AssignmentTypes[rand.Next(0, AssignmentTypes.Count)]));
                Assignments.Add(assignment);
                date = date.AddDays(rand.Next(4, 12));
            }

            return Assignments;
        }
    }
}
