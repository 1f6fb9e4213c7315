/*
 * Shows the first ten rows of the Suppliers table from DataService in a Spread grid, turns the
 * caption row and those rows into a table, and places a slicer with a built-in style on it. A
 * Slicer menu lets the user insert a slicer for the table under the active cell, and remove,
 * restyle or open the settings of the slicers whose shapes are selected on the active sheet. Menu
 * state follows the sheet: the ShapeChanged listener enables Remove, Style and Settings and checks
 * the current style when a slicer is selected, and the cell enter and leave handlers turn Insert
 * on and off depending on whether the cell lies in a table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Spread.Common.DataStore;
using Spread.Common.Features.Sample;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Data;
using GrapeCity.Spreadsheet;
using GrapeCity.Spreadsheet.Slicers;
using GrapeCity.Spreadsheet.Drawing;

namespace Spread.Slicers.Features
{
	public partial class Introduction : BaseSampleControl
    {
        public Introduction()
        {
            InitializeComponent();
            // InitStylesMenuItems must run before the Dark5 style item is checked further down,
            // because that line indexes into the drop-down items this call creates.
            InitStylesMenuItems();

            DataService data = new DataService();
            // The first table of the returned data set is trimmed in place before it is bound, so
            // the grid only ever sees the trimmed rows.
            DataTable dtSource=data.AccessDataSource.GetNWINDData("Suppliers").Tables[0];
            if(dtSource.Rows.Count>10)
            {
                // Rows are removed from the end until ten remain, so the first ten are kept; a
                // source with ten or fewer rows is left unchanged.
                while (dtSource.Rows.Count > 10)
                {
                    dtSource.Rows.RemoveAt(dtSource.Rows.Count-1);
                }
                // Marks the remaining rows as unchanged before the table is handed to the adapter.
                dtSource.AcceptChanges();
            }
            SpreadDataBindingAdapter adapter = new SpreadDataBindingAdapter()
            {
                Spread = this.fpSpread1,
                SheetName = "Sheet1",
                DataSource = dtSource,
                MapperInfo = new MapperInfo(1,0,30,dtSource.Columns.Count), 
            };
            // Copies the data into Sheet1 as laid out by the MapperInfo; row 0 is then filled with
            // the column captions by the loop below.
            adapter.FillSpreadDataByDataSource();

            //Setting header text
            int colindex = 0;
            foreach (DataColumn column in dtSource.Columns)
            {
                // Each column's caption goes into row 0, which becomes the table's header row, and
                // the column is then set to its preferred width for the text it now holds.
                fpSpread1.Sheets[0].Cells[0, colindex].Text = column.Caption;
                float width = this.fpSpread1.Sheets[0].Columns[colindex].GetPreferredWidth();
                this.fpSpread1.Sheets[0].Columns[colindex].Width = width;
                colindex++;
            }

            //Set rich clipboard
            this.fpSpread1.Features.RichClipboard = true;

            //Enable the shape engine
            this.fpSpread1.Features.EnhancedShapeEngine = true;

            //Add a new table
            this.fpSpread1.Features.EnhancedShapeEngine = true;
            // Workbook view of the same grid, used for the table, slicer and event APIs.
            GrapeCity.Spreadsheet.IWorkbook workbook = this.fpSpread1.AsWorkbook();
            GrapeCity.Spreadsheet.IWorksheet worksheet = workbook.Worksheets[0];
            // A1:L11 is the caption row plus the ten kept rows across twelve columns, so this
            // range depends on the trim to ten rows above.
            GrapeCity.Spreadsheet.ITable table = worksheet.Range("A1:L11").CreateTable();
            //Add a new slicer
            GrapeCity.Spreadsheet.Slicers.ISlicerCache slicerCache = workbook.SlicerCaches.Add(table, 8, "Country", true);
            GrapeCity.Spreadsheet.Slicers.ISlicer slicer = slicerCache.Slicers.Add(worksheet, "Country", "Country", 100, 220, 250, 200);
            // Columns 6, 10 and 11 are only hidden in the grid; the table range created above
            // still includes them.
            this.fpSpread1.ActiveSheet.Columns[6].Visible = false;
            this.fpSpread1.ActiveSheet.Columns[10, 11].Visible = false;
            // Dark5 is applied here and the following line checks the menu item at index Dark5
            // minus Light1; that assumes the enum values run in the order the items were added, so
            // the difference is 12, the position of the Dark5 item.
            slicer.Style = workbook.TableStyles[BuiltInSlicerStyles.SlicerStyleDark5];
            //Set the current style menu item to checked
            ((ToolStripMenuItem)(styleToolStripMenuItem.DropDownItems[BuiltInSlicerStyles.SlicerStyleDark5 - BuiltInSlicerStyles.SlicerStyleLight1])).Checked = true;
            // The slicer is selected before the ShapeChanged listener is attached, so this
            // selection doesn't run the handler; the menu items keep their initial state and the
            // style check is set by hand above.
            worksheet.Activate();
            //Select the slicer
            worksheet.Slicers[0].Shape.Select(true);

            //Add a listener to listen to shape changed event
            workbook.WorkbookSet.UIManager.ShapeChanged += UIManager_ShapeChanged;
        }

        //Enable or disable the slicer menu items
        private void EnableSlicerMenuItems(bool enable)
        {
            // Insert is not touched here; its state follows the active cell through the EnterCell
            // and LeaveCell handlers.
            removeToolStripMenuItem.Enabled = enable;
            styleToolStripMenuItem.Enabled = enable;
            settingsToolStripMenuItem.Enabled = enable;
        }

        //Set style in the style menu as selected
        private void SetSlicerStyleSelected(GrapeCity.Spreadsheet.Drawing.IShape shape)
        {
            // Only slicers on the active sheet are searched, so a shape from another sheet matches
            // none and leaves every style item unchecked.
            GrapeCity.Spreadsheet.IWorksheet effectiveworksheet = this.fpSpread1.AsWorkbook().ActiveSheet;
            //reset all the style menu item
            foreach (ToolStripItem item in styleToolStripMenuItem.DropDownItems)
            {
                (item as ToolStripMenuItem).Checked = false;
            }
            //Check the menu item matching the style of the slicer owning the shape
            for (int i = 0; i < effectiveworksheet.Slicers.Count; i++)
            {
                GrapeCity.Spreadsheet.Slicers.ISlicer slicer = effectiveworksheet.Slicers[i];
                // The == test on interface references compares identity, so a slicer is matched
                // only when its Shape is the same object the event passed in.
                if (slicer.Shape == shape)
                {
                    // Custom styles have no menu item, so only a built-in style gets a check.
                    if (slicer.Style.BuiltIn)
                    {
                        // Drops the first 11 characters of the style name, so a name such as
                        // SlicerStyleDark5 leaves Dark5, the short form used for the menu texts.
                        string styleName = slicer.Style.Name.Substring
                            (11, slicer.Style.Name.Length - 11);
                        // Looks the item up by its Name key; when nothing matches, item is null
                        // and all style items stay unchecked.
                        ToolStripMenuItem item = styleToolStripMenuItem.DropDownItems[styleName] as
                            ToolStripMenuItem;
                        if (item != null)
                        {
                            item.Checked = true;
                        }
                    }
                }
            }
        }

        //Called when a ShapeChanged occurs
        void UIManager_ShapeChanged(object sender, ShapeEventArgs e)
        {
            // Only selection changes are handled; every other change type is ignored.
            if (e.Type == ShapeChangeType.Select)
            {
                GrapeCity.Spreadsheet.Drawing.IShape shape = e.Shape;
                //Enter into selection mode when click a slicer
                if (shape != null && shape.Type == GrapeCity.Spreadsheet.Drawing.ShapeType.Slicer && shape.Selected)
                {
                    // This path enables the items without refreshing the style check marks.
                    EnableSlicerMenuItems(true);
                }
                else
                {
                    //Exit when click other place
                    foreach (GrapeCity.Spreadsheet.Drawing.IShape selshape in e.Shapes)
                    {
                        // Shapes are walked in order: an unselected slicer disables the items, but
                        // the first selected slicer re-enables them, checks its style and ends the
                        // handler. Example: an unselected slicer followed by a selected one ends
                        // enabled with the second one's style checked; a list holding no slicers
                        // changes nothing.
                        if (selshape.Type == GrapeCity.Spreadsheet.Drawing.ShapeType.Slicer)
                        {
                            if (selshape.Selected)
                            {
                                EnableSlicerMenuItems(true);
                                SetSlicerStyleSelected(selshape);
                                return;
                            }
                            else
                            {
                                EnableSlicerMenuItems(false);
                            }

                        }
                    }
                }
            }
        }

        //Generate BuiltIn Styles
        void InitStylesMenuItems()
        {
            //Generate the menu item of style
            styleToolStripMenuItem.DropDownItems.Add("Light1", Resource1.Light1, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleLight1;
            // Each item shows the short style name, shares one click handler and carries its
            // BuiltInSlicerStyles value in Tag; the order of these calls fixes the item indexes
            // the constructor relies on.
            styleToolStripMenuItem.DropDownItems.Add("Light2", Resource1.Light2, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleLight2;
            styleToolStripMenuItem.DropDownItems.Add("Light3", Resource1.Light3, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleLight3;
            styleToolStripMenuItem.DropDownItems.Add("Light4", Resource1.Light4, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleLight4;
            styleToolStripMenuItem.DropDownItems.Add("Light5", Resource1.Light5, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleLight5;
            styleToolStripMenuItem.DropDownItems.Add("Light6", Resource1.Light6, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleLight6;
            styleToolStripMenuItem.DropDownItems.Add("Other1", Resource1.Other1, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleOther1;
            styleToolStripMenuItem.DropDownItems.Add("Other2", Resource1.Other2, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleOther2;
            styleToolStripMenuItem.DropDownItems.Add("Dark1", Resource1.Dark1, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleDark1;
            styleToolStripMenuItem.DropDownItems.Add("Dark2", Resource1.Dark2, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleDark2;
            styleToolStripMenuItem.DropDownItems.Add("Dark3", Resource1.Dark3, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleDark3;
            styleToolStripMenuItem.DropDownItems.Add("Dark4", Resource1.Dark4, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleDark4;
            styleToolStripMenuItem.DropDownItems.Add("Dark5", Resource1.Dark5, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleDark5;
            styleToolStripMenuItem.DropDownItems.Add("Dark6", Resource1.Dark6, SlicerBuiltInStyle_Click).Tag = GrapeCity.Spreadsheet.BuiltInSlicerStyles.SlicerStyleDark6;
        }
        //Change the current slicer style according to the selection of style menu item
        void SlicerBuiltInStyle_Click(object sender, System.EventArgs e)
        {
            GrapeCity.Spreadsheet.IWorkbook workbook = fpSpread1.AsWorkbook();
            // Tag is unboxed back to BuiltInSlicerStyles, so every item wired to this handler must
            // carry that enum type in Tag or the cast throws.
            object stylenumber = ((ToolStripItem)sender).Tag;
            GrapeCity.Spreadsheet.ITableStyle style = workbook.TableStyles[(GrapeCity.Spreadsheet.BuiltInSlicerStyles)stylenumber];
            GrapeCity.Spreadsheet.Slicers.ISlicers slicers = workbook.ActiveSheet.Slicers;
            int slicercount = slicers.Count;
            // The chosen style goes to every selected slicer on the active sheet; with none
            // selected nothing changes.
            for (int i = 0; i < slicercount; i++)
            {
                if (slicers[i].Shape.Selected)
                {
	                slicers[i].Style = style;
                }
            }
        }
        //Open the setting form
        void SettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            GrapeCity.Spreadsheet.IWorkbook workbook = fpSpread1.AsWorkbook();
            GrapeCity.Spreadsheet.IWorksheet worksheet = workbook.Worksheets[0];
            List<GrapeCity.Spreadsheet.Slicers.ISlicer> slicers = new List<GrapeCity.Spreadsheet.Slicers.ISlicer>();
            GrapeCity.Spreadsheet.Slicers.ISlicers worksheetslicers = workbook.ActiveSheet.Slicers;
            var slicercount = worksheetslicers.Count;
            for (int i = 0; i < slicercount; i++)
            {
                // Gathers the selected slicers of the active sheet; the array handed to the dialog
                // is empty when none is selected.
                if (worksheetslicers[i].Shape.Selected)
                {
                    slicers.Add(worksheetslicers[i]);
                }
            }
            //Open the setting form
            SlicerSettingsForm slicerSettingsForm = new SlicerSettingsForm(slicers.ToArray(), workbook);
            // Modal, so the handler returns only after the settings form closes.
            slicerSettingsForm.ShowDialog();
        }

        //Called when leaving the cell in the spreadsheet
        private void FpSpread1_LeaveCell(object sender, LeaveCellEventArgs e)
        {
            GrapeCity.Spreadsheet.IWorksheet worksheet = fpSpread1.AsWorkbook().ActiveSheet;
            for (int i = 0; i < worksheet.Tables.Count; i++)
            {
                GrapeCity.Spreadsheet.ITable table = worksheet.Tables[i];
                // Bounds are inclusive on both ends: a table whose Range runs from Row 0 to Row2
                // 10 contains row 10 but not row 11.
                if (table.Range.Row <= e.Row && e.Row <= table.Range.Row2 && table.Range.Column <= e.Column && e.Column <= table.Range.Column2)
                {
                    // Leaving a cell inside any table disables Insert; when EnterCell follows for
                    // a cell that is also in a table it turns it back on, and leaving a cell
                    // outside every table leaves the item as it was.
                    addToolStripMenuItem.Enabled = false;
                }
            }
        }

        //Called when entering the cell in the spreadsheet
        private void FpSpread1_EnterCell(object sender, EnterCellEventArgs e)
        {
            GrapeCity.Spreadsheet.IWorksheet worksheet = fpSpread1.AsWorkbook().ActiveSheet;
            for (int i = 0; i < worksheet.Tables.Count; i++)
            {
                GrapeCity.Spreadsheet.ITable table = worksheet.Tables[i];
                // Stops at the first table containing the entered cell; entering a cell outside
                // every table doesn't disable the item.
                if (table.Range.Row <= e.Row && e.Row <= table.Range.Row2 && table.Range.Column <= e.Column && e.Column <= table.Range.Column2)
                {
                    addToolStripMenuItem.Enabled = true;
                    break;
                }
            }
        }

        //Called when Insert... menu item clicked
        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The active cell decides which table the new slicer is created for.
            int row = fpSpread1.ActiveSheet.ActiveRowIndex;
            int col = fpSpread1.ActiveSheet.ActiveColumnIndex;
            GrapeCity.Spreadsheet.IWorksheet worksheet = fpSpread1.AsWorkbook().ActiveSheet;
            GrapeCity.Spreadsheet.ITable table = null;
            for (int i = 0; i < worksheet.Tables.Count; i++)
            {
                table = worksheet.Tables[i];
                if (table.Range.Row <= row && row <= table.Range.Row2 && table.Range.Column <= col && col <= table.Range.Column2)
                {
                    break;
                }
            }
            // Returns without a dialog when the active sheet has no tables.
            if (table == null)
                return;
            //Open the SlicerInsertForm
            SlicerInsertForm form = new SlicerInsertForm(table, new Point(25, 25));
            // Shown modally with this control as its owner.
            form.ShowDialog(this);
        }

        //Called when Remove menu item clicked
        private void RemoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GrapeCity.Spreadsheet.IWorkbook workbook = fpSpread1.AsWorkbook();
            GrapeCity.Spreadsheet.IWorksheet worksheet = workbook.Worksheets[0];
            List<GrapeCity.Spreadsheet.Slicers.ISlicer> slicers = new List<GrapeCity.Spreadsheet.Slicers.ISlicer>();
            GrapeCity.Spreadsheet.Slicers.ISlicers worksheetslicers = workbook.ActiveSheet.Slicers;
            var slicercount = worksheetslicers.Count;
            // Selected slicers are gathered first and deleted afterwards, so the deletions don't
            // run while the index loop walks the live collection.
            for (int i = 0; i < slicercount; i++)
            {
                if (worksheetslicers[i].Shape.Selected)
                {
                    slicers.Add(worksheetslicers[i]);
                }
            }
            foreach (GrapeCity.Spreadsheet.Slicers.ISlicer slicer in slicers)
            {
                slicer.Delete();
            }
        }
    }
}
