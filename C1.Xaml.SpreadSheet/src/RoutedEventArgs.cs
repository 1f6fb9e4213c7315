/*
 * Event argument types for command routing. A base class adds a name, its own handled flag and a
 * replacement source property to the platform's RoutedEventArgs. Two sealed subclasses carry the
 * command and parameter, one for a can-execute query and one for an execution. Only code in this
 * assembly can construct the subclasses or set the name and source.
 */
using System;
using System.Windows.Input;
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet {
    /// <summary>
    /// OriginalSource is declared with new, so code holding these args as a plain RoutedEventArgs
    /// reads the base property, not the one set here.
    /// </summary>
    public class C1RoutedEventArgs : RoutedEventArgs {
        // fields
        private string _routedEvent;
        /// <summary>
        /// Separate from any state in RoutedEventArgs; setting Handled changes only this field.
        /// </summary>
        private bool _handled;

        /// <summary>
        /// Gets or sets the name of the event this event args are for.
        /// </summary>
        public string EventName {
            get {
                return _routedEvent;
            }
            internal set {
                _routedEvent = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that marks the event as handled.
        /// </summary>
        public bool Handled {
            get {
                return _handled;
            }
            set {
                _handled = value;
            }
        }

        /// <summary>
        /// Gets a reference to the object that raised the event.
        /// </summary>
        public new object OriginalSource {
            get;
            internal set;
        }
    }

    public sealed class CanExecuteRoutedEventArgs : C1RoutedEventArgs {
        private bool _canExecute;
        private ICommand _command;
        private bool _continueRouting;
        private object _parameter;

        /// <summary>
        /// Rejects a null command with ArgumentNullException; a null parameter is accepted. Command
        /// and parameter cannot change after construction.
        /// </summary>
        internal CanExecuteRoutedEventArgs(ICommand command, object parameter) {
            if (command == null) {
                throw new ArgumentNullException("command");
            }

            _command = command;
            _parameter = parameter;
        }

        /// <summary>
        /// Starts false, so the query answers no unless a handler sets it.
        /// </summary>
        public bool CanExecute {
            get {
                return _canExecute;
            }
            set {
                _canExecute = value;
            }
        }

        public ICommand Command {
            get {
                return _command;
            }
        }

        /// <summary>
        /// Also starts false until a handler sets it.
        /// </summary>
        public bool ContinueRouting {
            get {
                return _continueRouting;
            }
            set {
                _continueRouting = value;
            }
        }

        public object Parameter {
            get {
                return _parameter;
            }
        }
    }

    public sealed class ExecutedRoutedEventArgs : C1RoutedEventArgs {
        private ICommand _command;
        private object _parameter;

        /// <summary>
        /// Same null rule as the can-execute args; command and parameter are fixed once built.
        /// </summary>
        internal ExecutedRoutedEventArgs(ICommand command, object parameter) {
            if (command == null) {
                throw new ArgumentNullException("command");
            }

            _command = command;
            _parameter = parameter;
        }

        public ICommand Command {
            get {
                return _command;
            }
        }

        public object Parameter {
            get {
                return _parameter;
            }
        }
    }
}
