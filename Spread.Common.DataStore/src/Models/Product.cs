/*
 * Identifies a product by ID, name and unit price.
 */
namespace Spread.Common.DataStore.Models
{
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public double UnitPrice { get; set; }
    }
}
