/*
 * Builds invoice sheets in a spreadsheet control for a form where a customer is picked from a
 * combo box and some of that customer's invoices are checked in a list. GenerateInvoice is the
 * entry point, called at startup, on OK and on a customer change; it shows a message sheet or,
 * through AddInvoiceSheets, builds one sheet per checked invoice in list order. AddInvoiceSheet
 * lays out the header, customer, vehicle, services, parts and totals blocks, each Fill method
 * returning the next row for the block below, then links the totals with A1 formulas and named
 * cells. Totals and the created date are written onto the invoice and saved through the data
 * service. The _invoice field is shared: AddInvoiceSheet and the active-sheet handler set it, and
 * FillServiceInfo reads and writes it.
 */
namespace GrapeCity.InvoiceSample
{
    using Spread.Common.DataStore;
    using Spread.Common.DataStore.Models;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ComplexBorder = FarPoint.Win.ComplexBorder;
    using ComplexBorderSide = FarPoint.Win.ComplexBorderSide;


    public partial class InvoiceControl : Spread.Common.Features.Sample.BaseSampleControl
    {
        /// <summary>
        /// The one data service created in InitInvoiceControl; every lookup and the save in
        /// UpdateDataSource go through its JsonDataSource.
        /// </summary>
        private DataService _dataService;

        /// <summary>
        /// The invoice whose sheet is being built. FillServiceInfo takes the services tax rate from
        /// it and stores the services total on it, so AddInvoiceSheet must set it first;
        /// FpSpread_ActiveSheetChanged later replaces it with the invoice named by the active tab.
        /// </summary>
        private Invoice _invoice;
        private Font _headingFontBold;
        private Font _headingFontRegular;
        /// <summary>
        /// A bottom-only theme border shared by section header rows and section end rows on every
        /// sheet.
        /// </summary>
        private ComplexBorder _bottomBorder;
        private Color _themeColor;
        private Color _borderColor;

        /// <summary>
        /// These cell types are built once and shared by every invoice sheet, so changing a
        /// property on one changes how that kind of value shows on all sheets.
        /// </summary>
        private FarPoint.Win.Spread.CellType.NumberCellType _numCell;
        private FarPoint.Win.Spread.CellType.NumberCellType _decimalCell;
        /// <summary>
        /// The currency cell hides its symbol, so every amount has a separate "$" text cell in the
        /// column to its left.
        /// </summary>
        private FarPoint.Win.Spread.CellType.CurrencyCellType _currencyCell;
        /// <summary>
        /// Holds both tax rates on a sheet, the services rate and the parts rate, shown with three
        /// decimals.
        /// </summary>
        private FarPoint.Win.Spread.CellType.PercentCellType _percentCell;
        private FarPoint.Win.Spread.CellType.DateTimeCellType _dateTimeCell;

        public InvoiceControl()
        {
            // InitializeComponent must run first, because InitInvoiceControl sets up the combo
            // box, list box, button and spreadsheet control it creates.
            this.InitializeComponent();
            this.InitInvoiceControl();
        }

        private void InitInvoiceControl()
        {
            // Layout stays suspended through the first invoice build and resumes at the end of
            // this method.
            this.SuspendLayout();

            this._decimalCell = new FarPoint.Win.Spread.CellType.NumberCellType
            {
                DecimalPlaces = 2
            };

            this._numCell = new FarPoint.Win.Spread.CellType.NumberCellType
            {
                DecimalPlaces = 0
            };

            this._currencyCell = new FarPoint.Win.Spread.CellType.CurrencyCellType
            {
                DecimalPlaces = 2,
                CurrencySymbol = "$",
                ShowCurrencySymbol = false,
                ShowSeparator = true
            };


            this._percentCell = new FarPoint.Win.Spread.CellType.PercentCellType
            {
                DecimalPlaces = 3,
                FixedPoint = true,
                LeadingZero = FarPoint.Win.Spread.CellType.LeadingZero.No,
            };

            this._dateTimeCell = new FarPoint.Win.Spread.CellType.DateTimeCellType()
            {
                DateSeparator = "/",
            };

            this._dataService = new DataService();

            // Add combobox for Customer Selection
            List<Customer> customers = this._dataService.JsonDataSource.GetAllCustomers();
            // DropDownList allows no typed text, so the selection is always one of the bound
            // customers.
            this._comboCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            this._comboCustomer.DataSource = customers;
            this._comboCustomer.DisplayMember = "ID";
            // With both members bound to ID, SelectedValue is the customer's ID, which the int
            // casts read; the text shown is set by ComboCustomer_Format.
            this._comboCustomer.ValueMember = "ID";

            // The handler is attached after DataSource is set, so the initial binding does not
            // rebuild sheets through ComboCustomer_SelectedIndexChanged; this method builds them
            // itself below.
            this._comboCustomer.SelectedIndexChanged += this.ComboCustomer_SelectedIndexChanged;

            this._comboCustomer.Format += this.ComboCustomer_Format;

            // Add invoice list to _invoiceListBox
            int customerID = (int)this._comboCustomer.SelectedValue;
            List<Invoice> invoices = this._dataService.JsonDataSource.GetInvoiceByCustomerID(customerID);
            this._invoiceListBox.DataSource = invoices;
            this._invoiceListBox.DisplayMember = "ID";
            this._invoiceListBox.ValueMember = "ID";
            // With CheckOnClick a single click toggles an item; the checked items decide which
            // invoices GenerateInvoice builds.
            this._invoiceListBox.CheckOnClick = true;
            // The first invoice is checked at startup so that GenerateInvoice has a sheet to
            // build. A first customer with no invoices gets the message sheet instead.
            if (invoices.Count > 0)
            {
                this._invoiceListBox.SetItemChecked(0, true);
            }

            //// Set standard fonts and colors to use in the sheet.
            this._headingFontBold = new Font("Segoe UI", 8, FontStyle.Bold);
            this._headingFontRegular = new Font("Segoe UI", 8, FontStyle.Regular);
            this._themeColor = Color.FromArgb(100, 162, 173);
            this._borderColor = Color.FromArgb(230, 230, 230);

            // Only the fourth side, the bottom, is set, two units wide in the theme color.
            this._bottomBorder = new ComplexBorder(
                        null,
                        null,
                        null,
                        new ComplexBorderSide(this._themeColor, 2));

            // Generate and output invoice.
            this._btnOK.Click += this.BtnOK_Click;
            // Checking an invoice enables OK again after an OK with nothing checked disabled it.
            this._invoiceListBox.ItemCheck += this.InvoiceListBox_ItemCheck;
            // This event is triggered each time the FPSpread Active Sheet is changed.
            this._fpSpread.ActiveSheetChanged += this.FpSpread_ActiveSheetChanged;

            // Creating the control's handle first gives InvokeRequired and Invoke a handle to
            // marshal to.
            this._fpSpread.CreateControl();
            this.GenerateInvoice();

            this.ResumeLayout();
        }

