/*
 * Tests the control explorer's Manager and MainForm against a small explorer XML that Config
 * writes to a uniquely named temp file. Manager lists Home and Quickstart from the header, then
 * each example element, then each feature. MainForm hosts the sample chosen through its side tree
 * or breadcrumb. Extensions.Also lets Config write the file and return its path in one expression.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Spread.Common.Features.Explorer.CustomControls;
using Spread.Common.Features.Sample;
using Spread.ControlExplorer;
using Xunit;

namespace Spread.Tests
{
    public class ExplorerTests
    {
        /// <summary>
        /// The header's quick-start host "Q" becomes the Quickstart entry's ClassName, and the
        /// feature's featurename "Area" becomes its FeatureName.
        /// </summary>
        private static string Config(string examples) => Path.Combine(Path.GetTempPath(), "explorer-" + System.Guid.NewGuid() + ".xml")
            .Also(p => File.WriteAllText(p, "<explorer><header><title>T</title><download/><home/><quick-start host=\"Q\"/></header><examples>" + examples + "</examples><features><feature title=\"F\" featurename=\"Area\"/></features></explorer>"));

        [Fact]
        public void ReadsEntriesInOrderAndLeavesAbsentAttributesNull()
        {
            // The <other/> element is not listed. "Bare" has only a title, so its ExeName and
            // Description are null and its UniqueName is ".".
            var manager = new Manager(Config("<example title=\"Bare\"/><other/><example title=\"Budget\" exename=\"GrapeCity.ExpenseBudget\" className=\"ExpenseBudget\"><description>d</description></example>"));
            Assert.Equal(new[] { "Home", "Quickstart", "Bare", "Budget", "F" }, manager.Samples.Select(s => s.Title));
            var bare = manager.Samples[2];
            Assert.Null(bare.ExeName);
            Assert.Null(bare.Description);
            Assert.Equal(".", bare.UniqueName);
            Assert.Null(manager.Samples[0].ClassName);
            Assert.Equal("Q", manager.Samples[1].ClassName);
            Assert.Equal("Area", ((FeatureSample)manager.Samples[4]).FeatureName);
        }

        [Fact]
        public void HostsTheSampleThatExenameAndClassNameName()
        {
            // Samples 2 and 3 are the two examples after Home and Quickstart. An exename that
            // names no loadable sample gives a Current control whose text says it could not be
            // opened, instead of an exception.
            var form = new MainForm(Config("<example title=\"Budget\" exename=\"GrapeCity.ExpenseBudget\" className=\"ExpenseBudget\"/><example title=\"Missing\" exename=\"Nowhere\" className=\"X\"/>"));
            form.ShowSample(form.Samples[2]);
            Assert.IsType<GrapeCity.ExpenseBudget.ExpenseBudget>(form.Current);
            form.ShowSample(form.Samples[3]);
            Assert.Contains("could not be opened", form.Current.Text);
        }

        [Fact]
        public void PathStepsSelectTheirNodeSoTheSameSampleCanBeChosenAgain()
        {
            var form = new MainForm(Config("<example title=\"Budget\" exename=\"GrapeCity.ExpenseBudget\" className=\"ExpenseBudget\"/>"));
            var tree = Helpers.Field<TreeView>(form, "sideBar");
            var steps = Helpers.Field<FlowLayoutPanel>(Helpers.Field<BreadCrumb>(form, "breadCrumb"), "fLP").Controls;
            // The breadcrumb steps are the controls in its private "fLP" panel, and OnClick is
            // invoked on them by reflection. Step 1 selects the example's parent node and step 0
            // the first tree node. Selecting the Budget node again therefore changes the selection
            // and shows the sample anew.
            void Click(int step) => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(steps[step], new object[] { System.EventArgs.Empty });
            form.Show();
            var budget = tree.Nodes[2].Nodes[0];
            tree.SelectedNode = budget;
            Click(1);
            Assert.Same(budget.Parent, tree.SelectedNode);
            Assert.Equal("Examples", form.Current.Text);
            Click(0);
            Assert.Same(tree.Nodes[0], tree.SelectedNode);
            tree.SelectedNode = budget;
            Assert.IsType<GrapeCity.ExpenseBudget.ExpenseBudget>(form.Current);
            form.Close();
        }
    }

    internal static class Extensions
    {
        /// <summary>
        /// Runs the action on the value and hands back the same value, so a call can be chained
        /// inside an expression.
        /// </summary>
        public static string Also(this string value, System.Action<string> action) { action(value); return value; }
    }
}
