/*
 * Builds a one-sheet expense budget when the control loads, with a title, a styled table of ten
 * expense lines, a totals row, formulas and conditional formatting. The Load handler runs three
 * steps on the active sheet in a fixed order: layout and styling, then data, table and formulas,
 * then formatting rules. All three steps hard-code the same zero-based grid: header row 4, item
 * rows 5 to 14, totals row 15 and columns 1 to 6. Moving a row or column therefore means changing
 * every step, including the A1 addresses inside the formula strings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using Spread.Common.Features.Sample;

namespace GrapeCity.ExpenseBudget
{
    public partial class ExpenseBudget : BaseSampleControl
    {
        /// <summary>
        /// InitializeComponent creates the spread control and its sheet; the sheet is only filled
        /// in later, on Load, when ActiveSheet already exists.
        /// </summary>
        public ExpenseBudget()
        {
            InitializeComponent();

            Load += HouseholdBudget_Load;
        }

        /// <summary>
        /// The order matters: SetSheetData writes the header text that the table and its formulas
        /// rely on, and SetSheetRules targets cells whose values come from those formulas.
        /// </summary>
        private void HouseholdBudget_Load(object sender, EventArgs e)
        {
            SetupSheet(fpSpread.ActiveSheet);
            SetSheetData(fpSpread.ActiveSheet);
            SetSheetRules(fpSpread.ActiveSheet);
        }

        private void SetupSheet(SheetView sheet)
        {
            SetSheetProperties(sheet);

            #region Add span cells

            // Rows 0, 1, 2, 16 and 17 span across the content columns. The title takes columns 1
            // to 4 of row 0, the company label takes 5 to 6, and the section caption in row 3
            // takes 1 to 2.
            sheet.AddSpanCell(0, 1, 1, 4);
            sheet.AddSpanCell(0, 5, 1, 2);
            sheet.AddSpanCell(1, 1, 1, 6);
            sheet.AddSpanCell(2, 1, 1, 6);
            sheet.AddSpanCell(3, 1, 1, 2);
            sheet.AddSpanCell(16, 1, 1, 6);
            sheet.AddSpanCell(17, 1, 1, 6);

            #endregion

            #region Header

            sheet.Cells[0, 1].Value = "Expense Budget";
            sheet.Cells[0, 1].Font = new Font("Calibri", 28);
            sheet.Cells[0, 5].Value = "CONTOSO, 2013";
            sheet.Cells[0, 5].Font = new Font("Calibri", 11);
            sheet.Cells[0, 5].ForeColor = Color.FromArgb(64, 64, 64);
            sheet.Cells[0, 5].HorizontalAlignment = CellHorizontalAlignment.Right;
            sheet.Cells[0, 5].VerticalAlignment = CellVerticalAlignment.Bottom;
            sheet.Cells[3, 1].Value = "OPERATING BUDGET";
            sheet.Cells[3, 1].Font = new Font("Calibri", 13, FontStyle.Bold);
            sheet.Cells[3, 1].ForeColor = Color.FromArgb(64, 64, 64);

            #endregion

            #region Borders

            sheet.Cells[4, 1, 15, 1].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[4, 1, 4, 6].Font = new Font("Calibri", 10, FontStyle.Bold);
            // LineBorder flags are left, top, right, bottom; this range gets only a top edge.
            sheet.Cells[4, 1, 4, 6].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, false, true, false, false);
            sheet.Cells[15, 1, 15, 6].Font = new Font("Calibri", 10, FontStyle.Bold);
            sheet.Cells[15, 1, 15, 6].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, false, false, false, true);
            sheet.Cells[3, 1, 3, 2].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, true, true, true, false);
            sheet.Cells[4, 1, 15, 1].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, true, false, false, false);
            sheet.Cells[4, 1, 15, 1].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[4, 6, 15, 6].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, false, false, true, false);
            sheet.Cells[5, 1, 14, 6].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, false, false, false, true);
            // ComplexBorder sides run left, top, right, bottom. Row 1 gets a thin top and a
            // 3-pixel bottom, and row 17 mirrors it, so these 8-pixel rows draw rules above and
            // below the content.
            sheet.Cells[1, 1, 1, 6].Border = new ComplexBorder(null, new ComplexBorderSide(Color.FromArgb(217, 217, 217), 1), null, new ComplexBorderSide(Color.FromArgb(217, 217, 217), 3));
            sheet.Cells[17, 1, 17, 6].Border = new ComplexBorder(null, new ComplexBorderSide(Color.FromArgb(217, 217, 217), 3), null, new ComplexBorderSide(Color.FromArgb(217, 217, 217), 1));
            // Each Border assignment replaces a cell's border rather than merging with it. The
            // four table corners are therefore set last, each with both of its outer edges; moving
            // these lines above the range assignments would drop one edge.
            sheet.Cells[4, 1].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, true, true, false, false);
            sheet.Cells[4, 6].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, false, true, true, false);
            sheet.Cells[15, 1].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, true, false, false, true);
            sheet.Cells[15, 6].Border = new LineBorder(Color.FromArgb(217, 217, 217), 1, false, false, true, true);

            #endregion

            // Item cells use plain formats, while the totals row shows negatives in red and its
            // percent with one decimal. Example: totals 3825 budget and 3840 actual give -15.00
            // and -15/3825 ≈ -0.4%.
            CurrencyCellType currencyCellType1 = new CurrencyCellType();
            currencyCellType1.DecimalPlaces = 2;
            CurrencyCellType currencyCellType2 = new CurrencyCellType();
            currencyCellType2.DecimalPlaces = 2;
            currencyCellType2.NegativeRed = true;
            PercentCellType percentCellType1 = new PercentCellType();
            percentCellType1.DecimalPlaces = 0;
            PercentCellType percentCellType2 = new PercentCellType();
            percentCellType2.DecimalPlaces = 1;
            percentCellType2.NegativeRed = true;

            #region Style cells

            sheet.Cells[5, 3, 14, 5].CellType = currencyCellType1;
            sheet.Cells[5, 6, 14, 6].CellType = percentCellType1;
            sheet.Cells[15, 5].CellType = currencyCellType2;
            sheet.Cells[15, 6].CellType = percentCellType2;

            #endregion
        }

        private void SetSheetProperties(SheetView sheet)
        {
            sheet.DefaultStyle.VerticalAlignment = CellVerticalAlignment.Center;
            sheet.DefaultStyle.Font = new Font("Calibri", 10);
            sheet.DefaultStyle.ForeColor = Color.FromArgb(68, 84, 106);
            // With grid lines off, only the borders set in SetupSheet are visible.
            sheet.VerticalGridLine = new GridLine(GridLineType.None);
            sheet.HorizontalGridLine = new GridLine(GridLineType.None);
            sheet.SetRowHeight(0, 74);
            sheet.SetRowHeight(1, 8);
            sheet.SetRowHeight(2, 20);
            sheet.SetMultipleRowHeights(3, 14, 20);
            sheet.SetRowHeight(17, 8);

            // The seven widths match columns 0 to 6. Column 0 is a narrow margin because the
            // content starts at column 1. The loop bound must equal the array length.
            var columnWidths = new int[7] { 18, 83, 111, 84, 85, 126, 129 };
            for (int i = 0; i < 7; i++)
            {
                sheet.SetColumnWidth(i, columnWidths[i]);
            }
        }

        private void SetSheetData(SheetView sheet)
        {
            #region Insert Data

            // Row k of this array goes to sheet row k+4, and column j goes to sheet column j+1.
            // The zeros in the status and difference columns, and in the totals row, are
            // overwritten by the formulas set below.
            object[,] data = {
                    {"STATUS", "OPERATING", "BUDGET", "ACTUAL", "DIFFERENCE ($)", "DIFFERENCE (%)"},
                    {0, "Advertising", 600, 545, 0, 0},
                    {0, "Debts", 125, 150, 0, 0},
                    {0, "Benefits", 100, 100, 0, 0},
                    {0, "Supplies", 100, 90, 0, 0},
                    {0, "Postage", 150, 145, 0, 0},
                    {0, "Rent or mortgage", 1000, 1000, 0, 0},
                    {0, "Sales expenses", 500, 630, 0, 0},
                    {0, "Taxes", 350, 375, 0, 0},
                    {0, "Utilities", 400, 370, 0, 0},
                    {0, "Other", 500, 435, 0, 0},
                    {0, "Total Expenses", 0, 0, 0, 0}
                };

            // Example: data[1,1] "Advertising" lands in cell (5,2).
            for (int r = 4; r < 16; r++)
            {
                for (int c = 1; c < 7; c++)
                {
                    sheet.Cells[r, c].Value = data[r - 4, c - 1];
                }
            }

            #endregion

            #region Add table

            sheet.FpSpread.AllowUserFormulas = true;
            // The table covers row 4 and column 1, with 11 rows by 6 columns, so it holds the
            // header plus the ten items. The totals row 15 lies outside it, which is why its
            // formulas use absolute A1 addresses instead of column names.
            sheet.AddTable("tblOperatingExpense", 4, 1, 11, 6, "TableStyleLight1");

            #endregion

            #region Formula

            // The designer leaves the sheet in A1 style, so zero-based (15,3) is D16, and
            // $D$6:$D$15 covers rows 5 to 14 of the BUDGET column. The budget sum is 3825 and the
            // actual sum is 3840.
            sheet.Cells[15, 3].Formula = "Sum($D$6:$D$15)";
            sheet.Cells[15, 4].Formula = "Sum($E$6:$E$15)";
            sheet.Cells[15, 5].Formula = "Sum($F$6:$F$15)";
            // Bracketed names refer to the table's header columns in the same row. For
            // Advertising, status is 545/600 ≈ 0.91, the difference is 600-545 = 55, and the
            // percent is 55/600 ≈ 9%. IFERROR yields an empty string when BUDGET is 0.
            for (int r = 5; r < 15; r++)
            {
                sheet.Cells[r, 1].Formula = "IFERROR([ACTUAL] / [BUDGET], \"\")";
                sheet.Cells[r, 5].Formula = "[BUDGET] - [ACTUAL]";
                sheet.Cells[r, 6].Formula = "IFERROR([DIFFERENCE ($)] / [BUDGET], \"\")";
            }
            // G16 is zero-based (15,6), the total percent. The total status icon therefore reacts
            // to -15/3825 ≈ -0.0039.
            sheet.Cells[15, 1].Formula = "$G$16";
            sheet.Cells[15, 6].Formula = "IFERROR($F$16 / $D$16, \"\")";

            #endregion
        }

        private void SetSheetRules(SheetView sheet)
        {
            #region Define rules

            // The two numeric thresholds, -1 and 1, split values into icon bands.
            // ShowConditionalFormatOnly shows the icon without the number.
            IconSetConditionalFormattingRule rule1 = new IconSetConditionalFormattingRule(ConditionalFormattingIconSetStyle.DownRedUpGreen);
            rule1.ShowConditionalFormatOnly = true;
            rule1.IconRuleSet.Add(new ConditionalFormattingIconValue(-1, ConditionalFormattingValueType.Number, false));
            rule1.IconRuleSet.Add(new ConditionalFormattingIconValue(1, ConditionalFormattingValueType.Number, true));

            // This rule is applied to the per-item status ratios. For example, Advertising at 0.91
            // lies below the threshold of 1, while Debts at 150/125 = 1.2 lies above it.
            IconSetConditionalFormattingRule rule2 = new IconSetConditionalFormattingRule(ConditionalFormattingIconSetStyle.UpGreenDownRed);
            rule2.ShowConditionalFormatOnly = true;
            rule2.Reverse();
            rule2.IconRuleSet.Add(new ConditionalFormattingIconValue(-1, ConditionalFormattingValueType.Number, false));
            rule2.IconRuleSet.Add(new ConditionalFormattingIconValue(1, ConditionalFormattingValueType.Number, true));

            // The bar lengths scale between the smallest and largest value in the range. This rule
            // draws its bars from the right.
            DatabarConditionalFormattingRule rule3 = new DatabarConditionalFormattingRule();
            rule3.Minimum = new ConditionalFormattingValue(ConditionalFormattingValueType.AutomaticMinimum);
            rule3.Maximum = new ConditionalFormattingValue(ConditionalFormattingValueType.AutomaticMaximum);
            rule3.FillColor = Color.Orange;
            rule3.Gradient = true;
            rule3.ShowBorder = true;
            rule3.BorderColor = Color.Orange;
            rule3.Direction = RightToLeft.Yes;

            DatabarConditionalFormattingRule rule4 = new DatabarConditionalFormattingRule();
            rule4.Minimum = new ConditionalFormattingValue(ConditionalFormattingValueType.AutomaticMinimum);
            rule4.Maximum = new ConditionalFormattingValue(ConditionalFormattingValueType.AutomaticMaximum);
            rule4.FillColor = Color.FromArgb(0, 138, 239);
            rule4.Gradient = true;
            rule4.ShowBorder = true;
            rule4.BorderColor = Color.FromArgb(0, 138, 239);

            // DIFFERENCE (%) can be negative, as with Sales expenses at -130/500 = -26%. Such
            // values are drawn in the orange negative colors, with the axis placed automatically.
            DatabarConditionalFormattingRule rule5 = new DatabarConditionalFormattingRule();
            rule5.Minimum = new ConditionalFormattingValue(ConditionalFormattingValueType.AutomaticMinimum);
            rule5.Maximum = new ConditionalFormattingValue(ConditionalFormattingValueType.AutomaticMaximum);
            rule5.FillColor = Color.FromArgb(91, 155, 213);
            rule5.Gradient = true;
            rule5.ShowBorder = true;
            rule5.BorderColor = Color.FromArgb(91, 155, 213);
            rule5.UseNegativeFillColor = true;
            rule5.NegativeFillColor = Color.FromArgb(237, 125, 49);
            rule5.UseNegativeBorderColor = true;
            rule5.NegativeBorderColor = Color.FromArgb(237, 125, 49);
            rule5.AxisPosition = DataBarAxisPosition.Automatic;

            #endregion

            #region Set rules

            // CellRange takes row, column, rowCount and columnCount, so (5,4,10,1) is ACTUAL for
            // rows 5 to 14. BUDGET and DIFFERENCE (%) follow the same pattern; DIFFERENCE ($) gets
            // no rule.
            sheet.SetConditionalFormatting(new CellRange[] { new CellRange(5, 4, 10, 1) },
                new IConditionalFormattingRule[] { rule3 });
            sheet.SetConditionalFormatting(new CellRange[] { new CellRange(5, 3, 10, 1) },
                new IConditionalFormattingRule[] { rule4 });
            sheet.SetConditionalFormatting(new CellRange[] { new CellRange(5, 6, 10, 1) },
                new IConditionalFormattingRule[] { rule5 });
            // This range holds only the totals-row status cell.
            sheet.SetConditionalFormatting(new CellRange[] { new CellRange(15, 1, 1, 1) },
                new IConditionalFormattingRule[] { rule1 });
            // These are the ten item status cells in column 1.
            sheet.SetConditionalFormatting(new CellRange[] { new CellRange(5, 1, 10, 1) },
                new IConditionalFormattingRule[] { rule2 });

            #endregion
        }
    }
}
