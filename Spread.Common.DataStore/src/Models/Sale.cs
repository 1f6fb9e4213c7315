/*
 * A sale line that links a product and an invoice with the number of units sold.
 */
using Newtonsoft.Json;
using System;

namespace Spread.Common.DataStore.Models
{
    public class Sale
    {
        public Int32 Id { get; set; }
        public Int32 ProdId { get; set; }
        public Int32 InvoiceId { get; set; }
        public Int32 TotalUnit { get; set; }
    }

}
