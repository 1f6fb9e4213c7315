/*
 * Builds the explorer window from a Manager loaded from the config path: a header, a sample tree
 * on the left, and a main area with a path bar, a description and a host panel. FillSideBar tags
 * sample nodes with their BaseSample, and the tree's AfterSelect handler sends a selection to
 * ShowSample or ShowGroup. Both end in Host, which disposes what was shown, rebuilds the path and
 * docks the new content. ShowSample creates a named class by reflection through LoadType and shows
 * any failure as a text label.
 */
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
            // Docking lays out the controls added last first, so header spans the whole top,
            // sideBar takes the left below it and main fills the rest; inside main, breadCrumb
            // sits above description and host fills what remains.
            Controls.Add(main);
            Controls.Add(sideBar);
            Controls.Add(header);

            FillSideBar();
            // The handler is attached before the first node is selected, so that selection already
            // shows a page. Only nodes with a BaseSample in Tag show as samples; Examples,
            // Features and feature-area nodes show as groups.
            sideBar.AfterSelect += (s, e) => { if (e.Node.Tag is BaseSample sample) ShowSample(sample); else ShowGroup(e.Node); };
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
            // A null FeatureName maps to the empty key, whose samples hang directly under
            // Features. For example, names A, null, A give an area node A with two children and
            // one child directly under Features.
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
            // The node's parent becomes the path's middle step; a top-level NotASample node has no
            // parent, so its path has no group step.
            var group = Nodes(sideBar.Nodes).FirstOrDefault(n => n.Tag == sample)?.Parent;
            Control content;
            try
            {
                content = sample.ClassName == null ? Page(manager.Header) : (Control)Activator.CreateInstance(LoadType(sample));
            }
            catch (Exception ex)
            {
                // Activator.CreateInstance wraps an exception from the sample's constructor in
                // TargetInvocationException, so the inner message is shown; missing files and
                // types land here too.
                content = new Label { Text = sample.UniqueName + " could not be opened: " + (ex.InnerException ?? ex).Message };
            }
            // Home gets no last step because the path already starts with Home. Clicking the last
            // step runs ShowSample again, which creates a fresh instance.
            Host(content, group, sample.Title == "Home" ? null : sample.Title ?? sample.UniqueName, (s, e) => ShowSample(sample), sample.Description);
        }

        /// <summary>A group of the tree (Examples, Features, a feature area): a plain page with its title.</summary>
        private void ShowGroup(TreeNode group) => Host(Page(group.Text), group, null, null, null);

        private static Label Page(string title) => new Label { Text = title, Font = FontManager.SideBarChildFont, TextAlign = ContentAlignment.MiddleCenter };

        /// <summary>
        /// Flattens the tree depth-first, each node before its children, so ShowSample can search
        /// every level.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
            => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        /// <summary>
        /// Shows content under its path: Home, the group's step and the last step. Home and a group's step
        /// select their node in the tree, which then shows their page.
        /// </summary>
        private void Host(Control content, TreeNode group, string last, EventHandler lastClick, string text)
        {
            foreach (Control old in host.Controls) old.Dispose();
            host.Controls.Clear();
            // Steps are set with the indexer, so a group or last title equal to an earlier key
            // replaces that step's handler instead of throwing.
            var path = new Dictionary<string, EventHandler> { { "Home", (s, e) => sideBar.SelectedNode = sideBar.Nodes[0] } };
            if (group != null) path[group.Text] = (s, e) => sideBar.SelectedNode = group;
            if (last != null) path[last] = lastClick;
            breadCrumb.Path(path);
            description.Text = text ?? "";
            description.Visible = !string.IsNullOrEmpty(description.Text);
            content.Dock = DockStyle.Fill;
            host.Controls.Add(content);
        }

        private static Type LoadType(BaseSample sample)
        {
            if (sample.ExeName == null)
                return Type.GetType(sample.ClassName, true);
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // .dll is tried before .exe in the program's base directory; when neither exists, the
            // exception reaches ShowSample's catch and its message is shown.
            string file = new[] { ".dll", ".exe" }.Select(x => Path.Combine(folder, sample.ExeName + x)).FirstOrDefault(File.Exists)
                ?? throw new FileNotFoundException(sample.ExeName + " is not next to the explorer");
            // With throwOnError true a missing type throws instead of returning null, so
            // ShowSample's catch handles it.
            return Assembly.LoadFrom(file).GetType(sample.UniqueName, true);
        }
    }
}
