/*
 * Records a numeric target for a customer, with Month and Year nullable so the target can have no
 * period.
 */
namespace Spread.Common.DataStore.Models
{
    public class CustomerTarget : IDateTime
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public int? Month { get; set; }
        public int? Year { get; set; }
        public double Target { get; set; }
    }
}
