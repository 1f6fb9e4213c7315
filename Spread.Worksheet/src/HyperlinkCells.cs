/*
 * Builds a two-sheet spreadsheet demo of hyperlinks. The constructor lays out the controls and
 * turns on spreadsheet features. It then fills a "Formulas" sheet with HYPERLINK formulas, and a
 * "Basic Usage" sheet with hyperlink objects placed on cells, a shape and a picture. The two fill
 * methods must run in that order, because the formula method registers the named styles that the
 * basic-usage method looks up. The links on each sheet point at cells on the other sheet, and a
 * menu item opens the hyperlink dialog for the active sheet.
 */
using System;
using System.ComponentModel;
using System.Resources;
using Spread.Common.Features.Sample;
using System.Windows.Forms;
using Spread.Common.DataStore;
using FarPoint.Win.Spread;
using GrapeCity.Spreadsheet;
using GrapeCity.Spreadsheet.Drawing;
using GrapeCity.Spreadsheet.Win;
using Spread.Common;

namespace Spread.Worksheet.Features
{
    public class HyperlinkCells : BaseSampleControl
    {
        #region Constructor

        public HyperlinkCells()
        {
            InitializeComponent();

            fpSpread.AllowCellOverflow = true;
            fpSpread.Features.AutoCreateHyperlink = true;
            fpSpread.Features.EnhancedShapeEngine = true;
            fpSpread.Features.ExcelCompatibleKeyboardShortcuts = true;
            // Turns off protection on the first sheet so the user can edit its cells and links.
            fpSpread.Sheets[0].Protect = false;

            // Order matters: InitializeFormulas creates the "title" and "exampleTitle" styles that
            // InitializeBasicUsage reads through the style indexer, so swapping these calls would
            // leave those lookups without their styles.
            InitializeFormulas();
            InitializeBasicUsage();

            //Control
            splitContainer1.SplitterDistance = 21;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the "Edit Hyperlink" menu item wired in InitializeComponent; ShowDialog blocks
        /// until the user closes the dialog, which is built for whichever sheet is active at the
        /// moment of the click.
        /// </summary>
        void InsertHyperlinkToolStripMenuItemClick(object sender, EventArgs e)
        {
            FarPoint.Win.Spread.HyperlinkForm form = new FarPoint.Win.Spread.HyperlinkForm(fpSpread.AsWorkbook().ActiveSheet);
            form.ShowDialog();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Renames the first worksheet and adds one example per kind of link. Each example is a
        /// header cell plus a link cell, turned into a two-row table whose first row is taken as
        /// the header (YesNoGuess.Yes).
        /// </summary>
        private void InitializeBasicUsage()
        {
            var sheet = fpSpread.AsWorkbook().Worksheets[0];
            var styles = sheet.Workbook.Styles;

            sheet.Name = "Basic Usage";
            // The range runs from (0, 0) to the last row and column, so the font covers the whole
            // sheet, not just the cells used.
            sheet.Cells[0, 0, sheet.RowCount - 1, sheet.ColumnCount - 1].Font.Name = "Calibri";
            sheet.Cells[0, 0, sheet.RowCount - 1, sheet.ColumnCount - 1].Font.Size = 11;
            sheet.Cells["B2"].Text = "Hyperlinks basic usage";
            sheet.Cells["B2"].Style = styles["title"];

            sheet.Cells["B4"].Text = "Cell Reference Link";
            sheet.Cells["B4"].Style = styles["exampleTitle"];
            // The address is empty and the sub-address is a cell, which makes an in-workbook jump;
            // the last argument is the text shown. Formulas!C6 holds a HYPERLINK back to 'Basic
            // Usage'!B5, so the two cells link to each other.
            sheet.Hyperlinks.Add("B5", "", "Formulas!C6", "click here to go to Formulas!C6\r\nClick and hold to select this cell.", "goto Formulas!C6");
            sheet.Tables.Add("B4:B5", YesNoGuess.Yes);

            sheet.Cells["D4"].Text = "Name Reference Link";
            sheet.Cells["D4"].Style = styles["exampleTitle"];
            // The name is defined before the D5 link that targets it, and its absolute reference
            // keeps it fixed on Formulas C6.
            sheet.Workbook.Names.Add("FormulaExample1", "Formulas!$C$6");

            sheet.Hyperlinks.Add("D5", "", "FormulaExample1", "click here to go to FormulaExample1\r\nClick and hold to select this cell.", "goto FormulaExample1");
            sheet.Tables.Add("D4:D5", YesNoGuess.Yes);

            sheet.Cells["F4"].Text = "Table Reference Link";
            sheet.Cells["F4"].Style = styles["exampleTitle"];
            sheet.Hyperlinks.Add("F5", "", "Table1", "click here to go to Table1", "goto Table1");
            sheet.Tables.Add("F4:F5", YesNoGuess.Yes);

            sheet.Cells["B7"].Text = "Email Link";
            sheet.Cells["B7"].Style = styles["exampleTitle"];
            sheet.Hyperlinks.Add("B8", "mailto:help@vendor.example?subject=help", "", "click here to mail for support\r\nClick and hold to select this cell.", "Product support");
            sheet.Tables.Add("B7:B8", YesNoGuess.Yes);

            sheet.Cells["B10"].Text = "Web Link";
            sheet.Cells["B10"].Style = styles["exampleTitle"];
            sheet.Hyperlinks.Add("B11", "http://www.vendor.example/", "", "click here to go to vendor website\r\nClick and hold to select this cell.", "Vendor website");
            sheet.Tables.Add("B10:B11", YesNoGuess.Yes);

            sheet.Cells["B13"].Text = "Shape Link";
            sheet.Cells["B13"].Style = styles["exampleTitle"];

            // Indexes are zero-based: (13, 1) anchors the shape at B14, and a height of twice row
            // index 13 spans B14:B15, the range merged just below. The width is read from column B
            // before the later AutoFit.
            var shape = sheet.Shapes.AddShapeToCell(AutoShapeType.HomePlate, 13, 1, sheet.Columns[1].ColumnWidth, sheet.Rows[13].RowHeight * 2);
            // Unlike the cell links, the shape and picture overloads take no display-text
            // argument.
            sheet.Hyperlinks.Add(shape, "", "Formulas!C10", "click here to go to Formulas!C10\r\nRight-click to select this shape.");
            sheet.Cells["B14:B15"].Merge(false, true);

            sheet.Cells["D13"].Text = "Image Link";
            sheet.Cells["D13"].Style = styles["exampleTitle"];

            // The indexes (13, 3) place the 60 by 45 picture at D14, beside the shape example.
            var picture = sheet.Shapes.AddPictureToCell("Resources/Spread_Eagle_small.png", false, true, 13, 3, 60, 45);
            sheet.Hyperlinks.Add(picture, "", "Formulas!C14", "click here to go to Formulas!C14\r\nRight-click to select this iamge.");

            // Runs after all text has been placed, so the fitted widths account for every header
            // and link text.
            sheet.Columns["A:F"].AutoFit();

            sheet.Cells["B17"].Text = "Press Ctrl+K to open the Edit Hyperlink dialog to edit the link in the active cell or selected shape.";
            // Styles.Add registers a new "note" style here, whereas the lines above only look up
            // existing styles.
            sheet.Cells["B17"].Style = sheet.Workbook.Styles.Add("note", "Note");
        }

        /// <summary>
        /// Adds the "Formulas" sheet and the shared styles, then lays out five examples. Each one
        /// has "Formula" and "Result" labels in column B, with a FORMULATEXT cell in column C
        /// placed above the HYPERLINK cell whose formula it displays.
        /// </summary>
        private void InitializeFormulas()
        {
            var sheet = fpSpread.AsWorkbook().Worksheets.Add("Formulas");
            var styles = sheet.Workbook.Styles;

            // add formula styles ("title","exampleTitle","formulaLabel","formulaExample","resultLabel")
            var title = styles.Add("title");
            // As in Excel styles, the Include flags decide which groups of settings the style
            // applies to a cell.
            title.IncludeFont = true;
            title.Font.Size = 14.0;
            title.Font.Bold = true;

            var exampleTitle = styles.Add("exampleTitle");
            exampleTitle.Font.Bold = true;
            exampleTitle.IncludeFont = true;

            var formulaLabel = styles.Add("formulaLabel");
            formulaLabel.Interior.Color = Color.FromArgb(255, 242, 204);
            formulaLabel.IncludePatterns = true;

            var resultLabel = styles.Add("resultLabel");
            resultLabel.Interior.Color = Color.FromArgb(226, 240, 217);
            resultLabel.IncludePatterns = true;

            var formulaExample = styles.Add("formulaExample");
            formulaExample.Font.Color = Color.FromArgb(192, 0, 0);
            formulaExample.IncludePatterns = true;

            sheet.Cells[0, 0, sheet.RowCount - 1, sheet.ColumnCount - 1].Font.Name = "Calibri";
            sheet.Cells[0, 0, sheet.RowCount - 1, sheet.ColumnCount - 1].Font.Size = 11;
            sheet.Cells["B2"].Text = "HYPERLINK function usage";
            sheet.Cells["B2"].Style = styles["title"];

            // cell reference link
            sheet.Cells["B4"].Text = "Cell Reference Link";
            sheet.Cells["B4"].Style = styles["exampleTitle"];
            sheet.Cells["B5"].Text = "Formula";
            sheet.Cells["B5"].Style = formulaLabel;
            // FORMULATEXT returns the formula of the result cell below, so each example shows its
            // own formula text above the working link.
            sheet.Cells["C5"].Formula = "FORMULATEXT(C6)";
            sheet.Cells["C5"].Style = styles["formulaExample"];
            sheet.Cells["B6"].Text = "Result";
            sheet.Cells["B6"].Style = resultLabel;
            // The leading "#" makes the target a location inside the workbook, and the sheet name
            // is quoted because it contains a space.
            sheet.Cells["C6"].Formula = "HYPERLINK(\"#'Basic Usage'!B5\",\"goto Basic Usage!B5\")";

            // name link
            sheet.Cells["B8"].Text = "Name Reference Link";
            sheet.Cells["B8"].Style = styles["exampleTitle"];
            sheet.Cells["B9"].Text = "Formula";
            sheet.Cells["B9"].Style = formulaLabel;
            sheet.Cells["C9"].Formula = "FORMULATEXT(C10)";
            sheet.Cells["C9"].Style = formulaExample;
            sheet.Cells["B10"].Text = "Result";
            sheet.Cells["B10"].Style = resultLabel;
            // FormulaExample1 is created by InitializeBasicUsage, which runs only after this
            // method returns.
            sheet.Cells["C10"].Formula = "HYPERLINK(\"#FormulaExample1\",\"goto FormulaExample1\")";

            // table link
            sheet.Cells["B12"].Text = "Table Reference Link";
            sheet.Cells["B12"].Style = styles["exampleTitle"];
            sheet.Cells["B13"].Text = "Formula";
            sheet.Cells["B13"].Style = formulaLabel;
            sheet.Cells["C13"].Formula = "FORMULATEXT(C14)";
            sheet.Cells["C13"].Style = formulaExample;
            sheet.Cells["B14"].Text = "Result";
            sheet.Cells["B14"].Style = resultLabel;
            sheet.Cells["C14"].Formula = "HYPERLINK(\"#Table3\",\"goto Table3\")";

            // email link
            sheet.Cells["B16"].Text = "Email Link";
            sheet.Cells["B16"].Style = styles["exampleTitle"];
            sheet.Cells["B17"].Text = "Formula";
            sheet.Cells["B17"].Style = formulaLabel;
            sheet.Cells["C17"].Formula = "FORMULATEXT(C18)";
            sheet.Cells["C17"].Style = formulaExample;
            sheet.Cells["B18"].Text = "Result";
            sheet.Cells["B18"].Style = resultLabel;
            sheet.Cells["C18"].Formula = "HYPERLINK(\"mailto:help@vendor.example?subject=help\",\"Product support\")";

            // web link
            sheet.Cells["B20"].Text = "Web Link";
            sheet.Cells["B20"].Style = styles["exampleTitle"];
            sheet.Cells["B21"].Text = "Formula";
            sheet.Cells["B21"].Style = formulaLabel;
            sheet.Cells["C21"].Formula = "FORMULATEXT(C22)";
            sheet.Cells["C21"].Style = formulaExample;
            sheet.Cells["B22"].Text = "Result";
            sheet.Cells["B22"].Style = resultLabel;
            sheet.Cells["C22"].Formula = "HYPERLINK(\"http://www.vendor.example/\",\"Vendor website\")";

            // Only column A is fitted here. Long text in B and C can still spill into empty
            // neighbours because the constructor enables cell overflow.
            sheet.Columns["A:A"].AutoFit();
        }
        #endregion

        #region InitializeComponent

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem insertHyperlinkToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private FarPoint.Win.Spread.NameBox nameBox;
        /// <summary>
        /// The one spreadsheet control that every method here works through, using AsWorkbook for
        /// the worksheet API.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread fpSpread;
        private System.Windows.Forms.Panel panel;
        private FarPoint.Win.Spread.FormulaTextBox formulaTextBox;
        private FarPoint.Win.Spread.SheetView fpSpread_Sheet1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose, not from a finalizer, then lets
            // the base class release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a menu strip on top and a horizontal split below it. The split's upper panel
        /// holds the name box and a read-only formula bar side by side, and its lower panel holds
        /// the spreadsheet. Attach binds the name box and formula bar to fpSpread. The two
        /// SetChildIndex calls leave splitContainer1 at the front, so the fill-docked split is laid
        /// out last and takes the space left below the menu. SuspendLayout/ResumeLayout and
        /// BeginInit/EndInit bracket the setup so that layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HyperlinkCells));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.insertHyperlinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.nameBox = new FarPoint.Win.Spread.NameBox();
            this.fpSpread = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None, resources.GetObject("splitContainer2.Panel1.Controls"));
            this.fpSpread_Sheet1 = this.fpSpread.GetSheet(0);
            this.panel = new System.Windows.Forms.Panel();
            this.formulaTextBox = new FarPoint.Win.Spread.FormulaTextBox();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertHyperlinkToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(635, 24);
            this.menuStrip.TabIndex = 5;
            this.menuStrip.Text = "menuStrip";
            //
            // insertHyperlinkToolStripMenuItem
            //
            this.insertHyperlinkToolStripMenuItem.Name = "insertHyperlinkToolStripMenuItem";
            this.insertHyperlinkToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.insertHyperlinkToolStripMenuItem.Text = "&Edit Hyperlink";
            this.insertHyperlinkToolStripMenuItem.Click += new System.EventHandler(this.InsertHyperlinkToolStripMenuItemClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1MinSize = 21;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.fpSpread);
            this.splitContainer1.Panel2MinSize = 20;
            this.splitContainer1.Size = new System.Drawing.Size(635, 463);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.nameBox);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel);
            this.splitContainer2.Size = new System.Drawing.Size(635, 25);
            this.splitContainer2.SplitterDistance = 265;
            this.splitContainer2.TabIndex = 2;
            // 
            // nameBox
            //
            this.nameBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameBox.Location = new System.Drawing.Point(0, 0);
            this.nameBox.MaxLength = 255;
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(265, 21);
            this.nameBox.TabIndex = 1;
            this.nameBox.Attach(this.fpSpread);
            // 
            // fpSpread
            //
            this.fpSpread.AccessibleDescription = "fpSpread, Sheet1, Row 0, Column 0";
            this.fpSpread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread.Location = new System.Drawing.Point(0, 0);
            this.fpSpread.Name = "fpSpread";
            this.fpSpread.Font = new System.Drawing.Font("Calibri", 11f);
            this.fpSpread.Size = new System.Drawing.Size(635, 434);
            this.fpSpread.TabIndex = 0;
            // 
            // panel
            //
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.formulaTextBox);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(366, 25);
            this.panel.TabIndex = 0;
            // 
            // formulaTextBox
            //
            this.formulaTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.formulaTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formulaTextBox.Location = new System.Drawing.Point(0, 0);
            this.formulaTextBox.Name = "formulaTextBox";
            this.formulaTextBox.ReadOnly = true;
            this.formulaTextBox.Size = new System.Drawing.Size(364, 23);
            this.formulaTextBox.TabIndex = 3;
            this.formulaTextBox.Attach(this.fpSpread);
            // 
            // HyperlinkCells
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip);
            this.Name = "HyperlinkCells";
            this.Controls.SetChildIndex(this.menuStrip, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
