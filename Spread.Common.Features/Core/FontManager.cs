/*
 * Shared Segoe UI fonts for the side bar: 10-point for root nodes and 12-point for child nodes.
 */
using System.Drawing;

namespace Spread.Common.Features.Core
{
    public static class FontManager
    {
        public static Font SideBarRootFont = new Font("Segoe UI", 10);
        public static Font SideBarChildFont = new Font("Segoe UI", 12);
    }
}
