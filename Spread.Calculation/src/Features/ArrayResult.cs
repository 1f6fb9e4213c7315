/*
 * Wraps a two-dimensional double array as a CalcArray so the calc engine can read its size and
 * cells; a null array becomes an empty grid.
 */
using FarPoint.CalcEngine;
using System.CodeDom.Compiler;
namespace Spread.Calculation.Features
{
    public class ArrayResult : CalcArray
    {
        private double[,] values;

        public ArrayResult(double[,] values)
        {
            if (values == null)
            {
                // Replacing null makes RowCount and ColumnCount return 0 instead of throwing.
                values = new double[0, 0];
            }

            this.values = values;
        }

        public override int RowCount
        {
            // Upper minus lower bound plus one, e.g. bounds 0..2 give 3 rows.
            get { return this.values.GetUpperBound(0) - this.values.GetLowerBound(0) + 1; }
        }

        public override int ColumnCount
        {
            get { return this.values.GetUpperBound(1) - this.values.GetLowerBound(1) + 1; }
        }

        public override object GetValue(int row, int column)
        {
            // Row and column index the array directly, so they are not offset by any nonzero lower
            // bound.
            return this.values[row, column];
        }
        
    }
}
