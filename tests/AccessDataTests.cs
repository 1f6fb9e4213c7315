/*
 * Checks the reads of DataService against the database files in the Data folder beside the test
 * program, using row counts, first-row values and column types. The AccessDataSource calls read
 * whole tables by name. JsonDataSource and OrderEntryDataSource filter invoices and sales by
 * customer or by a date range. The order-entry test writes to fpWine.mdb, so it backs that file up
 * to a temporary copy first and writes the copy back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Spread.Common.DataStore;
using Xunit;

namespace Spread.Tests
{
    public class AccessDataTests
    {
        [Fact]
        public void ReadsTheDatabasesInTheDataFolderBesideTheProgram()
        {
            var access = new DataService().AccessDataSource;
            // GetNWINDData returns a DataSet for the named table. Only Tables[0] is used, and row
            // 0 is the first row in stored order.
            var suppliers = access.GetNWINDData("Suppliers").Tables[0];
            Assert.Equal(13, suppliers.Rows.Count);
            Assert.Equal("UK", suppliers.Rows[0]["Country"]);
            var orders = access.GetNWINDData("Orders").Tables[0];
            Assert.IsType<DateTime>(orders.Rows[0]["RequiredDate"]);
            Assert.Equal("Bay Wine Cellar", access.GetDataFromTable("fpWine.mdb", "Customers").Tables[0].Rows[0]["CompanyName"]);
        }

        [Fact]
        public void ABackQuoteInATableNameCannotCloseTheQuotedName()
        {
            // The table name contains a back quote, and the read must still return the nine-row
            // table rather than fail.
            var details = new DataService().AccessDataSource.GetNWINDData("Order` Details").Tables[0];
            Assert.Equal(9, details.Rows.Count);
        }

        [Fact]
        public void ThePublicReportReadsFindTheirFilesAndDates()
        {
            var data = new DataService();
            Assert.Equal(new[] { "INV-1001", "INV-1002" }, data.JsonDataSource.GetInvoiceByCustomerName("Ava Thompson").Select(i => i.ID));
            Assert.Equal(3, data.JsonDataSource.GetAgingReportCustomers().Count);
            var aging = data.JsonDataSource.GetAgingReportInvoices(new DateTime(2024, 2, 1), new DateTime(2024, 4, 30));
            Assert.Equal(new[] { "101", "102", "103" }, aging.Select(i => i.ID));
            // Both bounds are inclusive, so every returned CreatedOn must lie between them,
            // including an invoice created on either boundary day.
            Assert.All(aging, i => Assert.InRange(i.CreatedOn, new DateTime(2024, 2, 1), new DateTime(2024, 4, 30)));

            var march = data.OrderEntryDataSource.GetSalesReportByDate(new DateTime(2019, 3, 1), new DateTime(2019, 3, 11));
            Assert.Equal(new[] { 209.4, 118.68 }, march.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["OrderTotal"])));
            var lines = data.OrderEntryDataSource.GetSalesReportByProduct(new DateTime(2019, 3, 1), new DateTime(2019, 3, 11));
            Assert.Equal(new[] { 1L, 2L, 3L }, lines.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["ProductID"])));
        }
    
        [Fact]
        public void AnOrderAddedTodayIsFoundWithItsDateAndInTodaysSalesReport()
        {
            // The temporary file holds a backup of the database that AddOrder writes to. The
            // finally block copies it back over the original and deletes it, so later runs start
            // from the same data even when an assertion throws.
            string file = Path.Combine("Data", "fpWine.mdb"), copy = Path.GetTempFileName();
            File.Copy(file, copy, true);
            try
            {
                var orders = new DataService().OrderEntryDataSource;
                string n = null;
                // Every optional text field is null. 45.5 is among the amounts and is the value
                // today's sales report must show as an OrderTotal. AddOrder must report 1.
                Assert.Equal(1, orders.AddOrder(1, "Added Today", "Ground", 5m, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, "Cash", n, n, n, 40m, 45.5m, 0m, 45.5m, 0.5m));
                var found = orders.FindOrders(new Dictionary<string, string> { ["SalesPerson"] = "Added Today" });
                // No date is passed to AddOrder, yet the single row found by SalesPerson must
                // carry today's date.
                Assert.Equal(DateTime.Today, found.Rows.Cast<DataRow>().Single()["OrderDate"]);
                var today = orders.GetSalesReportByDate(DateTime.Today, DateTime.Today);
                Assert.Contains(45.5, today.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["OrderTotal"])));
            }
            finally { File.Copy(copy, file, true); File.Delete(copy); }
        }
    }
}
