/*
 * Entry point: enables visual styles, makes GDI text rendering the default, then runs MainForm on
 * an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Spread.Slicers
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
