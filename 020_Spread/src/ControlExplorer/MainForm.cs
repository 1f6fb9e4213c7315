using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Spread.Common.Features.Core;
using Spread.Common.Features.Explorer.CustomControls;
using Spread.Common.Features.Sample;

namespace Spread.ControlExplorer
{
    /// <summary>
    /// The explorer's window: the header title, the list of samples that Config.xml names, and
    /// the chosen sample hosted in the main area under its path and description.
    /// </summary>
    public class MainForm : Form
    {
        private readonly Manager manager;
        private readonly TreeView sideBar = new TreeView { Dock = DockStyle.Left, Width = 300, BorderStyle = BorderStyle.None, HideSelection = false };
        private readonly BreadCrumb breadCrumb = new BreadCrumb { Dock = DockStyle.Top, Height = 40 };
        private readonly Label description = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 50, Padding = new Padding(8) };
        private readonly PanelEx host = new PanelEx { Dock = DockStyle.Fill };

        public MainForm(string configPath)
        {
            manager = new Manager(configPath);
            Text = manager.Header;
            Size = new Size(1280, 800);
            BackColor = SkinManager.ExplorerBackColor;

            var header = new Label
            {
                Dock = DockStyle.Top, Height = 48, Text = manager.Header, TextAlign = ContentAlignment.MiddleLeft,
                BackColor = SkinManager.PrimaryAccentColor, ForeColor = SkinManager.TitleBarForeColor,
                Font = new Font(FontManager.SideBarChildFont.FontFamily, 16), Padding = new Padding(12, 0, 0, 0)
            };
            sideBar.BackColor = SkinManager.SideBarBackColor;
            description.BackColor = SkinManager.DescriptionBackColor;
            host.BackColor = SkinManager.TileViewColor;
            var main = new Panel { Dock = DockStyle.Fill };
            main.Controls.Add(host);
            main.Controls.Add(description);
            main.Controls.Add(breadCrumb);
            Controls.Add(main);
            Controls.Add(sideBar);
            Controls.Add(header);

            FillSideBar();
            sideBar.AfterSelect += (s, e) => { if (e.Node.Tag is BaseSample sample) ShowSample(sample); };
            if (sideBar.Nodes.Count > 0) sideBar.SelectedNode = sideBar.Nodes[0];
        }

        public IList<BaseSample> Samples => manager.Samples;

        /// <summary>The sample shown now, or null.</summary>
        public Control Current => host.Controls.Count > 0 ? host.Controls[0] : null;

        private TreeNode Root(string text)
        {
            var node = new TreeNode(text) { NodeFont = FontManager.SideBarRootFont, ForeColor = SkinManager.SideBarRootNodeColor };
            sideBar.Nodes.Add(node);
            return node;
        }

        private static TreeNode Child(TreeNode parent, BaseSample sample)
        {
            var node = new TreeNode(sample.Title) { Tag = sample, NodeFont = FontManager.SideBarChildFont, ForeColor = SkinManager.SideBarChildNodeColor };
            parent.Nodes.Add(node);
            return node;
        }

        private void FillSideBar()
        {
            foreach (var sample in manager.Samples.Where(s => s.NotASample))
                Root(sample.Title).Tag = sample;
            var examples = Root("Examples");
            foreach (var sample in manager.Samples.OfType<ExampleSample>())
                Child(examples, sample);
            var features = Root("Features");
            foreach (var group in manager.Samples.OfType<FeatureSample>().GroupBy(f => f.FeatureName ?? ""))
            {
                var parent = group.Key == "" ? features : new TreeNode(group.Key) { NodeFont = FontManager.SideBarRootFont, ForeColor = SkinManager.SideBarRootNodeColor };
                if (parent != features) features.Nodes.Add(parent);
                foreach (var sample in group)
                    Child(parent, sample);
            }
            sideBar.ExpandAll();
        }

        /// <summary>
        /// Hosts a sample: the class named UniqueName (exename, a dot, className) from the assembly
        /// named by exename, next to this program. Home and Quickstart host their class when they name one.
        /// </summary>
        public void ShowSample(BaseSample sample)
        {
            foreach (Control old in host.Controls) old.Dispose();
            host.Controls.Clear();
            var path = new Dictionary<string, EventHandler> { { "Home", (s, e) => ShowSample(manager.Samples[0]) } };
            if (!sample.NotASample)
                path[sample is FeatureSample feature && feature.FeatureName != null ? feature.FeatureName : sample is ExampleSample ? "Examples" : "Features"] = (s, e) => { };
            if (sample.Title != "Home") path[sample.Title ?? sample.UniqueName] = (s, e) => ShowSample(sample);
            breadCrumb.Path(path);
            description.Text = sample.Description ?? "";
            description.Visible = !string.IsNullOrEmpty(description.Text);

            Control content;
            try
            {
                content = sample.ClassName == null ? new Label { Text = manager.Header, Font = FontManager.SideBarChildFont, TextAlign = ContentAlignment.MiddleCenter }
                    : (Control)Activator.CreateInstance(LoadType(sample));
            }
            catch (Exception ex)
            {
                content = new Label { Text = sample.UniqueName + " could not be opened: " + (ex.InnerException ?? ex).Message };
            }
            content.Dock = DockStyle.Fill;
            host.Controls.Add(content);
        }

        private static Type LoadType(BaseSample sample)
        {
            if (sample.ExeName == null)
                return Type.GetType(sample.ClassName, true);
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string file = new[] { ".dll", ".exe" }.Select(x => Path.Combine(folder, sample.ExeName + x)).FirstOrDefault(File.Exists)
                ?? throw new FileNotFoundException(sample.ExeName + " is not next to the explorer");
            return Assembly.LoadFrom(file).GetType(sample.UniqueName, true);
        }
    }
}
