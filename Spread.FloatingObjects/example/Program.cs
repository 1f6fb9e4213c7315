/*
 * Opens a window with one spreadsheet and places a button, check box, combo box, radio button and
 * text box as controls over its first sheet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace Spread.FloatingObjects.Example
{
    /// <summary>Puts one of each floating control of 023 on a sheet.</summary>
    static class Program
    {
        /// <summary>
        /// The Windows Forms UI thread needs a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var spread = new FpSpread { Dock = DockStyle.Fill };
            spread.Sheets.Add(new SheetView("Floating controls"));
            spread.Sheets[0].Cells[0, 0].Value = "Floating controls drawn over the cells:";
            // Kept in a variable so that SelectedIndex can be set before it is added.
            var combo = new SpreadComboBox { Bounds = new Rectangle(250, 80, 110, 21) };
            combo.SelectedIndex = 1;
            // Bounds are in pixels within the spreadsheet control, so each control floats over the
            // cells at that spot.
            spread.Controls.Add(new SpreadButton { Text = "Button", Bounds = new Rectangle(60, 80, 80, 24), BackColor = SystemColors.Control });
            spread.Controls.Add(new SpreadCheckBox { Text = "False", Bounds = new Rectangle(160, 84, 16, 16) });
            spread.Controls.Add(combo);
            spread.Controls.Add(new SpreadRadioButton { Text = "Radio", Checked = true, Bounds = new Rectangle(60, 140, 80, 20) });
            spread.Controls.Add(new SpreadTextBox { Text = "Text box", Bounds = new Rectangle(160, 140, 120, 20), BackColor = Color.LightYellow });
            var form = new Form { Text = "023 Floating Objects", Size = new Size(640, 400) };
            form.Controls.Add(spread);
            // Blocks until the form closes.
            Application.Run(form);
        }
    }
}
