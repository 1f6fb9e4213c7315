/*
 * Loads the Products table from an Access database file into the first sheet, writes each column
 * caption above it, and wraps that block in a styled sheet table with a visible header,
 * first-column emphasis and a total row. The constructor runs designer setup first, then sheet
 * formatting, then data loading, so the spread control and its sheet exist before either helper
 * uses them.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Data;
using System.Windows.Forms;
using Spread.Common.Features.Sample;
using Spread.Common.DataStore;

namespace Spread.Table.Features
{
    public class IntroTable : BaseSampleControl
    {
        private AccessDataSource _dataSource;

        private System.ComponentModel.IContainer components;
        private FpSpread fpSpread;
        private SheetView fpSpread_Sheet1;

        public IntroTable()
        {
            InitializeComponent();

            Name = "Introduction";

            // AddSampleTable reads through this Access source, so it must be assigned before that
            // call.
            _dataSource = new DataService().AccessDataSource;

            SetSheetProperties(fpSpread.ActiveSheet);
            AddSampleTable(fpSpread.ActiveSheet);
        }

        #region Helpers

        private void SetSheetProperties(SheetView sheet)
        {
            fpSpread.StatusBarVisible = true;
            sheet.DataAutoSizeColumns = true;
            // The height applies only to the rows the sheet has at this point, before any data is
            // bound.
            sheet.SetMultipleRowHeights(0, fpSpread.ActiveSheet.Rows.Count, 20);
        }

        private void AddSampleTable(SheetView sheet)
        {
            var dt = _dataSource.GetDataFromTable("Nwind.mdb", "Products").Tables[0];

            new SpreadDataBindingAdapter
            {
                Spread = fpSpread,
                SheetName = "Sheet1",
                DataSource = dt,
                MapperInfo = new MapperInfo(2, 1, 30, dt.Columns.Count)
            }.FillSpreadDataByDataSource();

            // Captions go on row 1 and the data area starts at row 2. After the loop, column
            // equals the column count plus one, which is the bound of the width loop below.
            var column = 1;
            foreach (System.Data.DataColumn dataColumn in dt.Columns)
            {
                sheet.Cells[1, column++].Text = dataColumn.Caption;
            }

            // The table starts at row 1, column 1, so its first row is the caption row written
            // just above.
            var table = sheet.AddTable("Table1", 1, 1, 31, dt.Columns.Count, "TableStyleMedium2");

            for (var i = 1; i < column; i++)
            {
                // Each column is sized after the data and captions are written, so the preferred
                // width takes both into account.
                sheet.Columns[i].Width = sheet.Columns[i].GetPreferredWidth();
            }

            table.HeaderRowVisible = true;
            table.FirstColumn = true;
            table.LastColumn = false;
            table.TotalRowVisible = true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the spread with one sheet docked to fill pnlMain. Of the two ReferenceStyle
        /// assignments, the later one wins and leaves the sheet in A1 style.
        /// </summary>
        private void InitializeComponent()
        {
            this.fpSpread = new FpSpread();
            this.fpSpread_Sheet1 = new SheetView();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.fpSpread);
            // 
            // fpSpread
            // 
            this.fpSpread.Dock = DockStyle.Fill;
            this.fpSpread.Location = new System.Drawing.Point(0, 0);
            this.fpSpread.Name = "fpSpread";
            this.fpSpread.Sheets.AddRange(new SheetView[] { this.fpSpread_Sheet1 });
            this.fpSpread.Size = new System.Drawing.Size(477, 487);
            this.fpSpread.TabIndex = 0;
            // 
            // fpSpread_Sheet1
            // 
            this.fpSpread_Sheet1.Reset();
            this.fpSpread_Sheet1.SheetName = "Sheet1";
            this.fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // IntroTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TableIntro";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread_Sheet1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
