/*
 * A read-only observable collection whose change notifications can be held back by nested suppress
 * calls. Changes made while suppressed are not reported one by one; when the last resume comes, a
 * single Reset notification is raised. Each notification that is raised is also sent as a WinRT
 * VectorChanged event.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.Versioning;
using Windows.Foundation.Collections;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Runtime.CompilerServices;

namespace C1.Xaml.SpreadSheet
{
  /// <summary>
  /// Like standard <see cref="ReadOnlyObservableCollection{T}"/>, but also it
  /// supports suppressing of change notifications.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  internal class SuppressableReadOnlyObservableCollection<T> : ReadOnlyObservableCollection<T>, IObservableVector<T>
    {
        /// <summary>
        /// Counts nested suppress calls, so two SuppressNotifications calls need two
        /// ResumeNotifications calls before notifications flow again.
        /// </summary>
        private int _suppressCounter;
        private bool _pendingNotifications;

        public SuppressableReadOnlyObservableCollection(ObservableCollection<T> baseCollection)
            : base(baseCollection)
        {
        }

        public event VectorChangedEventHandler<T> VectorChanged;

        public void SuppressNotifications()
        {
            _suppressCounter++;
        }

        public void ResumeNotifications()
        {
            // Only a flag is kept while suppressed, not the change details, so a Reset is the only
            // accurate notification to raise.
            if (--_suppressCounter <= 0)
            {
                if (_pendingNotifications)
                {
                    _pendingNotifications = false;
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        public bool IsNotificationSuppressed
        {
            get { return _suppressCounter > 0; }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            if (IsNotificationSuppressed)
            {
                _pendingNotifications = true;
                return;
            }
            base.OnCollectionChanged(args);
            // Converted by MiscHelpers.AsVectorChanged so that WinRT listeners see the same
            // change.
            OnVectorChanged(MiscHelpers.AsVectorChanged(args));
        }

        protected virtual void OnVectorChanged(IVectorChangedEventArgs e)
        {
            if (VectorChanged != null)
            {
                VectorChanged(this, e);
            }
        }
    }
}
