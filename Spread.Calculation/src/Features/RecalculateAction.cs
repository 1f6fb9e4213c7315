/*
 * Recalculates only the active sheet of the SpreadView that raises this action.
 */
using FarPoint.Win.Spread;

namespace Spread.Calculation.Features
{
    internal class RecalculateAction : Action
    {
        public override void PerformAction(object sender)
        {
            var sv = sender as SpreadView;
            sv.Sheets[sv.ActiveSheetIndex].Recalculate();
        }
    }
}
