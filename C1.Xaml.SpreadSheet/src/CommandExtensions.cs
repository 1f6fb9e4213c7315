/*
 * Attached properties that bind an ICommand, a parameter and a target element to a
 * FrameworkElement, with extra wiring for buttons. Setting Command records the element in a shared
 * static map keyed by command. For a ButtonBase it also hooks Click and sets IsEnabled from the
 * command's can-execute answer. A command given as a string that cannot yet be resolved is queued
 * as deferred until ResolveDeferredCommands runs. UpdateCanExecute re-evaluates IsEnabled for
 * every mapped button. C1Command instances are checked and run against a target element; other
 * commands go through the plain ICommand calls.
 */
namespace C1.Xaml.SpreadSheet {
    public class CommandExtensions {

        #region fields
        /// <summary>
        /// Static map shared by all elements. OnCommandChanged adds and removes its entries,
        /// SetCommand queues deferred names in it, and UpdateCanExecute walks its Commands.
        /// </summary>
        private static readonly CommandToElementsMap s_CommandToElementsMap = new CommandToElementsMap();
        /// <summary>
        /// Typed as object so a name string can be handed to SetCommand. SetCommand itself only
        /// ever stores an ICommand or null here.
        /// </summary>
        public static readonly Windows.UI.Xaml.DependencyProperty CommandProperty = Windows.UI.Xaml.DependencyProperty.RegisterAttached("Command", typeof(object), typeof(CommandExtensions), new Windows.UI.Xaml.PropertyMetadata(null, OnCommandChanged));
        public static readonly Windows.UI.Xaml.DependencyProperty CommandParameterProperty = Windows.UI.Xaml.DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(CommandExtensions), new Windows.UI.Xaml.PropertyMetadata(null, OnCommandParameterChanged));
        public static readonly Windows.UI.Xaml.DependencyProperty CommandTargetProperty = Windows.UI.Xaml.DependencyProperty.RegisterAttached("CommandTarget", typeof(Windows.UI.Xaml.UIElement), typeof(CommandExtensions), new Windows.UI.Xaml.PropertyMetadata(null, OnCommandTargetChanged));
        #endregion fields

        public static object GetCommand(Windows.UI.Xaml.FrameworkElement element) {
            return element.GetValue(CommandProperty);
        }

        /// <summary>
        /// Example: an ICommand instance is stored directly, and null clears the property. A string
        /// such as "Owner.Cut" is stored as the resolved command when CommandConverter finds it;
        /// otherwise it is queued with AddDeferredCommand.
        /// </summary>
        public static void SetCommand(Windows.UI.Xaml.FrameworkElement element, object value) {
            System.Windows.Input.ICommand command = TryResolveCommand(value);
            if ((command != null) || (value == null)) {
                element.SetValue(CommandProperty, command);
            }
            else {
                s_CommandToElementsMap.AddDeferredCommand(element, (string)value);
            }
        }

        private static void OnCommandChanged(Windows.UI.Xaml.DependencyObject obj, Windows.UI.Xaml.DependencyPropertyChangedEventArgs e) {
            Windows.UI.Xaml.FrameworkElement element = obj as Windows.UI.Xaml.FrameworkElement;
            if (element == null) {
                throw new System.ArgumentException("You must set the Command attached property on an element that derives from FrameworkElement.");
            }
            // The old command's map entry and Click handler are removed before the new ones are
            // added. Replacing a command therefore leaves a button with a single Click
            // subscription.
            System.Windows.Input.ICommand oldValue = e.OldValue as System.Windows.Input.ICommand;
            if (oldValue != null) {
                s_CommandToElementsMap.RemoveElementFromMap(element, oldValue);
                if (element is Windows.UI.Xaml.Controls.Primitives.ButtonBase) {                    
                    ((Windows.UI.Xaml.Controls.Primitives.ButtonBase)element).Click -= new Windows.UI.Xaml.RoutedEventHandler(CommandExtensions.OnButtonBaseClick);
                }
            }
            System.Windows.Input.ICommand newValue = e.NewValue as System.Windows.Input.ICommand;
            if (newValue != null) {
                s_CommandToElementsMap.AddElementToMap(element, newValue);
                Windows.UI.Xaml.Controls.Primitives.ButtonBase buttonBase = element as Windows.UI.Xaml.Controls.Primitives.ButtonBase;
                if (buttonBase != null) {                    
                    buttonBase.Click += new Windows.UI.Xaml.RoutedEventHandler(CommandExtensions.OnButtonBaseClick);
                    // IsEnabled is set at once from the current parameter and target, rather than
                    // waiting for the next UpdateCanExecute pass.
                    UpdateButtonCanExecute(buttonBase, newValue);
                }
            }
        }

        public static object GetCommandParameter(Windows.UI.Xaml.FrameworkElement element) {
            return element.GetValue(CommandParameterProperty);
        }

        public static void SetCommandParameter(Windows.UI.Xaml.FrameworkElement element, object value) {
            element.SetValue(CommandParameterProperty, value);
        }