        private void GenerateInvoice()
        {
            // Checked items come back in list order, and that order becomes the order of the sheet
            // tabs.
            CheckedListBox.CheckedItemCollection checkedInvoices = this._invoiceListBox.CheckedItems;

            if (checkedInvoices.Count == 0)
            {
                this.ShowInvoiceSelectionMsgSheet();
            }
            else
            {
                // The cast holds because the list box is bound to a List<Invoice>, so each checked
                // item is an Invoice.
                List<Invoice> invoices = checkedInvoices.Cast<Invoice>().ToList();
                this.AddInvoiceSheetWithProgress(invoices);
            }
        }

        // Show message to select invoice to generate.
        private void ShowInvoiceSelectionMsgSheet()
        {
            // This repeats the caller's check, so the else branch is not reached; checking an
            // invoice enables OK again (InvoiceListBox_ItemCheck).
            if (this._invoiceListBox.CheckedItems.Count == 0)
            {
                // Clearing all sheets and adding one blank sheet drops any invoice sheets built
                // before.
                this._fpSpread.Sheets.Clear();
                this._fpSpread.Sheets.Add(new FarPoint.Win.Spread.SheetView());

                this._fpSpread.Sheets[0].Cells[5, 1].Text = "Select an invoice and click Ok button to generate.";
                this._fpSpread.Sheets[0].Cells[5, 1].Font = new Font("Arial", 15, FontStyle.Bold);
                this._fpSpread.Sheets[0].Cells[5, 1].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
                this._fpSpread.Sheets[0].Cells[5, 1].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
                // The message cell spans a block of 5 rows by 10 columns from row 5, column 1, and
                // the alignments above center it in that block.
                this._fpSpread.Sheets[0].AddSpanCell(5, 1, 5, 10);
                // OK stays disabled until InvoiceListBox_ItemCheck sees an item being checked.
                this._btnOK.Enabled = false; // Disable OK button
            }
            else
            {
                this._btnOK.Enabled = true; // Enable OK button
            }
        }

        private void AddInvoiceSheetWithProgress(List<Invoice> invoices)
        {
            // The sheets are built on the caller's thread, the control's, so no run touches the
            // control's sheets from a pool thread and a second run starts after the first ends.
            this.AddInvoiceSheets(invoices);
        }

        private void AddInvoiceSheets(List<Invoice> invoices)
        {
            int count = invoices.Count;
            int i = 0;

            if (invoices != null && count > 0)
            {
                // this ensures that there is atleast one sheet
                // so that fpSpread does not throw an exception.
                if (this._fpSpread.InvokeRequired)
                {
                    // Cutting the count to 1 leaves one sheet in slot 0, the slot the first
                    // invoice's sheet replaces.
                    this._fpSpread.Invoke(new MethodInvoker(() => { this._fpSpread.Sheets.Count = 1; }));
                }
                else
                {
                    this._fpSpread.Sheets.Count = 1;
                }

                // The sheet count grows one step ahead of the index: for three invoices it goes 1,
                // build slot 0, 2, build slot 1, 3, build slot 2, so each Sheets[index] assignment
                // in AddInvoiceSheet hits an existing slot and no empty sheet is left after the
                // last.
                foreach (var invoice in invoices)
                {
                    // i is the invoice's position in the checked list and the slot its built sheet
                    // replaces.
                    this.AddInvoiceSheet(invoice, i);
                    if (i < count - 1)
                    {
                        if (this._fpSpread.InvokeRequired)
                        {
                            this._fpSpread.Invoke(new MethodInvoker(() => { this._fpSpread.Sheets.Count++; }));
                        }
                        else
                        {
                            this._fpSpread.Sheets.Count++;
                        }
                    }

                    i++;
                }
            }
        }

