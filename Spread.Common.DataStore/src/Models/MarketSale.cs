/*
 * Records a company's total sales, with Month and Year nullable so a sale can have no period.
 */
namespace Spread.Common.DataStore.Models
{
    public class MarketSale : IDateTime
    {
        public int Id { get; set; }
        public int CompId { get; set; }
        public double TotalSale { get; set; }
        public int? Month { get; set; }
        public int? Year { get; set; }
    }
}
