/*
 * Builds per-company, per-year sales totals from a company list and a market-sale list, and
 * returns up to ten of them for a chosen year. The public constructor only stores both lists.
 * GetListByYear computes the joined totals on its first call and caches them in _companyShareList,
 * then filters and adjusts them. Each result row is itself a CompanyShare holding an id, a name, a
 * year and a total.
 */
using Spread.Common.DataStore.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DashBoard.OperationalModel
{
    class CompanyShare
    {
        private List<Company> _companyList;
        private List<MarketSale> _marketSaleList;
        
        public int CompId { get; set; }
        public string CompName { get; set; }
        public double Actualvalue { get; set; }
        public int? Year { get; set; }
        List<CompanyShare> _companyShareList = new List<CompanyShare>();
        
        /// <summary>
        /// Lets GetList's object initializer create result rows that carry no source lists.
        /// </summary>
        private CompanyShare() 
        {}
                
        public CompanyShare(List<Company> companyList, List<MarketSale> marketSaleList)
        {
            _companyList = companyList;
            _marketSaleList = marketSaleList;
        }

        private List<CompanyShare> GetList(List<Company> companyList, List<MarketSale> marketSaleList)
        {
            List<CompanyShare> _linqJoinList = new List<CompanyShare>();
           // The inner join drops companies without sales and sales without a matching company.
           // Grouping by id and year sums TotalSale, so two 2019 rows of 100 and 250 for company 1
           // become one row of 350.
           _linqJoinList.AddRange(companyList.Join(marketSaleList,
                                 comp => comp.Id,
                                 market => market.CompId,
                    (comp, market) => new { Id = comp.Id, Name = comp.Name, Year = market.Year, Totalsale = market.TotalSale })
                .GroupBy(m => new { Id = m.Id, Year = m.Year })
                .Select(c => new CompanyShare
                {
                    CompId = c.First().Id,
                    CompName = c.First().Name,
                    Year = c.First().Year,
                    Actualvalue = c.Sum(a => a.Totalsale)
                }));
           return _linqJoinList;
            
        }

        public List<CompanyShare> GetListByYear(int year)
        {
            // The cache is filled only while it is empty, so an empty join result is rebuilt on
            // every call.
            if(_companyShareList.Count < 1)
            {
                _companyShareList = GetList(_companyList,_marketSaleList);
            }
            
            // Ordering by CompId first makes Take(10) keep the ten lowest ids in that year. Rows
            // with a null Year never match.
            List<CompanyShare> _topListByYear = _companyShareList
                                                .OrderBy(c => c.CompId)
                                                .ThenByDescending(c => c.Actualvalue)
                                                .Where(c => c.Year == year)
                                                .Take(10).ToList();
            // Every company except id 3 gets a random value within 1,500,000 either side of
            // company 3's total, but not below zero. In a year without company 3 the others keep
            // their own totals. The changed values are written into the cached objects, so later
            // calls start from the random figures.
            Random _randomnumber = new Random();
            var _itemThree = _topListByYear.FirstOrDefault(c => c.CompId == 3);
            for(var i=0;i<_topListByYear.Count;i++)
            {
                if(_topListByYear[i].CompId!=3 && _itemThree != null)
                _topListByYear[i].Actualvalue = _randomnumber.Next(
                        Convert.ToInt32(Math.Max(0, _itemThree.Actualvalue - 1500000)),
                        Convert.ToInt32(_itemThree.Actualvalue + 1500000));
            }

            return _topListByYear;
        }
    }
}
