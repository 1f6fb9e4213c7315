/*
 * Holds a customer's contact and address details, linked to a region by RegionID; Zipcode is an
 * int, so leading zeros are not kept.
 */
namespace Spread.Common.DataStore.Models
{
    public class Customer
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public int RegionID { get; set; }

        public string StreetAddress { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public int Zipcode { get; set; }

        public string Phone { get; set; }
    }
}
