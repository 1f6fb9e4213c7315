/*
 * Describes a part by string ID, name and unit price, each mapped to an XML element of the same
 * name.
 */
using System.Xml.Serialization;

namespace Spread.Common.DataStore.Models
{
    public class Parts
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("UnitPrice")]
        public double UnitPrice { get; set; }
    }
}
