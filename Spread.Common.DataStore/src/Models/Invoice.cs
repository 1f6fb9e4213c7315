/*
 * Holds an invoice header: creation time, customer, vehicle, separate parts and service tax rates,
 * and decimal totals. TotalAmount is stored as given and is not computed here.
 */
using System;

namespace Spread.Common.DataStore.Models
{
    public class Invoice
    {
        public string ID { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CustomerID { get; set; }
        public string VehicleID { get; set; }

        public decimal TaxRateParts { get; set; }
        public decimal TaxRateServices { get; set; }
        public decimal TotalPartsAmount { get; set; }
        public decimal TotalServiceAmount { get; set; }
        public decimal TotalAmount { get; set; }
    }
}
