/*
 * Builds a pseudo-random cost-of-goods snapshot: per-category revenues and costs, then a fixed set
 * of operating expenses. The same seed date always yields the same figures, and taxes are derived
 * from the revenue total rather than drawn.
 */
using Spread.Common.DataStore.Model;
using System;
using System.Linq;

namespace Spread.Common.DataStore.DataSourceEntities
{
    public class COGSDataSource
    {
        public CostOfGoodsStats GetCOGSStats(DateTime seedDate, int revenueCategoryCount, int costCategoryCount)
        {
            // The OA date is truncated to whole days, so any time on the same calendar day gives
            // the same seed and identical stats.
            Random random = new Random((int)seedDate.ToOADate());

            CostOfGoodsStats cogs = new CostOfGoodsStats();

            for (int i = 0; i < revenueCategoryCount; i++)
            {
                // The upper bound of Next is exclusive, so revenues fall in 120000..249999. Each
                // Next call advances the shared sequence, so adding, removing or reordering any
                // draw changes every later value for the same seed.
                cogs.CategoryRevenues.Add(random.Next(120000, 250000));
            }

            for (int i = 0; i < costCategoryCount; i++)
            {
                cogs.CategoryCosts.Add(random.Next(50000, 160000));
            }

            //OperatingExpenses
            cogs.Expenses.SalaryExpenses = random.Next(40000, 60000);
            cogs.Expenses.PayrollExpenses = random.Next(5000, 10000);
            cogs.Expenses.OutsideServices = random.Next(4000, 7000);
            cogs.Expenses.Supplies = random.Next(10000, 15000);
            cogs.Expenses.Repairs = random.Next(2000, 5000);
            cogs.Expenses.Advertising = random.Next(5000, 10000);
            cogs.Expenses.CarDelivery = random.Next(1000, 3000);
            cogs.Expenses.Accounting = random.Next(2000, 4000);
            cogs.Expenses.Rent = random.Next(10000, 13000);
            cogs.Expenses.Telephone = random.Next(3000, 4000);
            cogs.Expenses.Utilities = random.Next(2000, 4000);
            cogs.Expenses.Insurance = random.Next(3000, 4000);
            // Taxes use no draw: 17% of total revenue, truncated. For example, revenues 150000 and
            // 200000 give 59500.
            cogs.Expenses.Taxes = (int)(0.17 * cogs.CategoryRevenues.Sum());
            cogs.Expenses.Interest = random.Next(1000, 2000);
            cogs.Expenses.Depreciation = random.Next(500, 1200);

            // There are always exactly three other-expense entries.
            for (int i = 0; i < 3; i++)
            {
                cogs.Expenses.Others.Add(random.Next(200, 600));
            }

            cogs.Expenses.Miscellaneous = random.Next(1200, 2000);

            return cogs;
        }
    }
}
