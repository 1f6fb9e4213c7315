/*
 * Draws the press-and-hold feedback: a popup holding a bordered 90 by 90 circle that grows and
 * fades in on Show, then shrinks and fades out on Hide. The constructor builds the circle, opens
 * the popup at once and prepares both storyboards, so Show and Hide only start one of them. The
 * context menu service creates one per owner when it loads, inserts its Popup into the visual
 * tree, positions it before calling Show when a hold starts, and calls Hide on any other hold
 * state or pointer press.
 */
namespace C1.Xaml.SpreadSheet
{
    using System;
    using Windows.UI;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Animation;

    internal class HoldIndicator
    {
        private Storyboard _open = new Storyboard();
        private Storyboard _close = new Storyboard();

        public HoldIndicator()
        {
            this.Popup = new Windows.UI.Xaml.Controls.Primitives.Popup();
            // The circle starts at 0.2 scale and opacity 0, so it stays unseen until Show runs;
            // both storyboards animate only these three values.
            var circle = new Border()
            {
                BorderThickness = new Windows.UI.Xaml.Thickness(2),
                BorderBrush = new SolidColorBrush(Color.FromArgb(255, 28, 28, 28)),
                Background = new SolidColorBrush(Color.FromArgb(12, 128, 128, 128)),
                RenderTransform = new ScaleTransform() { CenterX = 50, CenterY = 50, ScaleX = 0.2, ScaleY = 0.2 },
                Height = 90,
                Width = 90,
                Opacity = 0
            };

            this.Popup.Child = circle;
            // The popup stays open for its whole life; whether the circle is seen depends on its
            // opacity and scale, not on IsOpen.
            this.Popup.IsOpen = true;
            
            this._open = new Storyboard();
            // Open animations have no From, so each starts at the circle's current value; scale
            // reaches 1 over 0.2 seconds, and HoldEnd keeps the final values after the storyboard
            // ends.
            var doubleAnimation = new DoubleAnimation()
            {
                Duration = new Duration(TimeSpan.FromSeconds(0.2)),
                FillBehavior = FillBehavior.HoldEnd,
                To = 1.0
            };
            Storyboard.SetTarget(doubleAnimation, circle);
            Storyboard.SetTargetProperty(doubleAnimation, "(UIElement.RenderTransform).(ScaleTransform.ScaleY)");
            this._open.Children.Add(doubleAnimation);
            
            doubleAnimation = new DoubleAnimation()
            {
                Duration = new Duration(TimeSpan.FromSeconds(0.2)),
                FillBehavior = FillBehavior.HoldEnd,
                To = 1.0
            };
            Storyboard.SetTarget(doubleAnimation, circle);
            Storyboard.SetTargetProperty(doubleAnimation, "(UIElement.RenderTransform).(ScaleTransform.ScaleX)");
            this._open.Children.Add(doubleAnimation);
            
            // Opacity reaches 1 in 0.1 seconds, half the scale time, so the circle is fully
            // visible while it is still growing.
            doubleAnimation = new DoubleAnimation()
            {
                Duration = new Duration(TimeSpan.FromSeconds(0.1)),
                FillBehavior = FillBehavior.HoldEnd,
                To = 1.0
            };
            Storyboard.SetTarget(doubleAnimation, circle);
            Storyboard.SetTargetProperty(doubleAnimation, "(UIElement.Opacity)");
            this._open.Children.Add(doubleAnimation);

            // Close animations mirror the open ones: scale returns to 0.2 and opacity to 0 with
            // cubic easing, matching the constructor's starting state.
            this._close = new Storyboard();
            doubleAnimation = new DoubleAnimation()
            {
                Duration = new Duration(TimeSpan.FromSeconds(0.2)),
                To = 0.2,
                EasingFunction = new CubicEase()
            };
            Storyboard.SetTarget(doubleAnimation, circle);
            Storyboard.SetTargetProperty(doubleAnimation, "(UIElement.RenderTransform).(ScaleTransform.ScaleY)");
            this._close.Children.Add(doubleAnimation);

            doubleAnimation = new DoubleAnimation()
            {
                Duration = new Duration(TimeSpan.FromSeconds(0.2)),
                To = 0.2,
                EasingFunction = new CubicEase()
            };
            Storyboard.SetTarget(doubleAnimation, circle);
            Storyboard.SetTargetProperty(doubleAnimation, "(UIElement.RenderTransform).(ScaleTransform.ScaleX)");
            this._close.Children.Add(doubleAnimation);

            doubleAnimation = new DoubleAnimation()
            {
                Duration = new Duration(TimeSpan.FromSeconds(0.1)),
                To = 0.0,
                EasingFunction = new CubicEase()
            };
            Storyboard.SetTarget(doubleAnimation, circle);
            Storyboard.SetTargetProperty(doubleAnimation, "(UIElement.Opacity)");
            this._close.Children.Add(doubleAnimation);

        }

        public void Show()
        {
            // When the close storyboard has ended and holds its values, it is skipped to its fill
            // point before the open storyboard begins.
            if (_close.GetCurrentState() == ClockState.Filling)
            {
                _close.SkipToFill();
            }
            _open.Begin();
        }

        public Popup Popup { get; private set; }
        
        /// <summary>
        /// Mirrors Show, checking the open storyboard before starting the close one.
        /// </summary>
        public void Hide()
        {
            if (_open.GetCurrentState() == ClockState.Filling)
            {
                _open.SkipToFill();
            }
            _close.Begin();
        }
    }
}
