using System.Drawing;
using System.Windows.Forms;

namespace Spread.Common.Features.Sample
{
    /// <summary>
    /// The screen every sample derives from: the sheet goes in pnlMain, the sample's own controls
    /// in pnlControls, the two sides of a SplitContainer.
    /// </summary>
    public class BaseSampleControl : UserControl
    {
        protected Panel pnlMain;
        protected Panel pnlControls;
        private readonly SplitContainer splitContainer;

        public BaseSampleControl()
        {
            splitContainer = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel2 };
            pnlMain = new Panel { Dock = DockStyle.Fill, Name = "pnlMain" };
            pnlControls = new Panel { Dock = DockStyle.Fill, Name = "pnlControls" };
            splitContainer.Panel1.Controls.Add(pnlMain);
            splitContainer.Panel2.Controls.Add(pnlControls);
            Controls.Add(splitContainer);
            // The samples' designers place their controls in a side panel about 200 wide, so it
            // has that width before they run; it keeps it when the sample is resized.
            Size = new Size(800, 600);
            splitContainer.SplitterDistance = Width - 200 - splitContainer.SplitterWidth;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // A sample without controls of its own gives the whole width to its sheet.
            splitContainer.Panel2Collapsed = pnlControls.Controls.Count == 0;
            base.OnLoad(e);
        }

        /// <summary>A picture of the sample as it is drawn now, scaled to the given size.</summary>
        public virtual Image GetImage(int width = 200, int height = 200)
        {
            using (var full = new Bitmap(System.Math.Max(1, Width), System.Math.Max(1, Height)))
            {
                DrawToBitmap(full, new Rectangle(Point.Empty, full.Size));
                return new Bitmap(full, width, height);
            }
        }
    }
}
