using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Windows.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

namespace C1.Xaml.SpreadSheet
{
	/// <summary>
	/// Represents a <see cref="ScrollViewer"/> that allows changing <see cref="ContentTemplateSelector"/>.
	/// </summary>
	[TemplatePart(Name = ScrollViewerElementName, Type = typeof(ScrollViewer))]
	public class C1ScrollViewer : ContentControl
	{
		/// <summary>
		/// Must match the x:Name of the ScrollViewer in the control template. OnApplyTemplate looks
		/// the part up by this name and records an error when it is absent.
		/// </summary>
		internal const string ScrollViewerElementName = "ScrollViewer";

		/// <summary>
		/// A command that invokes the <see cref="ScrollUp()"/> method.
		/// </summary>
		public static readonly C1Command MoveUpCommand = new C1Command("MoveUp", typeof(C1ScrollViewer));
		/// <summary>
		/// A command that invokes the <see cref="ScrollDown()"/> method.
		/// </summary>
		public static readonly C1Command MoveDownCommand = new C1Command("MoveDown", typeof(C1ScrollViewer));
		/// <summary>
		/// A command that invokes the <see cref="ScrollRight()"/> method.
		/// </summary>
		public static readonly C1Command MoveRightCommand = new C1Command("MoveRight", typeof(C1ScrollViewer));
		/// <summary>
		/// A command that invokes the <see cref="ScrollLeft()"/> method.
		/// </summary>
		public static readonly C1Command MoveLeftCommand = new C1Command("MoveLeft", typeof(C1ScrollViewer));
		/// <summary>
		/// A command that invokes the <see cref="ScrollToTop()"/> method.
		/// </summary>
		public static readonly C1Command MoveTopCommand = new C1Command("MoveTop", typeof(C1ScrollViewer));
		/// <summary>
		/// A command that invokes the <see cref="ScrollToBottom()"/> method.
		/// </summary>
		public static readonly C1Command MoveBottomCommand = new C1Command("MoveBottom", typeof(C1ScrollViewer));
		/// <summary>
		/// A command that invokes the <see cref="ScrollToRightEnd()"/> method.
		/// </summary>
		public static readonly C1Command MoveRightEndCommand = new C1Command("MoveRightEnd", typeof(C1ScrollViewer));
		/// <summary>
		/// A command that invokes the <see cref="ScrollToLeftEnd()"/> method.
		/// </summary>
		public static readonly C1Command MoveLeftEndCommand = new C1Command("MoveLeftEnd", typeof(C1ScrollViewer));

		/// <summary>
		/// Identifies the <see cref="ContentTemplateSelector"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ContentTemplateSelectorProperty = DependencyProperty.Register("ContentTemplateSelector", typeof(C1DataTemplateSelector), typeof(C1ScrollViewer), new PropertyMetadata(null));


		/// <summary>
		/// Class-level bindings route all eight move commands to OnCommand for every instance, so
		/// no per-instance wiring is needed.
		/// </summary>
		static C1ScrollViewer()
		{

			CommandManager.RegisterClassCommandBinding(typeof(C1ScrollViewer), new CommandBinding(MoveUpCommand, OnCommand));
			CommandManager.RegisterClassCommandBinding(typeof(C1ScrollViewer), new CommandBinding(MoveDownCommand, OnCommand));
			CommandManager.RegisterClassCommandBinding(typeof(C1ScrollViewer), new CommandBinding(MoveRightCommand, OnCommand));
			CommandManager.RegisterClassCommandBinding(typeof(C1ScrollViewer), new CommandBinding(MoveLeftCommand, OnCommand));
			CommandManager.RegisterClassCommandBinding(typeof(C1ScrollViewer), new CommandBinding(MoveTopCommand, OnCommand));
			CommandManager.RegisterClassCommandBinding(typeof(C1ScrollViewer), new CommandBinding(MoveBottomCommand, OnCommand));
			CommandManager.RegisterClassCommandBinding(typeof(C1ScrollViewer), new CommandBinding(MoveRightEndCommand, OnCommand));
			CommandManager.RegisterClassCommandBinding(typeof(C1ScrollViewer), new CommandBinding(MoveLeftEndCommand, OnCommand));
		}
		#region Scroll Viewer part

