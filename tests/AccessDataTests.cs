using System;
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
            var details = new DataService().AccessDataSource.GetNWINDData("Order` Details").Tables[0];
            Assert.Equal(9, details.Rows.Count);
        }
    }
}
