/*
 * Builds the dashboard's data set from a series of JSON files and then rewrites its dates relative
 * to today's date. LoadDashBoardItems deserializes each file into a list on one DashBoardItems
 * object, using a shared converter for dd/MM/yyyy dates. It fills in years or invoice dates as the
 * lists arrive. Invoices get random days spread over the current and two previous years according
 * to their ID, while target, market-sale, region and target-master records get a year from their
 * Id and Month. Last, the market sales of company 3 are recomputed from those invoice dates, so
 * that step must run after every date is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spread.Common.DataStore.Models;
using Spread.Common.DataStore.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Spread.Common.DataStore
{
    public class DashBoardDataSource
    {
        #region Public Methods.

        public DashBoardItems LoadDashBoardItems()
        {
            DashBoardItems dashBoardItems = new DashBoardItems();


            // Creates the date converter for the model items
            string dateTimeFormat = "dd/MM/yyyy";
            // One converter instance is passed to every DeserializeObject call below, so every
            // file's date strings must use this day/month/year layout.
            IsoDateTimeConverter dateConvertor = new IsoDateTimeConverter { DateTimeFormat = dateTimeFormat };

            // Loads the model data along with the date time conversion format
            string jsonFileContent = FileUtilities.LoadJSON("Companies.json");
            dashBoardItems.Companies = JsonConvert.DeserializeObject<List<Company>>(jsonFileContent, dateConvertor);

            jsonFileContent = FileUtilities.LoadJSON("DashBoardCustomers.json");
            dashBoardItems.Customers = JsonConvert.DeserializeObject<List<Customer>>(jsonFileContent, dateConvertor);

            jsonFileContent = FileUtilities.LoadJSON("CustomerTarget.json");
            dashBoardItems.CustomerTargets = JsonConvert.DeserializeObject<List<CustomerTarget>>(jsonFileContent, dateConvertor);

            // Years are set through the IDateTime view of each list.
            AssignYearToData(dashBoardItems.CustomerTargets.ToList<IDateTime>());

            jsonFileContent = FileUtilities.LoadJSON("DashBoardInvoices.json");
            dashBoardItems.Invoices = JsonConvert.DeserializeObject<List<Invoice>>(jsonFileContent, dateConvertor);

            AssignDateToInvoice(dashBoardItems.Invoices);

            jsonFileContent = FileUtilities.LoadJSON("MarketSales.json");
            dashBoardItems.MarketSales = JsonConvert.DeserializeObject<List<MarketSale>>(jsonFileContent, dateConvertor);

            AssignYearToData(dashBoardItems.MarketSales.ToList<IDateTime>());

            jsonFileContent = FileUtilities.LoadJSON("Products.json");
            dashBoardItems.Products = JsonConvert.DeserializeObject<List<Product>>(jsonFileContent, dateConvertor);

            jsonFileContent = FileUtilities.LoadJSON("Regions.json");
            dashBoardItems.Regions = JsonConvert.DeserializeObject<List<Region>>(jsonFileContent, dateConvertor);

            AssignYearToData(dashBoardItems.Regions.ToList<IDateTime>());

            jsonFileContent = FileUtilities.LoadJSON("Sales.json");
            dashBoardItems.Sales = JsonConvert.DeserializeObject<List<Sale>>(jsonFileContent, dateConvertor);


            jsonFileContent = FileUtilities.LoadJSON("DashBoardTargetMaster.json");
            dashBoardItems.TargetMasters = JsonConvert.DeserializeObject<List<DashBoardTargetMaster>>(jsonFileContent, dateConvertor);

            AssignYearToData(dashBoardItems.TargetMasters.ToList<IDateTime>());
               
            // Runs last because it reads both the invoice CreatedOn values and the market-sale
            // years set above; moving it earlier would sum against dates not yet assigned.
            UpdateActualSaleForCompany(dashBoardItems);

            return dashBoardItems;
        }
        #endregion

        #region Private Methods.
        /// <summary>
        /// Spreads invoices over 24 months by ID. With 240 invoices, each block of 10 IDs shares a
        /// month, so ID 35 gives month ceiling(3.5) = 4. The first half goes to this year if its
        /// month has been reached, otherwise to two years ago; the second half goes to last year.
        /// </summary>
        private void AssignDateToInvoice(List<Invoice> invoiceList)            
        {

            // OrderBy makes a new list of the same Invoice objects, so the caller's list keeps its
            // order while the dates set below still reach it.
            invoiceList = invoiceList.OrderBy(c => c.ID).ToList();

            int month = 1;
            int year = DateTime.Now.Year;
            int currentMonth = DateTime.Now.Month;
            int totalInvoices = invoiceList.Count();
            Random r = new Random();

            foreach(Invoice item in invoiceList)
            {
                // IDs must be numeric strings, because double.Parse throws on anything else.
                double key = double.Parse(item.ID);
                month = (int)(Math.Ceiling((double)key / (totalInvoices / 24)));
                if ((month <= currentMonth) && key <= (totalInvoices / 2))
                {
                    // Random.Next(1, 28) returns 1 to 27, so the day is valid in every month.
                    item.CreatedOn = new DateTime(year, month, r.Next(1, 28));
                }
                else if (key <= (totalInvoices / 2))
                {
                    item.CreatedOn = new DateTime(year - 2, month, r.Next(1, 28));
                }
                else
                {
                    // For 240 invoices, IDs 121 to 240 give months 13 to 24, so subtracting 12
                    // maps them back to 1 to 12; ID 150 gives month 15, which becomes March of
                    // last year.
                    item.CreatedOn = new DateTime(year - 1, month - 12, r.Next(1, 28));
                }
            }
        }

        /// <summary>
        /// Assigns each record a year from its Id and its own Month. With 24 records the half mark
        /// is 12, so Id 5 with Month 5 gets this year from May onward but two years ago before May,
        /// while Id 13 or above gets last year.
        /// </summary>
        private void AssignYearToData(List<IDateTime> list)
        {
            list = list.OrderBy(c => c.Id).ToList();

            int year = DateTime.Now.Year;
            int currentMonth = DateTime.Now.Month;
            int totalCount = list.Count();
            
            foreach (IDateTime item in list)
            {
                if (currentMonth >= item.Month && item.Id <= (totalCount / 2))
                {
                    item.Year = year;
                }
                else if (item.Id <= (totalCount / 2))
                {
                    item.Year = year - 2;
                }
                else
                {
                    item.Year = year - 1;
                }
            }
        }

        /// <summary>
        /// Only records with CompId 3 are changed. Their TotalSale becomes the sum of TotalAmount
        /// over invoices in the same month and year, converted to double, or zero when no invoice
        /// matches.
        /// </summary>
        private void UpdateActualSaleForCompany(DashBoardItems dashBoardItems)
        {
            foreach(MarketSale marketSale in dashBoardItems.MarketSales)
            {
                if (marketSale.CompId == 3)
                {
                    marketSale.TotalSale = (double)dashBoardItems.Invoices.Where(i => i.CreatedOn.Month == marketSale.Month && i.CreatedOn.Year == marketSale.Year).Sum(i => i.TotalAmount);
                }
            }
        }
        #endregion

    }
}
