/*
 * Pairs each product sale row with that product's targets for a year. The target rows matching
 * product and year are summed into Target, Good and Bad, while Actual and the twelve-month row are
 * copied from the sale. The sale list comes from the constructor or UpdateProductSaleList, and the
 * year only filters targets. That list must therefore be the one computed for the same year before
 * GetListByYear is called, or the figures mix years.
 */
using Spread.Common.DataStore.Models;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DashBoard.OperationalModel
{
    /// <summary>Each product's revenue in a year against its target and its good and bad marks.</summary>
    class ProductTarget
    {
        private List<ProductSale> _productSaleList;
        private List<DashBoardTargetMaster> _targetMasterList;

        public int ProdId { get; set; }
        public string ProdName { get; set; }
        public double Target { get; set; }
        public double Good { get; set; }
        public double Bad { get; set; }
        public double Actual { get; set; }
        public object[,] TwelveMonthsActual { get; set; }

        private ProductTarget()
        {}

        public ProductTarget(List<ProductSale> productSaleList, List<DashBoardTargetMaster> targetMasterList)
        {
            _productSaleList = productSaleList;
            _targetMasterList = targetMasterList;
        }

        /// <summary>The product sales of the year that GetListByYear reads.</summary>
        public void UpdateProductSaleList(List<ProductSale> productSaleList)
        {
            // Replaces the held list reference, and every later GetListByYear call reads this one.
            _productSaleList = productSaleList;
        }

        /// <summary>The targets of a year's months are summed per product.</summary>
        public List<ProductTarget> GetListByYear(int year)
        {
            return _productSaleList.Select(sale =>
            {
                // A product with no target rows for the year gets 0 for all three sums. Target
                // rows for products missing from the sale list are never read.
                var targets = _targetMasterList.Where(t => t.ProductId == sale.ProdId && t.Year == year).ToList();
                return new ProductTarget
                {
                    ProdId = sale.ProdId,
                    ProdName = sale.ProdName,
                    Target = targets.Sum(t => t.Target),
                    Good = targets.Sum(t => t.GTargetValue),
                    Bad = targets.Sum(t => t.BTargetValue),
                    Actual = sale.ActualRevenue,
                    TwelveMonthsActual = sale.TwelveMonthsActual
                };
            }).ToList();
        }
    }
}
