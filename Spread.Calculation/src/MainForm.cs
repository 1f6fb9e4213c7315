/*
 * Builds the sample window: it lays out the form, sets a namespace string, and appends ten demo
 * types to the Samples collection inherited from BaseForm, in a fixed order. Disposal releases the
 * designer container before handing off to the base form.
 */
using Spread.Common.Features.Sample;
using Spread.Calculation.Features;
using System.Windows.Forms;

namespace Spread.Calculation
{
    public class MainForm : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            InitializeComponent();

            this.NameSpace = "Spread.Calculation.Features";

            // Each Add appends one type, so Samples holds these types in the order written here.
            Samples.Add(typeof(BasicFunctionDemo));
            Samples.Add(typeof(ArrayFormulasDemo));
            Samples.Add(typeof(DynamicArraysDemo));
            Samples.Add(typeof(CrossWorkbookReferenceDemo));
            Samples.Add(typeof(LanguagePackagesDemo));
            Samples.Add(typeof(FormulaTracing));
            Samples.Add(typeof(ZetaCalculator));
            Samples.Add(typeof(XLookUp));
            Samples.Add(typeof(LetFunctionDemo));
            Samples.Add(typeof(QRCodeFunctionVisualization));
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; the null check covers a
            // form built without any designer components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "MainForm";
            this.Text = "Spread.Calculation";
            this.ResumeLayout(false);
        }
    }
}
