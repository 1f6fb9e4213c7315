/*
 * Names vehicle body styles as enum constants, numbered from zero in declaration order.
 */
namespace Spread.CellDataTypes
{
    public enum VehicleType
    {
        /// <summary>
        /// Sedan is zero, so an unset VehicleType reads as Sedan.
        /// </summary>
        Sedan,
        Coupe,
        SportsCar,
        StationWagon,
        Hatchback,
        Convertible,
        SportUtilityVehicle,
        Minivan,
        PickupTruck,
        Compact,
        Subcompact
    }
}
