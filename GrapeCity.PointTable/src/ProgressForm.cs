using System.Windows.Forms;

namespace GrapeCity.PointTable
{
    /// <summary>A borderless, see-through form with a running progress bar, shown while a season loads.</summary>
    public class ProgressForm : Form
    {
        public ProgressBar _progressBar;

        public ProgressForm()
        {
            _progressBar = new ProgressBar { Style = ProgressBarStyle.Marquee };
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Controls.Add(_progressBar);
        }

        /// <summary>Disposing the form ends its ShowDialog (under Mono it takes a Close).</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Modal) Close();
            base.Dispose(disposing);
        }
    }
}
