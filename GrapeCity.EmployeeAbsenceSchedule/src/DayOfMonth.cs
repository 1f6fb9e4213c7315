namespace GrapeCity.EmployeeAbsenceSchedule
{
    /// <summary>One day of one employee in the shown month, with the absence code that covers it.</summary>
    public class DayOfMonth
    {
        public int EmpId { get; set; }
        public string Name { get; set; }
        public int Day { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        public string Type { get; set; }
    }
}
