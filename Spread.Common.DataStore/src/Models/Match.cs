/*
 * Records a match between two teams on a date; WinnerTeamId stays null when no winner is set.
 */
using System;

namespace Spread.Common.DataStore.Models
{
    public class Match
    {
        public int MatchId { get; set; }
        public int Team1Id { get; set; }
        public int Team2Id { get; set; }
        public int? WinnerTeamId { get; set; }
        public DateTime MatchDate { get; set; }
    }
}
