/*
 * Main window of the charts sample: it registers the basic and advanced chart controls in the base
 * form's Samples list in that order.
 */
using Spread.Common.Features.Sample;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Spread.Charts
{
    public class Form1 : BaseForm
    {
        public Form1()
        {
            this.InitializeComponent();
            // Available samples
            this.Samples.Add(typeof(BasicCharts));
            this.Samples.Add(typeof(AdvancedCharts));
        }
        #region Component Designer generated code

        /// <summary>
        /// Releases the component container, when one exists, before the base form disposes.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form1";
        }
        #endregion

        private System.ComponentModel.IContainer components;
    }
}
