using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Spread.Common.Features.Sample
{
    /// <summary>
    /// The window of a stand-alone sample program: the list of its Samples on the left and the
    /// chosen one, found by name in NameSpace, hosted on the right.
    /// </summary>
    public class BaseForm : Form
    {
        public List<Type> Samples = new List<Type>();
        public string NameSpace { get; set; }

        private readonly ListBox sampleList = new ListBox { Dock = DockStyle.Left, Width = 200, IntegralHeight = false };
        private readonly Panel host = new Panel { Dock = DockStyle.Fill };

        public BaseForm()
        {
            NameSpace = GetType().Namespace;
            Controls.Add(host);
            Controls.Add(sampleList);
            sampleList.SelectedIndexChanged += (s, e) => ShowSample(sampleList.SelectedIndex);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Width < 1000) Size = new System.Drawing.Size(1200, 750);
            foreach (var sample in Samples)
                sampleList.Items.Add(sample.Name);
            if (sampleList.Items.Count > 0)
                sampleList.SelectedIndex = 0;
        }

        /// <summary>Creates the sample at that place of the list and hosts it; one that is not in NameSpace is reported.</summary>
        public void ShowSample(int index)
        {
            if (index < 0 || index >= Samples.Count) return;
            foreach (Control old in host.Controls) old.Dispose();
            host.Controls.Clear();
            Type type = Samples[index].Assembly.GetType(NameSpace + "." + Samples[index].Name);
            if (type == null)
            {
                host.Controls.Add(new Label { Dock = DockStyle.Fill, Text = Samples[index].Name + " is not found in " + NameSpace });
                return;
            }
            var sample = (Control)Activator.CreateInstance(type);
            sample.Dock = DockStyle.Fill;
            host.Controls.Add(sample);
        }
    }
}