        //////////////////////////////////////////////////////////////////////
        // Create and populate invoice sheet
        /////////////////////////////////////////////////////////////////////
        private void AddInvoiceSheet(Invoice invoice, int index)
        {

            // The layout is written into this detached sheet, which is placed in the control only
            // near the end of the method.
            FarPoint.Win.Spread.SheetView invoiceSheet = new FarPoint.Win.Spread.SheetView();
            // A null ID gives an empty sheet name.
            invoiceSheet.SheetName = invoice.ID ?? string.Empty;

            // if sheet with same name already exist do not add again
            foreach (FarPoint.Win.Spread.SheetView item in this._fpSpread.Sheets)
            {
                // The name is checked against every sheet now in the control; on a match nothing
                // is built, placed or saved for this invoice.
                if (item.SheetName == invoiceSheet.SheetName)
                {
                    return;
                }
            }

            // Row 0 stays empty as a top margin; the invoice itself starts at row 1.
            invoiceSheet.Rows[0].Height = 25;

            // Build the layout of the invoice
            int r = 1; // Row
            // r and c are 0-based indices; the A1 formulas and custom names below add 1 to a row
            // index, and column indices 5, 6, 7 and 8 are F, G, H and I.
            int c = 0; // Column

            // FillServiceInfo reads the tax rate from this field and writes the services total
            // back to it, so it is the invoice that is saved at the end.
            this._invoice = invoice;

            // Ten columns, indices 0 to 9; columns 0 and 9 are narrow edge columns that later
            // carry the side lines of the frame.
            invoiceSheet.ColumnCount = 10;
            invoiceSheet.ColumnHeaderVisible = false;
            invoiceSheet.RowHeaderVisible = false;
            if (this._fpSpread.InvokeRequired)
            {
                // The font is set on the control, not on this sheet, so it applies to every sheet;
                // Invoke is used only when the call is off the control's thread.
                this._fpSpread.Invoke(new MethodInvoker(() => { this._fpSpread.Font = this._headingFontRegular; }));
            }
            else
            {
                this._fpSpread.Font = this._headingFontRegular;
            }
            
            // With both grid lines off, only the borders set below draw lines on the sheet.
            invoiceSheet.VerticalGridLine = new FarPoint.Win.Spread.GridLine(FarPoint.Win.Spread.GridLineType.None);
            invoiceSheet.HorizontalGridLine = new FarPoint.Win.Spread.GridLine(FarPoint.Win.Spread.GridLineType.None);

            // Color the Invoice header and row
            invoiceSheet.Cells[r, c, r, c + 9].ForeColor = Color.White;
            invoiceSheet.Cells[r, c, r, c + 9].BackColor = Color.FromArgb(53, 55, 56);
            invoiceSheet.Cells[r, c, r, c + 9].BackColor = Color.FromArgb(109, 109, 109);
            // Row 1 is the header band across all ten columns, which FillHeaderInfo fills.
            invoiceSheet.Cells[r, c, r, c + 9].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            invoiceSheet.Rows[r].Height = 25;

            // Set rows and columns dimensions
            invoiceSheet.Rows[r + 1].Height = 30;
            // Row 2, sized just above, spaces the header band from the customer and vehicle blocks
            // at row 3. Columns: 1 holds the customer logo and left-hand labels, 2–3 customer
            // text, 4 the vehicle image, 5–6 vehicle labels and values and the totals labels, 7–8
            // the line amounts, with 7 holding "$" and 8 the value in the totals.
            invoiceSheet.Columns[c].Width = 15;
            invoiceSheet.Columns[c + 1].Width = 140;
            invoiceSheet.Columns[c + 2, c + 3].Width = 130;
            invoiceSheet.Columns[c + 4].Width = 140;
            invoiceSheet.Columns[c + 5].Width = 80;
            invoiceSheet.Columns[c + 6].Width = 90;
            invoiceSheet.Columns[c + 7].Width = 25;
            invoiceSheet.Columns[c + 8].Width = 70;
            invoiceSheet.Columns[c + 9].Width = 15;

            // Fill in invoice, customer and vehicle information
            this.FillHeaderInfo(invoiceSheet, invoice, r);

            // Customer and vehicle share rows 3 to 7, the customer in columns 1–3 and the vehicle
            // in columns 4–6.
            Customer customer = this._dataService.JsonDataSource.GetCustomer(invoice.CustomerID);
            this.FillCustomerInfo(invoiceSheet, customer, r + 2);

            Vehicle vehicle = this._dataService.JsonDataSource.GetVehicle(invoice.VehicleID);
            this.FillVehicleInfo(invoiceSheet, vehicle, r + 2);

            // Row 8 is a 40-high gap; the services block starts at row 9.
            invoiceSheet.Rows[r + 7].Height = 40;

            // Fill in Services info
            List<InvoiceServices> invoiceServices = this._dataService.JsonDataSource.GetInvoiceServices(invoice.ID);
            // For n services FillServiceInfo returns start_row + n + 7; with two services it
            // starts at 9 and returns 18.
            r = this.FillServiceInfo(invoiceSheet, invoiceServices, r + 8); // returns last row count after filling services

            // servicesTaxRateRow + k is the 1-based A1 row of the k-th part line, because parts
            // begin at r + 1 and their lines at r + 2; with r = 18 this value is 20, and the first
            // part line, index 20, is A1 row 21.
            int servicesTaxRateRow = r + 2; // row for service tax rate to set value later from list

            // Row r is a 30-high gap between the services and parts blocks.
            invoiceSheet.Rows[r].Height = 30;

            // Fill in Parts info
            List<InvoiceParts> invoiceParts = this._dataService.JsonDataSource.GetInvoiceParts(invoice.ID);
            // For m parts FillPartsInfo returns start_row + m + 5; with two parts from row 19 it
            // returns 26, so r - 1 is the parts SUBTOTAL row and r its TAX RATE row.
            r = this.FillPartsInfo(invoiceSheet, invoiceParts, r + 1); // returns last row count after filling parts

            // Fill in comments
            invoiceSheet.AddSpanCell(r, 1, 1, 3);
            // The comments block in columns 1–3 shares rows r to r + 5 with the totals panel in
            // columns 6–8.
            invoiceSheet.Cells[r, 1].Font = new Font("Segoe UI", 8, FontStyle.Bold);
            invoiceSheet.Cells[r, 1].ForeColor = Color.Gray;
            invoiceSheet.Cells[r, 1].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            invoiceSheet.Cells[r, 1].Text = "OTHER COMMENTS";

            invoiceSheet.Cells[r, 0, r, 3].Border = new ComplexBorder(
                            null, null, null, new ComplexBorderSide(Color.Gray, 2));

            // Row r + 4 gets no span and no text, leaving a blank line before the thank-you line.
            invoiceSheet.Cells[r + 1, 1, r + 5, 3].Font = new Font("Segoe UI", 8, FontStyle.Regular);
            invoiceSheet.AddSpanCell(r + 1, 1, 1, 3);
            invoiceSheet.AddSpanCell(r + 2, 1, 1, 3);
            invoiceSheet.AddSpanCell(r + 3, 1, 1, 3);
            invoiceSheet.AddSpanCell(r + 5, 1, 1, 3);

            invoiceSheet.Cells[r + 1, 1].Text = "1. Total payment due in 30 days.";
            invoiceSheet.Cells[r + 2, 1].Text = "2. Please include the invoice number on your check.";
            invoiceSheet.Cells[r + 3, 1].Text = "3. Please mail your check to the address listed above.";

            invoiceSheet.Rows[r + 5].Height = 25;
            invoiceSheet.Cells[r + 5, 1].Font = new Font("Segoe UI", 10, FontStyle.Bold);
            invoiceSheet.Cells[r + 5, 1].ForeColor = this._themeColor;
            invoiceSheet.Cells[r + 5, 1].Text = "Thank You For Your Business!";

            // Fill in total bill info
            invoiceSheet.Cells[r - 2, 1, r - 2, invoiceSheet.ColumnCount - 2].Border = this._bottomBorder;

            // The border on r - 2, the last filler row of the parts block, closes the parts table.
            // Rows r - 1 to r + 5 in columns 6–8 form the totals panel: labels in 6, "$" in 7,
            // values in 8.
            invoiceSheet.Cells[r - 1, 6, r + 5, 8].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            invoiceSheet.Cells[r - 1, 6, r + 5, 7].Font = this._headingFontBold;
            invoiceSheet.Cells[r - 1, 6, r + 5, 6].ForeColor = this._themeColor;

            invoiceSheet.Cells[r - 1, 6].Text = "SUBTOTAL";
            invoiceSheet.Cells[r - 1, 7].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            invoiceSheet.Cells[r - 1, 7].Font = new Font(invoiceSheet.Cells[r - 1, 7].Font, FontStyle.Bold);
            invoiceSheet.Cells[r - 1, 7].Text = "$";
            // The currency type hides its symbol, which is why column 7 holds the "$" as text.
            invoiceSheet.Cells[r - 1, 8].CellType = this._currencyCell;

            invoiceSheet.Cells[r - 1, 8].Font = new Font("Segoe UI", 9, FontStyle.Bold);
            invoiceSheet.Cells[r - 1, 6, r - 1, 8].BackColor = Color.LightGray;

            // Sums column H of each part line; with two parts and servicesTaxRateRow = 20 it is
            // "H21 + H22". With no parts the loop does not run and H21 points at the first blank
            // filler row.
            string partsSubTotalFormula = string.Format("H{0}", servicesTaxRateRow + 1);
            for (int i = 2; i <= invoiceParts.Count; i++)
            {
                partsSubTotalFormula += string.Format(" + H{0}", servicesTaxRateRow + i);
            }

            // Names the parts subtotal cell by its 1-based row, r - 1 + 1, so with r = 26 the name
            // is $I$26; the tag holds the same key, which later lines use to find this cell.
            invoiceSheet.AddCustomName("PartsSubTotal", string.Format("${0}${1}", 'I', r - 1 + 1), 0, 0, true, string.Empty);
            invoiceSheet.Cells[r - 1, 8].Tag = "PartsSubTotal";
            invoiceSheet.Cells[r - 1, 8].Formula = partsSubTotalFormula;
            invoiceSheet.Cells[r - 1, 8].Locked = true;
            // Convert.ToDecimal gives 0 when the cell's Value is null.
            invoice.TotalPartsAmount = Convert.ToDecimal(invoiceSheet.Cells[r - 1, 8].Value);

            invoiceSheet.AddCustomName("PartsTaxRate", string.Format("${0}${1}", 'H', r + 1), 0, 0, true, string.Empty);
            invoiceSheet.Cells[r, 7].Tag = "PartsTaxRate";
            invoiceSheet.Cells[r, 7].Value = invoice.TaxRateParts;
            invoiceSheet.Cells[r, 6].Text = "TAX RATE";
            invoiceSheet.AddSpanCell(r, 7, 1, 2);
            invoiceSheet.Cells[r, 7].Font = new Font("Segoe UI", 8, FontStyle.Regular);
            invoiceSheet.Cells[r, 7].CellType = this._percentCell;

            // Row r + 1 is left empty between the parts tax rate and the grand totals.
            invoiceSheet.Cells[r + 2, 6].Text = "TOTAL SERVICES";

            invoiceSheet.Cells[r + 2, 7].Font = new Font(invoiceSheet.Cells[r + 2, 7].Font, FontStyle.Bold);
            invoiceSheet.Cells[r + 2, 7].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            invoiceSheet.Cells[r + 2, 7].Text = "$";

            invoiceSheet.Cells[r + 2, 8, r + 5, 8].CellType = this._currencyCell;
            // TOTAL SERVICES takes the formula text of the cell found under the ServiceSubTotal
            // key set by FillServiceInfo, so it sums the same service lines.
            invoiceSheet.Cells[r + 2, 8].Formula = invoiceSheet.Cells["ServiceSubTotal"].Formula;
            invoiceSheet.Cells[r + 2, 8].Font = new Font("Segoe UI", 9, FontStyle.Bold);
            invoiceSheet.Cells[r + 2, 8].Locked = true;
            invoiceSheet.Cells[r + 2, 8].Tag = "TotalServiceAmount";
            // Named by its 1-based row, $I$29 when r = 26; TotalTax and TOTAL read this cell.
            invoiceSheet.AddCustomName("TotalServiceAmount", string.Format("${0}${1}", 'I', r + 2 + 1), 0, 0, true, string.Empty);
            invoiceSheet.Cells[r + 3, 6].Text = "TOTAL PARTS";

            invoiceSheet.Cells[r + 3, 7].Text = "$";
            invoiceSheet.Cells[r + 3, 7].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            invoiceSheet.Cells[r + 3, 7].Font = new Font(invoiceSheet.Cells[r + 3, 7].Font, FontStyle.Bold);
            // TOTAL PARTS likewise reuses the parts subtotal's formula text.
            invoiceSheet.Cells[r + 3, 8].Formula = invoiceSheet.Cells["PartsSubTotal"].Formula;
            invoiceSheet.Cells[r + 3, 8].Font = new Font("Segoe UI", 9, FontStyle.Bold);
            invoiceSheet.Cells[r + 3, 8].Locked = true;
            invoiceSheet.Cells[r + 3, 8].Tag = "TotalPartsAmount";
            invoiceSheet.AddCustomName("TotalPartsAmount", string.Format("${0}${1}", 'I', r + 3 + 1), 0, 0, true, string.Empty);

            invoiceSheet.Cells[r + 4, 6].Text = "TOTAL TAX";

            invoiceSheet.Cells[r + 4, 7].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            invoiceSheet.Cells[r + 4, 7].Font = new Font(invoiceSheet.Cells[r + 4, 7].Font, FontStyle.Bold);
            invoiceSheet.Cells[r + 4, 7].Text = "$";
            // Sheet-qualified names keep each sheet's tax on its own cells: parts total times
            // parts rate plus services total times services rate; parts of 100 at 0.05 and
            // services of 200 at 0.1 give 5 + 20 = 25.
            invoiceSheet.Cells[r + 4, 8].Formula = "(" + invoiceSheet.SheetName + "!TotalPartsAmount * " + invoiceSheet.SheetName + "!PartsTaxRate)" + " + (" + invoiceSheet.SheetName + "!TotalServiceAmount * " + invoiceSheet.SheetName + "!ServiceTaxRate)";
            invoiceSheet.Cells[r + 4, 8].Font = new Font("Segoe UI", 9, FontStyle.Bold);
            invoiceSheet.Cells[r + 4, 8].Locked = true;
            invoiceSheet.Cells[r + 4, 8].Tag = "TotalTax";
            // Unlike the other names, this one's reference carries the sheet name in front of the
            // cell address.
            invoiceSheet.AddCustomName("TotalTax", string.Format("{0}!${1}${2}", invoiceSheet.SheetName, 'I', r + 4 + 1), 0, 0, true, string.Empty);
            invoiceSheet.Cells[r + 4, 6, r + 4, 9].Border =
                new ComplexBorder(
                    null,
                    null,
                    null,
                    new ComplexBorderSide(Color.FromArgb(176, 176, 176), 1));

            invoiceSheet.Cells[r + 5, 6, r + 5, 8].BackColor = Color.LightGray;
            invoiceSheet.Cells[r + 5, 6, r + 5, 8].Font = new Font("Segoe UI", 10, FontStyle.Bold);

            invoiceSheet.Cells[r + 5, 6].Text = "TOTAL";

            invoiceSheet.Cells[r + 5, 8].Locked = true;

            invoiceSheet.Cells[r + 5, 8].Formula = invoiceSheet.SheetName + "!TotalPartsAmount + " + invoiceSheet.SheetName + "!TotalServiceAmount + " + invoiceSheet.SheetName + "!TotalTax";
            // TOTAL adds three cells by absolute address, each row found through its key and made
            // 1-based with + 1; with r = 26 this is SheetName!$I$30 + SheetName!$I$29 +
            // SheetName!$I$31 for parts, services and tax.
            invoiceSheet.Cells[r + 5, 8].Formula = string.Format("{0}!$I${1} + ", invoiceSheet.SheetName, invoiceSheet.Cells["TotalPartsAmount"].Row.Index + 1) +
                       string.Format("{0}!$I${1} + ", invoiceSheet.SheetName, invoiceSheet.Cells["TotalServiceAmount"].Row.Index + 1) +
                       string.Format("{0}!$I${1}", invoiceSheet.SheetName, invoiceSheet.Cells["TotalTax"].Row.Index + 1);
            invoiceSheet.Cells[r + 5, 8].Tag = "TotalAmount";

            invoiceSheet.Cells[r + 5, 6, r + 5, 9].Border =
                new ComplexBorder(
                    null,
                    new ComplexBorderSide(Color.FromArgb(176, 176, 176), 1),
                    null,
                    null);

            // The "$" comes from the currency cell type's own symbol, which that type keeps hidden
            // in the value cell.
            invoiceSheet.Cells[r + 5, 7].Value = this._currencyCell.CurrencySymbol;
            invoiceSheet.Cells[r + 5, 7].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;

            // Rows r + 6 and r + 9 are 25-high spacers; the payable-to lines sit between them at r
            // + 7 and r + 8, and r + 9 later carries the frame's bottom line.
            invoiceSheet.Rows[r + 6].Height = 25;

            invoiceSheet.AddSpanCell(r + 7, 6, 1, 3);
            invoiceSheet.Cells[r + 7, 6].Font = new Font("Segoe UI", 8, FontStyle.Regular);
            invoiceSheet.Cells[r + 7, 6].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            invoiceSheet.Cells[r + 7, 6].Text = "Make all checks payable to:";

            invoiceSheet.AddSpanCell(r + 8, 6, 1, 3);
            invoiceSheet.Cells[r + 8, 6].Font = new Font("Segoe UI", 8, FontStyle.Bold);
            invoiceSheet.Cells[r + 8, 6].ForeColor = this._themeColor;
            invoiceSheet.Cells[r + 8, 6].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            invoiceSheet.Cells[r + 8, 6].Text = "Your Company Name";

            // After row r + 9 is sized, every row from r + 10 to the end is removed, rows 36 on
            // when r = 26.
            invoiceSheet.Rows[r + 9].Height = 25;

            // Remove extra empty rows and columns
            invoiceSheet.Rows.Remove(r + 10, invoiceSheet.Rows.Count - r - 10);

            // Add left and right margins
            invoiceSheet.Columns.Add(0, 1);
            // The insert at index 0 shifts all content one column right, so the old edge columns 0
            // and 9 become 1 and 10, and ColumnCount becomes 12; the frame below is drawn on those
            // edge columns.
            invoiceSheet.Columns[0].Width = 25;
            invoiceSheet.Columns.Add(invoiceSheet.ColumnCount, 1);
            invoiceSheet.Columns[invoiceSheet.ColumnCount - 1].Width = 25;
            // Frame: a left line on column 1 and a right line on column ColumnCount - 2 for rows 1
            // to r + 8, a bottom line on row r + 9 over columns 2 to ColumnCount - 3, and the two
            // bottom corner cells given both of their sides.
            invoiceSheet.Cells[1, 1, r + 8, 1].Border =
                new ComplexBorder(
                    new ComplexBorderSide(Color.Gray, 2),
                    null,
                    null,
                    null);
            invoiceSheet.Cells[1, invoiceSheet.ColumnCount - 2, r + 8, invoiceSheet.ColumnCount - 2].Border =
                new ComplexBorder(
                    null,
                    null,
                    new ComplexBorderSide(Color.Gray, 2),
                    null);
            invoiceSheet.Cells[r + 9, 2, r + 9, invoiceSheet.ColumnCount - 3].Border =
                new ComplexBorder(
                    null,
                    null,
                    null,
                    new ComplexBorderSide(Color.Gray, 2));
            invoiceSheet.Cells[r + 9, invoiceSheet.ColumnCount - 2].Border =
                new ComplexBorder(
                    null,
                    null,
                    new ComplexBorderSide(Color.Gray, 2),
                    new ComplexBorderSide(Color.Gray, 2));
            invoiceSheet.Cells[r + 9, 1].Border =
                new ComplexBorder(
                    new ComplexBorderSide(Color.Gray, 2),
                    null,
                    null,
                    new ComplexBorderSide(Color.Gray, 2));

            if (this._fpSpread.InvokeRequired)
            {
                // The built sheet replaces whatever sheet slot index held, a slot AddInvoiceSheets
                // created in advance.
                this._fpSpread.Invoke(new MethodInvoker(() => { this._fpSpread.Sheets[index] = invoiceSheet; }));
            }
            else
            {
                this._fpSpread.Sheets[index] = invoiceSheet;
            }

            // TotalAmount's formula reaches its cells through this sheet's name, which is found
            // only once the sheet is among the control's sheets, so it is read back after that.
            invoice.TotalAmount = Convert.ToDecimal(invoiceSheet.Cells["TotalAmount"].Value);

            // Saves the created date and the totals that this build set on the invoice.
            this.UpdateDataSource(invoice);
        }

