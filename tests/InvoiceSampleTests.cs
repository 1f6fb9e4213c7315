/*
 * Drives the invoice sample against its JSON data file. Each test keeps the text of Invoice.json,
 * opens the control, and reaches its private fields and click handler by reflection. A finally
 * block writes the kept text back. The sample builds sheets and writes totals into the file while
 * the test thread pumps messages, so the tests poll with Application.DoEvents. WaitForSheet polls
 * until a named sheet exists, and WaitForSaved polls until an invoice's TotalAmount in the file is
 * non-zero. Most tests wait for that save before returning, so that the restore in finally comes
 * after the sample's last write to the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.InvoiceSample;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Spread.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, and every class sharing this name
    /// joins it.
    /// </summary>
    [Collection("Data files")]
    public class InvoiceSampleTests
    {
        /// <summary>
        /// This is a relative path, so File calls resolve it against the current directory of the
        /// test run.
        /// </summary>
        private static readonly string InvoiceFile = Path.Combine("Data", "Invoice.json");

        /// <summary>The sample builds its sheets on this thread, as it is made and on each choice.</summary>
        private static SheetView WaitForSheet(FpSpread spread, string name)
        {
            // The deadline is ten seconds. Each pass lets queued UI messages run, and the sample's
            // sheet building is among them.
            var until = DateTime.Now.AddSeconds(10);
            while (spread.Sheets.Find(name) == null && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(10); }
            // This returns null if the sheet never appeared. Callers either assert on that null or
            // fail when they use it.
            return spread.Sheets.Find(name);
        }

        /// <summary>After the sheet shows, the sample saves the invoice's totals, its last step; the data file is put back only after that.</summary>
        private static JObject WaitForSaved(string id)
        {
            // After ten seconds the loop hands back the invoice even if its TotalAmount is still
            // zero.
            var until = DateTime.Now.AddSeconds(10);
            while (true)
            {
                try
                {
                    // Single throws if the ID is missing or appears twice. That exception is not
                    // caught, so the test fails at once.
                    var invoice = JArray.Parse(File.ReadAllText(InvoiceFile)).OfType<JObject>().Single(i => (string)i["ID"] == id);
                    // A zero TotalAmount means the sample has not yet saved this invoice's totals,
                    // so polling goes on.
                    if ((double)invoice["TotalAmount"] != 0 || DateTime.Now > until) return invoice;
                }
                catch (JsonReaderException) { }   // read while being written
                Application.DoEvents(); Thread.Sleep(10);
            }
        }

        [Fact]
        public void BuildsTheFirstInvoiceOfTheCustomerAndTheNextCustomersOnChoosing()
        {
            // The raw text is kept, not the parsed array, so the finally block puts the file back
            // exactly as it was.
            var saved = File.ReadAllText(InvoiceFile);
            try
            {
                var sample = Helpers.Open<InvoiceControl>();
                var spread = Helpers.Field<FpSpread>(sample, "_fpSpread");
                // At start the sample builds the first invoice of the first customer without any
                // choice being made.
                var sheet = WaitForSheet(spread, "INV-1001");
                Assert.NotNull(sheet);
                // Indexes are zero-based, so [1, 3] is cell D2 and [20, 2] is cell C21.
                Assert.Equal("INV-1001", sheet.Cells[1, 3].Text);
                Assert.Equal("Ava Thompson", sheet.Cells[3, 3].Text);
                Assert.Equal("Camry", sheet.Cells[5, 7].Text);
                Assert.Equal("Oil change", sheet.Cells[10, 2].Text);
                Assert.Equal("Oil filter", sheet.Cells[20, 2].Text);

                // Setting SelectedIndex raises the combo's selection change. That makes the sample
                // build the second customer's first invoice.
                Helpers.Field<ComboBox>(sample, "_comboCustomer").SelectedIndex = 1;
                Assert.NotNull(WaitForSheet(spread, "INV-1003"));
                // The earlier INV-1001 sheet is gone, so a choice replaces the sheets instead of
                // adding to them.
                Assert.Equal(new[] { "INV-1003" }, spread.Sheets.Select(s => s.SheetName));
                WaitForSaved("INV-1003");
            }
            finally { File.WriteAllText(InvoiceFile, saved); }
        }

        [Fact]
        public void TwoOKsInARowLeaveOneSheetPerCheckedInvoice()
        {
            var saved = File.ReadAllText(InvoiceFile);
            try
            {
                var sample = Helpers.Open<InvoiceControl>();
                var spread = Helpers.Field<FpSpread>(sample, "_fpSpread");
                // The start-up run has finished once INV-1001 is saved, so the clicks below do not
                // overlap it.
                WaitForSaved("INV-1001");
                // Item 0 is still checked from the start, as the final assertion expects INV-1001
                // as well.
                Helpers.Field<CheckedListBox>(sample, "_invoiceListBox").SetItemChecked(1, true);
                var ok = typeof(InvoiceControl).GetMethod("BtnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                // The private handler is called twice back to back with a null sender, so the
                // second run starts before the first has finished.
                ok.Invoke(sample, new object[] { null, EventArgs.Empty });
                ok.Invoke(sample, new object[] { null, EventArgs.Empty });
                Thread.Sleep(200);   // both runs have started before this thread takes any of their steps
                WaitForSaved("INV-1002");
                // The second run builds INV-1002 again after the first.
                var until = DateTime.Now.AddSeconds(2);
                // Messages are pumped for two more seconds so that the second run can finish its
                // rebuild before the sheets are counted.
                while (DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(10); }
                // Exactly two names in this order means neither run left a duplicate sheet.
                Assert.Equal(new[] { "INV-1001", "INV-1002" }, spread.Sheets.Select(s => s.SheetName));
            }
            finally { File.WriteAllText(InvoiceFile, saved); }
        }

        [Fact]
        public void OKIsEnabledAgainOnCheckingAnInvoiceAfterAnOKWithNoneChecked()
        {
            var saved = File.ReadAllText(InvoiceFile);
            try
            {
                var sample = Helpers.Open<InvoiceControl>();
                WaitForSaved("INV-1001");
                var list = Helpers.Field<CheckedListBox>(sample, "_invoiceListBox");
                var ok = Helpers.Field<Button>(sample, "_btnOK");
                // Unchecking item 0 leaves no invoice checked.
                list.SetItemChecked(0, false);
                // This call passes the button as sender, unlike the null sender in the previous
                // test.
                typeof(InvoiceControl).GetMethod("BtnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sample, new object[] { ok, EventArgs.Empty });
                Assert.False(ok.Enabled);
                // SetItemChecked raises the list's ItemCheck event, and the button's Enabled state
                // is expected to be restored from that event.
                list.SetItemChecked(0, true);
                Assert.True(ok.Enabled);
            }
            finally { File.WriteAllText(InvoiceFile, saved); }
        }

        [Fact]
        public void ACustomerWithNoInvoicesGetsTheAskToSelectOne()
        {
            var saved = File.ReadAllText(InvoiceFile);
            try
            {
                var invoices = JArray.Parse(saved);
                // Customers 1 and 3 lose their invoices to an unused ID 9. The assertions take
                // these to be the first and third entries of the customer combo.
                foreach (var invoice in invoices.Where(i => (int)i["CustomerID"] == 1 || (int)i["CustomerID"] == 3)) invoice["CustomerID"] = 9;
                // The rewritten file is formatted by the JSON library, and the finally block still
                // restores the original text.
                File.WriteAllText(InvoiceFile, invoices.ToString());
                var sample = Helpers.Open<InvoiceControl>();   // the first customer, shown at start
                var spread = Helpers.Field<FpSpread>(sample, "_fpSpread");
                // With no invoice to build, the placeholder text sits in cell B6 of the first
                // sheet.
                Assert.Equal("Select an invoice and click Ok button to generate.", spread.Sheets[0].Cells[5, 1].Text);
                Helpers.Field<ComboBox>(sample, "_comboCustomer").SelectedIndex = 2;
                Assert.Equal("Select an invoice and click Ok button to generate.", spread.Sheets[0].Cells[5, 1].Text);
                Assert.False(Helpers.Field<Button>(sample, "_btnOK").Enabled);
            }
            finally { File.WriteAllText(InvoiceFile, saved); }
        }

        [Fact]
        public void TotalsAddTheServicesAndPartsAndTheirTaxes()
        {
            var saved = File.ReadAllText(InvoiceFile);
            try
            {
                var spread = Helpers.Field<FpSpread>(Helpers.Open<InvoiceControl>(), "_fpSpread");
                var sheet = WaitForSheet(spread, "INV-1001");
                // Services in I11:I12, parts amounts (quantity times unit price) in I21:I22, after the margin column.
                Assert.Equal("I11 + I12", sheet.Cells["ServiceSubTotal"].Formula);
                // Cell [20, 8] is I21, the first part's amount: its quantity in column G times its
                // unit price in column H.
                Assert.Equal("G21 * H21", sheet.Cells[20, 8].Formula);
                Assert.Equal("I21 + I22", sheet.Cells["PartsSubTotal"].Formula);
                Assert.Equal(sheet.Cells["ServiceSubTotal"].Formula, sheet.Cells["TotalServiceAmount"].Formula);
                Assert.Equal(sheet.Cells["PartsSubTotal"].Formula, sheet.Cells["TotalPartsAmount"].Formula);
                // References carry the sheet name, so the formula keeps pointing at this invoice's
                // cells.
                Assert.Equal("(INV-1001!TotalPartsAmount * INV-1001!PartsTaxRate) + (INV-1001!TotalServiceAmount * INV-1001!ServiceTaxRate)", sheet.Cells["TotalTax"].Formula);
                // This turns a zero-based row index into an A1 row number: index 30 gives "$J$31".
                int Row(string tag) => sheet.Cells[tag].Row.Index + 1;
                Assert.Equal($"INV-1001!$J${Row("TotalPartsAmount")} + INV-1001!$J${Row("TotalServiceAmount")} + INV-1001!$J${Row("TotalTax")}", sheet.Cells["TotalAmount"].Formula);
                // Boxed values are compared with Equals, which also compares type, so these
                // assertions require the rates to be stored as decimals.
                Assert.Equal(0.05m, sheet.Cells["ServiceTaxRate"].Value);
                Assert.Equal(0.08m, sheet.Cells["PartsTaxRate"].Value);
                WaitForSaved("INV-1001");
            }
            finally { File.WriteAllText(InvoiceFile, saved); }
        }

        [Fact]
        public void AGeneratedInvoicesTotalsReachTheInvoiceDataAsNumbers()
        {
            var saved = File.ReadAllText(InvoiceFile);
            try
            {
                Helpers.Open<InvoiceControl>();
                var invoice = WaitForSaved("INV-1001");
                // Services 35 + 25, parts 12.50 + 18.75, tax 31.25 * 8% + 60 * 5%.
                Assert.Equal((60.0, 31.25, 96.75), ((double)invoice["TotalServiceAmount"], (double)invoice["TotalPartsAmount"], (double)invoice["TotalAmount"]));
                // Float means the total was written as a JSON number with a fraction part, not as
                // a string or an integer.
                Assert.Equal(JTokenType.Float, invoice["TotalAmount"].Type);
            }
            finally { File.WriteAllText(InvoiceFile, saved); }
        }

        [Fact]
        public void ATaxRateTypedWithAPercentSignIsThatManyHundredths()
        {
            var saved = File.ReadAllText(InvoiceFile);
            try
            {
                var spread = Helpers.Field<FpSpread>(Helpers.Open<InvoiceControl>(), "_fpSpread");
                var sheet = WaitForSheet(spread, "INV-1001");
                var rate = sheet.Cells["PartsTaxRate"];
                DataValidationTests.Type(spread, sheet, rate.Row.Index, rate.Column.Index, "10%");
                // The typed rate is stored as the double 0.1. This differs from the decimal rates
                // the sample sets when it builds the sheet.
                Assert.Equal(0.1, rate.Value);
                WaitForSaved("INV-1001");
            }
            finally { File.WriteAllText(InvoiceFile, saved); }
        }
    }
}
