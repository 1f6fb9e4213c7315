/*
 * Builds a sample budget sheet with frozen leading rows and columns and frozen trailing rows and
 * columns, and lets the user change those counts at run time. The constructor runs designer setup,
 * then sheet setup, then control limits. That order matters because the limits are read from the
 * row and column counts the sheet setup writes. The Set button copies the four up-down values onto
 * the sheet.
 */
using FarPoint.Win.Spread;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Spread.Worksheet.Features
{
    public partial class FrozenRowColDemo : Common.Features.Sample.BaseSampleControl
    {
        public FrozenRowColDemo()
        {
            InitializeComponent();
            SetupSpreadSheet();
            InitializeControls();
        }
        private void SetupSpreadSheet()
        {
            Random rnd = new Random();
            int total = 0;
            Name = "Frozen Rows and Columns";
            sheetView.Columns.Count = 10;
            sheetView.Rows.Count = 30;
            // Inserting a column at index 0 moves the designer's headers one column right. AMOUNT
            // ends up in column 2, where the amounts are written, and the column count becomes 11.
            sheetView.Columns.Add(0, 1);
            sheetView.Columns[0].Width = 150;
            sheetView.Cells[2, 0].Value = "Date";
            sheetView.Cells[2, 0].ForeColor = System.Drawing.Color.Green;
            sheetView.AlternatingRows[1].BackColor = Color.WhiteSmoke;
            //Adds green line for freeze rows of day
            for (int i = 0; i < sheetView.Columns.Count; i++)
            {
                // Row 2 is the header row and row 29 is the total row, so the lines mark the edges
                // of the frozen top and trailing rows.
                sheetView.Cells[2, i].Border = new FarPoint.Win.LineBorder(Color.DarkOliveGreen, 3, false, true, false, false);
                sheetView.Cells[29, i].Border = new FarPoint.Win.LineBorder(Color.DarkOliveGreen, 3, false, true, false, false);
            }
            //sets up the data
            for (int i = 3; i < 29; i++)
            {
                // Next(25, 500) gives 25 to 499. Rows 3 to 28 are 26 rows, so the total is the sum
                // of 26 such numbers.
                int number = rnd.Next(25, 500);
                sheetView.Cells[i, 2].Value = number.ToString("C");
                total += number;
                // Next(-30, 0) gives -30 to -1, so each date falls in the past 30 days and is
                // never today.
                sheetView.Cells[i, 0].Value = DateTime.Today.AddDays(rnd.Next(-30, 0)).ToString("MMM dd , yyyy");
                sheetView.Cells[i, 0].Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12F, System.Drawing.FontStyle.Regular);
            }
            sheetView.Cells[29, 1].Value = "Total";
            sheetView.Cells[29, 2].Value = total.ToString("C");

            sheetView.Cells[0, 0].Value = "Household";
            sheetView.Cells[1, 0].Value = "BUDGET";
            sheetView.Cells[0, 0].ForeColor = System.Drawing.Color.Green;
            sheetView.Cells[1, 0].ForeColor = System.Drawing.Color.Navy;
            //allign and setup fonts for cells both BUDGET and Household together
            sheetView.Cells[1, 0].Font = sheetView.Cells[0, 0].Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 16F, System.Drawing.FontStyle.Bold);
            sheetView.Cells[1, 0].HorizontalAlignment = sheetView.Cells[0, 0].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheetView.Cells[1, 0].VerticalAlignment = sheetView.Cells[0, 0].VerticalAlignment = CellVerticalAlignment.Center;
            // Freezes the title and header rows (0 to 2), the total row at the bottom and the date
            // column. The up-downs are then set to match, and the trailing column count is left at
            // 0.
            sheetView.FrozenRowCount = 3;
            sheetView.FrozenTrailingRowCount = 1;
            sheetView.FrozenColumnCount = 1;
            freezeRowUpDown.Value = 3;
            freezeColumnUpDown.Value = 1;
            trailingRowUpDown.Value = 1;

            //set scrolling properties
            spread.ScrollBarTrackPolicy = ScrollBarTrackPolicy.Both;
        }
        private void InitializeControls()
        {
            //Sets valu on the comtrolls and limits
            freezeRowUpDown.Minimum = freezeColumnUpDown.Minimum = trailingRowUpDown.Minimum = trailingColumnUpDown.Minimum = 0;
            // With 30 rows and 11 columns, the up-downs allow 0 to 30 rows and 0 to 11 columns.
            freezeRowUpDown.Maximum = trailingRowUpDown.Maximum = sheetView.Rows.Count;
            freezeColumnUpDown.Maximum = trailingColumnUpDown.Maximum = sheetView.Columns.Count;
        }
        private void SetButton_Click(object sender, EventArgs e)
        {
            //checks if the input is a number first then sets the freeze count
            try
            {
                // The block runs if any one box has text. If int.Parse throws, the catch shows the
                // message, and counts already assigned stay in effect.
                if (freezeRowUpDown.Text != "" || trailingRowUpDown.Text != "" || freezeColumnUpDown.Text != "" || trailingColumnUpDown.Text != "")
                {
                    sheetView.FrozenRowCount = int.Parse(freezeRowUpDown.Text);
                    sheetView.FrozenTrailingRowCount = int.Parse(trailingRowUpDown.Text);
                    sheetView.FrozenColumnCount = int.Parse(freezeColumnUpDown.Text);
                    sheetView.FrozenTrailingColumnCount = int.Parse(trailingColumnUpDown.Text);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
    }
}
