/*
 * Score data grouped by session. Each ScoreRecords holds one session's per-student entries, which
 * pair lists of assignment and assessment scores with current, previous and target course scores
 * and current or previous term counts of lateness, absence, referrals and detentions. The
 * dashboard source deserializes them from ScoreRecords.json and returns them unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Spread.Common.DataStore.Models
{
    public class ScoreRecords
    {
        public Int32 SessionID { get; set; }
        public List<ScoreRecord> StudentRecords { get; set; }
    }

    public class ScoreRecord
    {
        public Int32 StudentID { get; set; }
        public List<Int32> AssignmentScores { get; set; }
        public List<Int32> AssessmentScores { get; set; }
        public Int32 CurrentCourseScore { get; set; }
        public Int32 PreviousCourseScore { get; set; }
        public Int32 TargetCourseScore { get; set; }
        public Int32 LateAssignmentCount { get; set; }
        public Int32 PreviousTermAbsentDays { get; set; }
        public Int32 PreviousTermTardyDays { get; set; }
        public Int32 CurrentTermReferralCount { get; set; }
        public Int32 PreviousTermReferralCount { get; set; }
        public Int32 CurrentTermDetentionCount { get; set; }
        public Int32 PreviousTermDetentionCount { get; set; }
    }
}