        private void UpdateDataSource(Invoice invoice)
        {
            this._dataService.JsonDataSource.UpdateInvoice(invoice);
        }

        private void FillHeaderInfo(FarPoint.Win.Spread.SheetView sheet, Invoice invoice, int start_row)
        {
            // Fills the header band: "INVOICE #" right-aligned in column 1 beside the ID in column
            // 2, and "DATE" in column 6 with the date spanning columns 7–8.
            sheet.Cells[start_row, 1].Text = "INVOICE #";
            sheet.Cells[start_row, 1].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Right;
            sheet.Cells[start_row, 1].Locked = true;
            sheet.Cells[start_row, 2].TextIndent = 20;
            sheet.Cells[start_row, 2].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            sheet.Cells[start_row, 2].Text = invoice.ID;

            sheet.Cells[start_row, 6].Text = "DATE";
            sheet.Cells[start_row, 6].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            sheet.Cells[start_row, 6].TextIndent = 20;

            sheet.Cells[start_row, 7].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            sheet.Cells[start_row, 7].CellType = this._dateTimeCell;
            sheet.Cells[start_row, 7].Locked = true;

            sheet.AddSpanCell(start_row, 7, 1, 2);

            DateTime today = DateTime.Now;

            // The created date is today minus 0 to 4 days, since Next(0, 5) excludes 5; the
            // generator is seeded with the current millisecond.
            Random rand = new Random(today.Millisecond);

            DateTime line1 = today.AddDays(-rand.Next(0, 5));

            sheet.Cells[start_row, 7].Value = line1;
            // The same value is stored on the invoice, so the saved date matches the one shown.
            invoice.CreatedOn = line1;
        }

