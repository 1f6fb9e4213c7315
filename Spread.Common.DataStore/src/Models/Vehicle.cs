/*
 * A vehicle record mapped for XmlSerializer, with each property written as a child element of the
 * same name. Mileage is read as a Double and CreatedOn as a DateTime.
 */
using System;
using System.Xml.Serialization;

namespace Spread.Common.DataStore.Models
{
    public class Vehicle
    {
        /// <summary>
        /// The element names are set explicitly, so renaming a property alone leaves the XML format
        /// unchanged.
        /// </summary>
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("Year")]
        public Int32 Year { get; set; }

        [XmlElement("Make")]
        public string Make { get; set; }

        [XmlElement("Model")]
        public string Model { get; set; }

        [XmlElement("Color")]
        public string Color { get; set; }

        [XmlElement("Mileage")]
        public Double Mileage { get; set; }

        [XmlElement("CreatedOn")]
        public DateTime CreatedOn { get; set; }
    }
}
