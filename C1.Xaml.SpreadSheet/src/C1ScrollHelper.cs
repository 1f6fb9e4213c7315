using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;


namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Provides the logic for attaching scrolling events to an element.
    /// </summary>
    /// <remarks>
    /// Create an instance of this class giving it the element who you would like
    /// to have scrolling events attached to.
    /// </remarks>
    public class C1ScrollHelper
    {
        /// <summary>
        /// Only the constructor assigns the element and the three option flags. Rendering is
        /// therefore always subscribed and unsubscribed under the same _continuousScroll value.
        /// </summary>
        private UIElement _element;
        private bool _scrollStarted;
        private C1PointerDeviceType _pointerType;
        private double _cumulativeScroll;
        /// <summary>
        /// In continuous mode, wheel deltas add to _targetScroll, and _cumulativeScroll moves
        /// toward it one frame at a time.
        /// </summary>
        private double _targetScroll;
        /// <summary>
        /// Per-frame deltas have no routed event of their own, so they reuse the wheel event that
        /// started the scroll.
        /// </summary>
        private RoutedEventArgs _firstEventArgs;

        private bool _handleMouseWheel = true;
        private bool _continuousScroll = true;
        private bool _avoidIfCtrlPressed = true;

        /// <summary>
        /// The wheel handler is attached at construction and stays attached until FinalizeScroll is
        /// called.
        /// </summary>
        public C1ScrollHelper(UIElement element, bool avoidIfCtrlPressed = true, bool continuousScroll = true, bool handleMouseWheel = true)
        {
            _element = element;
            _handleMouseWheel = handleMouseWheel;
            _continuousScroll = continuousScroll;
            _avoidIfCtrlPressed = avoidIfCtrlPressed;

            InitializeScroll();
        }
        /// <summary>
        /// Raised when the scroll operation starts on the target element.
        /// </summary>
        public event EventHandler<C1ScrollStartedEventArgs> ScrollStarted;

        /// <summary>
        /// Raised when the scroll operation experiences some amount of movement.
        /// </summary>
        public event EventHandler<C1ScrollDeltaEventArgs> ScrollDelta;

        /// <summary>
        /// Raised when the scroll operation has completed with everything being unregistered.
        /// </summary>
        public event EventHandler<C1ScrollCompletedEventArgs> ScrollCompleted;

        private void InitializeScroll()
        {
            _scrollStarted = false;
            _element.PointerWheelChanged += OnPointerWheelChanged;
        }
        public void FinalizeScroll()
        {
            _element.PointerWheelChanged -= OnPointerWheelChanged;
        }

        /// <summary>
        /// If a scroll is still running, it is completed first, so every ScrollStarted is matched
        /// by a single ScrollCompleted.
        /// </summary>
        private void Start(RoutedEventArgs originalArgs)
        {
            if (_scrollStarted)
            {
                Complete(originalArgs);
            }

            // Both totals restart at zero, so the distances reported for each scroll are measured
            // from its own start.
            _cumulativeScroll = 0.0;
            _targetScroll = 0.0;
            _scrollStarted = true;

            _pointerType = C1InputEventArgs.GetPointerType(originalArgs);
            _firstEventArgs = originalArgs;

            RaiseScrollStarted(originalArgs);

            if (_continuousScroll)
            {
                // begin attaching to the per frame rendering operations
                CompositionTarget.Rendering += OnRendering;
            }
        }
        /// <summary>
        /// For a target of 120, the first frame moves 12 and the next moves 10.8, leaving nine
        /// tenths of the remainder each time. The step drops below 0.1 at about the 47th frame. At
        /// that point less than 1 remains, so the final CumulativeScroll never quite reaches the
        /// target.
        /// </summary>
        private void OnRendering(object sender, object e)
        {
            // each frame we move a tenth of the remaining distance toward the target
            var delta = ((_targetScroll - _cumulativeScroll) / 10.0);
            _cumulativeScroll = _cumulativeScroll + delta;
            RaiseScrollDelta(_firstEventArgs, _cumulativeScroll, delta);

            // A zero target, such as from wheel deltas that cancel out, gives a zero step, so the
            // scroll completes on the first frame.
            if (Math.Abs(delta) < 0.1)
            {
                Complete(null);
            }
        }

        /// <summary>
        /// Only the first call after a start does anything. A handler's Complete followed by the
        /// frame check therefore raises ScrollCompleted once.
        /// </summary>
        internal void Complete( RoutedEventArgs originalArgs = null)
        {
            if (_scrollStarted)
            {
                _scrollStarted = false;
                if (_continuousScroll)
                {
                    CompositionTarget.Rendering -= OnRendering;
                }

                RaiseScrollCompleted(originalArgs, _cumulativeScroll);
            }
        }
        private void OnPointerWheelChanged(object sender, PointerRoutedEventArgs e)
        {
            // With Ctrl held and avoidance enabled, the wheel event is ignored entirely and left
            // unhandled.
            if (!_avoidIfCtrlPressed || !KeyboardUtil.Ctrl)
            {
                if (!_scrollStarted)
                {
                    // ScrollStarted is raised before this event's delta is applied.
                    Start(e);
                }

                double pointerDelta = e.GetCurrentPoint(null).Properties.MouseWheelDelta;
                if (_continuousScroll)
                {
                    // A wheel event that arrives mid-animation extends the current target instead
                    // of starting a new scroll.
                    _targetScroll += pointerDelta;
                }
                else
                {
                    // Each wheel event forms a complete scroll: it starts, reports one delta and
                    // completes. CumulativeScroll equals that event's delta.
                    _cumulativeScroll += pointerDelta;
                    RaiseScrollDelta(e, _cumulativeScroll, pointerDelta);
                    Complete(e);
                }


                // The event is marked handled only when it was used for scrolling.
                if (_handleMouseWheel)
                {
                    e.Handled = true;
                }
            }
        }

        private void RaiseScrollStarted(RoutedEventArgs originalArgs)
        {
            if (ScrollStarted != null)
            {
                ScrollStarted(_element, new C1ScrollStartedEventArgs(this, originalArgs, _pointerType));
            }
        }
        private void RaiseScrollDelta(RoutedEventArgs originalArgs, double cumulativeScroll, double deltaScroll)
        {
            if (ScrollDelta != null)
            {
                ScrollDelta(_element, new C1ScrollDeltaEventArgs(this, originalArgs, _pointerType, deltaScroll, cumulativeScroll));
            }
        }
        private void RaiseScrollCompleted(RoutedEventArgs originalArgs, double cumulativeScroll)
        {
            if (ScrollCompleted != null)
            {
                ScrollCompleted(_element, new C1ScrollCompletedEventArgs(this, originalArgs, _pointerType, cumulativeScroll));
            }
        }
    }

    /// <summary>
    /// Base class for all ScrollHelper events.
    /// </summary>
    public abstract class C1ScrollEventArgs : C1InputEventArgs
    {
        internal C1ScrollEventArgs(C1ScrollHelper scrollHelper, RoutedEventArgs originalArgs, C1PointerDeviceType pointerType) : base(originalArgs, pointerType)
        {
            ScrollHelper = scrollHelper;
        }
        internal C1ScrollHelper ScrollHelper { get; private set; }
    }

    /// <summary>
    /// Provides data for a <see cref="C1ScrollHelper.ScrollStarted"/> event.
    /// </summary>
    public class C1ScrollStartedEventArgs : C1ScrollEventArgs
    {
        internal C1ScrollStartedEventArgs(C1ScrollHelper helper, RoutedEventArgs originalArgs, C1PointerDeviceType pointerType) : base(helper, originalArgs, pointerType)
        {
        }
    }
    /// <summary>
    /// Provides data for a <see cref="C1ScrollHelper.ScrollDelta"/> event.
    /// </summary>
    public class C1ScrollDeltaEventArgs : C1ScrollEventArgs
    {
        internal C1ScrollDeltaEventArgs(C1ScrollHelper helper, RoutedEventArgs originalArgs, C1PointerDeviceType pointerType, double deltaScroll, double cumulativeScroll) : base(helper, originalArgs, pointerType)
        {
            DeltaScroll = deltaScroll;
            CumulativeScroll = cumulativeScroll;
        }

        /// <summary>Gets the scroll distance that has been scrolled since the last ScrollDelta event was raised.</summary>
        public double DeltaScroll { get; private set; }

        /// <summary>
        /// Gets the scroll distance that has been scrolled since the scroll was first started.
        /// </summary>
        public double CumulativeScroll { get; private set; }

        /// <summary>
        /// Designates that the scroll has been completed from within an event handler and the
        /// helper should immediately finish all event raising for this scroll attempt.
        /// </summary>
        public void Complete()
        {
            // No routed event is passed, so ScrollCompleted receives null original arguments.
            this.ScrollHelper.Complete();
        }

    }

    /// <summary>
    /// Provides data for a <see cref="C1ScrollHelper.ScrollCompleted"/> event.
    /// </summary>
    public class C1ScrollCompletedEventArgs : C1ScrollEventArgs
    {
        internal C1ScrollCompletedEventArgs(C1ScrollHelper helper, RoutedEventArgs originalArgs, C1PointerDeviceType pointerType, double cumulativeScroll) : base(helper, originalArgs, pointerType)
        {
            CumulativeScroll = cumulativeScroll;
        }

        /// <summary>
        /// Gets the total scroll distance that has been scrolled over the entire scroll event,
        /// from the first wheel event which started it until the scrolling came to rest.
        /// </summary>
        public double CumulativeScroll { get; private set; }
    }
}
