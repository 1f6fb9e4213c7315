/*
 * Bundles the lists of customers, companies, targets, invoices, sales, products and regions that a
 * dashboard reads, and defines a per-product period target. The class does not create these lists,
 * so each one stays null until it is assigned.
 */
using System.Collections.Generic;

namespace Spread.Common.DataStore.Models
{
    public class DashBoardItems
    {
        public List<Customer> Customers { get; set; }
        public List<Company> Companies { get; set; }
        public List<CustomerTarget> CustomerTargets { get; set; }
        public List<Invoice> Invoices { get; set; }
        public List<MarketSale> MarketSales { get; set; }
        public List<Product> Products { get; set; }
        public List<Sale> Sales { get; set; }
        public List<Region> Regions { get; set; }
        public List<DashBoardTargetMaster> TargetMasters { get; set; }
    }

    /// <summary>
    /// Stores a product's target with ActualTarget and two further doubles, GTargetValue and
    /// BTargetValue; Month and Year may be null for records without a period.
    /// </summary>
    public class DashBoardTargetMaster : IDateTime
    {
        public int Id { get; set; }
        public int ProductId { get; set; }
        public int? Month { get; set; }
        public int? Year { get; set; }
        public double Target { get; set; }
        public double GTargetValue { get; set; }
        public double BTargetValue { get; set; }
        public double ActualTarget { get; set; }
    }
}
