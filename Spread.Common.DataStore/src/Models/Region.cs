/*
 * Stores a region's target, with Month and Year nullable so the target can have no period.
 */
namespace Spread.Common.DataStore.Models
{
    public class Region : IDateTime
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? Month { get; set; }
        public int? Year { get; set; }
        public double Target { get; set; }
    }
}
