/*
 * Shows the order detail rows of one order in a single-sheet spreadsheet form. The constructor
 * builds the controls, fixes column and row sizes, then binds the sheet to rows queried for the
 * given order ID and puts that ID in the window title.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.CellType;
using Spread.Common.DataStore;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Message = System.Windows.Forms.Message;

namespace Spread.CellTypes.CustomForm
{
    public class OrderDetail : Form
    {
        private IContainer components;
        private FpSpread spread;
        private SheetView sheetView;

        #region Constructor for OrderDetail Form
        /// <summary>
        /// Order Detail Form
        /// </summary>
        public OrderDetail(int orderID)
        {
            InitializeComponent();
            // Turned off before DataSource is assigned so binding keeps the default width set next
            // instead of sizing columns to their data.
            sheetView.DataAutoSizeColumns = false;
            sheetView.Columns.Default.Width = 90;
            sheetView.Rows.Default.Height = 25;
            sheetView.DataSource = new DataService().AccessDataSource.GetNWINDDataComplete(String.Format("Select*From `Order Details` Where OrderID = {0}", orderID));
            this.Text = String.Format("OredrID {0}", orderID);
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.spread = new FarPoint.Win.Spread.FpSpread();
            this.sheetView = new FarPoint.Win.Spread.SheetView();
            ((System.ComponentModel.ISupportInitialize)(this.spread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).BeginInit();
            this.SuspendLayout();
            // 
            // spread
            // 
            this.spread.AccessibleDescription = "";
            this.spread.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.spread.HorizontalScrollBar.Buttons = new FarPoint.Win.Spread.FpScrollBarButtonCollection("BackwardLineButton,ThumbTrack,ForwardLineButton");
            this.spread.HorizontalScrollBar.Name = "";
            FarPoint.Win.Spread.FlatScrollBarRenderer flatScrollBarRenderer1 = new FarPoint.Win.Spread.FlatScrollBarRenderer();
            flatScrollBarRenderer1.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(121)))), ((int)(((byte)(121)))));
            flatScrollBarRenderer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            flatScrollBarRenderer1.BorderActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            flatScrollBarRenderer1.TrackBarBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.spread.HorizontalScrollBar.Renderer = flatScrollBarRenderer1;
            this.spread.Location = new System.Drawing.Point(0, 0);
            this.spread.Name = "spread";
            this.spread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sheetView});
            this.spread.Size = new System.Drawing.Size(284, 261);
            this.spread.TabIndex = 0;
            // 
            // 
            // 
            this.spread.VerticalScrollBar.Buttons = new FarPoint.Win.Spread.FpScrollBarButtonCollection("BackwardLineButton,ThumbTrack,ForwardLineButton");
            this.spread.VerticalScrollBar.Name = "";
            FarPoint.Win.Spread.FlatScrollBarRenderer flatScrollBarRenderer2 = new FarPoint.Win.Spread.FlatScrollBarRenderer();
            flatScrollBarRenderer2.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(121)))), ((int)(((byte)(121)))));
            flatScrollBarRenderer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            flatScrollBarRenderer2.BorderActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            flatScrollBarRenderer2.TrackBarBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.spread.VerticalScrollBar.Renderer = flatScrollBarRenderer2;
            // 
            // sheetView
            // 
            this.sheetView.Reset();
            this.sheetView.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sheetView.ColumnFooter.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this.sheetView.ColumnFooter.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this.sheetView.ColumnFooterSheetCornerStyle.BackColor = System.Drawing.Color.Empty;
            this.sheetView.ColumnFooterSheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
            this.sheetView.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this.sheetView.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this.sheetView.RowHeader.Columns.Default.Width = 35F;
            this.sheetView.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this.sheetView.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this.sheetView.SheetCornerStyle.BackColor = System.Drawing.Color.Empty;
            this.sheetView.SheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
            this.sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // OrderDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.spread);
            this.Name = "OrderDetail";
            this.Text = "OrderDetail";
            ((System.ComponentModel.ISupportInitialize)(this.spread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
