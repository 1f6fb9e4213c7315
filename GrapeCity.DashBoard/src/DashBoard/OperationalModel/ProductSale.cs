/*
 * Turns sales lines into per-product figures for a year. Sold joins each sale to its invoice's
 * date and to its product. GetListbyYear filters that joined list by product and year to give this
 * year's units and revenue and a twelve-month revenue row. The target is the previous year's
 * units, priced at the product's current UnitPrice. Only the instance made with the three lists
 * can run the query; the rows it returns are bare values.
 */
using Spread.Common.DataStore.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DashBoard.OperationalModel
{
    /// <summary>
    /// Units and revenue of each product in a year, month by month, against a target of last year's
    /// units and revenue.
    /// </summary>
    class ProductSale
    {
        private List<Invoice> _invoiceList;
        private List<Sale> _saleList;
        private List<Product> _productList;

        public int ProdId { get; set; }
        public string ProdName { get; set; }
        public double TargetUnit { get; set; }
        public double ActualUnit { get; set; }
        public double TargetRevenue { get; set; }
        public double ActualRevenue { get; set; }
        public object[,] TwelveMonthsActual { get; set; }

        private ProductSale()
        {}

        public ProductSale(List<Invoice> invoiceList, List<Sale> saleList, List<Product> productList)
        {
            _invoiceList = invoiceList;
            _saleList = saleList;
            _productList = productList;
        }

        /// <summary>Each sale with its product and the month and year of its invoice.</summary>
        private IEnumerable<(Product Product, Sale Sale, DateTime Date)> Sold()
        {
            // Both are inner joins, so a sale whose invoice or product is not found is dropped.
            // Invoice IDs go through Convert.ToInt32 to match sale.InvoiceId, so an ID that cannot
            // convert throws.
            return _saleList.Join(_invoiceList, sale => sale.InvoiceId, invoice => Convert.ToInt32(invoice.ID), (sale, invoice) => new { sale, invoice.CreatedOn })
                .Join(_productList, s => s.sale.ProdId, product => product.Id, (s, product) => (product, s.sale, s.CreatedOn));
        }

        public List<ProductSale> GetListbyYear(int year)
        {
            // Materialised once, so the per-product and per-month filters below don't rerun both
            // joins each time.
            var sold = Sold().ToList();
            return _productList.OrderBy(p => p.Id).Select(p =>
            {
                var units = sold.Where(s => s.Product.Id == p.Id && s.Date.Year == year).ToList();
                var lastYearUnits = sold.Where(s => s.Product.Id == p.Id && s.Date.Year == year - 1).Sum(s => s.Sale.TotalUnit);
                // One row by twelve columns, with column 0 for January. For example, 3 units sold
                // in March at a UnitPrice of 20 put 60 in column 2.
                var months = new object[1, 12];
                for (int m = 0; m < 12; m++)
                {
                    months[0, m] = units.Where(s => s.Date.Month == m + 1).Sum(s => s.Sale.TotalUnit) * p.UnitPrice;
                }
                // A product with no sales in the previous year gets 0 for both targets. One with
                // no sales this year still appears, with 0 units and an all-zero month row.
                return new ProductSale
                {
                    ProdId = p.Id,
                    ProdName = p.Name,
                    TargetUnit = lastYearUnits,
                    ActualUnit = units.Sum(s => s.Sale.TotalUnit),
                    TargetRevenue = lastYearUnits * p.UnitPrice,
                    ActualRevenue = units.Sum(s => s.Sale.TotalUnit) * p.UnitPrice,
                    TwelveMonthsActual = months
                };
            }).ToList();
        }
    }
}
