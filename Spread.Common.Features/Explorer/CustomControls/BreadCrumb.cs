/*
 * Shows a horizontal, non-wrapping trail of clickable labels. Path rebuilds the trail from a
 * name-to-handler dictionary, calling AddPath for each entry in enumeration order. Each label
 * keeps its zero-based position in Tag, and clicking one runs the caller's handler and then
 * removes every later label.
 */
namespace Spread.Common.Features.Explorer.CustomControls
{
    #region

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    #endregion

    public class BreadCrumb : UserControl
    {
        private IContainer components;
        private FlowLayoutPanel fLP;

        public BreadCrumb()
        {
            InitializeComponent();
        }

        public void Path(Dictionary<string, EventHandler> paths)
        {
            Clear();

            foreach (var d in paths)
            {
                AddPath(d.Key, d.Value);
            }
        }

        public void Clear()
        {
            fLP.Controls.Clear();
        }

        public void AddPath(string name, EventHandler clickDelegate)
        {
            // Tag is the count of labels already present, so positions run 0, 1, 2; labels after
            // the first get a slash prefix.
            var t = new Label
            {
                Text = name,
                Tag = fLP.Controls.OfType<Label>().Count(),
                AutoSize = true
            };

            if (fLP.Controls.OfType<Label>().Count() != 0)
                t.Text = "/  " + t.Text;

            t.MouseEnter += (s, e) => Cursor = Cursors.Hand;
            t.MouseLeave += (s, e) => Cursor = Cursors.Default;
            t.Click += clickDelegate;
            // Added after clickDelegate, so the caller's handler runs before trimming; with tags
            // 0, 1, 2, clicking tag 1 removes only tag 2. ToList collects the matches before any
            // removal.
            t.Click += (s, e) =>
            {
                foreach (var l in fLP.Controls.OfType<Label>().Where(l => (int) l.Tag > (int) (s as Label).Tag).ToList())
                {
                    fLP.Controls.Remove(l);
                }
            };

            fLP.Controls.Add(t);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            fLP = new FlowLayoutPanel();
            SuspendLayout();
            fLP.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            fLP.Dock = DockStyle.Fill;
            fLP.Location = new Point(0, 0);
            fLP.Name = "fLP";
            fLP.Padding = new Padding(0, 10, 0, 7);
            fLP.Size = new Size(256, 53);
            fLP.TabIndex = 0;
            fLP.WrapContents = false;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(fLP);
            Name = "BreadCrumb";
            Size = new Size(256, 53);
            ResumeLayout(false);
        }
    }
}
