/*
 * Main window that registers the Introduction sample with the base form under the
 * Spread.Slicers.Features namespace.
 */
using System.Windows.Forms;
using Spread.Common.Features.Sample;

namespace Spread.Slicers
{
    public partial class MainForm : BaseForm
    {
        public MainForm()
        {
            InitializeComponent();
            NameSpace = "Spread.Slicers.Features";
            Samples.Add(typeof(Features.Introduction));
        }
    }
}