		/// <summary>
		/// Stays null until OnApplyTemplate finds the template part. Every Scroll* method goes
		/// through EnsureIsLoaded, so calling one before the template is applied throws.
		/// </summary>
		internal ScrollViewer _elementScrollViewer;

		/// <summary>
		/// Identifies the ExtentHeight dependency property.
		/// </summary>
		public static readonly DependencyProperty ExtentHeightProperty =
			DependencyProperty.Register("ExtentHeight", typeof(double), typeof(C1ScrollViewer), null);
		/// <summary>
		/// Identifies the ExtentWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty ExtentWidthProperty =
			DependencyProperty.Register("ExtentWidth", typeof(double), typeof(C1ScrollViewer), null);
		/// <summary>
		/// Identifies the HorizontalOffset dependency property.
		/// </summary>
		public static readonly DependencyProperty HorizontalOffsetProperty =
			DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(C1ScrollViewer), null);
		/// <summary>
		/// Identifies the ScrollableHeight dependency property.
		/// </summary>
		public static readonly DependencyProperty ScrollableHeightProperty =
			DependencyProperty.Register("ScrollableHeight", typeof(double), typeof(C1ScrollViewer), null);
		/// <summary>
		/// Identifies the ScrollableWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty ScrollableWidthProperty =
			DependencyProperty.Register("ScrollableWidth", typeof(double), typeof(C1ScrollViewer), null);
		/// <summary>
		/// Identifies the VerticalOffset dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalOffsetProperty =
			DependencyProperty.Register("VerticalOffset", typeof(double), typeof(C1ScrollViewer), null);
		/// <summary>
		/// Identifies the ViewportHeight dependency property.
		/// </summary>
		public static readonly DependencyProperty ViewportHeightProperty =
			DependencyProperty.Register("ViewportHeight", typeof(double), typeof(C1ScrollViewer), null);
		/// <summary>
		/// Identifies the ViewportWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty ViewportWidthProperty =
			DependencyProperty.Register("ViewportWidth", typeof(double), typeof(C1ScrollViewer), null);

		/// <summary>
		/// Identifies the <see cref="CanScrollUp"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanScrollUpProperty =
			DependencyProperty.Register("CanScrollUp", typeof(bool), typeof(C1ScrollViewer), null);

		/// <summary>
		/// Identifies the <see cref="CanScrollRight"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanScrollRightProperty =
			DependencyProperty.Register("CanScrollRight", typeof(bool), typeof(C1ScrollViewer), null);

		/// <summary>
		/// Identifies the <see cref="CanScrollLeft"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanScrollLeftProperty =
			DependencyProperty.Register("CanScrollLeft", typeof(bool), typeof(C1ScrollViewer), null);

		/// <summary>
		/// Identifies the <see cref="CanScrollDown"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanScrollDownProperty =
			DependencyProperty.Register("CanScrollDown", typeof(bool), typeof(C1ScrollViewer), null);

		/// <summary>
		/// Identifies the <see cref="HorizontalSmallChange"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HorizontalSmallChangeProperty =
			DependencyProperty.Register("HorizontalSmallChange", typeof(double), typeof(C1ScrollViewer),
				new PropertyMetadata(20d));

		/// <summary>
		/// Identifies the <see cref="VerticalSmallChange"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalSmallChangeProperty =
			DependencyProperty.Register("VerticalSmallChange", typeof(double), typeof(C1ScrollViewer),
				new PropertyMetadata(20d));

