/*
 * Checks FinancialKPIControl, whose dashboard sheet is filled from a template. Its cells hold
 * formulas that point into a Workspace sheet, which carries the selected month's actual, target
 * and previous figures. A month is chosen through the named MonthCell and YearCell followed by the
 * private ComboCell_EditingStopped handler; the control then reloads both sheets. Some tests
 * change the control's private _targetMasterList or Workspace cells to force a case, then read the
 * marks, colours and formulas it gives.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using FarPoint.Win.Spread;
using GrapeCity.FinancialKPI;
using Xunit;

namespace Spread.Tests
{
    public class FinancialKPITests
    {
        /// <summary>
        /// Setting the cells in code does not end an edit, so the handler that reacts to one is
        /// invoked directly. The year goes in as a string, as the combo cell holds it.
        /// </summary>
        private static void Pick(FinancialKPIControl sample, string month, int year)
        {
            var sheet = Helpers.Sheet(sample);
            sheet.Cells["MonthCell"].Value = month;
            sheet.Cells["YearCell"].Value = year.ToString();
            typeof(FinancialKPIControl).GetMethod("ComboCell_EditingStopped", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(sample, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void LoadFillsTheDashboardFromTheTemplateAndTheMonthsData()
        {
            var sample = Helpers.Open<FinancialKPIControl>();
            var dashboard = Helpers.Sheet(sample);
            var workspace = Helpers.Field<FpSpread>(sample, "fpSpread").Sheets["Workspace"];
            Assert.Equal("Revenue", dashboard.Cells[6, 1].Text);
            Assert.Equal("Asset Turnover", dashboard.Cells[11, 1].Text);
            // The dashboard's actual value for Revenue is a formula into Workspace C3, not a
            // copied number.
            Assert.Equal("Workspace!$C$3", dashboard.Cells[6, 4].Formula);
            Assert.Equal(DateTime.Now.ToString("MMM yyyy"), dashboard.Cells[5, 4].Value);
            Assert.Equal("KPI data for " + DateTime.Now.ToString("MMM, yyyy"), workspace.Cells[0, 0].Value);
            Assert.Equal("Revenue", workspace.Cells[2, 1].Value);
            // Column 3 of the Workspace holds the target, 500000 as a decimal for Revenue.
            Assert.Equal(500000m, workspace.Cells[2, 3].Value);
        }

        [Fact]
        public void LiabilityKPIsMeetTheirTargetAtOrBelowItAndOnlyRevenueTrendsAreRelative()
        {
            var dashboard = Helpers.Sheet(Helpers.Open<FinancialKPIControl>());
            // Revenue is met when its actual is at or above its target. Days Sales Outstanding, a
            // liability, is met when its actual is at or below.
            Assert.Contains("Sheet1!$E$7 >= Sheet1!$F$7", dashboard.Cells[6, 6].Formula);
            Assert.Equal("Days Sales Outstanding", dashboard.Cells[12, 1].Text);
            Assert.Contains("Sheet1!$E$13 <= Sheet1!$F$13", dashboard.Cells[12, 6].Formula);
            // Revenue's trend is relative, (current − previous) / previous. Asset Turnover's trend
            // is a plain difference.
            Assert.Equal("(Workspace!$C$3 - Workspace!$H$3) / Workspace!$H$3", dashboard.Cells[6, 8].Formula);
            Assert.Equal("(Workspace!$C$7 - Workspace!$H$7)", dashboard.Cells[11, 8].Formula);
        }

        [Fact]
        public void AKPIsMetComparesItsOwnActualAndTarget()
        {
            var sample = Helpers.Open<FinancialKPIControl>();
            var dashboard = Helpers.Sheet(sample);
            var workspace = Helpers.Field<FpSpread>(sample, "fpSpread").Sheets["Workspace"];
            int roa = Enumerable.Range(0, dashboard.RowCount).Single(r => dashboard.Cells[r, 1].Text == "Return on Assets");
            double target = Convert.ToDouble(workspace.Cells[10, 3].Value);   // Return on Assets is KPI 9: Workspace row 11
            // An actual 0.005 above the target gives the check mark, and 0.005 below gives the
            // cross. Because the formula reads Workspace directly, each change shows without a
            // reload.
            workspace.Cells[10, 2].Value = target + 0.005;
            Assert.Equal("\u2713", dashboard.Cells[roa, 6].Value);
            workspace.Cells[10, 2].Value = target - 0.005;
            Assert.Equal("\u2715", dashboard.Cells[roa, 6].Value);
        }

        [Fact]
        public void RisingTrendIsGreenExceptForLiabilityKPIs()
        {
            var sample = Helpers.Open<FinancialKPIControl>();
            var dashboard = Helpers.Sheet(sample);
            var months = Helpers.Field<System.Collections.Generic.List<Spread.Common.DataStore.Models.FinancialTargetMaster>>(sample, "_targetMasterList");
            var now = months.Single(t => t.Month == DateTime.Now.Month && t.Year == DateTime.Now.Year).KPITargets;
            var last = months.Single(t => t.Month == DateTime.Now.AddMonths(-1).Month && t.Year == DateTime.Now.AddMonths(-1).Year).KPITargets;
            // Editing the stored month data changes nothing until Pick reloads it. Revenue up 5%
            // should give a green up-arrow, DSO up 3 a red up-arrow, and Asset Turnover down 0.1 a
            // red down-arrow.
            now[0].Actual = last[0].Actual * 1.05;   // Revenue
            now[5].Actual = last[5].Actual + 3;      // Days Sales Outstanding
            now[4].Actual = last[4].Actual - 0.1;    // Asset Turnover
            Pick(sample, DateTime.Now.ToString("MMMM"), DateTime.Now.Year);
            Assert.Equal("\u25B2", dashboard.Cells[6, 7].Value);
            Assert.Equal(Color.FromArgb(0, 176, 80), dashboard.Cells[6, 7].ForeColor);
            Assert.Equal("\u25B2", dashboard.Cells[12, 7].Value);
            Assert.Equal(Color.Red, dashboard.Cells[12, 7].ForeColor);
            Assert.Equal("\u25BC", dashboard.Cells[11, 7].Value);
            Assert.Equal(Color.Red, dashboard.Cells[11, 7].ForeColor);
            var trend = Convert.ToDouble(dashboard.Cells[7, 8].Value);   // computed from the Workspace sheet
            Assert.NotEqual(0, trend);
            Assert.Equal(trend > 0 ? "\u25B2" : "\u25BC", dashboard.Cells[7, 7].Value);
        }

        [Fact]
        public void AMonthWithoutDataClearsTheDashboardAndAMonthWithDataBringsItsFormulasBack()
        {
            var sample = Helpers.Open<FinancialKPIControl>();
            var dashboard = Helpers.Sheet(sample);
            var workspace = Helpers.Field<FpSpread>(sample, "fpSpread").Sheets["Workspace"];
            int year = DateTime.Now.Year - 2;
            // January two years back has no data. The error cell names the month, the actual
            // formula at (6, 4) is cleared and Workspace C3 is left empty.
            Pick(sample, "January", year);
            Assert.Equal("No data available for Jan " + year, dashboard.Cells["DataErrorCell"].Value);
            Assert.Equal("", dashboard.Cells[6, 4].Formula);
            Assert.Null(workspace.Cells[2, 2].Value);
            // Picking the current month again clears the message and writes the formula back.
            Pick(sample, DateTime.Now.ToString("MMMM"), DateTime.Now.Year);
            Assert.Null(dashboard.Cells["DataErrorCell"].Value);
            Assert.Equal("Workspace!$C$3", dashboard.Cells[6, 4].Formula);
            Assert.NotNull(workspace.Cells[2, 2].Value);
        }

        [Fact]
        public void LoadsUnderACultureWhoseMonthNamesAndYearsAreNotEnglish()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // ar-SA formats dates with a calendar that is not Gregorian, and with Arabic month
            // names. The test checks that the month cell still gets the invariant English name and
            // the Gregorian year.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ar-SA");
            try
            {
                var dashboard = Helpers.Sheet(Helpers.Open<FinancialKPIControl>());
                Assert.Equal(DateTime.Now.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture), dashboard.Cells["MonthCell"].Value);
                Assert.Equal(DateTime.Now.Year.ToString(), dashboard.Cells["YearCell"].Value);
                Assert.Equal("Workspace!$C$3", dashboard.Cells[6, 4].Formula);
            }
            finally
            {
                // The thread's culture is restored even if an assert fails, so later tests on this
                // thread keep theirs.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void WithoutAPreviousMonthTheTrendComparesActualWithTarget()
        {
            var sample = Helpers.Open<FinancialKPIControl>();
            var dashboard = Helpers.Sheet(sample);
            var workspace = Helpers.Field<FpSpread>(sample, "fpSpread").Sheets["Workspace"];
            var first = DateTime.Now.AddMonths(-13);   // the earliest month of the data
            Pick(sample, first.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture), first.Year);
            // With no earlier month to compare with, the trend header becomes "vs Target".
            Assert.Equal("vs Target", dashboard.Cells[5, 7].Value);
            double actual = Convert.ToDouble(workspace.Cells[3, 2].Value), target = Convert.ToDouble(workspace.Cells[3, 3].Value);
            // Row 7's trend is actual − target, compared to 6 decimal places.
            Assert.Equal(actual - target, Convert.ToDouble(dashboard.Cells[7, 8].Value), 6);
            Assert.Equal(actual > target ? "\u25B2" : "\u25BC", dashboard.Cells[7, 7].Value);
            actual = Convert.ToDouble(workspace.Cells[2, 2].Value); target = Convert.ToDouble(workspace.Cells[2, 3].Value);
            // Revenue's trend stays relative, now against its target: (actual − target) / target.
            Assert.Equal((actual - target) / target, Convert.ToDouble(dashboard.Cells[6, 8].Value), 6);
        }

        [Fact]
        public void QuickRatioTrendShowsTheDifferenceAsTheSheetRoundsIt()
        {
            var sample = Helpers.Open<FinancialKPIControl>();
            var workspace = Helpers.Field<FpSpread>(sample, "fpSpread").Sheets["Workspace"];
            // 0.56 − 0.6 is not exactly −0.04 in binary floating point. The text "-0.04" therefore
            // relies on the sheet's rounding of the Quick Ratio trend on dashboard row 19.
            workspace.Cells[12, 2].Value = 0.56;
            workspace.Cells[12, 7].Value = 0.6;
            Assert.Equal("Quick Ratio", Helpers.Sheet(sample).Cells[19, 1].Text);
            Assert.Equal("-0.04", Helpers.Sheet(sample).Cells[19, 8].Text);
        }
    }
}
