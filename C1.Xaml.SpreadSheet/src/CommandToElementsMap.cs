/*
 * Tracks which framework elements are bound to which commands, holding both only through weak
 * references so the map never keeps a command or element alive. Bindings to known commands go into
 * a map keyed by the command. Bindings named by a string that could not yet be resolved wait in a
 * second map until ResolveDeferredCommands finds the command and hands each surviving element to
 * CommandExtensions.SetCommand. Every lookup by command queues a low-priority cleanup on the UI
 * dispatcher, which drops collected commands, collected elements and emptied name lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Windows.UI.Core;
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet {
    internal class CommandToElementsMap {
        #region fields

        /// <summary>
        /// Lookups scan these keys and compare each target to the command by reference, so cost
        /// grows with the number of commands.
        /// </summary>
        private readonly Dictionary<WeakReference, List<WeakReference>> _map = new Dictionary<WeakReference, List<WeakReference>>();
        /// <summary>
        /// Keyed by command name; each list holds the elements waiting for that name to resolve.
        /// </summary>
        private readonly Dictionary<string, List<WeakReference>> _deferredCommands = new Dictionary<string, List<WeakReference>>();

        /// <summary>
        /// Each Prune call sets this again. The first queued cleanup to run clears it, so any
        /// cleanups already queued after it return without doing work.
        /// </summary>
        private bool _needPrunning = true;
        /// <summary>
        /// Taken lazily from Window.Current. While no window exists, no cleanup is queued, and dead
        /// references stay in both maps, where the Target checks skip them.
        /// </summary>
        private CoreDispatcher _dispatcher;
        #endregion
        #region ctor

        public CommandToElementsMap() {
        }
        #endregion
        #region methods
        /// <summary>
        /// Creates the command's list on first use; the element is not checked for duplicates, so
        /// adding it twice lists it twice.
        /// </summary>
        internal void AddElementToMap(FrameworkElement element, ICommand cmd) {
            var elements = GetElementsFromCommand(cmd);
            if (elements == null) {
                elements = new List<WeakReference>();
                _map.Add(new WeakReference(cmd), elements);
            }
            elements.Add(new WeakReference(element));
        }
        internal void AddDeferredCommand(FrameworkElement element, string cmd) {
            if (!_deferredCommands.ContainsKey(cmd)) {
                _deferredCommands.Add(cmd, new List<WeakReference>());
            }
            _deferredCommands[cmd].Add(new WeakReference(element));
        }
        /// <summary>
        /// Binds every pending name whose command now resolves; names that still fail keep their
        /// elements for a later call.
        /// </summary>
        internal void ResolveDeferredCommands() {
            // no work to do: save cycles (avoid creating trivial lists)
            if (_deferredCommands.Count == 0)
                return;

            // (leave this way, _deferredCommands may be getting further populated from within CommandExtensions.SetCommand)
            var deferredCommandNames = _deferredCommands.Keys.ToList();
            for (var i = deferredCommandNames.Count - 1; i > -1; i--) {
                var name = deferredCommandNames[i];
                var command = CommandExtensions.TryResolveCommand(name);
                // if command now exists...
                if (command != null) {
                    // this is not null, since the only way to defer a command name is to call AddDeferredCommand
                    var elements = _deferredCommands[name];
                    for (var j = elements.Count - 1; j > -1; j--) {
                        var wr = elements[j];
                        var panel = wr.Target as FrameworkElement;
                        if (panel != null) {
                            // Collected elements are skipped here and are not rebound.
                            CommandExtensions.SetCommand(panel, command);
                        }
                    }
                    // The name is dropped once resolved, even if some of its elements had already
                    // been collected.
                    _deferredCommands.Remove(name);
                }
            }
        }

        /// <summary>
        /// Calls back once per live entry, latest-added first because the list is walked from its
        /// end; an unknown command does nothing.
        /// </summary>
        internal void ForEachElement(ICommand cmd, Action<FrameworkElement> callback) {
            var targets = GetElementsFromCommand(cmd);
            if (targets == null) {
                return;
            }

            for (var i = targets.Count - 1; i > -1; i--) {
                var wr = targets[i];
                var el = wr.Target as FrameworkElement;
                if (el != null) {
                    callback(el);
                }
            }
        }

        /// <summary>
        /// Builds a new list on every read, holding only the commands still alive.
        /// </summary>
        internal List<ICommand> Commands {
            get {
                var result = new List<ICommand>();
                var cmds = _map.Keys.ToList();
                for (var i = cmds.Count - 1; i > -1; i--) {
                    var cmd = cmds[i].Target as ICommand;
                    if (cmd != null) {
                        result.Add(cmd);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Removes only the last matching entry, so an element added twice for one command stays
        /// listed once; an unknown command or element changes nothing.
        /// </summary>
        internal void RemoveElementFromMap(FrameworkElement element, ICommand cmd) {
            var elements = GetElementsFromCommand(cmd);
            if (elements == null) {
                return;
            }
            for (var i = elements.Count - 1; i > -1; i--) {
                if (elements[i].Target == element) {
                    elements.RemoveAt(i);
                    return;
                }
            }
        }
        /// <summary>
        /// Returns null when no live key targets cmd; every call also queues a cleanup through
        /// Prune.
        /// </summary>
        private List<WeakReference> GetElementsFromCommand(ICommand cmd) {
            Prune();
            return _map.FirstOrDefault(entry => entry.Key.Target == cmd).Value;
        }
        private void Prune() {
            if (_dispatcher == null && Window.Current != null) {
                _dispatcher = Window.Current.Dispatcher;
            }
            if (_dispatcher != null) {
                _needPrunning = true;

                // Queued at low priority instead of run inline, and the returned operation is not
                // awaited, so the caller carries on before any cleanup happens.
                var ignored = _dispatcher.RunAsync(CoreDispatcherPriority.Low, () => {
                    if (!_needPrunning) {
                        return;
                    }

                    _needPrunning = false;

                    // Keys are copied first so entries can be removed inside the loop. A live
                    // command whose elements all died keeps an empty list.
                    var keys = _map.Keys.ToList();
                    for (var i = keys.Count - 1; i > -1; i--) {
                        var commandReference = keys[i];
                        if (!commandReference.IsAlive) {
                            _map.Remove(commandReference);
                            continue;
                        }
                        var targets = _map[commandReference];
                        for (var j = targets.Count - 1; j > -1; j--) {
                            if (!targets[j].IsAlive) {
                                targets.RemoveAt(j);
                            }
                        }
                    }

                    if (_deferredCommands.Count > 0) {
                        var deferredKeys = _deferredCommands.Keys.ToList();
                        for (var i = deferredKeys.Count - 1; i > -1; i--) {
                            var key = deferredKeys[i];
                            var deferredList = _deferredCommands[key];
                            for (var j = deferredList.Count - 1; j > -1; j--) {
                                var wr = deferredList[j];
                                if (!wr.IsAlive) {
                                    deferredList.RemoveAt(j);
                                }
                            }
                            // A name whose waiting elements have all been collected is removed
                            // entirely.
                            if (deferredList.Count == 0) {
                                _deferredCommands.Remove(key);
                            }
                        }
                    }
                });
            }
        }
        #endregion
    }
}