        private void FillCustomerInfo(FarPoint.Win.Spread.SheetView sheet, Customer customer, int start_row)
        {
            //// Customer Logo
            FarPoint.Win.Spread.CellType.ImageCellType cellImageCell = new FarPoint.Win.Spread.CellType.ImageCellType
            {
                Style = FarPoint.Win.RenderStyle.ScaleToFit,
            };

            // The logo spans five rows of column 1, start_row to start_row + 4; four text lines
            // sit beside it in columns 2–3.
            sheet.AddSpanCell(start_row, 1, 5, 1);
            sheet.Cells[start_row, 1].CellType = cellImageCell;
            // The path is relative, so Image.FromFile resolves it against the process's current
            // directory and throws when no image exists for this customer ID.
            sheet.Cells[start_row, 1].Value = Image.FromFile(@"Images/" + customer.ID.ToString() + ".png");

            sheet.AddSpanCell(start_row, 2, 1, 2);
            sheet.Cells[start_row, 2].TextIndent = 15;
            sheet.AddSpanCell(start_row + 1, 2, 1, 2);
            sheet.Cells[start_row + 1, 2].TextIndent = 15;
            sheet.AddSpanCell(start_row + 2, 2, 1, 2);
            sheet.Cells[start_row + 2, 2].TextIndent = 15;
            sheet.AddSpanCell(start_row + 3, 2, 1, 2);
            sheet.Cells[start_row + 3, 2].TextIndent = 15;
            sheet.Cells[start_row, 2].Text = customer.Name;
            sheet.Cells[start_row + 1, 2].Text = customer.StreetAddress;
            sheet.Cells[start_row + 2, 2].Text = string.Format("{0}, {1} {2}", customer.City, customer.State, customer.Zipcode);

            FarPoint.Win.Spread.CellType.MaskCellType phone = new FarPoint.Win.Spread.CellType.MaskCellType()
            {
                Mask = @"\Phone: (###) ###-####",
            };

            sheet.Cells[start_row + 3, 2].CellType = phone;
            sheet.Cells[start_row + 3, 2].Value = customer.Phone;
        }

