using System.Linq;


namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Base class for all DragHelper events.
    /// </summary>
    public abstract class C1DragEventArgs : C1InputEventArgs
    {
        /// <summary>
        /// The constructor is internal, so only the helper creates these arguments. DragHelper
        /// records the generator so that handlers can act on the running drag, for example by
        /// completing it.
        /// </summary>
        internal C1DragEventArgs(C1DragHelper dragHelper, Windows.UI.Xaml.RoutedEventArgs originalArgs, C1PointerDeviceType pointerType) : base(originalArgs, pointerType)
        {
            DragHelper = dragHelper;
        }
        /// <summary>Gets the generator for this event.</summary>
        public C1DragHelper DragHelper { get; private set; }
    }

    /// <summary>
    /// Provides data for a <see cref="C1DragHelper.DragStarting"/> event.
    /// </summary>
    public class C1DragStartingEventArgs : C1DragEventArgs
    {
        /// <summary>
        /// Cancel starts as false. Mode, capture and threshold start from the values passed in, and
        /// all four can be set by a handler before the drag continues.
        /// </summary>
        internal C1DragStartingEventArgs(C1DragHelper helper, Windows.UI.Xaml.RoutedEventArgs originalArgs, C1PointerDeviceType pointerType, C1DragHelperMode mode, bool captureElementOnPointerPressed, double initialThreshold)
            : base(helper, originalArgs, pointerType)
        {
            Mode = mode;
            CaptureElementOnPointerPressed = captureElementOnPointerPressed;
            InitialThreshold = initialThreshold;
        }
        /// <summary>
        /// Gets or sets which directions to enable dragging in. <see cref="C1DragHelperMode"/>
        /// </summary>
        public C1DragHelperMode Mode { get; set; }

        /// <summary>
        /// Gets or sets whether the pointer must be captured on the pointer is pressed down on the
        /// target element rather than after it has been determined that a drag was started and 
        /// has movement in the <see cref="C1DragHelperMode.TranslateX"/> or <see cref="C1DragHelperMode.TranslateY"/>
        /// directions.
        /// 
        /// Setting this to true allows you to drag the element around on all surfaces without
        /// the pointer needing to stay over another C1DragHelper at all times.
        /// </summary>
        public bool CaptureElementOnPointerPressed { get; set; }

        /// <summary>
        /// Gets or sets what distance must be passed along the dragging axis from the starting
        /// point before it is determined that a drag was started.
        /// </summary>
        public double InitialThreshold { get; set; }

        /// <summary>
        /// Gets or sets whether to stop this drag attempt from continuing.
        /// 
        /// The cancellation behavior is slighlty different depending on whether the helper had
        /// already had capture set or not:
        /// 
        /// If capture happened (<see cref="CaptureElementOnPointerPressed"/> is true), then
        /// no further events will be raised as part of this drag-drop operation and you would
        /// need to restart the process with a simple press-down event, similar to the first
        /// attempt.
        /// 
        /// If capture did not happen (<see cref="CaptureElementOnPointerPressed"/> is false) then
        /// no further events will be raised <em>at this time</em> but could get retried later
        /// by the user through another drag-movement on the element.
        /// </summary>
        public bool Cancel { get; set; }
    }


    /// <summary>
    /// Provides data for a <see cref="C1DragHelper.DragStarted"/> event.
    /// </summary>
    public class C1DragStartedEventArgs : C1DragEventArgs
    {
        /// <summary>
        /// Origin is in element coordinates and stays the same in every mode. Direction is
        /// internal, so code outside this assembly cannot read it.
        /// </summary>
        internal C1DragStartedEventArgs(C1DragHelper helper, Windows.UI.Xaml.RoutedEventArgs originalArgs, C1PointerDeviceType pointerType, Windows.Foundation.Point origin, C1DragDirection direction)
            : base(helper, originalArgs, pointerType)
        {
            Origin = origin;
            Direction = direction;
        }

        /// <summary>Gets the point in element coordinates that the drag was started on.</summary>
        public  Windows.Foundation.Point Origin { get; private set; }

        /// <summary>
        /// Gets the direction that the drag is occurring on.
        /// 
        /// If this is <see cref="C1DragDirection.Direct"/> then this event is
        /// being raised as part of the <see cref="C1DragHelperMode.TranslateX"/> or
        /// <see cref="C1DragHelperMode.TranslateY"/> modes and has been determined
        /// to meet the threshold (see: <see cref="C1DragStartingEventArgs.InitialThreshold"/>) where
        /// it can be considered to have successfully started moving.
        /// 
        /// If this is one of the other directions then this event is being raised as a consequence
        /// of the rail modes and is the actualization of the rail
        /// starting to get used.
        /// 
        /// Please note that the Origin point is always per-element and will not be changed based
        /// on the mode.
        /// </summary>
        internal C1DragDirection Direction { get; private set; }
    }

    /// <summary>
    /// Provides data for a <see cref="C1DragHelper.DragDelta"/> event.
    /// </summary>
    public class C1DragDeltaEventArgs : C1DragEventArgs
    {
        /// <summary>
        /// CumulativeTranslation here counts only from the moment the threshold was met. The
        /// completed event's CumulativeTranslation counts from press-down, so the two totals can
        /// differ by the distance covered before the threshold.
        /// </summary>
        internal C1DragDeltaEventArgs(C1DragHelper helper, Windows.UI.Xaml.RoutedEventArgs originalArgs, C1PointerDeviceType pointerType, Windows.Foundation.Point deltaTranslation, Windows.Foundation.Point cumulativeTranslation, bool isInertial)
            : base(helper, originalArgs, pointerType)
        {
            DeltaTranslation = deltaTranslation;
            CumulativeTranslation = cumulativeTranslation;
            IsInertial = isInertial;
        }

        /// <summary>Gets the distance moved since the last DragDelta event was raised.</summary>
        public  Windows.Foundation.Point DeltaTranslation { get; private set; }

        /// <summary>
        /// Gets the distance moved since the drag started as calculated only
        /// from the time when it was first determined to have met the initial
        /// movement threshold.
        /// </summary>
        public  Windows.Foundation.Point CumulativeTranslation { get; private set; }

        /// <summary>
        /// Gets whether the events have transitioned over to an inertial movement pattern.
        /// </summary>
        public bool IsInertial { get; private set; }

        /// <summary>
        /// Designates that the drag has been completed from within an event handler and the
        /// helper should immediately finish all event raising for this drag attempt.
        /// </summary>
        public void Complete()
        {
            // Null is passed because this completion comes from a handler call, not from a routed
            // input event.
            this.DragHelper.Complete(null);
        }
    }

    /// <summary>
    /// Provides data for a <see cref="C1DragHelper.DragInertiaStarted"/> event.
    /// </summary>
    public class C1DragInertiaStartedEventArgs : C1DragEventArgs
    {
        /// <summary>
        /// Velocity is read-only and reports the final velocity. A handler may change
        /// DesiredDeceleration to alter how the inertial movement slows.
        /// </summary>
        internal C1DragInertiaStartedEventArgs(C1DragHelper helper, Windows.UI.Xaml.RoutedEventArgs originalArgs, C1PointerDeviceType pointerType, Windows.Foundation.Point finalVelocity, double desiredDeceleration)
            : base(helper, originalArgs, pointerType)
        {
            Velocity = finalVelocity;
            DesiredDeceleration = desiredDeceleration;
        }
        /// <summary>
        /// Gets the overall pixels-per-second velocity that would have needed
        /// to move the element with for it to be translated correctly.
        /// </summary>
        public Windows.Foundation.Point Velocity { get; private set; }

        /// <summary>
        /// Gets or sets how quickly the element should continue to slow down once the pointer is
        /// lifted.
        /// </summary>
        public double DesiredDeceleration { get; set; }
    }

    /// <summary>
    /// Provides data for a <see cref="C1DragHelper.DragCompleted"/> event.
    /// </summary>
    public class C1DragCompletedEventArgs : C1DragEventArgs
    {
        /// <summary>
        /// The setter is internal, so the helper can still adjust the total after construction.
        /// Handlers cannot change it.
        /// </summary>
        internal C1DragCompletedEventArgs(C1DragHelper helper, Windows.UI.Xaml.RoutedEventArgs originalArgs, C1PointerDeviceType pointerType, Windows.Foundation.Point cumulativeTranslation)
            : base(helper, originalArgs, pointerType)
        {
            CumulativeTranslation = cumulativeTranslation;
        }

        /// <summary>
        /// Gets the overall pixels that the pointer moved from where it originally
        /// started pressing down onto the element to when the pointer was lifted off.
        /// </summary>
        public Windows.Foundation.Point CumulativeTranslation { get; internal set; }
    }
}
