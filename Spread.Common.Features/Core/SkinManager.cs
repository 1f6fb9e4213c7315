/*
 * Holds the application's shared colors as static fields, so every reader sees the same assignable
 * values; the instance constructor sets nothing.
 */
using System.Drawing;

namespace Spread.Common.Features.Core
{
    public class SkinManager
    {
        public SkinManager()
        {

        }
        public  static Color PrimaryAccentColor = Color.FromArgb(98, 0, 237);
        public static Color TitleBarForeColor = Color.White;
        /// <summary>
        /// Alpha 25 out of 255 makes this pale yellow mostly transparent over whatever is drawn
        /// behind it.
        /// </summary>
        public static Color DescriptionBackColor = Color.FromArgb(25, 243, 255, 193);
        public static Color SideBarBackColor = Color.White;
        public static Color TileViewColor = Color.White;
        public static Color ExplorerBackColor = Color.FromArgb(238, 247, 246);
        public static Color SideBarRootNodeColor = Color.Gray;
        public static Color SideBarChildNodeColor = Color.Black;
    }
}
