/*
 * Holds integer revenue amounts for product, services, other income and interest income.
 */
namespace Spread.Common.DataStore.Models
{
    public class BusinessRevenue
    {
        public int Product { get; set; }
        public int Services { get; set; }
        public int Other { get; set; }
        public int InterestIncome { get; set; }
    }
}
