// Stand-in for the spreadsheet control library (not to be had here): keystrokes mapped to action names, and
// action names mapped to actions, which the control performs when the key is pressed.
using System.Collections.Generic;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    public enum InputMapMode { WhenFocused }

    public struct Keystroke
    {
        public Keystroke(Keys keyCode, Keys modifiers) { KeyData = keyCode | modifiers; }
        internal Keys KeyData { get; }
    }

    public static class SpreadActions
    {
        public static readonly object ClipboardCopyAsStringSkipHidden = "ClipboardCopyAsStringSkipHidden";
    }

    public abstract class Action
    {
        public abstract void PerformAction(object sender);
    }

    public class ActionMap
    {
        internal readonly Dictionary<object, Action> actions = new Dictionary<object, Action>();
        public void Put(object key, Action action) => actions[key] = action;
    }

    public class InputMap
    {
        internal readonly Dictionary<Keys, object> keys = new Dictionary<Keys, object>();
        public void Put(Keystroke keystroke, object actionKey) => keys[keystroke.KeyData] = actionKey;
    }

    /// <summary>The view an action is performed on.</summary>
    public class SpreadView
    {
        private readonly FpSpread spread;
        internal SpreadView(FpSpread spread) { this.spread = spread; }
        public SheetViewCollection Sheets => spread.Sheets;
        public int ActiveSheetIndex => spread.ActiveSheetIndex;
    }

    public partial class FpSpread
    {
        private readonly ActionMap actionMap = new ActionMap();
        private readonly Dictionary<InputMapMode, InputMap> inputMaps = new Dictionary<InputMapMode, InputMap>();

        public ActionMap GetActionMap() => actionMap;
        public InputMap GetInputMap(InputMapMode mode) => inputMaps.TryGetValue(mode, out var map) ? map : inputMaps[mode] = new InputMap();

        /// <summary>A key mapped to an action that the action map holds performs that action.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (inputMaps.TryGetValue(InputMapMode.WhenFocused, out var map) && map.keys.TryGetValue(keyData, out var name)
                && actionMap.actions.TryGetValue(name, out var action))
            {
                action.PerformAction(new SpreadView(this));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
