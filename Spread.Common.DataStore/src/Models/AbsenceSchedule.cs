/*
 * Describes one employee absence of a given type by start and end date, with no check on their
 * order.
 */
using System;

namespace Spread.Common.DataStore.Models
{
    public class AbsenceSchedule
    {
        public int EmpId { get; set; }
        public string Type { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
