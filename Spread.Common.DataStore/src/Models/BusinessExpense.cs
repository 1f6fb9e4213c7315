/*
 * Carries one period's business expense amounts as separate integers, one per heading, with no
 * totals or validation of its own.
 */
namespace Spread.Common.DataStore.Models
{
    public class BusinessExpense
    {
        public int CostOfGoods { get; set; }
        public int DirectCharges { get; set; }

        public int PayrollCost { get; set; }
        public int AdminstrativeCost { get; set; }
        public int TravelCost { get; set; }
        public int MarketingCost { get; set; }
        public int OutsourcingCost { get; set; }
        public int UtilityCost { get; set; }
        public int InterestExpense { get; set; }
        public int DepreciationCost { get; set; }
        public int AmortizationCost { get; set; }
    }
}
