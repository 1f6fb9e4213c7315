/*
 * Holds a team's row in a points table, with ranks and position kept as strings. The Range
 * attributes limit the match counts to zero through int.MaxValue, but they apply only when
 * DataAnnotations validation is run.
 */
using System.ComponentModel.DataAnnotations;

namespace Spread.Common.DataStore.Models
{
    public class MatchPointTable
    {
        public int TeamId { get; set; }
        public string CurrentRank { get; set; }
        public string PreviousRank { get; set; }
        public string PositionInTable { get; set; }
        public string TeamName { get; set; }
        [Range(0, 2147483647)]
        public int TotalMatch { get; set; }
        [Range(0, 2147483647)]
        public int TotalWin { get; set; }
        [Range(0, 2147483647)]
        public int TotalLoss { get; set; }
    }
}
