/*
 * Sets up the main window as a sample host named Spread.CellDataTypes and registers the
 * Introduction sample control.
 */
using System.Windows.Forms;
using Spread.Common.Features.Sample;

namespace Spread.CellDataTypes
{
    public partial class MainForm : BaseForm
    {
        public MainForm()
        {
            InitializeComponent();
      
            this.NameSpace = "Spread.CellDataTypes";
            this.Samples.Add(typeof(Introduction));
        }
    }
}
