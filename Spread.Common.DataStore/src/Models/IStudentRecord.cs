/*
 * A contract for per-student dated records, keyed by student ID.
 */
using System;

namespace Spread.Common.DataStore.Models
{
    public interface IStudentRecord
    {
        Int32 StudentID { get; set; }
        DateTime Date { get; set; }
    }
}
