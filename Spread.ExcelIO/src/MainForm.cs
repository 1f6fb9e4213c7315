/*
 * Main window of the Excel I/O demo: it builds its designer components, then adds the Introduction
 * and DocumentCaching sample types to the Samples collection it inherits.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Spread.Common.Features.Sample;

namespace Spread.ExcelIO
{
    public class MainForm : BaseForm
    {
        private IContainer components;

        public MainForm()
        {
            InitializeComponent();

            this.Samples.Add(typeof(Introduction));
            this.Samples.Add(typeof(DocumentCaching));

        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, not from the finalizer path
            // where disposing is false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Spread.ExcelIO";
        }

        #endregion
    }
}
