using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;

// Windows Forms and its drawing under Mono are not safe across threads: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Spread.Tests
{
    /// <summary>Opens a sample as the explorer does and reaches its controls by field name.</summary>
    internal static class Helpers
    {
        public static T Open<T>() where T : Control, new()
        {
            var sample = new T();
            sample.CreateControl();
            return sample;
        }

        public static T Field<T>(object owner, string name)
            => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        public static SheetView Sheet(Control sample, string spreadField = "fpSpread", int index = 0)
            => Field<FpSpread>(sample, spreadField).Sheets[index];
    }
}
