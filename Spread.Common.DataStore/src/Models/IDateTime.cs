/*
 * A contract for records with an Id and an optional month and year.
 */
namespace Spread.Common.DataStore.Models
{
    public interface IDateTime
    {
        int Id { get; set; }
        int? Month { get; set; }
        int? Year { get; set; }
    }
}
