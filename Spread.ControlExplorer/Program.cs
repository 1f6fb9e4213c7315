/*
 * Starts the explorer's main form with its Config.xml.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Spread.ControlExplorer
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            // The path is built from the application's base directory, so the file is found
            // whatever the working directory is.
            Application.Run(new MainForm(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml")));
        }
    }
}
