/*
 * Opens the cell data types sample and checks what its spread holds: rich customer and vehicle
 * values with field formulas on one sheet, and a grade table exposed as an external variable on
 * the other. Rows and columns are zero-based, so cell [6, 1] is B7. Private members are reached by
 * name or through reflection to stand in for real key presses. The last test works on a Vehicle
 * alone, checking its fields by index and by name.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.CalcEngine;
using Spread.CellDataTypes;
using Xunit;

namespace Spread.Tests
{
    public class CellDataTypesTests
    {
        [Fact]
        public void MainFormFindsTheIntroduction()
        {
            using (var form = new MainForm())
            {
                form.ShowSample(0);
                Assert.IsType<Introduction>(form.Controls.OfType<Panel>().Single().Controls[0]);
            }
        }

        [Fact]
        public void IntroductionShowsCustomersAndVehiclesAsRichValuesAndTheGradesAsAVariable()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "fpSpread1");
            Assert.Equal(new[] { "Customers Vehicles", "ExternalVariable" }, spread.Sheets.Select(s => s.SheetName));
            var customers = spread.Sheets[0];
            Assert.IsType<RichValue<Customer>>(customers.Cells[6, 1].Value);
            Assert.Equal("Jordan Fairway", customers.Cells[6, 1].Text);
            // Field formulas name a cell holding a rich value and then a field after the dot: row
            // 7 column 2 is C8, which reads the Email of the customer in B8.
            Assert.Equal("$B8.Email", customers.Cells[7, 2].Formula);
            Assert.Equal("TRANSPOSE($B9.Vehicles)", customers.Cells[8, 3].Formula);
            // Rows 11 to 15 of column B list the vehicles one per row, and the data card test
            // relies on row 12 being the Saab.
            Assert.Equal(new[] { "Honda CRV", "Saab 97-X", "ToyotaPrius", "HondaOdyssey", "Tesla Model X" }, Enumerable.Range(11, 5).Select(r => customers.Cells[r, 1].Text));
            Assert.Equal(2, customers.GetSpanCell(5, 3).ColumnCount);

            var grades = spread.Sheets[1];
            Assert.Equal("Week 1", grades.Cells[4, 1].Text);
            Assert.Equal("76", grades.Cells[5, 1].Text);
            Assert.Equal("B6.[Week 2]", grades.Cells[5, 2].Formula);
            Assert.Equal("76", grades.Cells[24, 1].Value);
            Assert.Equal("2-Science", grades.Cells[38, 9].Value);
            Assert.Null(grades.Cells[39, 1].Value);
        }

        [Fact]
        public void ABuiltInFormulaComputesBesideTheFieldFormulas()
        {
            var customers = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "fpSpread1").Sheets[0];
            customers.Cells["F20"].Formula = "1+2";
            customers.Cells["G20"].Formula = "SUM(F20,4)";
            Assert.Equal(3.0, customers.Cells["F20"].Value);
            Assert.Equal(7.0, customers.Cells["G20"].Value);
            // A field formula like C8's holds no plain Value here, unlike the built-in formulas
            // above, which yield doubles.
            Assert.Null(customers.Cells[7, 2].Value);
        }

        [Fact]
        public void TheDataCardListsAVehiclesFields()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<Introduction>(), "fpSpread1");
            spread.ActiveSheet.ActiveRowIndex = 12;
            spread.ActiveSheet.ActiveColumnIndex = 1;
            // Ctrl+Shift+F5 on the active cell B13 is sent through the protected OnKeyUp, and it
            // should open a card form titled with that vehicle's name.
            typeof(FpSpread).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { new KeyEventArgs(Keys.F5 | Keys.Control | Keys.Shift) });
            using (var card = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Saab 97-X"))
                Assert.Equal(new[] { "Name: Saab 97-X", "Type: SportUtilityVehicle", "Color: Color [Black]", "Make: GMC", "Model: 97-X", "Year: 2006" },
                    card.Controls.OfType<ListBox>().Single().Items.Cast<string>());
        }

        [Fact]
        public void AGradeChangeReachesTheCellsAndAReplacedTableNoLongerDoes()
        {
            var sample = Helpers.Open<Introduction>();
            var grades = Helpers.Field<FpSpread>(sample, "fpSpread1").Sheets[1];
            var table = Helpers.Field<DataTable>(sample, "gradeTable");
            table.Rows[0]["Week 1"] = "100";
            Assert.Equal("100", grades.Cells[24, 1].Value);
            Assert.Equal("100", grades.Cells[5, 1].Text);

            // A second variable wraps the same table and then has its Table swapped for a copy.
            // The sheet must keep following the original table, so 60 shows and the 50 written to
            // the copy never does.
            var variable = new DataTableVariable(table, true);
            var other = table.Copy();
            variable.Table = other;
            other.Rows[0]["Week 1"] = "50";
            table.Rows[0]["Week 1"] = "60";
            Assert.Equal("60", grades.Cells[24, 1].Value);
        }

        [Fact]
        public void AVehiclesFieldsKeepOneOrderAndAnIndexPastThemIsAValueError()
        {
            IRichValue vehicle = HondaCrv();
            for (int i = 0; i < vehicle.FieldCount; i++)
            {
                var cell = new CellValue();
                Assert.True(vehicle.TryGetFieldValue(i, ref cell));
                // Lookup by the lower-cased field name must find the same value as lookup by
                // index.
                Assert.True(vehicle.TryGetFieldValue(vehicle.GetFieldName(i).ToLower(), out var value));
                // Text fields compare directly, while numeric fields such as Year compare through
                // their number turned to a string.
                Assert.Equal(Convert.ToString(value), cell.Text ?? cell.Number.ToString());
            }
            var past = new CellValue();
            // Index 6 is one past the six fields the card lists. The try-get returns false and
            // sets CalcError.Value, while GetFieldName throws.
            Assert.False(vehicle.TryGetFieldValue(6, ref past));
            Assert.Equal(CalcError.Value, past.Error);
            Assert.Throws<IndexOutOfRangeException>(() => vehicle.GetFieldName(6));
        }

        private static Vehicle HondaCrv()
            => new Vehicle { Name = "Honda CRV", Type = VehicleType.SportUtilityVehicle, Color = System.Drawing.Color.Silver, Make = VehicleMake.Honda, Model = "CRV", Year = 2003 };
    }
}
