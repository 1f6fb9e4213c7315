// Stand-in for the spreadsheet control library (not to be had here): the combo box that edits a combo box cell,
// and the editor events that name it.
using System.Windows.Forms;

namespace FarPoint.Win
{
    public class FpCombo : ComboBox { }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        /// <summary>Raised when an item of a combo box cell's list is chosen; EditingControl is the FpCombo.</summary>
        public event EditorNotifyEventHandler ComboSelChange;

        public void CancelCellEditing() => CancelEdit();
    }
}
