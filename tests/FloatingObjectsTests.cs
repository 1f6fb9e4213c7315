/*
 * Checks the grid's floating controls. A text box added to the grid's controls is painted into a
 * bitmap of the whole grid and is left hidden, while the check box and combo box keep their Text
 * in step with Checked and SelectedIndex.
 */
using System.Drawing;
using FarPoint.Win.Spread;
using Spread.FloatingObjects;
using Xunit;

namespace Spread.Tests
{
    public class FloatingObjectsTests
    {
        [Fact]
        public void AFloatingControlIsDrawnOnTheSheetThroughItsOwnPaint()
        {
            var spread = new FpSpread { Size = new Size(400, 300) };
            spread.Sheets.Add(new SheetView());
            var box = new SpreadTextBox { Text = "floating", Bounds = new Rectangle(100, 60, 80, 20), BackColor = Color.Red };
            spread.Controls.Add(box);
            using (var picture = new Bitmap(400, 300))
            {
                spread.DrawToBitmap(picture, new Rectangle(0, 0, 400, 300));
                // The box spans x 100 to 180 and y 60 to 80, so pixel (170, 75) lies inside it and
                // (190, 75) lies just to its right.
                Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(170, 75).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), picture.GetPixel(190, 75).ToArgb());
            }
            Assert.False(box.Visible);
        }

        [Fact]
        public void CheckBoxAndComboBoxTextFollowTheirState()
        {
            var check = new SpreadCheckBox { Text = "start" };
            check.Checked = true;
            Assert.Equal("True", check.Text);
            check.Checked = false;
            Assert.Equal("False", check.Text);
            var combo = new SpreadComboBox();
            combo.SelectedIndex = 2;
            Assert.Equal("Three", combo.Text);
            combo.SelectedIndex = -1;
            Assert.Equal("", combo.Text);
        }
    }
}
