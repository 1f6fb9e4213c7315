/*
 * Builds per-customer revenue rows for a year from three lists. A customer's target rows for that
 * year are summed, and its invoices dated in that year are totalled as its actual revenue. The
 * public constructor keeps the lists, and both queries call GetList afresh. One query then takes
 * the five best customers and the other the best customer of each region. Result rows come from
 * the private constructor, so they hold values only and carry no lists.
 */
using Spread.Common.DataStore.Models;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DashBoard.OperationalModel
{
    /// <summary>Revenue of each customer in a year against the customer's targets.</summary>
    class CustomerSale
    {
        /// <summary>
        /// Take returns fewer rows when there are fewer customers and never pads the list.
        /// </summary>
        private const int TopCount = 5;
        private List<Customer> _customerList;
        private List<CustomerTarget> _customerTargetList;
        private List<Invoice> _invoiceList;

        public int CustId { get; set; }
        public string CustName { get; set; }
        public double Target { get; set; }
        public double Actual { get; set; }
        private int RegionId { get; set; }

        private CustomerSale()
        {}

        public CustomerSale(List<Customer> customerList, List<CustomerTarget> customerTargetList, List<Invoice> invoiceList)
        {
            _customerList = customerList;
            _customerTargetList = customerTargetList;
            _invoiceList = invoiceList;
        }

        private List<CustomerSale> GetList(int year)
        {
            // Every customer gets a row, even with no sales. A customer with no targets or
            // invoices in the year gets 0 for both, since Sum of an empty sequence is 0. The
            // invoice total is converted to double.
            return _customerList.Select(c => new CustomerSale
            {
                CustId = c.ID,
                CustName = c.Name,
                RegionId = c.RegionID,
                Target = _customerTargetList.Where(t => t.CustomerId == c.ID && t.Year == year).Sum(t => t.Target),
                Actual = (double)_invoiceList.Where(i => i.CustomerID == c.ID && i.CreatedOn.Year == year).Sum(i => i.TotalAmount)
            }).ToList();
        }

        /// <summary>The customers with the most revenue in the year, the largest first.</summary>
        public List<CustomerSale> GetListbyRevenue(int year)
        {
            return GetList(year).OrderByDescending(c => c.Actual).Take(TopCount).ToList();
        }

        /// <summary>The customer with the most revenue in each region, the largest first.</summary>
        public List<CustomerSale> GetListbyRegionRevenue(int year)
        {
            // Customers with equal RegionId share one group. OrderByDescending is stable, so on
            // equal revenue the customer earlier in the list is the one kept.
            return GetList(year).GroupBy(c => c.RegionId)
                .Select(region => region.OrderByDescending(c => c.Actual).First())
                .OrderByDescending(c => c.Actual).ToList();
        }
    }
}
