/*
 * Identifies a company by integer ID and name.
 */
namespace Spread.Common.DataStore.Models
{
    public class Company
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
