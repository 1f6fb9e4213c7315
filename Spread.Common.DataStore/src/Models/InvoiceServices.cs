/*
 * Records a service line on an invoice with a description and two integer amounts; each property
 * maps to an XML element of the same name, and InvoiceID is a string, matching Invoice.ID.
 */
using System.Xml.Serialization;


namespace Spread.Common.DataStore.Models
{
    public class InvoiceServices
    {
        [XmlElement("ID")]
        public int ID { get; set; }

        [XmlElement("InvoiceID")]
        public string InvoiceID { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlElement("FixedAmount")]
        public int FixedAmount { get; set; }

        [XmlElement("ServiceAmount")]
        public int ServiceAmount { get; set; }

    }
}
