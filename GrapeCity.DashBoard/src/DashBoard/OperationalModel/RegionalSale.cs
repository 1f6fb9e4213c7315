/*
 * Totals invoices per region for a year. Region rows are grouped by Name, so all rows sharing a
 * name count as one region. Customers whose RegionID is any of those rows' Ids supply the
 * invoices, which are summed for the year and per month. Target sums only that year's rows, and
 * the result is sorted by each group's smallest Id.
 */
using Spread.Common.DataStore.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DashBoard.OperationalModel
{
    /// <summary>
    /// Revenue of each region in a year, month by month, against the region's targets. A region has
    /// a row per month; a customer's RegionID names one of its rows.
    /// </summary>
    class RegionalSale
    {
        private List<Region> _regionList;
        private List<Customer> _customerList;
        private List<Invoice> _invoiceList;

        public int RegionId { get; set; }
        public string RegionName { get; set; }
        public double Target { get; set; }
        public double Actual { get; set; }
        public object[,] TwelveMonthsActual { get; set; }

        private RegionalSale()
        {}

        public RegionalSale(List<Region> regionList, List<Customer> customerList, List<Invoice> invoiceList)
        {
            _regionList = regionList;
            _customerList = customerList;
            _invoiceList = invoiceList;
        }

        public List<RegionalSale> GetListByYear(int year)
        {
            return _regionList.GroupBy(r => r.Name).Select(region =>
            {
                // For example, rows named East with Ids 1 to 12 give these twelve Ids, so a
                // customer with RegionID 5 counts under East.
                var regionIds = region.Select(r => r.Id).ToList();
                var customerIds = _customerList.Where(c => regionIds.Contains(c.RegionID)).Select(c => c.ID).ToList();
                var invoices = _invoiceList.Where(i => customerIds.Contains(i.CustomerID) && i.CreatedOn.Year == year).ToList();
                var months = new object[1, 12];
                for (int m = 0; m < 12; m++)
                {
                    months[0, m] = (double)invoices.Where(i => i.CreatedOn.Month == m + 1).Sum(i => i.TotalAmount);
                }
                return new RegionalSale
                {
                    RegionId = region.Min(r => r.Id),
                    RegionName = region.Key,
                    Target = region.Where(r => r.Year == year).Sum(r => r.Target),
                    Actual = (double)invoices.Sum(i => i.TotalAmount),
                    TwelveMonthsActual = months
                };
            }).OrderBy(r => r.RegionId).ToList();
        }
    }
}
