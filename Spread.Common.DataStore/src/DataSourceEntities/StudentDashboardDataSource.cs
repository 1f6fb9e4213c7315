/*
 * Loads students, absences, tardies, scores and term sessions from JSON files, reloading the file
 * on every call. Absence, tardy and session dates are shifted forward by the years elapsed since
 * 2018. Absence and tardy sets are sorted by session, and their student records by student then
 * date. Students and scores are returned as stored.
 */
using Newtonsoft.Json;
using Spread.Common.DataStore.Models;
using Spread.Common.DataStore.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spread.Common.DataStore.DataSourceEntities
{
    public class StudentDashboardDataSource
    {
        public List<Student> GetAllStudents()
        {
            string json = FileUtilities.LoadJSON("Students.json");
            List<Student> students = JsonConvert.DeserializeObject<List<Student>>(json);
            return students;
        }

        public List<AbsentRecords> GetAllAbsentRecords()
        {
            string json = FileUtilities.LoadJSON("AbsentRecords.json");
            List<AbsentRecords> data = JsonConvert.DeserializeObject<List<AbsentRecords>>(json);
            data = data.OrderBy(r => r.SessionID).ToList();

            // The offset counts from the fixed year 2018, not from the data. If it is now 2024,
            // 2018-03-05 becomes 2024-03-05. When the offset is zero, the per-student sort inside
            // each set is skipped as well.
            int yearDifference = DateTime.Now.Year - 2018;
            if (yearDifference != 0)
            {
                foreach (AbsentRecords records in data)
                {
                    records.StudentRecords = records.StudentRecords.OrderBy(r => r.StudentID).ThenBy(r => r.Date).ToList();
                    foreach (AbsentRecord record in records.StudentRecords)
                    {
                        // A leap-day record always moves to 1 March of its target year, even when
                        // that year is also a leap year. This avoids building 29 February in a
                        // non-leap year, which DateTime rejects. For example, 2020-02-29 with an
                        // offset of 6 becomes 2026-03-01.
                        if (DateTime.IsLeapYear(record.Date.Year) && record.Date.Month == 2 && record.Date.Day == 29)
                        {
                            record.Date = new DateTime(record.Date.Year + yearDifference, record.Date.Month + 1, 1);
                            continue;
                        }
                        record.Date = new DateTime(record.Date.Year + yearDifference, record.Date.Month, record.Date.Day);
                    }
                }
            }

            return data;
        }

        public List<TardyRecords> GetAllTardyRecords()
        {
            string json = FileUtilities.LoadJSON("TardyRecords.json");
            List<TardyRecords> data = JsonConvert.DeserializeObject<List<TardyRecords>>(json);
            data = data.OrderBy(r => r.SessionID).ToList();

            // Tardy records get the same offset, the same sort and the same leap-day handling as
            // absences.
            int yearDifference = DateTime.Now.Year - 2018;
            if (yearDifference != 0)
            {
                foreach (TardyRecords records in data)
                {
                    records.StudentRecords = records.StudentRecords.OrderBy(r => r.StudentID).ThenBy(r => r.Date).ToList();
                    foreach (TardyRecord record in records.StudentRecords)
                    {
                        if (DateTime.IsLeapYear(record.Date.Year) && record.Date.Month == 2 && record.Date.Day == 29)
                        {
                            record.Date = new DateTime(record.Date.Year + yearDifference, record.Date.Month + 1, 1);
                            continue;
                        }
                        record.Date = new DateTime(record.Date.Year + yearDifference, record.Date.Month, record.Date.Day);
                    }
                }
            }
            return data;
        }

        public List<ScoreRecords> GetAllScoreRecords()
        {
            string json = FileUtilities.LoadJSON("ScoreRecords.json");
            List<ScoreRecords> data = JsonConvert.DeserializeObject<List<ScoreRecords>>(json);
            return data;
        }

        public List<TermSession> GetAllTermSessions()
        {
            string json = FileUtilities.LoadJSON("TermSessions.json");
            List<TermSession> data = JsonConvert.DeserializeObject<List<TermSession>>(json);
            // Session years shift by the same offset as the absence and tardy dates, so sessions
            // and records stay aligned. Sessions are not reordered.
            int yearDifference = DateTime.Now.Year - 2018;
            if (yearDifference != 0)
            {
                foreach (TermSession session in data)
                {
                    session.Year += yearDifference;
                }
            }
            return data;
        }
    }
}
