/*
 * Builds a WinForms sample page that fills a grid with a three-row table. It puts aggregate
 * formulas over that table into the column header, column footer and row header, and lets a menu
 * switch the formula language of the whole workbook set. The constructor runs InitializeComponent,
 * SetupMenu and SetupSpreadsheet in that order. SetupMenu stores one LanguagePackage in the Tag of
 * each menu entry, including a French package that CreateCustomFrenchLanguagePackage builds from
 * function and item-specifier aliases. The shared Click handler onLanguageSelected moves the check
 * mark, copies the clicked entry's Tag onto the WorkbookSet and writes the active cell's formula
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Spread.Common.Features.Sample;

namespace Spread.Calculation.Features
{
    /// <summary>
    /// Demo page with a grid, a table and header and footer formulas. Its menu swaps the workbook
    /// set's LanguagePackage so the same formulas show other function names.
    /// </summary>
    public class LanguagePackagesDemo : BaseSampleControl
    {
        /// <summary>
        /// InitializeComponent creates this container before anything else, and Dispose disposes it
        /// only when called with disposing set to true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the single top-level entry, languagePackageToolStripMenuItem, and is added to
        /// pnlMain next to splitContainer1, which fills the remaining space below it.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// Horizontal split that fills the area under the menu. Panel1 starts 25 pixels high
        /// (SplitterDistance 25, minimum 22) and holds the name box and formula box. Panel2 holds
        /// the grid.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Side-by-side split inside the top panel. The name box sits in Panel1, which is kept at
        /// least 150 wide, and the bordered formula-box panel sits in Panel2.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Attached to fpSpread1 in InitializeComponent, so it tracks the grid's active cell. Its
        /// MaxLength is set to 255 characters.
        /// </summary>
        private FarPoint.Win.Spread.NameBox nameBox1;
        /// <summary>
        /// Parent of every language entry. SetupMenu fills its DropDownItems, and
        /// onLanguageSelected reaches the same collection again through the clicked item's
        /// OwnerItem.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem languagePackageToolStripMenuItem;
        /// <summary>
        /// Its AsWorkbook().WorkbookSet.LanguagePackage is the one setting that the menu reads at
        /// start and replaces on each click, so every sheet formula follows it.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread fpSpread1;
        /// <summary>
        /// Added to fpSpread1.Sheets in InitializeComponent as the only sheet. SetupSpreadsheet
        /// reaches it as Sheets[0], as ActiveSheet and through this field, and all three refer to
        /// the same sheet.
        /// </summary>
        private FarPoint.Win.Spread.SheetView fpSpread1_Sheet1;
        /// <summary>
        /// Draws the single-line border around formulaTextBox1, because the text box itself has its
        /// border turned off.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Attached to fpSpread1, so it follows the active cell, which is the same cell that
        /// onLanguageSelected writes again after a language switch.
        /// </summary>
        private FarPoint.Win.Spread.FormulaTextBox formulaTextBox1;

        /// <summary>
        /// The three setup steps run once per instance. A later language switch changes only how
        /// formulas are named, not the layout or the data built here.
        /// </summary>
        public LanguagePackagesDemo()
        {
            // This must run first, because SetupMenu and SetupSpreadsheet use fpSpread1 and the
            // menu item created here.
            InitializeComponent();

            // SetupMenu must read the workbook set's package before any Click can replace it,
            // because the English entry keeps whatever package is current at this moment.
            SetupMenu();
            // SetupSpreadsheet writes its formula strings with English names such as SUM, AVERAGE
            // and STDEV and specifiers such as [#Totals], while the package saved as English is
            // still the active one.
            SetupSpreadsheet();
        }

        /// <summary>
        /// Fills the Language Package menu with English (the current package), one entry per
        /// built-in package exposed as a property, a separator, and then the custom French set.
        /// Every entry except the separator has a LanguagePackage in Tag.
        /// </summary>
        private void SetupMenu()
        {
            // Add with a text, no image and a handler creates a ToolStripMenuItem in a drop-down,
            // so the cast succeeds and Checked can be set. The same handler is attached to every
            // entry added below except the separator.
            var english = (ToolStripMenuItem)languagePackageToolStripMenuItem.DropDownItems.Add(
                "English", null, onLanguageSelected);

            // The Tag is the package active when the control is built, captured before any switch.
            // Choosing English later restores exactly that instance. It starts checked because it
            // is the one in effect.
            english.Tag = fpSpread1.AsWorkbook().WorkbookSet.LanguagePackage;
            english.Checked = true;
            // Every public property of LanguagePackage whose type is LanguagePackage becomes a
            // menu entry named after that property. GetProperties without binding flags returns
            // public instance and static members. The menu follows the order reflection returns
            // them in, which is not guaranteed to be declaration order.
            foreach (var info in typeof(GrapeCity.Spreadsheet.Localization.LanguagePackage).GetProperties().Where(
                p => p.PropertyType == typeof(GrapeCity.Spreadsheet.Localization.LanguagePackage)))
            {
                // GetValue is given the English package as its target. For a static property the
                // target is ignored; for an instance property the value is read from that package.
                // The result becomes the Tag that onLanguageSelected casts back to
                // LanguagePackage.
                languagePackageToolStripMenuItem.DropDownItems.Add(
                    info.Name, null, onLanguageSelected).Tag
                    = typeof(GrapeCity.Spreadsheet.Localization.LanguagePackage).GetProperty(info.Name).GetValue(english.Tag);
            }
            // Add("-") creates a separator, not a menu item, and onLanguageSelected relies on its
            // type test to skip it.
            languagePackageToolStripMenuItem.DropDownItems.Add("-");
            // The French package is built once here, and the same instance is reused on every
            // selection.
            languagePackageToolStripMenuItem.DropDownItems.Add(
                "Custom French", null, onLanguageSelected).Tag = CreateCustomFrenchLanguagePackage();
        }

        /// <summary>
        /// Builds the sample. It puts data and a table in B2:C6, places SUM, AVERAGE and STDEV over
        /// table[Value] in the column header, footer and row header, and adds cell formulas that
        /// read those results back.
        /// </summary>
        private void SetupSpreadsheet()
        {
            // 行・列ヘッダ・フッタを設定する
            fpSpread1.Sheets[0].ColumnHeaderRowCount = 3;
            // Three header columns and three header and footer rows provide the indices used
            // below: row header [1,0] and [2,0], and column header and footer [1,0] and [1,2].
            fpSpread1.Sheets[0].RowHeaderColumnCount = 3;
            // The footer needs a row at index 1 for the AVERAGE. Three rows, as in the header,
            // make index 1 the middle row in both places.
            fpSpread1.Sheets[0].ColumnFooterRowCount = 3;
            // Without this, the footer holding the AVERAGE formula would not show.
            fpSpread1.Sheets[0].ColumnFooterVisible = true;

            // テーブル範囲のデータを設定する
            fpSpread1.Sheets[0].Cells[1, 1].Text = "Last Name";
            // "Value" is the column name used by table[Value] and table[[#Headers],[Value]].
            // Renaming it means changing those formulas as well.
            fpSpread1.Sheets[0].Cells[1, 2].Text = "Value";
            // Row 1 holds the column titles and rows 2 to 4 hold the three data rows, so the table
            // created below over rows 1 to 5 takes its header names from row 1.
            fpSpread1.Sheets[0].Cells[2, 1].Text = "Smith";
            // With 50, 10 and 78 in this column, the header SUM is 138, the footer AVERAGE is 46
            // and the row-header STDEV is about 34.18.
            fpSpread1.Sheets[0].Cells[2, 2].Value = 50;
            // Last names go in column B and values in column C. Only column C is read by the
            // formulas, through the Value column name.
            fpSpread1.Sheets[0].Cells[3, 1].Text = "Vil";
            fpSpread1.Sheets[0].Cells[3, 2].Value = 10;
            fpSpread1.Sheets[0].Cells[4, 1].Text = "Press";
            // Only rows inside the table's range reach table[Value]. A number typed in column C
            // outside B2:C6 changes none of the header, footer or row-header results.
            fpSpread1.Sheets[0].Cells[4, 2].Value = 78;

            // AddTable takes the start row, start column, row count and column count. Here that is
            // rows 1–5 and columns 1–2, or B2:C6 in A1 terms. The name "table" is what every
            // table[...] formula below refers to.
            TableView table = fpSpread1.Sheets[0].AddTable("table", 1, 1, 5, 2);

            // 行・列ヘッダ・フッタに計算式用のラベルを設定する
            fpSpread1.Sheets[0].ColumnHeader.Cells[1, 0].Text = "Sum of Value:";
            // The label spans columns 0–1, so the result in column 2 sits right after it.
            fpSpread1.Sheets[0].ColumnHeader.Cells[1, 0].ColumnSpan = 2;
            // The footer label uses the header's layout: text in column 0 spanning two columns,
            // with the result in column 2 of the same row.
            fpSpread1.Sheets[0].ColumnFooter.Cells[1, 0].Text = "Average of Value:";
            fpSpread1.Sheets[0].ColumnFooter.Cells[1, 0].ColumnSpan = 2;
            // Unlike the header and footer, the row header stacks its label and its result in rows
            // 1 and 2 of the same column, because the row header is narrow.
            fpSpread1.Sheets[0].RowHeader.Cells[1, 0].Text = "STDEV of Value:";
            // The row-header label uses the same layout. Its result goes one row lower, in [2,0],
            // and spans the same two columns.
            fpSpread1.Sheets[0].RowHeader.Cells[1, 0].ColumnSpan = 2;

            // STDEV 関数が2行使われている場合、RowHeaderのRows[1].Height を2倍に設定する
            fpSpread1.Sheets[0].RowHeader.Rows[1].Height = 2 * fpSpread1.Sheets[0].RowHeader.Rows[1].Height;

            // 計算した値を小数点第二位まで表示するように表示形式を設定する
            fpSpread1.AsWorkbook().Worksheets[0].ColumnHeader.Cells[1, 2].Style.NumberFormat = "0.00";
            // NumberFormat is set through the AsWorkbook view on the same header and footer cells
            // that get their formulas through the Sheets view below. Both views address the same
            // cells.
            fpSpread1.AsWorkbook().Worksheets[0].RowHeader.Cells[2, 0].Style.NumberFormat = "0.00";
            // Each format cell matches a formula cell set below: column header [1,2], row header
            // [2,0] and footer [1,2]. A formula moved without its format shows more digits than
            // 34.18.
            fpSpread1.AsWorkbook().Worksheets[0].ColumnFooter.Cells[1, 2].Style.NumberFormat = "0.00";

            // 行・列ヘッダ・フッタに計算式を設定する
            fpSpread1.Sheets[0].ColumnHeader.Cells[1, 2].Formula =
                "SUM(table[Value])";
            // 46 is 138 / 3, the sum of 50, 10 and 78 divided by the three data rows. The footer
            // shows it as 46.00 because of the 0.00 format above.
            fpSpread1.Sheets[0].ColumnFooter.Cells[1, 2].Formula = 
                "AVERAGE(table[Value])";
            // Row header [2,0] is the cell that Sheet1[[#RowHeaders],[$A$3]] reads back in D10, so
            // moving this formula means changing that address as well.
            fpSpread1.Sheets[0].RowHeader.Cells[2, 0].Formula =
                "STDEV(table[Value])";
            // Spanning two columns lines the result up with its label at [1,0].
            fpSpread1.Sheets[0].RowHeader.Cells[2, 0].ColumnSpan = 2;

            // The [#Totals] reference set below points at this total row, so the row is turned on
            // before that formula is written.
            table.TotalRowVisible = true;

            // This joins a literal with the table's header cell for Value, giving "Total of
            // Value". It sits in row 0, just above the table's first row.
            fpSpread1.ActiveSheet.Cells[0, 1].Formula =
                "\"Total of \"&table[[#Headers],[Value]]";
            // Spanning columns 1 and 2 stretches the text over both table columns. D1, next to it,
            // stays a separate cell for the [#Totals] formula.
            fpSpread1.ActiveSheet.Cells[0, 1].ColumnSpan = 2;
            // D1 holds a structured reference with an item specifier. Since it is the active cell
            // at start, it is the formula onLanguageSelected re-sets on the first switch.
            fpSpread1.ActiveSheet.Cells[0, 3].Formula =
                "table[[#Totals],[Value]]";

            // Rows 7 to 9 lie below the table range, which ends at row 5, and row 6 stays empty.
            // Each label spans columns B and C, and its read-back result goes in column D of the
            // same row.
            fpSpread1.ActiveSheet.Cells[7, 1].ColumnSpan = 2;
            fpSpread1.ActiveSheet.Cells[7, 1].Text = "Sum of Value:";
            fpSpread1.ActiveSheet.Cells[8, 1].ColumnSpan = 2;
            fpSpread1.ActiveSheet.Cells[8, 1].Text = "Average of Value:";
            fpSpread1.ActiveSheet.Cells[9, 1].ColumnSpan = 2;
            fpSpread1.ActiveSheet.Cells[9, 1].Text = "STDEV of Value:";
            // Sheet-level structured references read back the header and footer results.
            // [#Headers] with $C$2 is column-header row 1, column 2, which holds the SUM, so this
            // shows 138 for the values 50, 10 and 78. The addresses are A1-style within that
            // header area, so moving the header formula means changing $C$2 here too.
            fpSpread1.ActiveSheet.Cells[7, 3].Formula =
                "Sheet1[[#Headers],[$C$2]]";
            // On a sheet name, [#Totals] points into the column footer. $C$2 is footer cell [1,2],
            // which holds the AVERAGE, 46 here.
            fpSpread1.ActiveSheet.Cells[8, 3].Formula =
                "Sheet1[[#Totals],[$C$2]]";
            // [#RowHeaders] with $A$3 is row-header row 2, column 0, which holds the STDEV. That
            // is about 34.18: the mean is 46, the deviations are 4, -36 and 32, (16 + 1296 + 1024)
            // / 2 = 1168, and the square root of 1168 is 34.18. The Sheet1 prefix must match the
            // sheet's name.
            fpSpread1.ActiveSheet.Cells[9, 3].Formula =
                "Sheet1[[#RowHeaders],[$A$3]]";

            // fpSpread1_Sheet1 is the only sheet added in InitializeComponent, so this is the same
            // sheet as Sheets[0]. A1 gets a plain function call outside any table or header.
            fpSpread1_Sheet1.SetFormula(0, 0,
                "SUM(A2:A10)");

            // Starting on D1 means the first language switch re-sets a formula that uses
            // [#Totals], a specifier the French package renames.
            fpSpread1_Sheet1.SetActiveCell(0, 3);
            // Shows the grid's status bar. It is set last, after the cells, formulas and active
            // cell are already in place.
            fpSpread1.StatusBarVisible = true;
        }

        /// <summary>
        /// Shared Click handler for every language entry. The sender is the clicked item, and its
        /// Tag is the package to apply.
        /// </summary>
        void onLanguageSelected(object sender, EventArgs e)
        {
            // Every entry that carries this handler was created by Add with text, so this cast
            // holds. The separator never gets the handler.
            var menuItem = (ToolStripMenuItem)sender;
            // OwnerItem is the Language Package menu, so this walks all siblings of the clicked
            // item. The type test skips the separator added in SetupMenu, which is a
            // ToolStripSeparator rather than a menu item. Unchecking every entry and then checking
            // the sender leaves exactly one entry checked.
            foreach (var item in ((ToolStripMenuItem)menuItem.OwnerItem).DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)item).Checked = false;
                }
            }
            // The package is set on the WorkbookSet, not on one sheet, so it applies to every
            // formula in the control. The cast expects every item reaching this handler to carry a
            // LanguagePackage in Tag. The separator never raises it, because it was added without
            // a handler.
            fpSpread1.AsWorkbook().WorkbookSet.LanguagePackage = (GrapeCity.Spreadsheet.Localization.LanguagePackage)menuItem.Tag;
            // If the cast or the assignment above throws, this line is skipped, and no entry stays
            // checked because the loop has already cleared them all.
            menuItem.Checked = true;

            // The formula is read back and written again so the active cell is recalculated with
            // the new package in place. Only the active cell gets this; other cells are not
            // touched here. IsNullOrEmpty keeps a cell holding a plain value from being written as
            // a formula.
            if (!string.IsNullOrEmpty(fpSpread1.ActiveSheet.ActiveCell.Formula))
            {
                // 再計算
                fpSpread1.ActiveSheet.ActiveCell.Formula = fpSpread1.ActiveSheet.ActiveCell.Formula;
            }
        }


        /// <summary>
        /// Builds a package from scratch. Each CreateFunctionAlias call gives one BuiltinFunction
        /// the French name it shows and accepts while this package is active. MapAlias does the
        /// same for table item specifiers.
        /// </summary>
        GrapeCity.Spreadsheet.Localization.LanguagePackage CreateCustomFrenchLanguagePackage()
        {
            // The menu uses neither of these strings. SetupMenu shows the literal text Custom
            // French for this entry.
            var lp = new GrapeCity.Spreadsheet.Localization.LanguagePackage("CustomFrench", "français");

            // existing function aliases
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Accrint, "INTERET.ACC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Accrintm, "INTERET.ACC.MAT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Address, "ADRESSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Aggregate, "AGREGAT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.And, "ET");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Arabic, "CHIFFRE.ARABE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Areas, "ZONES");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.AveDev, "ECART.MOYEN");
            // MOYENNE is the stem for several aliases: MOYENNE.SI and MOYENNE.SI.ENS here, and
            // MOYENNE.GEOMETRIQUE, MOYENNE.HARMONIQUE, MOYENNE.REDUITE and MOYENNE.RANG further
            // down.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Average, "MOYENNE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Averageif, "MOYENNE.SI");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Averageifs, "MOYENNE.SI.ENS");
            // Members ending in 2 take the shorter name without .N. For example, BetaDist gets
            // LOI.BETA.N and BetaDist2 gets LOI.BETA. The Binom, Expon, F, Gamma, LogNorm, Norm
            // and TDist entries below pair up the same way.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BetaDist, "LOI.BETA.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BetaInv, "BETA.INVERSE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BetaDist2, "LOI.BETA");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BetaInv2, "BETA.INVERSE");
            // A 2 in the member name marks a base conversion, and the alias joins the two base
            // codes. Bin2Dec gets BINDEC here, and Dec2Hex further down gets DECHEX.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Bin2Dec, "BINDEC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Bin2Hex, "BINHEX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Bin2Oct, "BINOCT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BinomDist, "LOI.BINOMIALE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BinomInv, "LOI.BINOMIALE.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BinomDist2, "LOI.BINOMIALE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BitAnd, "BITET");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BitOr, "BITOU");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BitLshift, "BITDECALD");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.BitXor, "BITOUEXCLUSIF");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Ceiling, "PLAFOND");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CeilingMath, "PLAFOND.MATH");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CeilingPrecise, "PLAFOND.PRECIS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Cell, "CELLULE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Char, "CAR");
            // The older chi-square members use KHIDEUX alone, while ChisqDist and its variants use
            // LOI.KHIDEUX. The suffix .DROITE marks the right-tail forms.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ChiDist, "KHIDEUX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ChiInv, "KHIDEUX.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ChisqDist, "LOI.KHIDEUX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ChisqDistRt, "LOI.KHIDEUX.DROITE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ChisqInv, "LOI.KHIDEUX.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ChisqInvRt, "LOI.KHIDEUX.INVERSE.DROITE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ChiTest, "TEST.KHIDEUX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Choose, "CHOISIR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Clean, "EPURAGE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Column, "COLONNE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Columns, "COLONNES");
            // Complex gets COMPLEXE alone. The Im functions further down use the same word as a
            // prefix followed by a dot.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Complex, "COMPLEXE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Concatenate, "CONCATENER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Confidence, "INTERVALLE.CONFIANCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ConfidenceNorm, "INTERVALLE.CONFIANCE.NORMAL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ConfidenceT, "INTERVALLE.CONFIANCE.STUDENT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Correl, "COEFFICIENT.CORRELATION");
            // NB alone is the count alias. NB.VIDE, NB.SI and NB.SI.ENS build on it, as do the
            // date aliases NB.JOURS.COUPONS and NB.JOURS.OUVRES.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Count, "NB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CountA, "NBVAL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CountBlank, "NB.VIDE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CountIf, "NB.SI");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CountIfs, "NB.SI.ENS");
            // The six coupon members split into day counts, which start with NB.JOURS, and dates,
            // which start with DATE.COUPON. PREC and SUIV pair CoupDaysBs with CoupPcd and
            // CoupDaysNc with CoupNcd.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CoupDaysBs, "NB.JOURS.COUPON.PREC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CoupDays, "NB.JOURS.COUPONS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CoupDaysNc, "NB.JOURS.COUPON.SUIV");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CoupNcd, "DATE.COUPON.SUIV");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CoupNum, "NB.COUPONS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CoupPcd, "DATE.COUPON.PREC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Covar, "COVARIANCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CovarianceP, "COVARIANCE.PEARSON");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CovarianceS, "COVARIANCE.STANDARD");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.CritBinom, "CRITERE.LOI.BINOMIALE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Cumipmt, "CUMUL.INTER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Cumprinc, "CUMUL.PRINCPER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Datevalue, "DATEVAL");
            // Database members share the prefix BD. Daverage gets BDMOYENNE, Dsum gets BDSOMME and
            // Dstdev gets BDECARTYPE, while Dget takes BDLIRE, which is not built from its English
            // name.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Daverage, "BDMOYENNE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Day, "JOUR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Days, "JOURS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Days360, "JOURS360");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dcount, "BDNB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dcounta, "BDNBVAL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dec2Bin, "DECBIN");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dec2Hex, "DECHEX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dec2Oct, "DECOCT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Degrees, "DEGRES");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Devsq, "SOMME.CARRES.ECARTS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dget, "BDLIRE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Disc, "TAUX.ESCOMPTE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dmax, "BDMAX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dmin, "BDMIN");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dollar, "DEVISE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.DollarDe, "PRIX.DEC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.DollarFr, "PRIX.FRAC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dproduct, "BDPRODUIT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dstdev, "BDECARTYPE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dstdevp, "BDECARTYPEP");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dsum, "BDSOMME");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Duration, "DUREE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dvar, "BDVAR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Dvarp, "BDVARP");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Edate, "MOIS.DECALER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Effect, "TAUX.EFFECTIF");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Emonth, "FIN.MOIS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ErfPrecise, "ERF.PRECIS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ErfcPrecise, "ERFC.PRECIS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Error_Type, "TYPE.ERREUR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Even, "PAIR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ExponDist, "LOI.EXPONENTIELLE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ExponDist2, "LOI.EXPONENTIELLE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FDist, "LOI.F.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FDistRt, "LOI.F.DROITE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FInv, "INVERSE.LOI.F.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FInvRt, "INVERSE.LOI.F.DROITE");
            // False and True are aliased through CreateFunctionAlias like any function: FAUX here
            // and VRAI further down.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.False, "FAUX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FDist2, "LOI.F");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FilterXml, "FILTRE.XML");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Find, "TROUVE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Findb, "TROUVERB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FInv2, "INVERSE.LOI.F");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FisherInv, "FISHER.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Fixed, "CTXT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Floor, "PLANCHER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FloorMath, "PLANCHER.MATH");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.FloorPrecise, "PLANCHER.PRECIS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Forecast, "PREVISION");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Frequency, "FREQUENCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Ftest, "TEST.F");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Fv, "VC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Fvschedule, "VC.PAIEMENTS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.GammaDist, "LOI.GAMMA.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.GammaInv, "LOI.GAMMA.INVERSE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.GammaDist2, "LOI.GAMMA");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.GammaInv2, "LOI.GAMMA.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.GammaLn, "LNGAMMA");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.GammaLnPrecise, "LNGAMMA.PRECIS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Gcd, "PGCD");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.GeoMean, "MOYENNE.GEOMETRIQUE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Gestep, "SUP.SEUIL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Growth, "CROISSANCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.HarMean, "MOYENNE.HARMONIQUE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Hex2Bin, "HEXBIN");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Hex2Dec, "HEXDEC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Hex2Oct, "HEXOCT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Hlookup, "RECHERCHEH");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Hour, "HEURE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Hyperlink, "LIEN_HYPERTEXTE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.HypGeomDist, "LOI.HYPERGEOMETRIQUE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.HypGeomDist2, "LOI.HYPERGEOMETRIQUE");
            // If becomes SI, and Iferror and Ifna take SIERREUR and SI.NON.DISP. SI is also the
            // suffix in MOYENNE.SI, NB.SI and SOMME.SI.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.If, "SI");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Iferror, "SIERREUR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Ifna, "SI.NON.DISP");
            // Every complex-number member starting with Im takes COMPLEXE. followed by an
            // operation name, from COMPLEXE.MODULE for Imabs to COMPLEXE.SOMME for Imsum.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imabs, "COMPLEXE.MODULE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imaginary, "COMPLEXE.IMAGINAIRE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imargument, "COMPLEXE.ARGUMENT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imconjugate, "COMPLEXE.CONJUGUE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imcos, "COMPLEXE.COS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imcosh, "COMPLEXE.COSH");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imcsc, "COMPLEXE.CSC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imcsch, "COMPLEXE.CSCH");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imdiv, "COMPLEXE.DIV");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imexp, "COMPLEXE.EXP");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imln, "COMPLEXE.LN");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imlog10, "COMPLEXE.LOG10");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imlog2, "COMPLEXE.LOG2");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Impower, "COMPLEXE.PUISSANCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Improduct, "COMPLEXE.PRODUIT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imreal, "COMPLEXE.REEL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imsec, "COMPLEXE.SEC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imsech, "COMPLEXE.SECH");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imsin, "COMPLEXE.SIN");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imsinh, "COMPLEXE.SINH");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imsqrt, "COMPLEXE.RACINE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imsub, "COMPLEXE.DIFFERENCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Imsum, "COMPLEXE.SOMME");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Info, "INFORMATIONS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Int, "ENT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Intercept, "ORDONNEE.ORIGINE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Intrate, "TAUX.INTERET");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Ipmt, "INTPER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Irr, "TRI");
            // The IS members take the prefix EST. Most are written without a dot, as in ESTVIDE,
            // but EST.PAIR and EST.IMPAIR use one.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsBlank, "ESTVIDE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsErr, "ESTERR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsError, "ESTERREUR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsEven, "EST.PAIR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsLogical, "ESTLOGIQUE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsNa, "ESTNA");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsNontext, "ESTNONTEXTE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsNumber, "ESTNUM");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsoCeiling, "ISO.PLAFOND");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsOdd, "EST.IMPAIR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsRef, "ESTREF");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.IsText, "ESTTEXTE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Kurt, "KURTOSIS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Large, "GRANDE.VALEUR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Lcm, "PPCM");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Left, "GAUCHE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Leftb, "GAUCHEB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Len, "NBCAR");
            // Lenb keeps LENB, the same text as its English name, while Len becomes NBCAR.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Lenb, "LENB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Linest, "DROITEREG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Logest, "LOGREG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.LogNormInv2, "LOI.LOGNORMALE.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.LogNormDist, "LOI.LOGNORMALE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.LogNormInv, "LOI.LOGNORMALE.INVERSE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.LogNormDist2, "LOI.LOGNORMALE");
            // The member is named Lookup1. Its alias RECHERCHE is the stem of RECHERCHEH and
            // RECHERCHEV, used for Hlookup and Vlookup.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Lookup1, "RECHERCHE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Lower, "MINUSCULE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Match, "EQUIV");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Mdeterm, "DETERMAT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.MDuration, "DUREE.MODIFIEE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Median, "MEDIANE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Mid, "STXT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Minverse, "INVERSEMAT");
            // The alias text TRIM belongs to Mirr here. BuiltinFunction.Trim gets SUPPRESPACE
            // further down, so while this package is active, TRIM in a formula names the Mirr
            // alias.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Mirr, "TRIM");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Mmult, "PRODUITMAT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ModeMult, "MODE.MULTIPLE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ModeSngl, "MODE.SIMPLE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Month, "MOIS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Mround, "ARRONDI.AU.MULTIPLE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Multinomial, "MULTINOMIALE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.MUnit, "MATRICE.UNITAIRE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NegbinomDist, "LOI.BINOMIALE.NEG.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Negbinomdist2, "LOI.BINOMIALE.NEG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NetworkDays, "NB.JOURS.OUVRES");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NetworkDaysIntl, "NB.JOURS.OUVRES.INTL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Nominal, "TAUX.NOMINAL");
            // The normal-distribution group has eight entries: four .N names for NormDist,
            // NormInv, NormSDist and NormSInv, and four names without .N for their members ending
            // in 2.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NormDist, "LOI.NORMALE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NormInv, "LOI.NORMALE.INVERSE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NormSDist, "LOI.NORMALE.STANDARD.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NormSInv, "LOI.NORMALE.STANDARD.INVERSE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NormDist2, "LOI.NORMALE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NormInv2, "LOI.NORMALE.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NormSDist2, "LOI.NORMALE.STANDARD");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.NormSInv2, "LOI.NORMALE.STANDARD.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Not, "NON");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Now, "MAINTENANT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Nper, "NPM");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Npv, "VAN");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Oct2Bin, "OCTBIN");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Oct2Dec, "OCTDEC");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Oct2Hex, "OCTHEX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Odd, "IMPAIR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.OddFprice, "PRIX.PCOUPON.IRREG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.OddFyield, "REND.PCOUPON.IRREG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.OddLprice, "PRIX.DCOUPON.IRREG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.OddLyield, "REND.DCOUPON.IRREG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Offset, "DECALER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Or, "OU");
            // Percentile gets CENTILE, and the exclusive and inclusive forms add .EXCLURE and
            // .INCLURE. The PercentRank and Quartile members below use the same two suffixes.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Percentile, "CENTILE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Percentilexc, "CENTILE.EXCLURE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Percentileinc, "CENTILE.INCLURE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.PercentRank, "RANG.POURCENTAGE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.PercentRankExc, "RANG.POURCENTAGE.EXCLURE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.PercentRankInc, "RANG.POURCENTAGE.INCLURE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Permut, "PERMUTATION");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Pmt, "VPM");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Poisson, "LOI.POISSON");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.PoissonDist, "LOI.POISSON.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Power, "PUISSANCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Ppmt, "PRINCPER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Price, "PRIX.TITRE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.PriceDisc, "VALEUR.ENCAISSEMENT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.PriceMat, "PRIX.TITRE.ECHEANCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Prob, "PROBABILITE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Product, "PRODUIT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Proper, "NOMPROPRE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Pv, "VA");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.QuartileExc, "QUARTILE.EXCLURE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.QuartileInc, "QUARTILE.INCLURE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Rand, "ALEA");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.RandBetween, "ALEA.ENTRE.BORNES");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Rank, "RANG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.RankAvg, "MOYENNE.RANG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.RankEq, "EQUATION.RANG");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Rate, "TAUX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Received, "VALEUR.NOMINALE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Replace, "REMPLACER, REMPLACER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Replaceb, "REMPLACERB, REMPLACERB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Right, "DROITE, DROITE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Rightb, "DROITE, DROITEB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Roman, "ROMAIN");
            // ARRONDI is the rounding stem. Rounddown and Roundup add .INF and .SUP, and Mround, a
            // few lines up, gets ARRONDI.AU.MULTIPLE.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Round, "ARRONDI");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Rounddown, "ARRONDI.INF");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Roundup, "ARRONDI.SUP");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Row, "LIGNE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Rows, "LIGNES");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Rri, "TAUX.INT.EQUIV");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Rsq, "COEFFICIENT.DETERMINATION");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Search, "CHERCHE, CHERCHER");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Searchb, "CHERCHE, CHERCHERB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Second, "SECONDE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.SeriesSum, "SOMME.SERIES");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sheet, "FEUILLE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sign, "SIGNE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Skew, "COEFFICIENT.ASYMETRIE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sln, "AMORLIN");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Slope, "PENTE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Small, "PETITE.VALEUR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sqrt, "RACINE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.SqrtPi, "RACINE.PI");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Standardize, "CENTREE.REDUITE");
            // The standard-deviation members differ only by suffix: StdevP gets ECARTYPE.PEARSON,
            // StDevS gets ECARTYPE.STANDARD and StDevP2 gets ECARTYPEP, without a dot.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.StDev, "ECARTYPE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.StdevP, "ECARTYPE.PEARSON");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.StDevS, "ECARTYPE.STANDARD");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.StDevP2, "ECARTYPEP");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Steyx, "ERREUR.TYPE.XY");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Substitute, "SUBSTITUE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Subtotal, "SOUS.TOTAL");
            // Sum, Average (MOYENNE) and StDev (ECARTYPE) are the functions used by the header,
            // footer and row-header formulas, so these are the entries the demo visibly exercises.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sum, "SOMME");
            // SOMME is reused as a prefix for SOMME.SI, SOMME.SI.ENS, SOMME.CARRES and the three
            // SOMME.X entries. Sumproduct instead gets SOMMEPROD, with no dot.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sumif, "SOMME.SI");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.SumIfs, "SOMME.SI.ENS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sumproduct, "SOMMEPROD");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.SumSq, "SOMME.CARRES");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sumx2my2, "SOMME.X2MY2");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sumx2py2, "SOMME.X2PY2");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Sumxmy2, "SOMME.XMY2");
            // The Student t members all start with LOI.STUDENT. BILATERALE marks the two-tailed
            // forms TDist2T and TInv2T, and DROITE marks the right tail.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TDist, "LOI.STUDENT.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TDist2T, "LOI.STUDENT.BILATERALE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TDistRt, "LOI.STUDENT.DROITE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TInv, "LOI.STUDENT.INVERSE.N");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TInv2T, "LOI.STUDENT.INVERSE.BILATERALE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TbillEq, "TAUX.ESCOMPTE.R");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TbillPrice, "PRIX.BON.TRESOR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TbillYield, "RENDEMENT.BON.TRESOR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TDist2, "LOI.STUDENT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Text, "TEXTE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Time, "TEMPS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Timevalue, "TEMPSVAL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TInv2, "LOI.STUDENT.INVERSE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Today, "AUJOURDHUI");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Trend, "TENDANCE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Trim, "SUPPRESPACE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Trimmean, "MOYENNE.REDUITE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.True, "VRAI");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Trunc, "TRONQUE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.TTest, "TEST.STUDENT");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Unichar, "UNICAR");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Upper, "MAJUSCULE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Value, "CNUM");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Vlookup, "RECHERCHEV");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Webservice, "SERVICEWEB");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Weekday, "JOURSEM");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.WeekNum, "NO.SEMAINE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Weibull, "LOI.WEIBULL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.WeibullDist, "LOI.WEIBULL.N");
            // Working-day members are split between SERIE.JOUR.OUVRE, which returns a date, and
            // NB.JOURS.OUVRES, which counts days. Each has an .INTL form.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.WorkDay, "SERIE.JOUR.OUVRE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.WorkDayIntl, "SERIE.JOUR.OUVRE.INTL");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Xirr, "TRI.PAIEMENTS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Xnpv, "VAN.PAIEMENTS");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Xor, "OUX");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Year, "ANNEE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Yearfrac, "FRACTION.ANNEE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.Yield, "RENDEMENT.TITRE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.YieldDisc, "RENDEMENT.SIMPLE");
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.YieldMat, "RENDEMENT.TITRE.ECHEANCE");
            // ZTest is the last function alias. The MapAlias calls that follow rename table item
            // specifiers, not functions.
            lp.CreateFunctionAlias(GrapeCity.CalcEngine.BuiltinFunction.ZTest, "TEST.Z");

            // existing item specifer aliases
            lp.MapAlias(GrapeCity.CalcEngine.StructuredItemSpecifiers.All, "Tout");
            // Item specifiers are renamed separately from functions. With this package, the
            // [#Totals] in D1 and the [#Headers] in B1 take these names. Spaces and accented
            // letters are kept as written.
            lp.MapAlias(GrapeCity.CalcEngine.StructuredItemSpecifiers.Data, "Données");
            lp.MapAlias(GrapeCity.CalcEngine.StructuredItemSpecifiers.Headers, "En-têtes");
            lp.MapAlias(GrapeCity.CalcEngine.StructuredItemSpecifiers.Totals, "Totaux");
            // No formula on this page uses ThisRow. Like Données and En-têtes, its alias is kept
            // with a space exactly as written.
            lp.MapAlias(GrapeCity.CalcEngine.StructuredItemSpecifiers.ThisRow, "Cette ligne");

            // The caller puts the result straight into the Custom French entry's Tag. No field
            // keeps it, so the Tag is the only reference the page holds.
            return lp;
        }

        /// <summary>
        /// components holds the designer-created components, and only those are disposed here. The
        /// child controls are released through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true on an explicit Dispose call. On the finalizer path it is false,
            // and other managed objects must not be touched then.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether disposing is true or false, so the base class always releases its own
            // resources after components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the menu on top, then a split holding the name box and formula box above the
        /// grid. Both boxes are attached to fpSpread1, so they follow its active cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.languagePackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.nameBox1 = new FarPoint.Win.Spread.NameBox();
            this.fpSpread1 = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None);
            this.fpSpread1_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.formulaTextBox1 = new FarPoint.Win.Spread.FormulaTextBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer1);
            this.pnlMain.Controls.Add(this.menuStrip1);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languagePackageToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // languagePackageToolStripMenuItem
            // 
            this.languagePackageToolStripMenuItem.Name = "languagePackageToolStripMenuItem";
            this.languagePackageToolStripMenuItem.Size = new System.Drawing.Size(118, 20);
            this.languagePackageToolStripMenuItem.Text = "&Language Package";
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
            this.splitContainer1.Panel1MinSize = 22;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.fpSpread1);
            this.splitContainer1.Size = new System.Drawing.Size(800, 426);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.nameBox1);
            this.splitContainer2.Panel1MinSize = 150;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Size = new System.Drawing.Size(800, 25);
            this.splitContainer2.SplitterDistance = 150;
            this.splitContainer2.TabIndex = 0;
            // 
            // nameBox1
            // 
            this.nameBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameBox1.Location = new System.Drawing.Point(0, 0);
            this.nameBox1.MaxLength = 255;
            this.nameBox1.Name = "nameBox1";
            this.nameBox1.Size = new System.Drawing.Size(150, 21);
            this.nameBox1.TabIndex = 0;
            this.nameBox1.Attach(this.fpSpread1);
            // 
            // fpSpread1
            // 
            this.fpSpread1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread1.Location = new System.Drawing.Point(0, 0);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Size = new System.Drawing.Size(800, 397);
            this.fpSpread1.Sheets.Add(this.fpSpread1_Sheet1);
            this.fpSpread1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.formulaTextBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(646, 25);
            this.panel1.TabIndex = 0;
            // 
            // formulaTextBox1
            // 
            this.formulaTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.formulaTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formulaTextBox1.Location = new System.Drawing.Point(0, 0);
            this.formulaTextBox1.Multiline = false;
            this.formulaTextBox1.Name = "formulaTextBox1";
            this.formulaTextBox1.Size = new System.Drawing.Size(644, 23);
            this.formulaTextBox1.TabIndex = 1;
            this.formulaTextBox1.Attach(this.fpSpread1);
            // 
            // LanguagePackagesDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LanguagePackagesDemo";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
