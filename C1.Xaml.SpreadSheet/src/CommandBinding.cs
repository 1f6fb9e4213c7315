/*
 * Pairs one command with handlers for its can-execute and executed stages, each in a normal and a
 * preview form. A caller passes routed event args to OnCanExecute or OnExecuted. The EventName on
 * those args picks the normal or the preview handlers. A stage that succeeds marks the args
 * Handled, so a binding ignores args that are already handled. Executing first runs a can-execute
 * check through this same binding.
 */
namespace C1.Xaml.SpreadSheet {
    public class CommandBinding {
        private System.Windows.Input.ICommand _command;

        public event CanExecuteRoutedEventHandler CanExecute;
        public event ExecutedRoutedEventHandler Executed;
        public event CanExecuteRoutedEventHandler PreviewCanExecute;
        public event ExecutedRoutedEventHandler PreviewExecuted;

        public CommandBinding() {
        }

        public CommandBinding(System.Windows.Input.ICommand command)
            : this(command, null, null) {
        }

        public CommandBinding(System.Windows.Input.ICommand command, ExecutedRoutedEventHandler executed) 
            : this(command, executed, null) {
        }

        /// <summary>
        /// Null handlers are skipped. This lets OnCanExecute tell a binding with no CanExecute
        /// handler apart from one that has a handler.
        /// </summary>
        public CommandBinding(System.Windows.Input.ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute) {
            if (command == null) {
                throw new System.ArgumentNullException("command");
            }
            _command = command;
            if (executed != null) {
                Executed += executed;
            }
            if (canExecute != null) {
                CanExecute += canExecute;
            }
        }

        public System.Windows.Input.ICommand Command {
            get {
                return _command;
            }
            set {
                if (value == null) {
                    throw new System.ArgumentNullException("value");
                }
                _command = value;
            }
        }

        /// <summary>
        /// Builds fresh can-execute args tagged as the normal stage, even for a preview execution.
        /// So only the CanExecute handlers, or the default in OnCanExecute, decide whether
        /// execution goes ahead.
        /// </summary>
        private bool CheckCanExecute(object sender, ExecutedRoutedEventArgs e) {
            CanExecuteRoutedEventArgs args = new CanExecuteRoutedEventArgs(e.Command, e.Parameter) { EventName = "CanExecuteEvent", OriginalSource = sender};
            this.OnCanExecute(sender, args);
            return args.CanExecute;
        }

        internal void OnCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            if (!e.Handled) {
                if (e.EventName == "CanExecuteEvent") {
                    // With no CanExecute handler, an Executed handler alone is enough to report
                    // the command as runnable.
                    if (CanExecute == null) {
                        if (!e.CanExecute && (Executed != null)) {
                            e.CanExecute = true;
                            e.Handled = true;
                        }
                    }
                    else {
                        CanExecute(sender, e);
                        // Handled is set only on a positive answer, so a false result leaves the
                        // args unhandled.
                        if (e.CanExecute) {
                            e.Handled = true;
                        }
                    }
                }
                else if (PreviewCanExecute != null) {
                    PreviewCanExecute(sender, e);
                    if (e.CanExecute) {
                        e.Handled = true;
                    }
                }
            }
        }

        internal void OnExecuted(object sender, ExecutedRoutedEventArgs e) {
            if (!e.Handled) {
                if (e.EventName == "ExecutedEvent") {
                    // Executed runs only if the can-execute check passes; otherwise the args stay
                    // unhandled.
                    if ((Executed != null) && this.CheckCanExecute(sender, e)) {
                        Executed(sender, e);
                        e.Handled = true;
                    }
                }
                else if ((PreviewExecuted != null) && this.CheckCanExecute(sender, e)) {
                    PreviewExecuted(sender, e);
                    e.Handled = true;
                }
            }
        }
    }
}