		/// <summary>
		/// Identifies the <see cref="VerticalScrollBarVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
			DependencyProperty.Register("VerticalScrollBarVisibility", typeof(Visibility), typeof(C1ScrollViewer), null);

		/// <summary>
		/// Identifies the <see cref="HorizontalScrollBarVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
			DependencyProperty.Register("HorizontalScrollBarVisibility", typeof(Visibility), typeof(C1ScrollViewer), null);

		/// <summary>
		/// Identifies the <see cref="ScrollMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ScrollModeProperty = DependencyProperty.Register("ScrollMode",
			typeof(ClickMode), typeof(C1ScrollViewer), null);

	 
		/// <summary>
		/// Method invoked when one of the move commands is executed.
		/// </summary>
		private static void OnCommand(object target, ExecutedRoutedEventArgs args)
		{
			// The cast assumes the command target is a C1ScrollViewer. A command that matches none
			// of the branches below does nothing.
			C1ScrollViewer scrollVeiwer = (C1ScrollViewer)target;
			if (args.Command == MoveUpCommand)
				scrollVeiwer.ScrollUp();
			else if (args.Command == MoveDownCommand)
				scrollVeiwer.ScrollDown();
			else if (args.Command == MoveRightCommand)
				scrollVeiwer.ScrollRight();
			else if (args.Command == MoveLeftCommand)
				scrollVeiwer.ScrollLeft();
			else if (args.Command == MoveTopCommand)
				scrollVeiwer.ScrollToTop();
			else if (args.Command == MoveBottomCommand)
				scrollVeiwer.ScrollToBottom();
			else if (args.Command == MoveRightEndCommand)
				scrollVeiwer.ScrollToRightEnd();
			else if (args.Command == MoveLeftEndCommand)
				scrollVeiwer.ScrollToLeftEnd();
		}
		/// <summary>
		/// Scrolls the content of a <see cref="C1ScrollViewer"/> to a specified vertical position.
		/// </summary>
		/// <param name="offset">The vertical position to which to scroll.</param>
		public void ScrollToVerticalOffset(double offset)
		{
			EnsureIsLoaded();
			// The requested offset is passed on as computed; any limiting to the scrollable range
			// is left to the inner ScrollViewer.
			_elementScrollViewer.ScrollToVerticalOffset(offset);
		}

		/// <summary>
		/// Scrolls the content of a <see cref="C1ScrollViewer"/> horizontally to a specified horizontal position.
		/// </summary>
		/// <param name="offset">The horizontal position to which to scroll.</param>
		public void ScrollToHorizontalOffset(double offset)
		{
			EnsureIsLoaded();
			_elementScrollViewer.ScrollToHorizontalOffset(offset);
		}

		/// <summary>
		/// Scrolls the content up by one scroll increment.
		/// </summary>
		public void ScrollUp()
		{
			// Example: with VerticalOffset 10 and VerticalSmallChange 20, this requests an offset
			// of -10.
			ScrollToVerticalOffset(VerticalOffset - VerticalSmallChange);
		}

		/// <summary>
		/// Scrolls the content down by one scroll increment.
		/// </summary>
		public void ScrollDown()
		{
			ScrollToVerticalOffset(VerticalOffset + VerticalSmallChange);
		}

		/// <summary>
		/// Scrolls the content right by one scroll increment.
		/// </summary>
		public void ScrollRight()
		{
			ScrollToHorizontalOffset(HorizontalOffset + HorizontalSmallChange);
		}

		/// <summary>
		/// Scrolls the content left by one scroll increment.
		/// </summary>
		public void ScrollLeft()
		{
			ScrollToHorizontalOffset(HorizontalOffset - HorizontalSmallChange);
		}

		/// <summary>
		/// Brings the content back to its home position defined as the top left.
		/// </summary>
		public void ScrollToHome()
		{
			// These are two separate scroll requests, and each one checks that the template is
			// loaded.
			ScrollToTop();
			ScrollToLeftEnd();
		}

		/// <summary>
		/// Brings the content back to its end position defined as the bottom right.
		/// </summary>
		public void ScrollToEnd()
		{
			ScrollToBottom();
			ScrollToRightEnd();
		}

		/// <summary>
		/// Brings the content to the top of the control.
		/// </summary>
		public void ScrollToTop()
		{
			ScrollToVerticalOffset(0);
		}

		/// <summary>
		/// Brings the content to the bottom of the control.
		/// </summary>
		public void ScrollToBottom()
		{
			// The largest offset that still fills the viewport. Example: extent 1000 and viewport
			// 300 give 700. When the content fits, this is zero or negative.
			ScrollToVerticalOffset(ExtentHeight - ViewportHeight);
		}

		/// <summary>
		/// Brings the content to the right of the control.
		/// </summary>
		public void ScrollToRightEnd()
		{
			ScrollToHorizontalOffset(ExtentWidth - ViewportWidth);
		}

		/// <summary>
		/// Brings the content to the left of the control.
		/// </summary>
		public void ScrollToLeftEnd()
		{
			ScrollToHorizontalOffset(0);
		}

		/// <summary>
		///  Gets or sets the content template selecter.
		/// </summary>

		public C1DataTemplateSelector ContentTemplateSelector
		{
			get { return (C1DataTemplateSelector)GetValue(ContentTemplateSelectorProperty); }
			set { SetValue(ContentTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets a System.Double object that represents the vertical size of the extent.
		/// </summary>
		public double ExtentHeight
		{
			// This property has only a getter. Its value comes from the binding set in
			// InitializeScrollViewerPart and keeps the type default of 0 until then. The other
			// metric properties below work the same way.
			get { return (double)GetValue(ExtentHeightProperty); }
		}

		/// <summary>
		/// Gets a System.Double object that represents the horizontal size of the extent.
		/// </summary>
		public double ExtentWidth
		{
			get { return (double)GetValue(ExtentWidthProperty); }
		}

		/// <summary>
		/// Gets a System.Double object that represents the horizontal offset.
		/// </summary>
		public double HorizontalOffset
		{
			get { return (double)GetValue(HorizontalOffsetProperty); }
		}

		/// <summary>
		/// Gets a System.Double object that represents the vertical size of the content 
		/// that can be scrolled.
		/// </summary>
		public double ScrollableHeight
		{
			get { return (double)GetValue(ScrollableHeightProperty); }
		}

		/// <summary>
		/// Gets a System.Double object that represents the horizontal size of the content that 
		/// can be scrolled.
		/// </summary>
		public double ScrollableWidth
		{
			get { return (double)GetValue(ScrollableWidthProperty); }
		}

		/// <summary>
		/// Gets a System.Double object that represents the vertical offset.
		/// </summary>
		public double VerticalOffset
		{
			get { return (double)GetValue(VerticalOffsetProperty); }
		}

		/// <summary>
		/// Gets a System.Double object that represents the vertical size of content that 
		/// is currently visible.
		/// </summary>
		public double ViewportHeight
		{
			get { return (double)GetValue(ViewportHeightProperty); }
		}

		/// <summary>
		/// Gets a System.Double object that represents the horizontal size of content that 
		/// is currently visible.
		/// </summary>
		public double ViewportWidth
		{
			get { return (double)GetValue(ViewportWidthProperty); }
		}

		/// <summary>
		/// Gets whether the content can scroll up.
		/// </summary>
		public bool CanScrollUp
		{
			get { return (bool)GetValue(CanScrollUpProperty); }
			// Only the LayoutUpdated handler writes these flags; outside the assembly they are
			// read-only.
			internal set { SetValue(CanScrollUpProperty, value); }
		}

		/// <summary>
		/// Gets whether the content can scroll right.
		/// </summary>
		public bool CanScrollRight
		{
			get { return (bool)GetValue(CanScrollRightProperty); }
			internal set { SetValue(CanScrollRightProperty, value); }
		}

		/// <summary>
		/// Gets whether the content can scroll left.
		/// </summary>
		public bool CanScrollLeft
		{
			get { return (bool)GetValue(CanScrollLeftProperty); }
			internal set { SetValue(CanScrollLeftProperty, value); }
		}

		/// <summary>
		/// Gets whether the content can scroll down.
		/// </summary>
		public bool CanScrollDown
		{
			get { return (bool)GetValue(CanScrollDownProperty); }
			internal set { SetValue(CanScrollDownProperty, value); }
		}

		/// <summary>
		/// Gets or sets the amount that the content scrolls horizontally when you click 
		/// an arrow button.
		/// </summary>
		public double HorizontalSmallChange
		{
			get { return (double)GetValue(HorizontalSmallChangeProperty); }
			set 
			{ 
				SetValue(HorizontalSmallChangeProperty, value); 
			}
		}

		/// <summary>
		/// Gets or sets the amount that the content scrolls vertically when you click 
		/// an arrow button.
		/// </summary>
		public double VerticalSmallChange
		{
			get { return (double)GetValue(VerticalSmallChangeProperty); }
			set 
			{ 
				SetValue(VerticalSmallChangeProperty, value); 
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the vertical scrollbar is
		/// visible or collapced.
		/// </summary>
		public Visibility VerticalScrollBarVisibility
		{
			get { return (Visibility)GetValue(VerticalScrollBarVisibilityProperty); }
			set { SetValue(VerticalScrollBarVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the horizontal scrollbar is
		/// visible or collapsed.
		/// </summary>
		public Visibility HorizontalScrollBarVisibility
		{
			get { return (Visibility)GetValue(HorizontalScrollBarVisibilityProperty); }
			set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the scroll mode.
		/// </summary>
		public ClickMode ScrollMode
		{
			get { return (ClickMode)GetValue(ScrollModeProperty); }
			set { SetValue(ScrollModeProperty, value); }
		}

		/// <summary>
		/// Initialize the <see cref="C1ScrollViewer"/> Scroll Viewer Part
		/// </summary>
		private void InitializeScrollViewerPart()
		{
			// Mirrors the inner viewer's metrics onto this control so that the scroll methods and
			// the CanScroll* flags can read them. This must run after _elementScrollViewer has
			// been assigned.
			SetBinding(VerticalOffsetProperty, new Binding().From(_elementScrollViewer, x => x.VerticalOffset));
			SetBinding(HorizontalOffsetProperty, new Binding().From(_elementScrollViewer, x => x.HorizontalOffset));
			SetBinding(ExtentHeightProperty, new Binding().From(_elementScrollViewer, x => x.ExtentHeight));
			SetBinding(ExtentWidthProperty, new Binding().From(_elementScrollViewer, x => x.ExtentWidth));
			SetBinding(ScrollableHeightProperty, new Binding().From(_elementScrollViewer, x => x.ScrollableHeight));
			SetBinding(ScrollableWidthProperty, new Binding().From(_elementScrollViewer, x => x.ScrollableWidth));
			SetBinding(ViewportHeightProperty, new Binding().From(_elementScrollViewer, x => x.ViewportHeight));
			SetBinding(ViewportWidthProperty, new Binding().From(_elementScrollViewer,x => x.ViewportWidth));
			// With Hidden, the inner viewer can still scroll but draws no bars of its own. Bar
			// display is governed by this control's own visibility properties.
			_elementScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
			_elementScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
			// OnBeforeApplyTemplate detaches this handler from the previous part, so re-applying
			// the template does not leave it attached to an old viewer.
			_elementScrollViewer.LayoutUpdated += _elementScrollViewer_LayoutUpdated;
		}

		/// <summary>
		/// Runs before base.OnApplyTemplate and before the part lookup, so _elementScrollViewer
		/// still refers to the previous template's viewer, or null the first time.
		/// </summary>
		private void OnBeforeApplyTemplate()
		{
			DataTemplate template = null;
			if (ContentTemplateSelector != null)
			{
				// The selector chooses a template based on the current Content.
				template = ContentTemplateSelector.SelectTemplate(Content, this);
			}

			// Allow to override ContentTemplate set at design time.
			if (ContentTemplate != null)
			{
				// An explicit ContentTemplate wins over the selector. Because the result is
				// written back below, a template chosen once is kept on later template
				// applications.
				template = ContentTemplate;
			}
			// When neither a selector result nor a ContentTemplate exists, this sets null.
			ContentTemplate = template;
			 
			if (_elementScrollViewer != null)
			{
				_elementScrollViewer.LayoutUpdated -= _elementScrollViewer_LayoutUpdated;
			}
		}
		 
		/// <summary>
		/// Runs on every layout pass of the inner viewer and recomputes all four CanScroll* flags
		/// from the mirrored metrics.
		/// </summary>
		private void _elementScrollViewer_LayoutUpdated(object sender, object e)
		{
			// Scrolling counts as possible only when both this control's setting and the inner
			// viewer's computed bar visibility pass ToBool.
			var scrollVisible = VerticalScrollBarVisibility.ToBool() && _elementScrollViewer.ComputedVerticalScrollBarVisibility.ToBool();
			CanScrollUp = scrollVisible && VerticalOffset > 0 && ScrollableHeight > 0;
			// Example: extent 1000, viewport 300 and offset 700 make CanScrollDown false, because
			// the bottom has been reached.
			CanScrollDown = scrollVisible && VerticalOffset < ExtentHeight - ViewportHeight && ScrollableHeight > 0;

			var scrollHrizontalVisible = HorizontalScrollBarVisibility.ToBool() && _elementScrollViewer.ComputedHorizontalScrollBarVisibility.ToBool();
			CanScrollLeft = scrollHrizontalVisible && HorizontalOffset > 0 && ScrollableWidth > 0;
			CanScrollRight = scrollHrizontalVisible && HorizontalOffset < ExtentWidth - ViewportWidth && ScrollableWidth > 0;
		}

		private void EnsureIsLoaded()
		{
			if (_elementScrollViewer == null)
				throw new Exception("Template not applied");
		}
		#endregion

		public C1ScrollViewer()
		{
			this.DefaultStyleKey = typeof (C1ScrollViewer);
		}
		protected override void OnApplyTemplate()
		{
			this.OnBeforeApplyTemplate();
			// VerifyTemplateChild appends a message for each missing part; an empty string means
			// every required part was found.
			string errors = string.Empty;

			base.OnApplyTemplate();

			#region Scroll Viewer part

			// The part is required. If it is missing or of the wrong type, this returns null and
			// an error is recorded.
			_elementScrollViewer = GetTemplateChild<ScrollViewer>(ScrollViewerElementName, true, ref errors);
			if (_elementScrollViewer != null)
			{
				InitializeScrollViewerPart();
			}

			#endregion

			if (!string.IsNullOrEmpty(errors))
			{
				// With no template at all, this returns silently and leaves _elementScrollViewer
				// null.
				if (Template == null)
				{
					return;
				}

				// In the designer, template errors are swallowed instead of thrown.
				if (!PlatformIndependent.IsInDesignMode(this))
				{
					throw new InvalidOperationException(
						string.Format(CultureInfo.InvariantCulture, "Template cannot be applied to C1ScrollViewer.\nDetails: {0}",
						              errors));
				}
			}
		}

		private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
		{
			var child = GetTemplateChild(childName);
			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, child, required, ref errors);
			// Returns null when the child is missing or is not a T.
			return child as T;
		}

		private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
		{
			object resource = root.Resources[resourceName];
			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
			return resource as T;
		}

		private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
		{
			return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
		}
	}
}
