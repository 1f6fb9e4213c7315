/*
 * Lets the user copy a block of cells from a sheet filled with customer data into a second sheet
 * by dragging with the right mouse button. Releasing the mouse on the source stores the selected
 * range and its clip text in shared fields and shows the range's position and size. A later
 * right-button press starts the drag with that text. While the drag is over the destination, its
 * first selection follows the pointer at the source range's size, and the drop pastes the text
 * there, so a mouse release on the source must come before any drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread;
using Spread.Common.Features.Sample;

namespace Spread.Worksheet.Features
{
    public partial class DragDropDemo : BaseSampleControl
    {
        /// <summary>
        /// Clip text of the last source selection, set on mouse up; null when nothing was selected,
        /// which keeps a right press from starting a drag.
        /// </summary>
        private string s;
        /// <summary>
        /// Source range behind that text; its counts size the drop target, and it is deselected
        /// after a drop.
        /// </summary>
        private CellRange _range;
        private CellRange _currentSelection;

        public DragDropDemo()
        {
            InitializeComponent();
            InitializeControls();
            SetupSpreadSheet();
        }

        private void InitializeControls()
        {
            this.Name = "Drag and Drop";
            spreadDestination.Sheets[0].Rows.Default.Height = 25;
            spreadSource.Sheets[0].Rows.Default.Height = 25;

            // should set to true to allow drop
            spreadDestination.AllowDrop = true;
        }

        private void SetupSpreadSheet()
        {
            spreadSource.DataSource = new Common.DataStore.DataService().AccessDataSource.GetNWINDData("Customers");

            // make the two sheets have the same columns
            sheetViewDestination.Columns.Count = sheetViewSource.Columns.Count;
            // Copying each width lines pasted columns up with their source columns.
            for (int c = 0; c < sheetViewSource.Columns.Count; c++)
            {
                sheetViewDestination.Columns[c].Width = sheetViewSource.Columns[c].Width;
            }
        }

        private void SpreadDestination_DragOver(object sender, DragEventArgs e)
        {
            // convert the screen position to client coordinates
            Point p = this.spreadDestination.PointToClient(new Point(e.X, e.Y));

            // check if there is another selection and reset
            _currentSelection = this.spreadDestination.GetCellFromPixel(0, 0, p.X, p.Y);
            // A count of -1 means the pointer is over no cell, so the target stays as it was.
            // Example: with a source range at Row 2, Col 1 that is 3 rows by 2 columns, hovering
            // cell (5,0) selects rows 5 to 7 and columns 0 to 1.
            if (_currentSelection.ColumnCount != -1 && _currentSelection.RowCount != -1)
            {
                CellRange range = sheetViewDestination.GetSelection(0);
                if (range != null)
                    sheetViewDestination.RemoveSelection(range.Row, range.Column, range.RowCount, range.ColumnCount);

                // Display the new destination cells.
                sheetViewDestination.AddSelection
                (
                    _currentSelection.Row, _currentSelection.Column,
                    _range.RowCount, _range.ColumnCount
                );
            }
        }

        private void SpreadDestination_DragDrop(object sender, DragEventArgs e)
        {
            // The paste position comes from the selection that DragOver left behind, not from the
            // drop point itself.
            CellRange newSelection = sheetViewDestination.GetSelection(0);
            if (newSelection != null)
            {
                sheetViewDestination.SetClip
                (
                    newSelection.Row,
                    newSelection.Column,
                    newSelection.RowCount,
                    newSelection.ColumnCount,
                    s
                );

                // Clears the highlight of the dragged range on the source sheet.
                sheetViewSource.RemoveSelection
                (
                    _range.Row, _range.Column,
                    _range.RowCount, _range.ColumnCount
                );
            }
        }

        private void SpreadDestination_DragEnter(object sender, DragEventArgs e)
        {
            // Move is among the effects the source allows (Move and Copy), so the drop can be
            // accepted.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// DoDragDrop blocks until the drag ends, so the destination's drag events run before this
        /// call returns.
        /// </summary>
        private void SpreadSource_MouseDown(object sender, MouseEventArgs e)
        {
            // handle right button processing only at the source sheet
            if (e.Button == MouseButtons.Right && s != null)
                this.spreadSource.DoDragDrop(s, DragDropEffects.Move | DragDropEffects.Copy);
        }

        private void SpreadSource_MouseUp(object sender, MouseEventArgs e)
        {
            // From the selection Range decide what data in the sheet View will be dragged
            try
            {
                // just one selection
                _range = sheetViewSource.GetSelection(0);

                // With nothing selected, the text is cleared so the next right press starts no
                // drag.
                if (_range == null)
                {
                    s = null;
                    return;
                }

                s = sheetViewSource.GetClip(_range.Row, _range.Column, _range.RowCount, _range.ColumnCount);
            }
            catch (Exception ex)
            {
                // On failure, the message is shown and the text boxes keep their earlier values.
                MessageBox.Show(ex.Message);
                return;
            }

            // get information
            indexTextBox.Text = string.Format("Row[{0}],Col[{1}]", _range.Row, _range.Column);
            countTextBox.Text = string.Format("RowCount[{0}],ColumnCount[{1}]", _range.RowCount, _range.ColumnCount);
        }


        private void resetButton_Click(object sender, EventArgs e)
        {
            spreadDestination.Reset();
            // AllowDrop is set again after the reset so the destination keeps accepting drops.
            spreadDestination.AllowDrop = true;

            // keep the column widths the same
            for (int c = 0; c < sheetViewSource.Columns.Count; c++)
            {
                sheetViewDestination.Columns[c].Width = sheetViewSource.Columns[c].Width;
            }
        }

        public override Image GetImage(int width = 200, int height = 200)
        {
            // Drop is turned off before the image is captured and is not turned back on here.
            this.spreadDestination.AllowDrop = false;
            return base.GetImage(width, height);
        }
    }
}
