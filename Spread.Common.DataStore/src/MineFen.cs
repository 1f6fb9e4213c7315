/*
 * Holds the product version strings and an installation folder suffix that ends with the major
 * version.
 */
using Microsoft.Win32;

internal static class MineFen
{
    private const string MAIN_VERSION = "13";

    public const string SPREAD_INSTALLATION_FOLDER = "\\GrapeCity\\Spread.NET " + MAIN_VERSION;
    public const string ProductVersion = "13.45.20203.0";
    public const string ProductFileVersion = "13.45.20203.0";
}
