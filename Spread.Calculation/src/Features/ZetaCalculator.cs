/*
 * Builds a worksheet of ZETA results over a run of imaginary parts, then lets the user highlight,
 * filter and refine candidate zeros. Calculate reads the input boxes through GetInputValues and
 * writes the imaginary values into column 0. One ZETA array formula, followed by COMPLEX and IMABS
 * formulas, fills columns 1 to 4, and a conditional yellow highlight marks local minima of the
 * magnitude. Filter Roots Only and GoalSeek Root start disabled and depend on that sheet:
 * LeaveCell enables GoalSeek only on a yellow cell, and GoalSeek refines that row's value through
 * direct calculation-engine evaluations. The checkbox chooses which ZETA class is registered, and
 * the status text and call counts read the static counters of the matching class.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GrapeCity.Spreadsheet;
using GrapeCity.CalcEngine;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.CellType;
using Spread.Common.Features.Sample;

namespace Spread.Calculation.Features
{
  /// <summary>
  /// Laid out by InitializeComponent; pnlMain and pnlControls are inherited from BaseSampleControl.
  /// </summary>
  public class ZetaCalculator : BaseSampleControl
  {
    /// <summary>
    /// Designer container that holds the tool tip; it is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button buttonCalculate;
    private System.Windows.Forms.TextBox textBoxIter;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox textBoxCount;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox textBoxIncrement;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxStart;
    private System.Windows.Forms.Label label1;
    /// <summary>
    /// The spreadsheet that every handler reads and writes; its active sheet is rebuilt on each
    /// Calculate.
    /// </summary>
    private FarPoint.Win.Spread.FpSpread fpSpread2;
    private FarPoint.Win.Spread.SheetView fpSpread2_Sheet1;
    private System.Windows.Forms.Button buttonGoalSeek;
    private FarPoint.Win.Spread.FormulaTextBox formulaTextBox1;
    private System.Windows.Forms.Button buttonFilterRootsOnly;
    /// <summary>
    /// Selects which ZETA class is registered and whose static counters are reported.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBoxFunctionInfo;
    private System.Windows.Forms.ToolTip toolTip1;

    public ZetaCalculator()
    {
      this.InitializeComponent();
      // Registered before any formula is entered so ZETA resolves. ZetaFunction matches the
      // checkbox starting unchecked.
      fpSpread2.AddCustomFunction(new ZetaFunction());
      // Links the formula box to the spreadsheet so the active cell's formula shows there and can
      // be edited.
      this.formulaTextBox1.Attach(fpSpread2);
      fpSpread2.StatusBarVisible = true;
    }

    /// <summary>
    /// Parses start, increment, count and iterations in that order. On the first failure it shows a
    /// message, focuses that box and returns false. TryParse writes 0 to its out argument on
    /// failure, so the failed variable is reset to 0 while later ones keep the caller's values.
    /// </summary>
    private bool GetInputValues(ref double initval, ref double incr, ref int rc, ref long iter)
    {
      if (!(Double.TryParse(textBoxStart.Text, out initval)))
      {
        MessageBox.Show("Please enter a double value for Start Value.");
        textBoxStart.Focus();
        return false;
      }
      if (!(Double.TryParse(textBoxIncrement.Text, out incr)))
      {
        MessageBox.Show("Please enter a double value for Increment.");
        textBoxIncrement.Focus();
        return false;
      }
      if (!(Int32.TryParse(textBoxCount.Text, out rc)))
      {
        MessageBox.Show("Please enter an integer value for Count.");
        textBoxCount.Focus();
        return false;
      }
      // The result is not checked. A non-numeric Iterations entry leaves iter at 0, and the method
      // still returns true.
      Int64.TryParse(textBoxIter.Text, out iter);
      return true;
    }

    /// <summary>
    /// Reads the increment again from the text box rather than taking the parsed value, and returns
    /// a format with one decimal place per factor of ten.
    /// </summary>
    private string GetIncrementNumberFormat()
    {
      double inc = 0.1;
      // A non-numeric increment falls back to one decimal place.
      if (!(Double.TryParse(textBoxIncrement.Text, out inc))) 
      {
        return "0.0";
      }
      StringBuilder s = new StringBuilder();
      s.Append("0.");
      // Appends one zero for each factor of ten below 1, so 0.01 gives "0.00". An increment of 1
      // or more, zero or a negative value appends none.
      for (;inc > 0 && inc < 1;inc *= 10)
      {
        s.Append("0");
      }
      return s.ToString();
    }

    /// <summary>
    /// The defaults here last only until GetInputValues overwrites them. A failed parse returns
    /// before the sheet is touched.
    /// </summary>
    private void buttonCalculate_Click(object sender, EventArgs e)
    {
      double initval = 0.0;
      double incr = 0.01;
      int rc = 12000;
      long iter = 10000;
      if (!(this.GetInputValues(ref initval, ref incr, ref rc, ref iter)))
      {
        return;
      }
      // Layout stays suspended while the whole sheet is rebuilt and resumes after the conditional
      // format is set.
      fpSpread2.SuspendLayout();
      this.Cursor = Cursors.WaitCursor;
      this.Text = "Calculating, please wait...";
      FarPoint.Win.Spread.SheetView sheetView = fpSpread2.ActiveSheet;
      // Returns the sheet to its defaults so nothing from a previous run remains before the new
      // size is set.
      sheetView.Reset();
      // One extra row holds the column headers.
      sheetView.RowCount = rc + 1;
      sheetView.ColumnCount = 5;
      // Must be set before the formulas below, which use RC-relative references.
      sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
      sheetView.Cells[0, 0].Text = "bi";
      sheetView.Cells[0, 1].Text = "Re( ζ(0.5+bi) )";
      sheetView.Cells[0, 2].Text = "Im( ζ(0.5+bi) )";
      sheetView.Cells[0, 3].Text = "ζ(0.5+bi)";
      sheetView.Cells[0, 4].Text = "IMABS( ζ(0.5+bi) )";
      sheetView.Cells[0, 0, 0, 4].HorizontalAlignment = CellHorizontalAlignment.Center;
      // The same sheet is styled through the workbook interface, which supplies the built-in
      // styles.
      IWorkbook wb = fpSpread2.AsWorkbook();
      wb.ActiveSheet.Cells[0, 0, 0, 4].ApplyStyle(BuiltInStyle.Accent3_20);
      wb.ActiveSheet.Cells[0, 0, 0, 4].ApplyStyle(BuiltInStyle.Heading3);
      for (int i = 1; i <= rc; i++)
      {
        // Data rows start at 1 because row 0 is the header, so the first value is start plus one
        // increment. Start 14.0 with increment 0.1 gives 14.1.
        sheetView.Cells[i, 0].Value = initval + (incr * i);
      }
      // Applies the increment-based format only to the data cells of column 0, rows 1 to rc.
      fpSpread2.AsWorkbook().Worksheets[0].Cells[1, 0, rc, 0].NumberFormat = this.GetIncrementNumberFormat();
      // With the default boxes (count 1000, increment 0.1, iterations 10000) this gives
      // ZETA(0.5,RC1,1000,0.1,10000). RC1 is column 0 of the formula's own row in R1C1 numbering.
      string formula = "ZETA(0.5,RC1," + rc.ToString().Trim() + "," + incr.ToString().Trim() + "," + iter.ToString().Trim() + ")";
      // One array formula fills columns 1 and 2 for all rc rows. The headers label these columns
      // as the real and imaginary parts.
      sheetView.Cells[1, 1, rc, 2].FormulaArray = formula;
      // Column 3 combines columns 1 and 2 (R1C1 columns 2 and 3) into one complex value. Column 4
      // takes its magnitude, which is the value the highlight rule compares.
      sheetView.Cells[1, 3, rc, 3].Formula = "COMPLEX(RC2,RC3)";
      sheetView.Cells[1, 4, rc, 4].Formula = "IMABS(RC4)";
      // Columns 1 and 2 get a fixed width, while the others are sized to their content.
      sheetView.SetColumnWidth(0, (int)sheetView.GetPreferredColumnWidth((int)0));
      sheetView.SetColumnWidth(1, 150);
      sheetView.SetColumnWidth(2, 150);
      sheetView.SetColumnWidth(3, (int)sheetView.GetPreferredColumnWidth((int)3));
      sheetView.SetColumnWidth(4, (int)sheetView.GetPreferredColumnWidth((int)4));
      // Puts filter buttons on the header row over all five columns; the Filter Roots Only handler
      // later filters this same span.
      wb.ActiveSheet.Cells[0, 0, rc, 4].AutoFilter(false);
      // Keeps the header row visible while scrolling.
      sheetView.FrozenRowCount = 1;
      // Numbering from 0 and blanking row 0's label shows the data rows as 1 through rc.
      sheetView.StartingRowNumber = 0;
      sheetView.RowHeader.Cells[0, 0].Text =  " ";
      //change the default ctrl+c behavior to copy the string vs. the label tag (contains formula if defined)
      fpSpread2.GetInputMap(InputMapMode.WhenFocused).Put(new Keystroke(Keys.C, Keys.Control), SpreadActions.ClipboardCopyAsStringSkipHidden);
      fpSpread2.GetInputMap(InputMapMode.WhenFocused).Put(new Keystroke(Keys.Insert, Keys.Control), SpreadActions.ClipboardCopyAsStringSkipHidden);
      // Marks a row as a likely zero when |ζ| is below the increment and also below the rows
      // directly above and below it, so only a local minimum is highlighted. R[1] and R[-1] are
      // relative rows in R1C1 style.
      var condRule1 = new FormulaConditionalFormattingRule("AND(RC5<" + incr.ToString() + ",RC5<R[1]C5,RC5<R[-1]C5)");
      condRule1.BackColor = System.Drawing.Color.Yellow;
      // The rule starts at row 1, column 0 and spans rc rows and five columns, so the whole row
      // turns yellow, including column 0, which GoalSeek reads.
      sheetView.SetConditionalFormatting(1, 0, rc, 5, new IConditionalFormattingRule[] { condRule1 });
      fpSpread2.ResumeLayout();
      this.Cursor = Cursors.Default;
      // Shows the static counter and the t2 minus t1 span of whichever class the checkbox
      // currently selects.
      if (checkBoxFunctionInfo.Checked)
      {
        this.Text = "Zeta Calculation Complete! [ZetaFunctionInfo Call #" + ZetaFunctionInfo.cnt.ToString() + " in " +
          (ZetaFunctionInfo.t2 - ZetaFunctionInfo.t1).ToString() + "]";
      }
      else
      {
        this.Text = "Zeta Calculation Complete! [ZetaFunction Call #" + ZetaFunction.cnt.ToString() + " in " +
          (ZetaFunction.t2 - ZetaFunction.t1).ToString() + "]";
      }
      // Filtering needs the built sheet and its highlight rule, so it is available only after a
      // calculation.
      this.buttonFilterRootsOnly.Enabled = true;
      // GoalSeek is switched back on only by LeaveCell once a yellow cell is entered.
      this.buttonGoalSeek.Enabled = false;
    }

    /// <summary>
    /// Filters on column 0 by fill colour over the whole sheet, with the header row at the top of
    /// the range, so only highlighted rows remain visible.
    /// </summary>
    private void buttonFilterRootsOnly_Click(object sender, EventArgs e)
    {
      GrapeCity.Spreadsheet.IWorksheet ws = fpSpread2.AsWorkbook().ActiveSheet;
      // Must match the yellow of the conditional format, since the filter keeps only rows with
      // that fill.
      GrapeCity.Spreadsheet.Fill f = new GrapeCity.Spreadsheet.Fill(GrapeCity.Spreadsheet.Color.FromKnownColor(GrapeCity.Core.KnownColor.Yellow, 0.0));
      ws.Cells[0, 0, ws.RowCount - 1, 4].AutoFilter(0, f);
    }

    private void checkBoxFunctionInfo_CheckedChanged(object sender, EventArgs e)
    {
      // Switches which ZETA implementation is registered. The status text and call counts read the
      // class that matches the checkbox.
      if (this.checkBoxFunctionInfo.Checked)
      {
        fpSpread2.AddCustomFunction(new ZetaFunctionInfo());
      }
      else
      {
        fpSpread2.AddCustomFunction(new ZetaFunction());
      }
    }

    private void fpSpread2_LeaveCell(object sender, LeaveCellEventArgs e)
    {
      // DisplayFormat includes the conditional yellow, so GoalSeek is enabled only when the cell
      // being entered is highlighted.
      if(fpSpread2.AsWorkbook().ActiveSheet.
        Cells[e.NewRow, e.NewColumn].DisplayFormat.Interior.Color.
        Equals(GrapeCity.Spreadsheet.Color.FromKnownColor(GrapeCity.Core.KnownColor.Yellow, 0.0)))
      {
        // Any column of a highlighted row qualifies, because the rule colours all five columns.
        this.buttonGoalSeek.Enabled = true;
      }
      else
      {
        this.buttonGoalSeek.Enabled = false;
      }
    }

    /// <summary>
    /// Works on the active row. It evaluates formula text through the calculation engine instead of
    /// writing formulas into cells, so only column 0 of that row changes.
    /// </summary>
    private void buttonGoalSeek_Click(object sender, EventArgs e)
    {
      DateTime stop , start = DateTime.Now;
      IWorkbook workbook = fpSpread2.AsWorkbook();
      CalculationEngine ce = workbook.WorkbookSet.CalculationEngine;
      IWorksheet worksheet = workbook.ActiveSheet;
      FarPoint.Win.Spread.SheetView sheetView = fpSpread2.ActiveSheet;
      double initval = 0.0;
      double incr = 0.01;
      int rc = 12000;
      long iter = 10000;
      int row = sheetView.ActiveRowIndex;
      // Reads the counter of the class matching the checkbox, so the message reports only the
      // calls made during this search.
      int cntStart;
      if (this.checkBoxFunctionInfo.Checked)
      {
        cntStart = ZetaFunctionInfo.cnt;
      }
      else
      {
        cntStart = ZetaFunction.cnt;
      }
      // Parsing here only validates the boxes. A failure returns before any evaluation, and iter
      // is replaced just below.
      if (!(this.GetInputValues(ref initval, ref incr, ref rc, ref iter)))
      {
        return;
      }
      //We must set the calculation iterations higher for the sake of calcuation precision.
      iter = 100000;
      //Get rounded ZETA root value from the selected cell in worksheet.
      double dz = Math.Round((double)worksheet.Cells[row, 0].Value, 1) + 0.04;
      worksheet.Cells[row, 0].NumberFormat = "0.0000";
      this.Cursor = Cursors.WaitCursor;
      // Refines in passes, with the step shrinking tenfold from 0.01. Each pass walks up while |ζ|
      // falls, then walks down while it falls, and ends when neither side improves.
      for (double s = 0.01; s > 0.00001;s *= 0.1)
      {
        bool foundMin = false;
        // Uses the same argument order as the sheet formula, with count 1 and increment 0 for the
        // single point dz.
        string formula = "ZETA(0.5," + dz.ToString().Trim() + ",1,0," + iter.ToString().Trim() + ")";
        // Each evaluation runs in the context of the selected row and reads result columns 0 and 1
        // as the real and imaginary parts.
        IValue fvalue = ce.Evaluate(formula, worksheet, new GrapeCity.Spreadsheet.CellReference(row, 1));
        double real = ((IReadonlyPrimitiveValue)fvalue.GetValuesArray()[0, 0]).GetNumber(null);
        double imag = ((IReadonlyPrimitiveValue)fvalue.GetValuesArray()[0, 1]).GetNumber(null);
        // The magnitude is the square root of real squared plus imaginary squared, the same
        // quantity IMABS gives in column 4.
        double magOld = Math.Sqrt(real * real + imag * imag);
        double magPlus, magMinus;
        do
        {
          formula = "ZETA(0.5," + (dz + s).ToString().Trim() + ",1,0," + iter.ToString().Trim() + ")";
          IValue fvaluePlus = ce.Evaluate(formula, worksheet, new GrapeCity.Spreadsheet.CellReference(row, 1));
          double realPlus = ((IReadonlyPrimitiveValue)fvaluePlus.GetValuesArray()[0, 0]).GetNumber(null);
          double imagPlus = ((IReadonlyPrimitiveValue)fvaluePlus.GetValuesArray()[0, 1]).GetNumber(null);
          magPlus = Math.Sqrt(realPlus * realPlus + imagPlus * imagPlus);
          // A step up that lowers the magnitude is kept and the upward walk repeats. The first
          // step up that does not lower it switches to the downward walk.
          if (magPlus < magOld)
          {
            dz += s;
            magOld = magPlus;
          }
          else
          {
            do
            {
              formula = "ZETA(0.5," + (dz - s).ToString().Trim() + ",1,0," + iter.ToString().Trim() + ")";
              IValue fvalueMinus = ce.Evaluate(formula, worksheet, new GrapeCity.Spreadsheet.CellReference(row, 1));
              double realMinus = ((IReadonlyPrimitiveValue)fvalueMinus.GetValuesArray()[0, 0]).GetNumber(null);
              double imagMinus = ((IReadonlyPrimitiveValue)fvalueMinus.GetValuesArray()[0, 1]).GetNumber(null);
              magMinus = Math.Sqrt(realMinus * realMinus + imagMinus * imagMinus);
              // Each accepted downward step lowers magOld, and the first step that does not lower
              // it sets foundMin, which ends both loops for this pass.
              if (magMinus < magOld)
              {
                dz -= s;
                magOld = magMinus;
              }
              else
              {
                foundMin = true;
                // Leaves dz 0.4 of the current step above the minimum before the next, finer pass
                // starts from there. For example, the 0.01 pass adds 0.004.
                dz += 4 * (s / 10.0);
              }
            } while (!foundMin);
          }
        } while (!foundMin);
      }
      // Truncates to four decimals to match the "0.0000" format set on the cell, e.g. 14.134725
      // becomes 14.1347.
      dz = Math.Truncate(dz * 10000) / 10000;
      stop = DateTime.Now;
      this.Cursor = Cursors.Default;
      int cntStop;
      if (this.checkBoxFunctionInfo.Checked)
      {
        cntStop = ZetaFunctionInfo.cnt;
      }
      else
      {
        cntStop = ZetaFunction.cnt;
      }
      // Only column 0 of the selected row is written, and it already carries the four-decimal
      // format set before the search.
      sheetView.Cells[row, 0].Value = dz;
      sheetView.Columns[0].Width = sheetView.GetPreferredColumnWidth((int)0);
      // The elapsed time runs from the start of the handler, including input parsing, to the end
      // of the search.
      MessageBox.Show("Zero Value: " + dz.ToString() +
        "\r\nCalculation completed in " + (stop - start).ToString() + " with " + (cntStop - cntStart).ToString() + " calls to ZETA function.");
    }

    #region Component Designer generated code
    /// <summary>
    /// Disposes the designer container, which holds the tool tip, before the base control's own
    /// disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
  
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZetaCalculator));
      this.panel1 = new System.Windows.Forms.Panel();
      this.checkBoxFunctionInfo = new System.Windows.Forms.CheckBox();
      this.buttonFilterRootsOnly = new System.Windows.Forms.Button();
      this.formulaTextBox1 = new FarPoint.Win.Spread.FormulaTextBox();
      this.buttonGoalSeek = new System.Windows.Forms.Button();
      this.buttonCalculate = new System.Windows.Forms.Button();
      this.textBoxIter = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.textBoxCount = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.textBoxIncrement = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.textBoxStart = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.fpSpread2 = new FarPoint.Win.Spread.FpSpread(FarPoint.Win.Spread.LegacyBehaviors.None);
      this.fpSpread2_Sheet1 = new FarPoint.Win.Spread.SheetView();
      ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).BeginInit();
      this.pnlMain.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.fpSpread2);
      this.pnlMain.Size = new System.Drawing.Size(588, 387);
      // 
      // pnlControls
      // 
      this.pnlControls.Size = new System.Drawing.Size(195, 387);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.checkBoxFunctionInfo);
      this.panel1.Controls.Add(this.buttonFilterRootsOnly);
      this.panel1.Controls.Add(this.formulaTextBox1);
      this.panel1.Controls.Add(this.buttonGoalSeek);
      this.panel1.Controls.Add(this.buttonCalculate);
      this.panel1.Controls.Add(this.textBoxIter);
      this.panel1.Controls.Add(this.label4);
      this.panel1.Controls.Add(this.textBoxCount);
      this.panel1.Controls.Add(this.label3);
      this.panel1.Controls.Add(this.textBoxIncrement);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.textBoxStart);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(784, 63);
      this.panel1.TabIndex = 0;
      // 
      // checkBoxFunctionInfo
      // 
      this.checkBoxFunctionInfo.AutoSize = true;
      this.checkBoxFunctionInfo.Location = new System.Drawing.Point(12, 12);
      this.checkBoxFunctionInfo.Name = "checkBoxFunctionInfo";
      this.checkBoxFunctionInfo.Size = new System.Drawing.Size(129, 17);
      this.checkBoxFunctionInfo.TabIndex = 12;
      this.checkBoxFunctionInfo.Text = "Use ZetaFunctionInfo";
      this.toolTip1.SetToolTip(this.checkBoxFunctionInfo, "Check this box to use the old FarPoint.CalcEngine.CalcFunction type to implement " +
              "the custom ZETA function instead of the new GrapeCity.CalcEngine.Function type.");
      this.checkBoxFunctionInfo.UseVisualStyleBackColor = true;
      this.checkBoxFunctionInfo.CheckedChanged += new System.EventHandler(this.checkBoxFunctionInfo_CheckedChanged);
      // 
      // buttonFilterRootsOnly
      // 
      this.buttonFilterRootsOnly.Enabled = false;
      this.buttonFilterRootsOnly.Location = new System.Drawing.Point(585, 37);
      this.buttonFilterRootsOnly.Name = "buttonFilterRootsOnly";
      this.buttonFilterRootsOnly.Size = new System.Drawing.Size(92, 22);
      this.buttonFilterRootsOnly.TabIndex = 11;
      this.buttonFilterRootsOnly.Text = "Filter Roots Only";
      this.toolTip1.SetToolTip(this.buttonFilterRootsOnly, "Click this button to filter the rows in the spreadsheet to show only the root valu" +
              "es found, which are highlighted yellow.");
      this.buttonFilterRootsOnly.UseVisualStyleBackColor = true;
      this.buttonFilterRootsOnly.Click += new System.EventHandler(this.buttonFilterRootsOnly_Click);
      // 
      // formulaTextBox1
      // 
      this.formulaTextBox1.Location = new System.Drawing.Point(12, 37);
      this.formulaTextBox1.Multiline = false;
      this.formulaTextBox1.Name = "formulaTextBox1";
      this.formulaTextBox1.Size = new System.Drawing.Size(567, 19);
      this.formulaTextBox1.TabIndex = 10;
      this.toolTip1.SetToolTip(this.formulaTextBox1, "The formula in the active cell shows in this control and can be edited.");
      // 
      // buttonGoalSeek
      // 
      this.buttonGoalSeek.Enabled = false;
      this.buttonGoalSeek.Location = new System.Drawing.Point(683, 37);
      this.buttonGoalSeek.Name = "buttonGoalSeek";
      this.buttonGoalSeek.Size = new System.Drawing.Size(92, 22);
      this.buttonGoalSeek.TabIndex = 9;
      this.buttonGoalSeek.Text = "GoalSeek Root";
      this.toolTip1.SetToolTip(this.buttonGoalSeek, "Click this button to perform a custom goal seek on the selected root value to 9 d" +
              "ecimal places. You must select a root value in the spreadsheet to use this butto" +
              "n.");
      this.buttonGoalSeek.UseVisualStyleBackColor = true;
      this.buttonGoalSeek.Click += new System.EventHandler(this.buttonGoalSeek_Click);
      // 
      // buttonCalculate
      // 
      this.buttonCalculate.Location = new System.Drawing.Point(683, 12);
      this.buttonCalculate.Name = "buttonCalculate";
      this.buttonCalculate.Size = new System.Drawing.Size(92, 20);
      this.buttonCalculate.TabIndex = 8;
      this.buttonCalculate.Text = "Calculate";
      this.buttonCalculate.UseVisualStyleBackColor = true;
      this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
      // 
      // textBoxIter
      // 
      this.textBoxIter.Location = new System.Drawing.Point(607, 12);
      this.textBoxIter.Name = "textBoxIter";
      this.textBoxIter.Size = new System.Drawing.Size(70, 20);
      this.textBoxIter.TabIndex = 7;
      this.textBoxIter.Text = "10000";
      this.toolTip1.SetToolTip(this.textBoxIter, "Number of iterations to calculate convergent series.  Higher values result in gre" +
              "ater precision, but take longer to calcuate.");
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(548, 13);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(53, 13);
      this.label4.TabIndex = 6;
      this.label4.Text = "Iterations:";
      // 
      // textBoxCount
      // 
      this.textBoxCount.Location = new System.Drawing.Point(471, 11);
      this.textBoxCount.Name = "textBoxCount";
      this.textBoxCount.Size = new System.Drawing.Size(70, 20);
      this.textBoxCount.TabIndex = 5;
      this.textBoxCount.Text = "1000";
      this.toolTip1.SetToolTip(this.textBoxCount, "Number of points to calculate along the critical line Re = 1/2.");
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(427, 13);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(38, 13);
      this.label3.TabIndex = 4;
      this.label3.Text = "Count:";
      // 
      // textBoxIncrement
      // 
      this.textBoxIncrement.Location = new System.Drawing.Point(352, 10);
      this.textBoxIncrement.Name = "textBoxIncrement";
      this.textBoxIncrement.Size = new System.Drawing.Size(69, 20);
      this.textBoxIncrement.TabIndex = 3;
      this.textBoxIncrement.Text = "0.1";
      this.toolTip1.SetToolTip(this.textBoxIncrement, "Increment between successive values of ZETA calulated along the critical line Re =" +
              " 1/2.");
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(289, 14);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(57, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Increment:";
      // 
      // textBoxStart
      // 
      this.textBoxStart.Location = new System.Drawing.Point(213, 10);
      this.textBoxStart.Name = "textBoxStart";
      this.textBoxStart.Size = new System.Drawing.Size(70, 20);
      this.textBoxStart.TabIndex = 1;
      this.textBoxStart.Text = "14.0";
      this.toolTip1.SetToolTip(this.textBoxStart, "The initial value for the imaginary component of the first point to calculate alon" +
              "g the critical line.");
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(145, 14);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(62, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Start Value:";
      // 
      // fpSpread2
      // 
      this.fpSpread2.AccessibleDescription = "";
      this.fpSpread2.Location = new System.Drawing.Point(0, 63);
      this.fpSpread2.TabIndex = 1;
      this.fpSpread2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fpSpread2.Name = "fpSpread2";
      this.fpSpread2.Sheets.Add(this.fpSpread2_Sheet1);
      this.fpSpread2.Size = new System.Drawing.Size(784, 387);
      this.fpSpread2.LeaveCell += new FarPoint.Win.Spread.LeaveCellEventHandler(this.fpSpread2_LeaveCell);
      // 
      // ZetaCalculator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.fpSpread2);
      this.Controls.Add(this.panel1);
      this.Name = "ZetaCalculator";
      this.Size = new System.Drawing.Size(784, 450);
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.fpSpread2, 0);
      ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).EndInit();
      this.pnlMain.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
