/*
 * Sets the features namespace and registers four sample control types with the inherited sample
 * list, in the order shown.
 */
using System.Windows.Forms;

namespace Spread.CellTypes
{
    public partial class MainForm : Common.Features.Sample.BaseForm
    {
        public MainForm()
        {
            InitializeComponent();

            NameSpace = "Spread.CellTypes.Features";

            Samples.Add(typeof(Features.Introduction));
            Samples.Add(typeof(Features.AutoCompleteDemo));
			Samples.Add(typeof(Features.GCInputManDemo));
            Samples.Add(typeof(Features.CustomHeaderCells));
        }
    }
}
