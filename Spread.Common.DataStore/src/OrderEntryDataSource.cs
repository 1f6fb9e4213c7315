/*
 * Reads and writes order-entry data in an Access database file through OLE DB. Lookups build a
 * SELECT, usually with a WHERE clause built from a column-to-value dictionary, hand it to an
 * AccessDataSource with only the file name, and return the first result table. Inserts, updates
 * and deletes find the file through GetDBPath, open their own connection, run one statement and
 * return the affected row count. Values are spliced into the SQL text after passing through
 * CorrectString, EscapeQuotes or CorrectValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Microsoft.Win32;

namespace Spread.Common.DataStore
{
    public class OrderEntryDataSource
    {
        /// <summary>
        /// All read methods use this source; the write methods never do and open their own
        /// OleDbConnection instead.
        /// </summary>
        AccessDataSource _dataSource;

        internal OrderEntryDataSource()
        {
            this._dataSource = new AccessDataSource();
        }
       
        /// <summary>
        /// An empty dictionary gives no WHERE clause and so returns every customer row; a null
        /// dictionary throws from BuildQuery.
        /// </summary>
        public DataTable FindCustomers(Dictionary<String, String> parameters)
        {
            string cmdText = "select * from Customers " + BuildQuery(parameters);
            // Only the first table of the result is returned.
            return this._dataSource.GetDataFrom("fpWine.mdb", cmdText).Tables[0];
        }

        public DataTable FindOrders(Dictionary<String, String> parameters)
        {
            string cmdText = "select * from Orders " + BuildQuery(parameters);
            return this._dataSource.GetDataFrom("fpWine.mdb", cmdText).Tables[0];
        }

        public DataTable FindProducts(Dictionary<String, String> parameters)
        {
            string cmdText = "select * from Products " + BuildQuery(parameters);
            return this._dataSource.GetDataFrom("fpWine.mdb", cmdText).Tables[0];
        }

        public DataTable FindEmployees(Dictionary<String, String> parameters)
        {
            string cmdText = "select * from Employees " + BuildQuery(parameters);
            return this._dataSource.GetDataFrom("fpWine.mdb", cmdText).Tables[0];
        }

        public DataTable FindOrderDetails(Dictionary<String, String> parameters)
        {
            // The inner join keeps only orders that have at least one line item. Filter keys may
            // need a table prefix such as Orders.OrderID, which QuoteColumnName turns into
            // [Orders].[OrderID].
            string cmdText = "select * from Orders Inner Join OrderDetails on Orders.OrderID = OrderDetails.OrderNum " + BuildQuery(parameters);
            return this._dataSource.GetDataFrom("fpWine.mdb", cmdText).Tables[0];
        }

        public DataTable GetOpenInvoices()
        {
            // Access stores a true Yes/No value as -1, so this selects receivables whose
            // AccountOpen flag is set, sorted by company and then by order date.
            string cmdText = "Select * from Receivables where [AccountOpen] = -1 ORDER By Company Asc, OrderDate Asc";
            return this._dataSource.GetDataFrom("fpWine.mdb", cmdText).Tables[0];
        }

        

        public DataTable GetSalesReportByDate(DateTime beginDate, DateTime endDate)
        {
            // Dates are placed between # signs as Jet date literals, with text from
            // DateTime.ToString() under the current culture. BETWEEN includes both ends, so an end
            // date at midnight leaves out orders stamped later that day.
            string cmdText = "select OrderDate, OrderSubtotal, Freight, OrderTax,OrderTotal from Orders where OrderDate between #" + beginDate.ToString() + "# and #" + endDate.ToString() + "# Order By OrderDate ASC";
            return this._dataSource.GetDataFrom("fpWine.mdb", cmdText).Tables[0];
        }

        public DataTable GetSalesReportByProduct(DateTime beginDate, DateTime endDate)
        {
            // Returns one row per order line in the date range, not totals per product; rows are
            // only sorted by ProductID, and any grouping is left to the caller.
            string cmdText = "select OD.ProductID, OD.Description, OD.UnitPrice, OD.Quantity, OD.LineTotal ";
            cmdText +=  "from OrderDetails OD INNER JOIN Orders O on OD.OrderNum = O.OrderID ";
            cmdText += "where O.OrderDate between #" + beginDate.ToString() + "# and #" + endDate.ToString() + "#ORDER BY OD.ProductID";
            return this._dataSource.GetDataFrom("fpWine.mdb", cmdText).Tables[0];
        }

        // Update methods
        public int AddCustomer(string companyName, string contactName, string contactTitle, string address, string address2, string city, string region, 
            string postalCode, string country, string phone, string fax, string email, object discount)
        {
            // Inserts one customer row by placing each value in the SQL text as a quoted literal.
            // Text goes through CorrectString, which turns null or DBNull into an empty string and
            // doubles single quotes. Discount goes through CorrectValue, so null becomes 0, and a
            // non-numeric discount string throws before any connection is opened.
            String connString = GetConnectionString(GetDBPath("fpWine.mdb"));
            String sqlStatement = "insert into Customers (CompanyName, ContactName, ContactTitle, Address, Address2, City, Region, PostalCode," +
                "Country, Phone, Fax, email, discount) " +
                "Values ('" + CorrectString(companyName) + "', '" + CorrectString(contactName) + "'," +
                "'" + CorrectString(contactTitle) + "', '" + CorrectString(address) + "', '" + CorrectString(address2) + "'," +
                "'" + CorrectString(city) + "', '" + CorrectString(region) + "', '" + CorrectString(postalCode) + "', '" + CorrectString(country) + "'," +
                string.Format("'{0}', '{1}', '{2}', '{3}')", CorrectString(phone), CorrectString(fax), CorrectString(email), CorrectValue(discount));
            // On success this becomes ExecuteNonQuery's count, which is 1 for the single inserted
            // row; database errors propagate as exceptions.
            Int32 rowsAffected = -1;

            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                using (OleDbCommand command = new OleDbCommand(sqlStatement, conn))
                {
                    // The using blocks dispose the command and connection even if ExecuteNonQuery
                    // throws; the explicit Close runs only on success.
                    conn.Open();
                    rowsAffected = command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            return rowsAffected;
        }

        public int UpdateCustomer(int custID, string companyName, string contactName, string contactTitle, string address, string address2, string city, string region,
            string postalCode, string country, string phone, string fax, string email, object discount)
        {
            String connString = GetConnectionString(GetDBPath("fpWine.mdb"));
            // Sets every listed column of the customer whose ID equals custID, so null or blank
            // arguments overwrite the stored values with empty text. A custID that matches no row
            // returns 0 rather than throwing.
            String sqlStatement = "update Customers set CompanyName = '" + CorrectString(companyName) + "', ContactName = '" + CorrectString(contactName) + "'," +
                "ContactTitle = '" + CorrectString(contactTitle) + "', Address = '" + CorrectString(address) + "'," +
                "Address2 = '" + CorrectString(address2) + "', City = '" + CorrectString(city) + "', Region = '" + CorrectString(region) + "'," +
                "PostalCode = '" + CorrectString(postalCode) + "', Country = '" + CorrectString(country) + "', Phone = '" + CorrectString(phone) + "'," +
                string.Format("Fax = '{0}', email = '{1}', discount = '{2}' ", CorrectString(fax), CorrectString(email), CorrectValue(discount)) +
                string.Format("where ID = {0}", custID);

            Int32 rowsAffected = -1;
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                using (OleDbCommand command = new OleDbCommand(sqlStatement, conn))
                {
                    conn.Open();
                    rowsAffected = command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            return rowsAffected;
        }

        public int AddOrder(int CustomerID, string SalesPerson, string ShipMethod, decimal Freight, string ShipCompany, string ShipName,
                                        string ShipAddress, string ShipAddress2, string ShipCity, string ShipRegion, string ShipPostalCode,
                                        string ShipCountry, string ShipPhone, string BillCompany, string BillName, string BillAddress, string BillAddress2,
                                        string BillCity, string BillRegion, string BillPostalCode, string BillCountry, string BillPhone,
                                        string PaymentMethod, string PaymentNumber, string CardExpDate, string CardholderName,
                                        decimal OrderSubTotal, decimal OrderTotal, decimal AmtPaid, decimal BalanceDue, decimal OrderTax)
        {
            String conString = GetConnectionString(GetDBPath("fpWine.mdb"));
            // Inserts one order header with no OrderID column supplied. OrderDate always comes
            // from DateTime.Today rather than from a parameter. SalesPerson, ShipMethod and
            // PaymentMethod go through EscapeQuotes, other text goes through CorrectString, and
            // decimal amounts go through CorrectValue as doubles inside quotes.
            String sqlstr = "insert into Orders (CustomerID, SalesPerson, OrderDate, ShipMethod, Freight, ShipCompany," +
                "ShipName, ShipAddress, ShipAddress2, ShipCity, ShipRegion, ShipPostalCode, ShipCountry, ShipPhone," +
                "BillCompany, BillName, BillAddress, BillAddress2, BillCity, BillRegion, BillPostalCode, BillCountry," +
                "BillPhone, PaymentMethod, PaymentNumber, CardExpDate, CardholderName, OrderSubTotal, OrderTotal, AmtPaid," +
                     "BalanceDue, OrderTax) Values ('"
                + CustomerID.ToString() + "', '" + EscapeQuotes(SalesPerson) + "', '" + System.DateTime.Today.ToString() + "'," +
                string.Format("'{0}', '{1}', '{2}', '{3}',", EscapeQuotes(ShipMethod), CorrectValue(Freight), CorrectString(ShipCompany), CorrectString(ShipName)) +
                "'" + CorrectString(ShipAddress) + "', '" + CorrectString(ShipAddress2) + "', '" + CorrectString(ShipCity) + "'," +
                "'" + CorrectString(ShipRegion) + "', '" + CorrectString(ShipPostalCode) + "', '" + CorrectString(ShipCountry) + "'," +
                "'" + CorrectString(ShipPhone) + "', '" + CorrectString(BillCompany) + "', '" + CorrectString(BillName) + "', '" + CorrectString(BillAddress) + "'," +
                "'" + CorrectString(BillAddress2) + "', '" + CorrectString(BillCity) + "', '" + CorrectString(BillRegion) + "'," +
                "'" + CorrectString(BillPostalCode) + "', '" + CorrectString(BillCountry) + "', '" + CorrectString(BillPhone) + "'," +
                "'" + EscapeQuotes(PaymentMethod) + "', '" + CorrectString(PaymentNumber) + "', '" + CorrectString(CardExpDate) + "', '" + CorrectString(CardholderName) + "'," +
                string.Format("'{0}', '{1}', '{2}',", CorrectValue(OrderSubTotal), CorrectValue(OrderTotal), CorrectValue(AmtPaid)) +
                string.Format("'{0}', '{1}')", CorrectValue(BalanceDue), CorrectValue(OrderTax));


            // The method returns a row count, 1 for the new order, and not the new order's ID.
            int result = -1;
            using (OleDbConnection conn = new OleDbConnection(conString))
            {
                using (OleDbCommand command = new OleDbCommand(sqlstr, conn))
                {
                    conn.Open();
                    result = command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            return result;
        }

        public int UpdateOrder(int OrderID, string SalesPerson, string ShipMethod, decimal Freight, string ShipCompany, string ShipName,
                                        string ShipAddress, string ShipAddress2, string ShipCity, string ShipRegion, string ShipPostalCode,
                                        string ShipCountry, string ShipPhone, string BillCompany, string BillName, string BillAddress, string BillAddress2,
                                        string BillCity, string BillRegion, string BillPostalCode, string BillCountry, string BillPhone,
                                        string PaymentMethod, string PaymentNumber, string CardExpDate, string CardholderName,
                                        decimal OrderSubTotal, decimal OrderTotal, decimal AmtPaid, decimal BalanceDue, decimal OrderTax)
        {
            string conString = GetConnectionString(GetDBPath("fpWine.mdb"));
            // Rewrites the order with the given OrderID using every supplied value. CustomerID and
            // OrderDate stay unchanged because they are not in the SET list.
            String sqlString = string.Format("update Orders set SalesPerson = '{0}', ShipMethod = '{1}', Freight = '{2}',",
                       EscapeQuotes(SalesPerson), EscapeQuotes(ShipMethod), CorrectValue(Freight)) +
                   "ShipCompany = '" + CorrectString(ShipCompany) + "', ShipName = '" + CorrectString(ShipName) + "', ShipAddress = '" + CorrectString(ShipAddress) + "'," +
                   "ShipAddress2 = '" + CorrectString(ShipAddress2) + "', ShipCity = '" + CorrectString(ShipCity) + "', ShipRegion = '" + CorrectString(ShipRegion) + "'," +
                   "ShipPostalCode = '" + CorrectString(ShipPostalCode) + "', ShipCountry = '" + CorrectString(ShipCountry) + "'," +
                   "ShipPhone = '" + CorrectString(ShipPhone) + "', BillCompany = '" + CorrectString(BillCompany) + "', BillName = '" + CorrectString(BillName) + "'," +
                   "BillAddress = '" + CorrectString(BillAddress) + "', BillAddress2 = '" + CorrectString(BillAddress2) + "', BillCity = '" + CorrectString(BillCity) + "'," +
                   "BillRegion = '" + CorrectString(BillRegion) + "', BillPostalCode = '" + CorrectString(BillPostalCode) + "', BillCountry = '" + CorrectString(BillCountry) + "'," +
                   "BillPhone = '" + CorrectString(BillPhone) + "', PaymentMethod = '" + EscapeQuotes(PaymentMethod) + "', PaymentNumber = '" + CorrectString(PaymentNumber) + "'," +
                   string.Format("CardExpDate = '{0}', CardholderName = '{1}', OrderSubTotal = '{2}',",
                       CorrectString(CardExpDate), CorrectString(CardholderName), CorrectValue(OrderSubTotal)) +
                   string.Format("OrderTotal = '{0}', AmtPaid = '{1}', BalanceDue = '{2}',",
                       CorrectValue(OrderTotal), CorrectValue(AmtPaid), CorrectValue(BalanceDue)) +
                   string.Format("OrderTax = '{0}' where OrderID = {1}",
                       CorrectValue(OrderTax), OrderID);


            // Returns 0 when no order has that OrderID.
            int rowsAffected = -1;
            using (OleDbConnection conn = new OleDbConnection(conString))
            {
                using (OleDbCommand command = new OleDbCommand(sqlString, conn))
                {
                    conn.Open();
                    rowsAffected = command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            return rowsAffected;
        }

        public int DeleteLineItem(int orderNum)
        {
            String conString = GetConnectionString(GetDBPath("fpWine.mdb"));
            // Deletes every OrderDetails row for the order, not a single line; for an order with
            // three lines the result is 3, and it is 0 if the order had none.
            String sqlString = string.Format("delete from OrderDetails where OrderNum = {0}", orderNum);

            int rowsAffected = -1;
            using (OleDbConnection conn = new OleDbConnection(conString))
            {
                using (OleDbCommand command = new OleDbCommand(sqlString, conn))
                {
                    conn.Open();
                    rowsAffected = command.ExecuteNonQuery();
                    conn.Close();
                }
            }

            return rowsAffected;
        }

        public int AddLineItem(int OrderNum, int ProductID, string Description, decimal UnitPrice, decimal LineTotal, int Quantity, decimal Discount)
        {
            String conString = GetConnectionString(GetDBPath("fpWine.mdb"));
            // Inserts one line item for OrderNum. LineTotal is stored as passed and is not
            // computed here from UnitPrice, Quantity and Discount. The integer ProductID and
            // Quantity also pass through CorrectValue, so they are written as doubles in the text.
            String sqlStatement = "insert into OrderDetails (OrderNum,ProductID,Description,UnitPrice,LineTotal,Quantity,Discount) " +
                string.Format("Values ('{0}', '{1}', '{2}', '{3}',", OrderNum, CorrectValue(ProductID), CorrectString(Description), CorrectValue(UnitPrice)) +
                string.Format("'{0}', '{1}', '{2}')", CorrectValue(LineTotal), CorrectValue(Quantity), CorrectValue(Discount));

            int rowsAffected = -1;
            using (OleDbConnection conn = new OleDbConnection(conString))
            {
                using (OleDbCommand command = new OleDbCommand(sqlStatement, conn))
                {
                    conn.Open();
                    rowsAffected = command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            return rowsAffected;

        }

        /// <summary>
        /// Builds the WHERE clause for the Find methods from column-name keys and filter values. An
        /// empty dictionary yields an empty string, and a null one makes Any() throw
        /// ArgumentNullException.
        /// </summary>
        private string BuildQuery(Dictionary<String, String> parameters)
        {
            string query = string.Empty;
            if (parameters.Any())
            {

                query = "where ";
            }
            List<string> filters = new List<string>();
            // Each pair becomes one condition. Non-numeric keys become prefix matches: City=Bo
            // gives [City] like 'Bo%', and O'Brien is written as 'O''Brien%'.
            foreach (KeyValuePair<string, string> keyValue in parameters)
            {
                // This is a case-sensitive substring test, so any key containing ID or Num, such
                // as OrderID, OrderNum or PhoneNumber, is compared numerically. OrderID=42 gives
                // [OrderID] = 42, while a non-numeric value like abc gives [OrderID] = NULL, which
                // matches no rows because = NULL is never true in SQL.
                if (keyValue.Key.Contains("ID") || keyValue.Key.Contains("Num"))
                {
                    long number;
                    filters.Add(QuoteColumnName(keyValue.Key) + " = " + (long.TryParse(keyValue.Value, out number) ? number.ToString() : "NULL"));
                }
                else
                    filters.Add(QuoteColumnName(keyValue.Key) + " like '" + EscapeQuotes(keyValue.Value) + "%'");
            }
            // The clause starts with where only when there is at least one pair, and conditions
            // are joined with and in the dictionary's enumeration order, for example where [City]
            // like 'Bo%' and [OrderID] = 42.
            query += string.Join(" and ", filters);
            return query;
        }

        /// <summary>
        /// Wraps each dot-separated part of a column name in square brackets after removing one
        /// existing pair: Orders.OrderID becomes [Orders].[OrderID], and [City] stays [City]. An
        /// empty part, or a part that still contains a bracket, backtick or exclamation mark,
        /// throws ArgumentException, so null, empty, a trailing dot or Ci]ty never reach the SQL.
        /// </summary>
        private string QuoteColumnName(string name)
        {
            string[] parts = (name ?? string.Empty).Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each part is trimmed first, so " Orders . City " still gives [Orders].[City].
                string part = parts[i].Trim();
                if (part.Length > 1 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2);
                if (part.Length == 0 || part.IndexOfAny(new[] { '[', ']', '`', '!' }) >= 0)
                    throw new ArgumentException("Invalid column name: " + name);
                parts[i] = "[" + part + "]";
            }
            return string.Join(".", parts);
        }

        private string GetConnectionString(string dbPath)
        {
            // The Jet 4.0 OLE DB provider is available only to 32-bit processes, so the write
            // methods need the host to run as 32-bit.
            return string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}", dbPath);
        }

        /// <summary>
        /// Resolves the database file name by trying three folders in turn: one read from a
        /// registry value under HKEY_CLASSES_ROOT, then a fixed folder under Program Files, then
        /// the relative Data\ folder. The last fallback is returned without checking that the file
        /// exists, so a missing database only shows up when the connection opens.
        /// </summary>
        private string GetDBPath(string dbName)
        {
            // Check if SPREAD.NET COMMON is installed.
            // We use the database to render SPREAD.NET datasource samples.
            string commonPath = String.Empty;
            string spreadDB = string.Format("{0}", dbName);
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"FarPoint.Win.Spread\Common7");
            if (key != null)
                commonPath = (string)key.GetValue("v13.45.20203.0");

            if (!File.Exists(commonPath + spreadDB))
            {
                commonPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\GrapeCity\\Spread.NET 13\\Common\\";
            }

            if (!File.Exists(commonPath + spreadDB))
            {
                // This resolves against the current working directory, not the executable's
                // folder.
                commonPath = "Data\\";
            }
            commonPath = commonPath + spreadDB;

            return commonPath;
        }

        private string EscapeQuotes(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal, for example
            // O'Brien becomes O''Brien; null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Null and DBNull both become an empty string. Any other argument that is not a string
        /// makes the string cast throw InvalidCastException.
        /// </summary>
        public string CorrectString(Object str)
        {
            if ((str == null) || (str == DBNull.Value))
            {
                str = string.Empty;
            }
            return ((string)str).Replace("'", "''").Replace(" ", "");
        }

        public double CorrectValue(Object str)
        {
            double val = 0.0;
            if ((str == null) || (str == DBNull.Value))
            {
                val = 0.0;
            }
            else
            {
                val = Convert.ToDouble(str);
            }
            return val;
        }
    }
}
