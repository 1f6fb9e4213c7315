/*
 * Holds cost-of-goods figures as whole numbers: a revenue list and a cost list per category, plus
 * an expense breakdown with fixed headings and an open-ended list of other expenses. The
 * constructors create every list and the nested Expenses object, so a new instance can be filled
 * without null checks.
 */
using System.Collections.Generic;

namespace Spread.Common.DataStore.Model
{
    public class CostOfGoodsStats
    {
    	public List<int> CategoryRevenues { get; set; }
        public List<int> CategoryCosts { get; set; }
        public Expenses Expenses { get; set; }

        /// <summary>
        /// Nothing here keeps CategoryRevenues and CategoryCosts the same length, so a caller that
        /// pairs them by index has to enforce that.
        /// </summary>
        public CostOfGoodsStats()
        {
            CategoryRevenues = new List<int>();
            CategoryCosts = new List<int>();
            this.Expenses = new Expenses();
        }
    }

    public class Expenses
    {
        public int SalaryExpenses { get; set; }
        public int PayrollExpenses { get; set; }
        public int OutsideServices { get; set; }
        public int Supplies { get; set; }
        public int Repairs { get; set; }

        public int Advertising { get; set; }
        public int CarDelivery { get; set; }
        public int Accounting { get; set; }
        public int Rent { get; set; }
        public int Telephone { get; set; }
        public int Utilities { get; set; }
        public int Insurance { get; set; }
        public int Taxes { get; set; }
        public int Interest { get; set; }
        public int Depreciation { get; set; }
        public List<int> Others { get; set; }
        public int Miscellaneous { get; set; }

        public Expenses()
        {
            this.Others = new List<int>();
        }
    }

}
