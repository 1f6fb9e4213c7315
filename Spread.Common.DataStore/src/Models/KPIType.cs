/*
 * A byte-backed KPI category, either Asset (0) or Liability (1).
 */
namespace Spread.Common.DataStore.Models
{
    public enum KPIType : byte
    {
        Asset, Liability
    }
}
