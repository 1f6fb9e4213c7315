/*
 * Stores five integer status values for a team's recent matches, from the last match back to the
 * fifth.
 */
namespace Spread.Common.DataStore.Models
{
    public class LastSomeMatchStatus
    {
        public int TeamId { get; set; }
        public int LastMatchStatus { get; set; }
        public int SecondMatchStatus { get; set; }
        public int ThirdMatchStatus { get; set; }
        public int FourthMatchStatus { get; set; }
        public int FifthMatchStatus { get; set; }
    }
}
