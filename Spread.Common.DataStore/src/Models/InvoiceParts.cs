/*
 * Links a part to an invoice with a quantity; each XmlElement name matches its property name, so
 * the XML uses those same element names.
 */
using System.Xml.Serialization;

namespace Spread.Common.DataStore.Models
{
    public class InvoiceParts
    {
        [XmlElement("ID")]
        public int ID { get; set; }

        [XmlElement("InvoiceID")]
        public string InvoiceID { get; set; }

        [XmlElement("PartsID")]
        public string PartsID { get; set; }

        [XmlElement("Quantity")]
        public int Quantity { get; set; }
    }
}
