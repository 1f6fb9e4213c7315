/*
 * Holds an employee's ID and name and two nullable dates, DOJ and DOR.
 */
using System;

namespace Spread.Common.DataStore.Models
{
    public class Employee
    {
        public int Id { get; set; }
        public String Name { get; set; }
        public DateTime? DOJ { get; set; }
        public DateTime? DOR { get; set; }
    }
}
