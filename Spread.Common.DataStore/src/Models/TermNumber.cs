/*
 * A byte-backed term within a school year, numbered from 1 rather than 0.
 */
namespace Spread.Common.DataStore.Models
{
    public enum TermNumber : byte
    {
        First = 1,
        Second = 2
    }
}
