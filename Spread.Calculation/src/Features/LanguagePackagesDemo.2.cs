/*
 * A Windows Forms sample control that lets the user switch the formula language of a spreadsheet
 * control and see the same formulas shown in that language. The constructor builds the designer
 * layout, then fills a "Language Package" menu and then fills a sheet with a table and with
 * formulas placed in column headers, column footers, row headers and ordinary cells. Each menu
 * item carries its LanguagePackage in its Tag. Choosing an item runs onLanguageSelected, which
 * checks only that item, sets the package on the workbook set and re-assigns the active cell's
 * formula. InitializeComponent must run first, because both setup methods read fpSpread1 and the
 * menu item that it creates.
 */
using FarPoint.Win.Spread;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet.Localization;
using Spread.Common.Features.Sample;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Spread.Calculation.Features
{
    /// <summary>
    /// Sample control that hosts a spreadsheet, a name box, a formula text box and a one-entry menu
    /// strip inside the base control's pnlMain.
    /// </summary>
    public class LanguagePackagesDemo : BaseSampleControl
    {
        /// <summary>
        /// The order is fixed: the designer code creates fpSpread1 and
        /// languagePackageToolStripMenuItem, SetupMenu reads the workbook set's starting package
        /// from fpSpread1, and SetupSpreadsheet then writes data and formulas into the sheet that
        /// InitializeComponent added.
        /// </summary>
        public LanguagePackagesDemo()
        {
            InitializeComponent();
            SetupMenu();
            SetupSpreadsheet();
        }

        /// <summary>
        /// Builds the drop-down under the Language Package item, in this order: the starting
        /// package, then one item for each LanguagePackage-typed property, then a separator, then
        /// the custom French package. Every item gets onLanguageSelected as its click handler and
        /// stores its LanguagePackage in Tag, which is the only place the handler looks for the
        /// package to apply.
        /// </summary>
        private void SetupMenu()
        {
            // The package held by the workbook set before any switch is put under the label
            // "English". Its reference is kept in item.Tag, so choosing this item later restores
            // that same object.
            var item = (ToolStripMenuItem)languagePackageToolStripMenuItem
                .DropDownItems.Add("English", null, onLanguageSelected);
            item.Tag = fpSpread1.AsWorkbook().WorkbookSet.LanguagePackage;
            // Starts checked because its package is the one in use. onLanguageSelected keeps
            // exactly one item checked from here on.
            item.Checked = true;
            // Reflection finds each public property of LanguagePackage whose type is
            // LanguagePackage itself. Each such property becomes one menu entry, labelled with the
            // property name, so the list grows or shrinks with the library without code changes
            // here.
            foreach (var langInfo in typeof(LanguagePackage).GetProperties()
                .Where(p => p.PropertyType == typeof(LanguagePackage)))
            {
                // The property is looked up again by name and read with the starting package
                // (item.Tag) as the target object. The package it returns becomes this entry's
                // Tag.
                languagePackageToolStripMenuItem.DropDownItems.Add(
                    langInfo.Name, null, onLanguageSelected).Tag =
                    typeof(LanguagePackage).GetProperty(langInfo.Name).GetValue(item.Tag);
            }
            // ToolStripItemCollection.Add("-") adds a separator rather than a menu item. This is
            // why onLanguageSelected type-checks each drop-down entry before unchecking it.
            languagePackageToolStripMenuItem.DropDownItems.Add("-");
            // The custom French package is built once, here, and reused every time this entry is
            // chosen.
            languagePackageToolStripMenuItem.DropDownItems.Add("Custom French", null,
                onLanguageSelected).Tag = CreateCustomFrenchLanguagePackage();
        }

        /// <summary>
        /// Lays out one sheet so that every kind of formula location is shown: three column-header
        /// rows, three row-header columns and three visible column-footer rows. Each of those areas
        /// gets a label and a formula over the table's Value column. Ordinary cells then hold
        /// structured references to the table and to the header, footer and row-header areas.
        /// </summary>
        private void SetupSpreadsheet()
        {
            // Header, row-header and footer areas are widened to three rows or columns so that
            // index 1 and 2 exist. The labels and formulas below are written at those indexes.
            fpSpread1.Sheets[0].ColumnHeaderRowCount = 3;
            fpSpread1.Sheets[0].RowHeaderColumnCount = 3;
            fpSpread1.Sheets[0].ColumnFooterRowCount = 3;

            // Footer rows are set up above, but they only appear once this flag is on, and the
            // "Average of Value" footer formula needs them to be seen.
            fpSpread1.Sheets[0].ColumnFooterVisible = true;

            // Row 1 holds the text that becomes the table's column names. The structured
            // references below use "Value", so changing this text would break table[Value] and the
            // [#Headers] formula.
            fpSpread1.Sheets[0].Cells[1, 1].Text = "Last Name";
            fpSpread1.Sheets[0].Cells[1, 2].Text = "Value";
            fpSpread1.Sheets[0].Cells[2, 1].Text = "Smith";
            // Numbers are set through Value rather than Text so they count as numbers. Traced
            // through the formulas below, 50, 10 and 78 give SUM 138, AVERAGE 46 and sample STDEV
            // √((16+1296+1024)/2) = √1168 ≈ 34.18.
            fpSpread1.Sheets[0].Cells[2, 2].Value = 50;
            fpSpread1.Sheets[0].Cells[3, 1].Text = "Vil";
            fpSpread1.Sheets[0].Cells[3, 2].Value = 10;
            fpSpread1.Sheets[0].Cells[4, 1].Text = "Press";
            fpSpread1.Sheets[0].Cells[4, 2].Value = 78;

            // Creates the structured table named "table" starting at row 1, column 1, over the
            // labelled cells above. The reference is kept so that its totals row can be switched
            // on further down.
            var table = fpSpread1.Sheets[0].AddTable("table", 1, 1, 5, 2);

            // Each label spans two header columns (0 and 1), leaving column 2 for the matching
            // value formula in the same header row.
            fpSpread1.Sheets[0].ColumnHeader.Cells[1, 0].Text = "Sum of Value:";
            fpSpread1.Sheets[0].ColumnHeader.Cells[1, 0].ColumnSpan = 2;
            fpSpread1.Sheets[0].ColumnFooter.Cells[1, 0].Text = "Average of Value:";
            fpSpread1.Sheets[0].ColumnFooter.Cells[1, 0].ColumnSpan = 2;
            // In the row header, the label sits in row 1 and the STDEV value sits below it in row
            // 2. Both span two of the three row-header columns.
            fpSpread1.Sheets[0].RowHeader.Cells[1, 0].Text = "STDEV of Value:";
            fpSpread1.Sheets[0].RowHeader.Cells[1, 0].ColumnSpan = 2;
            // Doubles row 1's height in place, for example 20 becomes 40. The row is read and
            // written through the row-header row collection.
            fpSpread1.Sheets[0].RowHeader.Rows[1].Height = 2 * fpSpread1.Sheets[0].RowHeader.Rows[1].Height;

            // The number formats are set through the workbook-style API (AsWorkbook). They target
            // the same three cells that receive the SUM, AVERAGE and STDEV formulas, so 138 shows
            // as 138.00 and 34.176… shows as 34.18.
            fpSpread1.AsWorkbook().Worksheets[0].ColumnHeader.Cells[1, 2].Style.NumberFormat = "0.00";
            fpSpread1.AsWorkbook().Worksheets[0].RowHeader.Cells[2, 0].Style.NumberFormat = "0.00";
            fpSpread1.AsWorkbook().Worksheets[0].ColumnFooter.Cells[1, 2].Style.NumberFormat = "0.00";

            // Formulas are given with the built-in function names. Under the custom French package
            // the same three formulas would be written with SOMME, MOYENNE and ECARTYPE, per the
            // aliases in CreateCustomFrenchLanguagePackage.
            fpSpread1.Sheets[0].ColumnHeader.Cells[1, 2].Formula = "SUM(table[Value])";
            fpSpread1.Sheets[0].ColumnFooter.Cells[1, 2].Formula = "AVERAGE(table[Value])";
            fpSpread1.Sheets[0].RowHeader.Cells[2, 0].Formula = "STDEV(table[Value])";
            fpSpread1.Sheets[0].RowHeader.Cells[2, 0].ColumnSpan = 2;

            // Turns on the table's totals row. The [#Totals] reference written into cell (0,3)
            // below reads from that row.
            table.TotalRowVisible = true;
            // Joins the literal "Total of " with the header text of the Value column, giving
            // "Total of Value". Under a package that maps Headers, the [#Headers] specifier is the
            // part that changes.
            fpSpread1.ActiveSheet.Cells[0, 1].Formula =
                "\"Total of \"&table[[#Headers],[Value]]";
            fpSpread1.ActiveSheet.Cells[0, 1].ColumnSpan = 2;
            // Reads the Value column's entry in the table's totals row. This cell becomes the
            // active cell at the end, so it is the formula onLanguageSelected re-assigns after
            // each switch.
            fpSpread1.ActiveSheet.Cells[0, 3].Formula = "table[[#Totals],[Value]]";

            // Rows 7 to 9 repeat the three labels in ordinary cells, each spanning columns 1 and
            // 2, with the matching value in column 3.
            fpSpread1.ActiveSheet.Cells[7, 1].ColumnSpan = 2;
            fpSpread1.ActiveSheet.Cells[7, 1].Text = "Sum of Value:";
            fpSpread1.ActiveSheet.Cells[8, 1].ColumnSpan = 2;
            fpSpread1.ActiveSheet.Cells[8, 1].Text = "Average of Value:";
            fpSpread1.ActiveSheet.Cells[9, 1].ColumnSpan = 2;
            fpSpread1.ActiveSheet.Cells[9, 1].Text = "STDEV of Value:";
            // Sheet-level references into the non-cell areas, written as an area keyword plus an
            // A1 address inside that area. [#Headers] C2 is column-header row 1, column 2, which
            // holds the SUM. [#Totals] C2 is the column-footer cell with the AVERAGE.
            // [#RowHeaders] A3 is row-header row 2, column 0, which holds the STDEV. Moving those
            // header formulas would leave these references pointing at the old cells.
            fpSpread1.ActiveSheet.Cells[7, 3].Formula = "Sheet1[[#Headers],[$C$2]]";
            fpSpread1.ActiveSheet.Cells[8, 3].Formula = "Sheet1[[#Totals],[$C$2]]";
            fpSpread1.ActiveSheet.Cells[9, 3].Formula = "Sheet1[[#RowHeaders],[$A$3]]";

            // fpSpread1_Sheet1 is the same sheet as Sheets[0] and ActiveSheet, because
            // InitializeComponent adds it as the control's only sheet. This puts a plain range
            // formula in the top-left cell.
            fpSpread1_Sheet1.SetFormula(0, 0, "SUM(A2:A10)");
            // Makes (0,3) the active cell, so the formula text box starts on the totals-row
            // reference and onLanguageSelected re-assigns that formula when a package is picked.
            fpSpread1_Sheet1.SetActiveCell(0, 3);

            // Shows the spreadsheet's status bar under the grid.
            fpSpread1.StatusBarVisible = true;
        }

        /// <summary>
        /// Click handler shared by every language entry in the drop-down. It unchecks all entries,
        /// sets the clicked entry's package on the workbook set, checks the clicked entry, then
        /// pushes the active cell's formula back in.
        /// </summary>
        private void onLanguageSelected(object sender, EventArgs e)
        {
            // Only ToolStripMenuItems are wired to this handler, so the cast holds. The separator
            // added in SetupMenu has no handler.
            var item = (ToolStripMenuItem)sender;
            // OwnerItem is languagePackageToolStripMenuItem. Its DropDownItems also contains the
            // separator, which is skipped by the type test below.
            foreach (var otherItem in ((ToolStripMenuItem)item.OwnerItem).DropDownItems)
            {
                if (otherItem is ToolStripMenuItem)
                    ((ToolStripMenuItem)otherItem).Checked = false;
            }
            // The package applies to the whole workbook set, not to one sheet. The Tag was filled
            // in SetupMenu, and the cast expects every entry's Tag to hold a LanguagePackage.
            fpSpread1.AsWorkbook().WorkbookSet.LanguagePackage = (LanguagePackage)item.Tag;
            item.Checked = true;
            // Reads the active cell's formula and writes the same text back, sending it through
            // the setter again after the package changed. Only the active cell is handled this
            // way; no other cell is touched here.
            fpSpread1.ActiveSheet.ActiveCell.Formula = fpSpread1.ActiveSheet.ActiveCell.Formula;
        }

        /// <summary>
        /// Builds a new LanguagePackage named "CustomFrench" with the display text "français". It
        /// maps built-in functions to French names one by one, then maps the structured-reference
        /// item keywords. The result is stored as the Tag of the "Custom French" menu entry and
        /// applied by onLanguageSelected.
        /// </summary>
        private LanguagePackage CreateCustomFrenchLanguagePackage()
        {
            // The first argument is the package's name and the second its display text.
            var customFrench = new LanguagePackage("CustomFrench", "français");
            // Each call pairs one BuiltinFunction with the name this package uses for it. The
            // calls run in alphabetical order of the built-in name.
            customFrench.CreateFunctionAlias(BuiltinFunction.ACCRINT, "INTERET.ACC");
            customFrench.CreateFunctionAlias(BuiltinFunction.ACCRINTM, "INTERET.ACC.MAT");
            customFrench.CreateFunctionAlias(BuiltinFunction.ADDRESS, "ADRESSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.AGGREGATE, "AGREGAT");
            customFrench.CreateFunctionAlias(BuiltinFunction.AND, "ET");
            customFrench.CreateFunctionAlias(BuiltinFunction.ARABIC, "CHIFFRE.ARABE");
            customFrench.CreateFunctionAlias(BuiltinFunction.AREAS, "ZONES");
            customFrench.CreateFunctionAlias(BuiltinFunction.AVEDEV, "ECART.MOYEN");
            // AVERAGE becomes MOYENNE, which is the name the column-footer formula takes under
            // this package.
            customFrench.CreateFunctionAlias(BuiltinFunction.AVERAGE, "MOYENNE");
            customFrench.CreateFunctionAlias(BuiltinFunction.AVERAGEIF, "MOYENNE.SI");
            customFrench.CreateFunctionAlias(BuiltinFunction.AVERAGEIFS, "MOYENNE.SI.ENS");
            customFrench.CreateFunctionAlias(BuiltinFunction.BETA_DIST, "LOI.BETA.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.BETA_INV, "BETA.INVERSE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.BETADIST, "LOI.BETA");
            customFrench.CreateFunctionAlias(BuiltinFunction.BETAINV, "BETA.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.BIN2DEC, "BINDEC");
            customFrench.CreateFunctionAlias(BuiltinFunction.BIN2HEX, "BINHEX");
            customFrench.CreateFunctionAlias(BuiltinFunction.BIN2OCT, "BINOCT");
            customFrench.CreateFunctionAlias(BuiltinFunction.BINOM_DIST, "LOI.BINOMIALE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.BINOM_INV, "LOI.BINOMIALE.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.BINOMDIST, "LOI.BINOMIALE");
            customFrench.CreateFunctionAlias(BuiltinFunction.BITAND, "BITET");
            customFrench.CreateFunctionAlias(BuiltinFunction.BITOR, "BITOU");
            customFrench.CreateFunctionAlias(BuiltinFunction.BITLSHIFT, "BITDECALD");
            customFrench.CreateFunctionAlias(BuiltinFunction.BITXOR, "BITOUEXCLUSIF");
            customFrench.CreateFunctionAlias(BuiltinFunction.CEILING, "PLAFOND");
            customFrench.CreateFunctionAlias(BuiltinFunction.CEILING_MATH, "PLAFOND.MATH");
            customFrench.CreateFunctionAlias(BuiltinFunction.CEILING_PRECISE, "PLAFOND.PRECIS");
            customFrench.CreateFunctionAlias(BuiltinFunction.CELL, "CELLULE");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHAR, "CAR");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHIDIST, "KHIDEUX");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHIINV, "KHIDEUX.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHISQ_DIST, "LOI.KHIDEUX");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHISQ_DIST_RT, "LOI.KHIDEUX.DROITE");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHISQ_INV, "LOI.KHIDEUX.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHISQ_INV_RT, "LOI.KHIDEUX.INVERSE.DROITE");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHITEST, "TEST.KHIDEUX");
            customFrench.CreateFunctionAlias(BuiltinFunction.CHOOSE, "CHOISIR");
            customFrench.CreateFunctionAlias(BuiltinFunction.CLEAN, "EPURAGE");
            customFrench.CreateFunctionAlias(BuiltinFunction.COLUMN, "COLONNE");
            customFrench.CreateFunctionAlias(BuiltinFunction.COLUMNS, "COLONNES");
            customFrench.CreateFunctionAlias(BuiltinFunction.COMPLEX, "COMPLEXE");
            customFrench.CreateFunctionAlias(BuiltinFunction.CONCATENATE, "CONCATENER");
            customFrench.CreateFunctionAlias(BuiltinFunction.CONFIDENCE, "INTERVALLE.CONFIANCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.CONFIDENCE_NORM, "INTERVALLE.CONFIANCE.NORMAL");
            customFrench.CreateFunctionAlias(BuiltinFunction.CONFIDENCE_T, "INTERVALLE.CONFIANCE.STUDENT");
            customFrench.CreateFunctionAlias(BuiltinFunction.CORREL, "COEFFICIENT.CORRELATION");
            // COUNT maps to NB and COUNTA to NBVAL, so the counting family gets distinct names.
            customFrench.CreateFunctionAlias(BuiltinFunction.COUNT, "NB");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUNTA, "NBVAL");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUNTBLANK, "NB.VIDE");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUNTIF, "NB.SI");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUNTIFS, "NB.SI.ENS");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUPDAYBS, "NB.JOURS.COUPON.PREC");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUPDAYS, "NB.JOURS.COUPONS");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUPDAYSNC, "NB.JOURS.COUPON.SUIV");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUPNCD, "DATE.COUPON.SUIV");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUPNUM, "NB.COUPONS");
            customFrench.CreateFunctionAlias(BuiltinFunction.COUPPCD, "DATE.COUPON.PREC");
            customFrench.CreateFunctionAlias(BuiltinFunction.COVAR, "COVARIANCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.COVARIANCE_P, "COVARIANCE.PEARSON");
            customFrench.CreateFunctionAlias(BuiltinFunction.COVARIANCE_S, "COVARIANCE.STANDARD");
            customFrench.CreateFunctionAlias(BuiltinFunction.CRITBINOM, "CRITERE.LOI.BINOMIALE");
            customFrench.CreateFunctionAlias(BuiltinFunction.CUMIPMT, "CUMUL.INTER");
            customFrench.CreateFunctionAlias(BuiltinFunction.CUMPRINC, "CUMUL.PRINCPER");
            customFrench.CreateFunctionAlias(BuiltinFunction.DATEVALUE, "DATEVAL");
            customFrench.CreateFunctionAlias(BuiltinFunction.DAVERAGE, "BDMOYENNE");
            customFrench.CreateFunctionAlias(BuiltinFunction.DAY, "JOUR");
            customFrench.CreateFunctionAlias(BuiltinFunction.DAYS, "JOURS");
            customFrench.CreateFunctionAlias(BuiltinFunction.DAYS360, "JOURS360");
            customFrench.CreateFunctionAlias(BuiltinFunction.DCOUNT, "BDNB");
            customFrench.CreateFunctionAlias(BuiltinFunction.DCOUNTA, "BDNBVAL");
            customFrench.CreateFunctionAlias(BuiltinFunction.DEC2BIN, "DECBIN");
            customFrench.CreateFunctionAlias(BuiltinFunction.DEC2HEX, "DECHEX");
            customFrench.CreateFunctionAlias(BuiltinFunction.DEC2OCT, "DECOCT");
            customFrench.CreateFunctionAlias(BuiltinFunction.DEGREES, "DEGRES");
            customFrench.CreateFunctionAlias(BuiltinFunction.DEVSQ, "SOMME.CARRES.ECARTS");
            customFrench.CreateFunctionAlias(BuiltinFunction.DGET, "BDLIRE");
            customFrench.CreateFunctionAlias(BuiltinFunction.DISC, "TAUX.ESCOMPTE");
            customFrench.CreateFunctionAlias(BuiltinFunction.DMAX, "BDMAX");
            customFrench.CreateFunctionAlias(BuiltinFunction.DMIN, "BDMIN");
            customFrench.CreateFunctionAlias(BuiltinFunction.DOLLAR, "DEVISE");
            customFrench.CreateFunctionAlias(BuiltinFunction.DOLLARDE, "PRIX.DEC");
            customFrench.CreateFunctionAlias(BuiltinFunction.DOLLARFR, "PRIX.FRAC");
            customFrench.CreateFunctionAlias(BuiltinFunction.DPRODUCT, "BDPRODUIT");
            customFrench.CreateFunctionAlias(BuiltinFunction.DSTDEV, "BDECARTYPE");
            customFrench.CreateFunctionAlias(BuiltinFunction.DSTDEVP, "BDECARTYPEP");
            customFrench.CreateFunctionAlias(BuiltinFunction.DSUM, "BDSOMME");
            customFrench.CreateFunctionAlias(BuiltinFunction.DURATION, "DUREE");
            customFrench.CreateFunctionAlias(BuiltinFunction.DVAR, "BDVAR");
            customFrench.CreateFunctionAlias(BuiltinFunction.DVARP, "BDVARP");
            customFrench.CreateFunctionAlias(BuiltinFunction.EDATE, "MOIS.DECALER");
            customFrench.CreateFunctionAlias(BuiltinFunction.EFFECT, "TAUX.EFFECTIF");
            customFrench.CreateFunctionAlias(BuiltinFunction.EOMONTH, "FIN.MOIS");
            customFrench.CreateFunctionAlias(BuiltinFunction.ERF_PRECISE, "ERF.PRECIS");
            customFrench.CreateFunctionAlias(BuiltinFunction.ERFC_PRECISE, "ERFC.PRECIS");
            customFrench.CreateFunctionAlias(BuiltinFunction.ERROR_TYPE, "TYPE.ERREUR");
            customFrench.CreateFunctionAlias(BuiltinFunction.EVEN, "PAIR");
            customFrench.CreateFunctionAlias(BuiltinFunction.EXPON_DIST, "LOI.EXPONENTIELLE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.EXPONDIST, "LOI.EXPONENTIELLE");
            customFrench.CreateFunctionAlias(BuiltinFunction.F_DIST, "LOI.F.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.F_DIST_RT, "LOI.F.DROITE");
            customFrench.CreateFunctionAlias(BuiltinFunction.F_INV, "INVERSE.LOI.F.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.F_INV_RT, "INVERSE.LOI.F.DROITE");
            // FALSE and TRUE are aliased as functions too (FAUX here, VRAI further down), along
            // with the other names.
            customFrench.CreateFunctionAlias(BuiltinFunction.FALSE, "FAUX");
            customFrench.CreateFunctionAlias(BuiltinFunction.FDIST, "LOI.F");
            customFrench.CreateFunctionAlias(BuiltinFunction.FILTERXML, "FILTRE.XML");
            customFrench.CreateFunctionAlias(BuiltinFunction.FIND, "TROUVE");
            customFrench.CreateFunctionAlias(BuiltinFunction.FINDB, "TROUVERB");
            customFrench.CreateFunctionAlias(BuiltinFunction.FINV, "INVERSE.LOI.F");
            customFrench.CreateFunctionAlias(BuiltinFunction.FISHERINV, "FISHER.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.FIXED, "CTXT");
            customFrench.CreateFunctionAlias(BuiltinFunction.FLOOR, "PLANCHER");
            customFrench.CreateFunctionAlias(BuiltinFunction.FLOOR_MATH, "PLANCHER.MATH");
            customFrench.CreateFunctionAlias(BuiltinFunction.FLOOR_PRECISE, "PLANCHER.PRECIS");
            customFrench.CreateFunctionAlias(BuiltinFunction.FORECAST, "PREVISION");
            customFrench.CreateFunctionAlias(BuiltinFunction.FREQUENCY, "FREQUENCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.FTEST, "TEST.F");
            customFrench.CreateFunctionAlias(BuiltinFunction.FV, "VC");
            customFrench.CreateFunctionAlias(BuiltinFunction.FVSCHEDULE, "VC.PAIEMENTS");
            customFrench.CreateFunctionAlias(BuiltinFunction.GAMMA_DIST, "LOI.GAMMA.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.GAMMA_INV, "LOI.GAMMA.INVERSE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.GAMMADIST, "LOI.GAMMA");
            customFrench.CreateFunctionAlias(BuiltinFunction.GAMMAINV, "LOI.GAMMA.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.GAMMALN, "LNGAMMA");
            customFrench.CreateFunctionAlias(BuiltinFunction.GAMMALN_PRECISE, "LNGAMMA.PRECIS");
            customFrench.CreateFunctionAlias(BuiltinFunction.GCD, "PGCD");
            customFrench.CreateFunctionAlias(BuiltinFunction.GEOMEAN, "MOYENNE.GEOMETRIQUE");
            customFrench.CreateFunctionAlias(BuiltinFunction.GESTEP, "SUP.SEUIL");
            customFrench.CreateFunctionAlias(BuiltinFunction.GROWTH, "CROISSANCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.HARMEAN, "MOYENNE.HARMONIQUE");
            customFrench.CreateFunctionAlias(BuiltinFunction.HEX2BIN, "HEXBIN");
            customFrench.CreateFunctionAlias(BuiltinFunction.HEX2DEC, "HEXDEC");
            customFrench.CreateFunctionAlias(BuiltinFunction.HEX2OCT, "HEXOCT");
            customFrench.CreateFunctionAlias(BuiltinFunction.HLOOKUP, "RECHERCHEH");
            customFrench.CreateFunctionAlias(BuiltinFunction.HOUR, "HEURE");
            customFrench.CreateFunctionAlias(BuiltinFunction.HYPERLINK, "LIEN_HYPERTEXTE");
            customFrench.CreateFunctionAlias(BuiltinFunction.HYPGEOM_DIST, "LOI.HYPERGEOMETRIQUE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.HYPGEOMDIST, "LOI.HYPERGEOMETRIQUE");
            // IF maps to SI. IFERROR and IFNA get their own separate names on the following lines.
            customFrench.CreateFunctionAlias(BuiltinFunction.IF, "SI");
            customFrench.CreateFunctionAlias(BuiltinFunction.IFERROR, "SIERREUR");
            customFrench.CreateFunctionAlias(BuiltinFunction.IFNA, "SI.NON.DISP");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMABS, "COMPLEXE.MODULE");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMAGINARY, "COMPLEXE.IMAGINAIRE");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMARGUMENT, "COMPLEXE.ARGUMENT");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMCONJUGATE, "COMPLEXE.CONJUGUE");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMCOS, "COMPLEXE.COS");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMCOSH, "COMPLEXE.COSH");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMCSC, "COMPLEXE.CSC");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMCSCH, "COMPLEXE.CSCH");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMDIV, "COMPLEXE.DIV");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMEXP, "COMPLEXE.EXP");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMLN, "COMPLEXE.LN");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMLOG10, "COMPLEXE.LOG10");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMLOG2, "COMPLEXE.LOG2");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMPOWER, "COMPLEXE.PUISSANCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMPRODUCT, "COMPLEXE.PRODUIT");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMREAL, "COMPLEXE.REEL");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMSEC, "COMPLEXE.SEC");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMSECH, "COMPLEXE.SECH");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMSIN, "COMPLEXE.SIN");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMSINH, "COMPLEXE.SINH");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMSQRT, "COMPLEXE.RACINE");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMSUB, "COMPLEXE.DIFFERENCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.IMSUM, "COMPLEXE.SOMME");
            customFrench.CreateFunctionAlias(BuiltinFunction.INFO, "INFORMATIONS");
            customFrench.CreateFunctionAlias(BuiltinFunction.INT, "ENT");
            customFrench.CreateFunctionAlias(BuiltinFunction.INTERCEPT, "ORDONNEE.ORIGINE");
            customFrench.CreateFunctionAlias(BuiltinFunction.INTRATE, "TAUX.INTERET");
            customFrench.CreateFunctionAlias(BuiltinFunction.IPMT, "INTPER");
            customFrench.CreateFunctionAlias(BuiltinFunction.IRR, "TRI");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISBLANK, "ESTVIDE");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISERR, "ESTERR");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISERROR, "ESTERREUR");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISEVEN, "EST.PAIR");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISLOGICAL, "ESTLOGIQUE");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISNA, "ESTNA");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISNONTEXT, "ESTNONTEXTE");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISNUMBER, "ESTNUM");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISO_CEILING, "ISO.PLAFOND");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISODD, "EST.IMPAIR");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISREF, "ESTREF");
            customFrench.CreateFunctionAlias(BuiltinFunction.ISTEXT, "ESTTEXTE");
            customFrench.CreateFunctionAlias(BuiltinFunction.KURT, "KURTOSIS");
            customFrench.CreateFunctionAlias(BuiltinFunction.LARGE, "GRANDE.VALEUR");
            customFrench.CreateFunctionAlias(BuiltinFunction.LCM, "PPCM");
            customFrench.CreateFunctionAlias(BuiltinFunction.LEFT, "GAUCHE");
            customFrench.CreateFunctionAlias(BuiltinFunction.LEFTB, "GAUCHEB");
            customFrench.CreateFunctionAlias(BuiltinFunction.LEN, "NBCAR");
            customFrench.CreateFunctionAlias(BuiltinFunction.LENB, "LENB");
            customFrench.CreateFunctionAlias(BuiltinFunction.LINEST, "DROITEREG");
            customFrench.CreateFunctionAlias(BuiltinFunction.LOGEST, "LOGREG");
            customFrench.CreateFunctionAlias(BuiltinFunction.LOGINV, "LOI.LOGNORMALE.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.LOGNORM_DIST, "LOI.LOGNORMALE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.LOGNORM_INV, "LOI.LOGNORMALE.INVERSE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.LOGNORMDIST, "LOI.LOGNORMALE");
            customFrench.CreateFunctionAlias(BuiltinFunction.LOOKUP, "RECHERCHE");
            customFrench.CreateFunctionAlias(BuiltinFunction.LOWER, "MINUSCULE");
            customFrench.CreateFunctionAlias(BuiltinFunction.MATCH, "EQUIV");
            customFrench.CreateFunctionAlias(BuiltinFunction.MDETERM, "DETERMAT");
            customFrench.CreateFunctionAlias(BuiltinFunction.MDURATION, "DUREE.MODIFIEE");
            customFrench.CreateFunctionAlias(BuiltinFunction.MEDIAN, "MEDIANE");
            customFrench.CreateFunctionAlias(BuiltinFunction.MID, "STXT");
            customFrench.CreateFunctionAlias(BuiltinFunction.MINVERSE, "INVERSEMAT");
            customFrench.CreateFunctionAlias(BuiltinFunction.MIRR, "TRIM");
            customFrench.CreateFunctionAlias(BuiltinFunction.MMULT, "PRODUITMAT");
            customFrench.CreateFunctionAlias(BuiltinFunction.MODE_MULT, "MODE.MULTIPLE");
            customFrench.CreateFunctionAlias(BuiltinFunction.MODE_SNGL, "MODE.SIMPLE");
            customFrench.CreateFunctionAlias(BuiltinFunction.MONTH, "MOIS");
            customFrench.CreateFunctionAlias(BuiltinFunction.MROUND, "ARRONDI.AU.MULTIPLE");
            customFrench.CreateFunctionAlias(BuiltinFunction.MULTINOMIAL, "MULTINOMIALE");
            customFrench.CreateFunctionAlias(BuiltinFunction.MUNIT, "MATRICE.UNITAIRE");
            customFrench.CreateFunctionAlias(BuiltinFunction.NEGBINOM_DIST, "LOI.BINOMIALE.NEG.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.NEGBINOMDIST, "LOI.BINOMIALE.NEG");
            customFrench.CreateFunctionAlias(BuiltinFunction.NETWORKDAYS, "NB.JOURS.OUVRES");
            customFrench.CreateFunctionAlias(BuiltinFunction.NETWORKDAYS_INTL, "NB.JOURS.OUVRES.INTL");
            customFrench.CreateFunctionAlias(BuiltinFunction.NOMINAL, "TAUX.NOMINAL");
            customFrench.CreateFunctionAlias(BuiltinFunction.NORM_DIST, "LOI.NORMALE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.NORM_INV, "LOI.NORMALE.INVERSE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.NORM_S_DIST, "LOI.NORMALE.STANDARD.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.NORM_S_INV, "LOI.NORMALE.STANDARD.INVERSE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.NORMDIST, "LOI.NORMALE");
            customFrench.CreateFunctionAlias(BuiltinFunction.NORMINV, "LOI.NORMALE.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.NORMSDIST, "LOI.NORMALE.STANDARD");
            customFrench.CreateFunctionAlias(BuiltinFunction.NORMSINV, "LOI.NORMALE.STANDARD.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.NOT, "NON");
            customFrench.CreateFunctionAlias(BuiltinFunction.NOW, "MAINTENANT");
            customFrench.CreateFunctionAlias(BuiltinFunction.NPER, "NPM");
            customFrench.CreateFunctionAlias(BuiltinFunction.NPV, "VAN");
            customFrench.CreateFunctionAlias(BuiltinFunction.OCT2BIN, "OCTBIN");
            customFrench.CreateFunctionAlias(BuiltinFunction.OCT2DEC, "OCTDEC");
            customFrench.CreateFunctionAlias(BuiltinFunction.OCT2HEX, "OCTHEX");
            customFrench.CreateFunctionAlias(BuiltinFunction.ODD, "IMPAIR");
            customFrench.CreateFunctionAlias(BuiltinFunction.ODDFPRICE, "PRIX.PCOUPON.IRREG");
            customFrench.CreateFunctionAlias(BuiltinFunction.ODDFYIELD, "REND.PCOUPON.IRREG");
            customFrench.CreateFunctionAlias(BuiltinFunction.ODDLPRICE, "PRIX.DCOUPON.IRREG");
            customFrench.CreateFunctionAlias(BuiltinFunction.ODDLYIELD, "REND.DCOUPON.IRREG");
            customFrench.CreateFunctionAlias(BuiltinFunction.OFFSET, "DECALER");
            customFrench.CreateFunctionAlias(BuiltinFunction.OR, "OU");
            customFrench.CreateFunctionAlias(BuiltinFunction.PERCENTILE, "CENTILE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PERCENTILE_EXC, "CENTILE.EXCLURE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PERCENTILE_INC, "CENTILE.INCLURE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PERCENTRANK, "RANG.POURCENTAGE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PERCENTRANK_EXC, "RANG.POURCENTAGE.EXCLURE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PERCENTRANK_INC, "RANG.POURCENTAGE.INCLURE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PERMUT, "PERMUTATION");
            customFrench.CreateFunctionAlias(BuiltinFunction.PMT, "VPM");
            customFrench.CreateFunctionAlias(BuiltinFunction.POISSON, "LOI.POISSON");
            customFrench.CreateFunctionAlias(BuiltinFunction.POISSON_DIST, "LOI.POISSON.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.POWER, "PUISSANCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PPMT, "PRINCPER");
            customFrench.CreateFunctionAlias(BuiltinFunction.PRICE, "PRIX.TITRE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PRICEDISC, "VALEUR.ENCAISSEMENT");
            customFrench.CreateFunctionAlias(BuiltinFunction.PRICEMAT, "PRIX.TITRE.ECHEANCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PROB, "PROBABILITE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PRODUCT, "PRODUIT");
            customFrench.CreateFunctionAlias(BuiltinFunction.PROPER, "NOMPROPRE");
            customFrench.CreateFunctionAlias(BuiltinFunction.PV, "VA");
            customFrench.CreateFunctionAlias(BuiltinFunction.QUARTILE_EXC, "QUARTILE.EXCLURE");
            customFrench.CreateFunctionAlias(BuiltinFunction.QUARTILE_INC, "QUARTILE.INCLURE");
            customFrench.CreateFunctionAlias(BuiltinFunction.RAND, "ALEA");
            customFrench.CreateFunctionAlias(BuiltinFunction.RANDBETWEEN, "ALEA.ENTRE.BORNES");
            customFrench.CreateFunctionAlias(BuiltinFunction.RANK, "RANG");
            customFrench.CreateFunctionAlias(BuiltinFunction.RANK_AVG, "MOYENNE.RANG");
            customFrench.CreateFunctionAlias(BuiltinFunction.RANK_EQ, "EQUATION.RANG");
            customFrench.CreateFunctionAlias(BuiltinFunction.RATE, "TAUX");
            customFrench.CreateFunctionAlias(BuiltinFunction.RECEIVED, "VALEUR.NOMINALE");
            customFrench.CreateFunctionAlias(BuiltinFunction.REPLACE, "REMPLACER, REMPLACER");
            customFrench.CreateFunctionAlias(BuiltinFunction.REPLACEB, "REMPLACERB, REMPLACERB");
            customFrench.CreateFunctionAlias(BuiltinFunction.RIGHT, "DROITE, DROITE");
            customFrench.CreateFunctionAlias(BuiltinFunction.RIGHTB, "DROITE, DROITEB");
            customFrench.CreateFunctionAlias(BuiltinFunction.ROMAN, "ROMAIN");
            customFrench.CreateFunctionAlias(BuiltinFunction.ROUND, "ARRONDI");
            customFrench.CreateFunctionAlias(BuiltinFunction.ROUNDDOWN, "ARRONDI.INF");
            customFrench.CreateFunctionAlias(BuiltinFunction.ROUNDUP, "ARRONDI.SUP");
            customFrench.CreateFunctionAlias(BuiltinFunction.ROW, "LIGNE");
            customFrench.CreateFunctionAlias(BuiltinFunction.ROWS, "LIGNES");
            customFrench.CreateFunctionAlias(BuiltinFunction.RRI, "TAUX.INT.EQUIV");
            customFrench.CreateFunctionAlias(BuiltinFunction.RSQ, "COEFFICIENT.DETERMINATION");
            customFrench.CreateFunctionAlias(BuiltinFunction.SEARCH, "CHERCHE, CHERCHER");
            customFrench.CreateFunctionAlias(BuiltinFunction.SEARCHB, "CHERCHE, CHERCHERB");
            customFrench.CreateFunctionAlias(BuiltinFunction.SECOND, "SECONDE");
            customFrench.CreateFunctionAlias(BuiltinFunction.SERIESSUM, "SOMME.SERIES");
            customFrench.CreateFunctionAlias(BuiltinFunction.SHEET, "FEUILLE");
            customFrench.CreateFunctionAlias(BuiltinFunction.SIGN, "SIGNE");
            customFrench.CreateFunctionAlias(BuiltinFunction.SKEW, "COEFFICIENT.ASYMETRIE");
            customFrench.CreateFunctionAlias(BuiltinFunction.SLN, "AMORLIN");
            customFrench.CreateFunctionAlias(BuiltinFunction.SLOPE, "PENTE");
            customFrench.CreateFunctionAlias(BuiltinFunction.SMALL, "PETITE.VALEUR");
            customFrench.CreateFunctionAlias(BuiltinFunction.SQRT, "RACINE");
            customFrench.CreateFunctionAlias(BuiltinFunction.SQRTPI, "RACINE.PI");
            customFrench.CreateFunctionAlias(BuiltinFunction.STANDARDIZE, "CENTREE.REDUITE");
            // STDEV becomes ECARTYPE, which is used by the row-header formula. The _P and _S
            // variants and STDEVP each get their own alias below.
            customFrench.CreateFunctionAlias(BuiltinFunction.STDEV, "ECARTYPE");
            customFrench.CreateFunctionAlias(BuiltinFunction.STDEV_P, "ECARTYPE.PEARSON");
            customFrench.CreateFunctionAlias(BuiltinFunction.STDEV_S, "ECARTYPE.STANDARD");
            customFrench.CreateFunctionAlias(BuiltinFunction.STDEVP, "ECARTYPEP");
            customFrench.CreateFunctionAlias(BuiltinFunction.STEYX, "ERREUR.TYPE.XY");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUBSTITUTE, "SUBSTITUE");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUBTOTAL, "SOUS.TOTAL");
            // SUM becomes SOMME, which is used by the column-header formula and the top-left range
            // formula.
            customFrench.CreateFunctionAlias(BuiltinFunction.SUM, "SOMME");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUMIF, "SOMME.SI");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUMIFS, "SOMME.SI.ENS");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUMPRODUCT, "SOMMEPROD");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUMSQ, "SOMME.CARRES");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUMX2MY2, "SOMME.X2MY2");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUMX2PY2, "SOMME.X2PY2");
            customFrench.CreateFunctionAlias(BuiltinFunction.SUMXMY2, "SOMME.XMY2");
            customFrench.CreateFunctionAlias(BuiltinFunction.T_DIST, "LOI.STUDENT.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.T_DIST_2T, "LOI.STUDENT.BILATERALE");
            customFrench.CreateFunctionAlias(BuiltinFunction.T_DIST_RT, "LOI.STUDENT.DROITE");
            customFrench.CreateFunctionAlias(BuiltinFunction.T_INV, "LOI.STUDENT.INVERSE.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.T_INV_2T, "LOI.STUDENT.INVERSE.BILATERALE");
            customFrench.CreateFunctionAlias(BuiltinFunction.TBILLEQ, "TAUX.ESCOMPTE.R");
            customFrench.CreateFunctionAlias(BuiltinFunction.TBILLPRICE, "PRIX.BON.TRESOR");
            customFrench.CreateFunctionAlias(BuiltinFunction.TBILLYIELD, "RENDEMENT.BON.TRESOR");
            customFrench.CreateFunctionAlias(BuiltinFunction.TDIST, "LOI.STUDENT");
            customFrench.CreateFunctionAlias(BuiltinFunction.TEXT, "TEXTE");
            customFrench.CreateFunctionAlias(BuiltinFunction.TIME, "TEMPS");
            customFrench.CreateFunctionAlias(BuiltinFunction.TIMEVALUE, "TEMPSVAL");
            customFrench.CreateFunctionAlias(BuiltinFunction.TINV, "LOI.STUDENT.INVERSE");
            customFrench.CreateFunctionAlias(BuiltinFunction.TODAY, "AUJOURDHUI");
            customFrench.CreateFunctionAlias(BuiltinFunction.TREND, "TENDANCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.TRIM, "SUPPRESPACE");
            customFrench.CreateFunctionAlias(BuiltinFunction.TRIMMEAN, "MOYENNE.REDUITE");
            customFrench.CreateFunctionAlias(BuiltinFunction.TRUE, "VRAI");
            customFrench.CreateFunctionAlias(BuiltinFunction.TRUNC, "TRONQUE");
            customFrench.CreateFunctionAlias(BuiltinFunction.TTEST, "TEST.STUDENT");
            customFrench.CreateFunctionAlias(BuiltinFunction.UNICHAR, "UNICAR");
            customFrench.CreateFunctionAlias(BuiltinFunction.UPPER, "MAJUSCULE");
            customFrench.CreateFunctionAlias(BuiltinFunction.VALUE, "CNUM");
            customFrench.CreateFunctionAlias(BuiltinFunction.VLOOKUP, "RECHERCHEV");
            customFrench.CreateFunctionAlias(BuiltinFunction.WEBSERVICE, "SERVICEWEB");
            customFrench.CreateFunctionAlias(BuiltinFunction.WEEKDAY, "JOURSEM");
            customFrench.CreateFunctionAlias(BuiltinFunction.WEEKNUM, "NO.SEMAINE");
            customFrench.CreateFunctionAlias(BuiltinFunction.WEIBULL, "LOI.WEIBULL");
            customFrench.CreateFunctionAlias(BuiltinFunction.WEIBULL_DIST, "LOI.WEIBULL.N");
            customFrench.CreateFunctionAlias(BuiltinFunction.WORKDAY, "SERIE.JOUR.OUVRE");
            customFrench.CreateFunctionAlias(BuiltinFunction.WORKDAY_INTL, "SERIE.JOUR.OUVRE.INTL");
            customFrench.CreateFunctionAlias(BuiltinFunction.XIRR, "TRI.PAIEMENTS");
            customFrench.CreateFunctionAlias(BuiltinFunction.XNPV, "VAN.PAIEMENTS");
            customFrench.CreateFunctionAlias(BuiltinFunction.XOR, "OUX");
            customFrench.CreateFunctionAlias(BuiltinFunction.YEAR, "ANNEE");
            customFrench.CreateFunctionAlias(BuiltinFunction.YEARFRAC, "FRACTION.ANNEE");
            customFrench.CreateFunctionAlias(BuiltinFunction.YIELD, "RENDEMENT.TITRE");
            customFrench.CreateFunctionAlias(BuiltinFunction.YIELDDISC, "RENDEMENT.SIMPLE");
            customFrench.CreateFunctionAlias(BuiltinFunction.YIELDMAT, "RENDEMENT.TITRE.ECHEANCE");
            customFrench.CreateFunctionAlias(BuiltinFunction.ZTEST, "TEST.Z");
            // Structured-reference item specifiers get French keywords as well. For example,
            // [#Headers] in cell (0,1) would use En-têtes, and [#Totals] in the active cell would
            // use Totaux.
            customFrench.MapAlias(StructuredItemSpecifiers.All, "Tout");
            customFrench.MapAlias(StructuredItemSpecifiers.Data, "Données");
            customFrench.MapAlias(StructuredItemSpecifiers.Headers, "En-têtes");
            customFrench.MapAlias(StructuredItemSpecifiers.Totals, "Totaux");
            // ThisRow is mapped with a two-word keyword, "Cette ligne", which includes a space.
            customFrench.MapAlias(StructuredItemSpecifiers.ThisRow, "Cette ligne");
            // The caller stores the finished package in a menu Tag. Nothing here registers it with
            // the workbook set; that only happens in onLanguageSelected.
            return customFrench;
        }

        /// <summary>
        /// Disposes the designer's components container, only on an explicit dispose and only when
        /// the container exists, then lets the base control release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: the menu strip holds the single Language Package item. A horizontal
        /// split puts a 25-pixel row above the grid, and that row is split again into the name box
        /// (150 pixels) and a bordered panel holding the formula text box. Both the name box and
        /// the formula text box are attached to fpSpread1, and fpSpread1_Sheet1 is added as the
        /// grid's sheet. Layout is suspended at the start and resumed at the end so the controls
        /// are placed together.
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
            this.nameBox1.Attach(fpSpread1);
            // 
            // fpSpread1
            // 
            this.fpSpread1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread1.Location = new System.Drawing.Point(0, 0);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Sheets.Add(this.fpSpread1_Sheet1);
            this.fpSpread1.Size = new System.Drawing.Size(800, 397);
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
            this.formulaTextBox1.Attach(fpSpread1);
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
        #endregion

        /// <summary>
        /// Container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        /// <summary>
        /// Name box attached to fpSpread1 in InitializeComponent.
        /// </summary>
        private NameBox nameBox1;
        /// <summary>
        /// Top-level menu item whose drop-down SetupMenu fills and whose items onLanguageSelected
        /// checks and unchecks.
        /// </summary>
        private ToolStripMenuItem languagePackageToolStripMenuItem;
        /// <summary>
        /// The spreadsheet control whose workbook set holds the current LanguagePackage.
        /// </summary>
        private FpSpread fpSpread1;
        /// <summary>
        /// The single sheet of fpSpread1; the same object as Sheets[0] and ActiveSheet.
        /// </summary>
        private SheetView fpSpread1_Sheet1;
        private Panel panel1;
        /// <summary>
        /// Formula text box attached to fpSpread1; it shows the active cell's formula.
        /// </summary>
        private FormulaTextBox formulaTextBox1;
    }
}