        private void FillVehicleInfo(FarPoint.Win.Spread.SheetView sheet, Vehicle vehicle, int start_row)
        {
            //// Vehicle Logo
            FarPoint.Win.Spread.CellType.ImageCellType cellImageCell = new FarPoint.Win.Spread.CellType.ImageCellType
            {
                Style = FarPoint.Win.RenderStyle.ScaleToFit,
            };

            // The vehicle image spans five rows of column 4, beside the five labels in column 5.
            sheet.AddSpanCell(start_row, 4, 5, 1);
            sheet.Cells[start_row, 4].CellType = cellImageCell;

            // The image is picked by the vehicle's color text, so each color value needs a
            // matching PNG under Images.
            sheet.Cells[start_row, 4].Value = Image.FromFile(@"Images/" + vehicle.Color + ".png");

            sheet.Cells[start_row, 5].Text = "Year:";
            sheet.Cells[start_row + 1, 5].Text = "Make:";
            sheet.Cells[start_row + 2, 5].Text = "Model:";
            sheet.Cells[start_row + 3, 5].Text = "Color:";
            sheet.Cells[start_row + 4, 5].Text = "Mileage:";
            sheet.Cells[start_row, 5, start_row + 4, 5].TextIndent = 15;

            sheet.Cells[start_row, 6].Text = vehicle.Year.ToString();
            sheet.Cells[start_row + 1, 6].Text = vehicle.Make;
            sheet.Cells[start_row + 2, 6].Text = vehicle.Model;
            sheet.Cells[start_row + 3, 6].Text = vehicle.Color;
            sheet.Cells[start_row + 4, 6].Text = vehicle.Mileage.ToString();

            sheet.Cells[start_row, 6].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            sheet.Cells[start_row + 4, 6].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
        }

        private int FillServiceInfo(FarPoint.Win.Spread.SheetView sheet, List<InvoiceServices> invoiceServices, int start_row)
        {
            // For n services from start_row: header at start_row, service lines at start_row + 1
            // to + n, two locked blank lines, a locked line with the theme bottom border, SUBTOTAL
            // at start_row + n + 4 and TAX RATE at + n + 5; the returned row is start_row + n + 7.
            sheet.AddSpanCell(start_row, 1, 1, 6);
            sheet.Cells[start_row, 1, start_row, sheet.ColumnCount - 2].Border = this._bottomBorder;
            sheet.Cells[start_row, 1, start_row, 8].ForeColor = this._themeColor;
            sheet.Cells[start_row, 1, start_row, 8].Font = this._headingFontBold;

            sheet.Cells[start_row, 1].Text = "SERVICES PERFORMED";
            sheet.Cells[start_row, 1].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            sheet.Cells[start_row, 8].Text = "AMOUNT";
            sheet.Cells[start_row, 8].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Right;
            sheet.Cells[start_row, 8].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;

            int i;
            // After the loop i is n + 1, the offset of the first row past the service lines, and
            // every row below is placed from it.
            for (i = 1; i <= invoiceServices.Count; i++)
            {
                sheet.AddSpanCell(start_row + i, 1, 1, 6);
                sheet.Cells[start_row + i, 7].CellType = this._decimalCell;
                sheet.Cells[start_row + i, 1].Text = invoiceServices[i - 1].Description;
                sheet.Cells[start_row + i, 1].Border =
                    new ComplexBorder(
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2),
                        new ComplexBorderSide(this._borderColor, 2));
                sheet.AddSpanCell(start_row + i, 7, 1, 2);
                // The amount goes in column 7 (H), spanned over 7–8, the column the subtotal
                // formula sums.
                sheet.Cells[start_row + i, 7].Value = invoiceServices[i - 1].ServiceAmount;
                sheet.Cells[start_row + i, 7].Border =
                    new ComplexBorder(
                        null,
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2));
            }