        private static void OnCommandParameterChanged(Windows.UI.Xaml.DependencyObject obj, Windows.UI.Xaml.DependencyPropertyChangedEventArgs e) {
            Windows.UI.Xaml.FrameworkElement element = obj as Windows.UI.Xaml.FrameworkElement;
            if (element == null) {
                throw new System.ArgumentException("You must set the CommandParameter attached property on an element that derives from FrameworkElement.");
            }
            // A parameter change matters only once a resolved command is present. The button's
            // enabled state is then recomputed with the new parameter and the current target.
            System.Windows.Input.ICommand command = GetCommand(element) as System.Windows.Input.ICommand;
            if (command == null) {
                return;
            }
            Windows.UI.Xaml.Controls.Primitives.ButtonBase buttonBase = element as Windows.UI.Xaml.Controls.Primitives.ButtonBase;
            if (buttonBase != null) {
                UpdateButtonCanExecute(buttonBase, command, e.NewValue, GetCommandTarget(buttonBase));
            }
        }

        public static Windows.UI.Xaml.UIElement GetCommandTarget(Windows.UI.Xaml.FrameworkElement element) {
            return (Windows.UI.Xaml.UIElement)element.GetValue(CommandTargetProperty);
        }

        public static void SetCommandTarget(Windows.UI.Xaml.FrameworkElement element, Windows.UI.Xaml.UIElement value) {
            element.SetValue(CommandTargetProperty, value);
        }

        private static void OnCommandTargetChanged(Windows.UI.Xaml.DependencyObject obj, Windows.UI.Xaml.DependencyPropertyChangedEventArgs e) {
            Windows.UI.Xaml.FrameworkElement element = obj as Windows.UI.Xaml.FrameworkElement;
            if (element == null) {
                throw new System.ArgumentException("You must set the CommandTarget attached property on an element that derives from FrameworkElement.");
            }
            // Same as a parameter change, but recomputed with the new target and the current
            // parameter.
            System.Windows.Input.ICommand command = GetCommand(element) as System.Windows.Input.ICommand;
            if (command == null) {
                return;
            }
            Windows.UI.Xaml.Controls.Primitives.ButtonBase buttonBase = element as Windows.UI.Xaml.Controls.Primitives.ButtonBase;
            if (buttonBase != null) {
                UpdateButtonCanExecute(buttonBase, command, GetCommandParameter(buttonBase), (Windows.UI.Xaml.UIElement)e.NewValue);
            }
        }

        internal static void ResolveDeferredCommands() {
            s_CommandToElementsMap.ResolveDeferredCommands();
        }

        /// <summary>
        /// Walks every command in the map and refreshes IsEnabled on each of its ButtonBase
        /// elements; other element types are left as they are.
        /// </summary>
        internal static void UpdateCanExecute() {
            foreach (System.Windows.Input.ICommand command in s_CommandToElementsMap.Commands) {
                s_CommandToElementsMap.ForEachElement(command, element => {
                    Windows.UI.Xaml.Controls.Primitives.ButtonBase buttonBase = element as Windows.UI.Xaml.Controls.Primitives.ButtonBase;
                    if (buttonBase != null) {
                        UpdateButtonCanExecute(buttonBase, command);
                    }
                }
                );
            }
        }

        /// <summary>
        /// ConvertBack returns its input unchanged when it cannot resolve a name. The as-cast then
        /// gives null for an unknown string, and SetCommand defers it.
        /// </summary>
        internal static System.Windows.Input.ICommand TryResolveCommand(object cmd) {
            if (cmd is System.Windows.Input.ICommand) {
                return cmd as System.Windows.Input.ICommand;
            }

            CommandConverter converter = new CommandConverter();
            return converter.ConvertBack(cmd, typeof(string), null, System.Globalization.CultureInfo.InvariantCulture.Name) as System.Windows.Input.ICommand;
        }

        private static void OnButtonBaseClick(object sender, Windows.UI.Xaml.RoutedEventArgs e) {
            Windows.UI.Xaml.Controls.Primitives.ButtonBase buttonBase = sender as Windows.UI.Xaml.Controls.Primitives.ButtonBase;
            System.Windows.Input.ICommand command = GetCommand(buttonBase) as System.Windows.Input.ICommand;
            object commandParameter = GetCommandParameter(buttonBase);
            C1Command routedCommand = command as C1Command;
            if (routedCommand == null) {
                // Plain commands are executed only after CanExecute returns true for the stored
                // parameter.
                if ((command != null) && command.CanExecute(commandParameter)) {
                    command.Execute(commandParameter);
                }
            }
            else {
                // A C1Command is checked and run against CommandTarget, or against the clicked
                // button when no target is set. The sender is passed on as the third argument.
                Windows.UI.Xaml.UIElement commandTarget = GetCommandTarget(buttonBase) ?? buttonBase;
                if (routedCommand.CanExecute(commandParameter, commandTarget)) {
                    routedCommand.ExecuteImpl(commandParameter, commandTarget, sender);
                }
            }
        }

        private static void UpdateButtonCanExecute(Windows.UI.Xaml.Controls.Primitives.ButtonBase button, System.Windows.Input.ICommand command) {
            UpdateButtonCanExecute(button, command, GetCommandParameter(button), GetCommandTarget(button));
        }

        private static void UpdateButtonCanExecute(Windows.UI.Xaml.Controls.Primitives.ButtonBase button, System.Windows.Input.ICommand command, object parameter, Windows.UI.Xaml.UIElement commandTarget) {
            C1Command c1Command = command as C1Command;
            if (c1Command == null) {
                // Uses the same target fallback as OnButtonBaseClick, so the enabled state matches
                // what a click would do.
                button.IsEnabled = command.CanExecute(parameter);
            }
            else {
                button.IsEnabled = c1Command.CanExecute(parameter, commandTarget ?? button);
            }
        }
    }
}