            // Two blank, locked lines follow the listed services.
            for (int j = start_row + i; j < start_row + i + 2; j++)
            {
                sheet.AddSpanCell(j, 1, 1, 6);
                sheet.Rows[j].Locked = true;
                sheet.Cells[j, 1].Border =
                    new ComplexBorder(
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2),
                        new ComplexBorderSide(this._borderColor, 2));
                sheet.AddSpanCell(j, 7, 1, 2);
                sheet.Cells[j, 7].Border =
                    new ComplexBorder(
                        null,
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2));
            }

            sheet.AddSpanCell(start_row + i + 2, 1, 1, 8);
            sheet.Cells[start_row + i + 2, 1].Border =
               new ComplexBorder(
                   null,
                   null,
                   null,
                   new ComplexBorderSide(this._themeColor, 2));
            sheet.Rows[start_row + i + 2].Locked = true;
            sheet.Cells[start_row + i + 2, 1, start_row + i + 2, sheet.ColumnCount - 2].Border = this._bottomBorder;

            sheet.Cells[start_row + i + 3, 6, start_row + i + 4, 6].Font = this._headingFontBold;
            sheet.Cells[start_row + i + 3, 6, start_row + i + 4, 6].ForeColor = this._themeColor;

            sheet.Cells[start_row + i + 3, 6].Text = "SUBTOTAL";
            sheet.Cells[start_row + i + 4, 6].Text = "TAX RATE";

            sheet.Cells[start_row + i + 3, 7, start_row + i + 3, 8].Font = this._headingFontBold;

            sheet.Cells[start_row + i + 3, 7].Value = this._currencyCell.CurrencySymbol;
            sheet.Cells[start_row + i + 3, 7].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;

            sheet.Cells[start_row + i + 3, 8].CellType = this._currencyCell;
            sheet.Cells[start_row + i + 3, 6, start_row + i + 3, 8].BackColor = Color.LightGray;

            // Sums column H of each service line; with start_row = 9 and two services it is "H11 +
            // H12", 0-based rows 10 and 11. With no services only H11 is left, which points at the
            // first blank line.
            string serviceSubTotalFormula =  string.Format("H{0}", start_row + 2);
            for (int j = 2; j <= invoiceServices.Count; j++)
            {
                serviceSubTotalFormula += string.Format(" + H{0}", start_row + 1 + j);
            }

            sheet.Cells[start_row + i + 3, 8].Tag = "ServiceSubTotal";
            sheet.Cells[start_row + i + 3, 8].Font = new Font("Segoe UI", 9, FontStyle.Bold);
            sheet.Cells[start_row + i + 3, 8].Formula = serviceSubTotalFormula;
            sheet.Cells[start_row + i + 3, 8].Locked = true;
            // Named by its 1-based row, $I$16 in that example; AddInvoiceSheet copies this cell's
            // formula into TOTAL SERVICES.
            sheet.AddCustomName("ServiceSubTotal", string.Format("${0}${1}", 'I', start_row + i + 3 + 1), 0, 0, true, string.Empty);
            // This writes the services total into _invoice, the invoice whose sheet is being built.
            this._invoice.TotalServiceAmount = Convert.ToDecimal(sheet.Cells[start_row + i + 3, 8].Value);
            sheet.AddSpanCell(start_row + i + 4, 7, 1, 2);
            sheet.Cells[start_row + i + 4, 7].Tag = "ServiceTaxRate";
            sheet.Cells[start_row + i + 4, 7].Value = this._invoice.TaxRateServices;
            // $H$17 in the same example; the TotalTax formula multiplies the services total by
            // this rate.
            sheet.AddCustomName("ServiceTaxRate", string.Format("${0}${1}", 'H', start_row + i + 4 + 1), 0, 0, true, string.Empty);
            sheet.Cells[start_row + i + 4, 7].CellType = this._percentCell;

            return start_row + i + 6;
        }
        private int FillPartsInfo(FarPoint.Win.Spread.SheetView sheet, List<InvoiceParts> invoiceParts, int start_row)
        {
            // For m parts from start_row: header, part lines at start_row + 1 to + m, two locked
            // blank lines with "-" in column 8, and a third locked line closed by a theme border
            // on columns 3–6; the return is start_row + m + 5, and the row above it holds the
            // parts SUBTOTAL that AddInvoiceSheet writes.
            sheet.Rows[start_row].Font = this._headingFontBold;
            sheet.Rows[start_row].ForeColor = this._themeColor;

            sheet.Cells[start_row, 1, start_row, sheet.ColumnCount - 2].Border = this._bottomBorder;
            sheet.AddSpanCell(start_row, 1, 1, 3);

            sheet.Cells[start_row, 1].Text = "PART NAME";
            sheet.Cells[start_row, 4].Text = "PART #";
            sheet.Cells[start_row, 5].Text = "QTY";
            sheet.Cells[start_row, 6].Text = "UNIT PRICE";

            sheet.Cells[start_row, 4, start_row, 6].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;

            sheet.Cells[start_row, 8].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Right;
            sheet.Cells[start_row, 8].Text = "AMOUNT";

            int i;

            for (i = 1; i <= invoiceParts.Count; i++)
            {
                sheet.AddSpanCell(start_row + i, 1, 1, 3);
                sheet.Cells[start_row + i, 6].CellType = this._numCell;
                sheet.Cells[start_row + i, 7].CellType = this._currencyCell;

                sheet.Cells[start_row + i, 4, start_row + i, 6].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;

                // The full parts list is fetched and searched for each line; every PartsID must
                // match a part, since a miss leaves parts null for the lines below.
                var parts = this._dataService.JsonDataSource.GetAllParts().FirstOrDefault(p => p.ID == invoiceParts[i - 1].PartsID);

                sheet.Cells[start_row + i, 1].Text = parts.Name;
                sheet.Cells[start_row + i, 4].Value = parts.ID;
                sheet.Cells[start_row + i, 5].CellType = this._numCell;
                // QTY in column 5 (F) and UNIT PRICE in column 6 (G) are the two factors of the
                // line formula.
                sheet.Cells[start_row + i, 5].Value = invoiceParts[i - 1].Quantity;
                sheet.Cells[start_row + i, 6].Value = parts.UnitPrice;

                sheet.Cells[start_row + i, 1, start_row + i, 6].Border =
                    new ComplexBorder(
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2),
                        new ComplexBorderSide(this._borderColor, 2));

                sheet.Cells[start_row + i, 0].Border =
                    new ComplexBorder(
                        null,
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2));

                sheet.Cells[start_row + i, 7, start_row + i, 9].Border =
                    new ComplexBorder(
                        null,
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2));

                sheet.AddSpanCell(start_row + i, 7, 1, 2);
                // The line amount is QTY times UNIT PRICE on the same row in A1 terms; a part at
                // index 20 gets "F21 * G21".
                sheet.Cells[start_row + i, 7].Formula = string.Format("F{0} * G{1}", start_row + i + 1, start_row + i + 1);
                sheet.Cells[start_row + i, 7].Border =
                    new ComplexBorder(
                        null,
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2));
                sheet.Cells[start_row + i, 7].Locked = true;
            }

            // Two blank, locked lines follow the parts, each showing "-" in column 8 pushed right
            // by the indent.
            for (int j = 0; j < 2; j++)
            {
                sheet.AddSpanCell(start_row + i + j, 1, 1, 3);
                sheet.Cells[start_row + i + j, 1].Border =
                    new ComplexBorder(
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2),
                        new ComplexBorderSide(this._borderColor, 2));

                sheet.Cells[start_row + i + j, 3, start_row + i + j, 6].Border =
                    new ComplexBorder(
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2),
                        new ComplexBorderSide(this._borderColor, 2));

                sheet.Rows[start_row + i + j].Locked = true;

                sheet.AddSpanCell(start_row + i + j, 7, 1, 2);
                sheet.Cells[start_row + i + j, 7, start_row + i + j, 9].Border =
                    new ComplexBorder(
                        null,
                        null,
                        null,
                        new ComplexBorderSide(this._borderColor, 2));
                sheet.Cells[start_row + i + j, 8].Text = "-";
                sheet.Cells[start_row + i + j, 8].TextIndent = 90;
            }

            // The third line, also locked with "-", closes the table with a theme-colored bottom
            // border on columns 3–6.
            sheet.AddSpanCell(start_row + i + 2, 1, 1, 3);
            sheet.AddSpanCell(start_row + i + 2, 7, 1, 2);
            sheet.Cells[start_row + i + 2, 8].Text = "-";
            sheet.Cells[start_row + i + 2, 8].TextIndent = 90;
            sheet.Cells[start_row + i + 2, 3, start_row + i + 2, 6].Border =
                new ComplexBorder(
                    null,
                    null,
                    new ComplexBorderSide(this._borderColor, 2),
                    new ComplexBorderSide(this._themeColor, 2));

            sheet.Rows[start_row + i + 2].Locked = true;

            return start_row + i + 4;
        }

        // This function detects which Tab (Sheet) has been clicked by the user
        // Use this function to perform any action requried based on the selected Sheet/Tab
        private void FpSpread_ActiveSheetChanged(object sender, EventArgs e)
        {
            // Invoke below runs the read synchronously, so name is set before the lookup uses it.
            string name = string.Empty;
            if (this._fpSpread.ActiveSheet == null)
            {
                return;
            }

            // Invoke runs the read of the sheet name on the control's thread, where AddInvoiceSheets
            // also runs.
            this._fpSpread.Invoke(new MethodInvoker(() => { name = this._fpSpread.ActiveSheet.SheetName; }));

            // The invoice is looked up by the tab's name, which AddInvoiceSheet set to the invoice
            // ID.
            this._invoice = this._dataService.JsonDataSource.GetInvoice(name);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // GenerateInvoice fills the sheets before ResumeLayout runs.
            this._fpSpread.SuspendLayout();
            this.GenerateInvoice();
            this._fpSpread.ResumeLayout(true);
        }

        private void InvoiceListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Only checking enables OK; unchecking leaves it as it is, even when nothing stays
            // checked.
            if (e.NewValue == CheckState.Checked)
            {
                this._btnOK.Enabled = true;
            }
        }

        private void ComboCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // uncheck all
            while (this._invoiceListBox.CheckedItems.Count > 0)
            {
                // Each pass unchecks the first checked item, which shrinks CheckedItems, so the
                // loop ends when none remain; IndexOf maps the item back to its position in the
                // list.
                this._invoiceListBox.SetItemCheckState(this._invoiceListBox.Items.IndexOf(this._invoiceListBox.CheckedItems[0]), CheckState.Unchecked);
            }

            // The list rebinding and sheet rebuild both run inside this suspend and resume pair.
            this._fpSpread.SuspendLayout();
            // Change invoice list based on selected customer id
            int customerID = (int)this._comboCustomer.SelectedValue;
            List<Invoice> invoices = this._dataService.JsonDataSource.GetInvoiceByCustomerID(customerID);
            this._invoiceListBox.DataSource = invoices;
            this._invoiceListBox.DisplayMember = "ID";
            this._invoiceListBox.ValueMember = "ID";
            // The first invoice is checked; a customer with no invoices gets the message sheet.
            if (invoices.Count > 0)
            {
                this._invoiceListBox.SetItemCheckState(0, CheckState.Checked);
            }
            // With the first invoice checked this builds its sheet; with no invoices it shows the
            // message sheet and disables OK.
            this.GenerateInvoice();
            this._fpSpread.ResumeLayout(true);
        }

        private void ComboCustomer_Format(object sender, ListControlConvertEventArgs e)
        {
            // A customer with ID -1 shows only its Name; any other shows, for example, "ID: 5, "
            // followed by its Name.
            Customer c = e.ListItem as Customer;
            string val = string.Empty;
            if (c.ID == -1)
            {
                val = c.Name;
            }
            else
            {
                val = string.Format("ID: {0}, {1}", c.ID, c.Name);
            }

            e.Value = val;
        }
    }
}
