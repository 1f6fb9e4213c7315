/*
 * A XAML control for picking a time of day through three template ComboBoxes (hours, minutes and
 * an AM/PM designator), kept in step with the SelectedTime dependency property. OnApplyTemplate
 * fetches the parts and, if all are found, runs OnAfterApplyTemplate. That method fills each list
 * from the current culture's time patterns, hooks the selection handlers and selects the items
 * that match SelectedTime. A user pick in any list rebuilds SelectedTime from the selected
 * indexes, while a change to SelectedTime writes indexes back into the lists, with
 * _updatingSelection stopping the round trip. Each SelectedTime change raises PropertyChanged.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using System.Globalization;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Windows.UI.Xaml.Markup;
using System.Runtime.InteropServices.WindowsRuntime;

namespace C1.Xaml.SpreadSheet
{

	/// <summary>
	/// The time picker.
	/// </summary>
	public partial class C1TimeSelector : Control
	{
		internal const string HoursListElementName = "HoursList";
		internal const string MinutesListElementName = "MinutesList";
		internal const string AMPMListElementName = "AMPMList";
		/// <summary>
		/// Matches the first run of one or two h/H letters in a time pattern to get the hour format
		/// for list items; for example "h:mm tt" yields "h" and "HH:mm" yields "HH".
		/// </summary>
		private static readonly Regex HourFormatRegex = new Regex("[hH]{1,2}");

		/// <summary>
		/// Identifies the <see cref="SelectedTimeProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedTimeProperty =
			DependencyProperty.Register("SelectedTime", typeof(TimeSpan), typeof(C1TimeSelector),
			new PropertyMetadata(TimeSpan.Zero, OnSelectedTimePropertyChanged));

		/// <summary>
		/// Culture of the last rebuild done through UpdateCulture. It stays null until that first
		/// runs, so the first call after loading rebuilds the lists even though OnApplyTemplate
		/// already filled them.
		/// </summary>
		private CultureInfo _lastCulture;
		internal ComboBox _elementHoursList, _elementMinutesList, _elementAMPMList;
		PropertyChangedEventHandler PropertyChangedEvent;

		/// <summary>
		/// The element argument is not consulted; the result is always CultureInfo.CurrentCulture.
		/// </summary>
		internal static CultureInfo GetCulture(FrameworkElement element)
		{
			return CultureInfo.CurrentCulture;
		}

		/// <summary>
		/// Rebuilds the lists only when the template is loaded, the culture differs from the last
		/// rebuild and the control is visible. A hidden control is skipped and rebuilds on a later
		/// call.
		/// </summary>
		internal void UpdateCulture()
		{
			if (_isLoaded && !Culture.Equals(_lastCulture) && this.Visibility == Visibility.Visible)
			{
				_lastCulture = Culture;
				OnAfterApplyTemplate();
			}
		}

		CultureInfo Culture => GetCulture(this);


		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The property name.</param>
		protected void RaisePropertyChanged(string propertyName)
		{
			if (PropertyChangedEvent != null)
			{
				PropertyChangedEvent.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Both accessors read the delegate, build the combined or reduced delegate, and swap
			// it in with Interlocked.CompareExchange. They retry if another thread changed the
			// field in between, so concurrent subscriptions are not lost.
			add
			{
				PropertyChangedEventHandler handler2;
				PropertyChangedEventHandler propertyChangedEvent = PropertyChangedEvent;
				do
				{
					handler2 = propertyChangedEvent;
					PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
					propertyChangedEvent = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedEvent, handler3, handler2);
				} while (propertyChangedEvent != handler2);
			}
			remove
			{
				PropertyChangedEventHandler handler2;
				PropertyChangedEventHandler propertyChangedEvent = PropertyChangedEvent;
				do
				{
					handler2 = propertyChangedEvent;
					PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
					propertyChangedEvent = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedEvent, handler3, handler2);
				} while (propertyChangedEvent != handler2);
			}
		}

		/// <summary>
		/// A culture whose long time pattern has no "t" (the designator specifier) counts as
		/// 24-hour; for example "HH:mm:ss" gives true and "h:mm:ss tt" gives false.
		/// </summary>
		private bool UsesTwentyFourHourClock
		{
			get
			{
				return !Culture.DateTimeFormat.LongTimePattern.Contains("t");
			}
		}

		/// <summary>
		/// Reached only while _isLoaded is true, which OnApplyTemplate sets only when all three
		/// parts were found, so the AM/PM list exists when its visibility is set below.
		/// </summary>
		private void OnAfterApplyTemplate()
		{
			if (_elementHoursList != null)
			{
				InitializeHoursListPart();
			}

			if (_elementMinutesList != null)
			{
				InitializeMinutesListPart();
			}

			if (_elementAMPMList != null)
			{
				InitializeAMPMListPart();
			}

			_elementAMPMList.Visibility = UsesTwentyFourHourClock ? Visibility.Collapsed : Visibility.Visible;

			// Selection is synced last because replacing ItemsSource leaves the new items
			// unselected.
			UpdateSelectionInLists();
		}

		private void InitializeAMPMListPart()
		{
			ManageInput(_elementAMPMList);
			_elementAMPMList.SelectionChanged += OnDaysListSelectionChanged;
			UpdateAMPM();
		}

		private void InitializeMinutesListPart()
		{
			ManageInput(_elementMinutesList);
			UpdateMinutes();
			_elementMinutesList.SelectionChanged += OnMinutesListSelectionChanged;
		}

		private void InitializeHoursListPart()
		{
			ManageInput(_elementHoursList);
			UpdateHours();
			_elementHoursList.SelectionChanged += OnHoursListSelectionChanged;
		}

		/// <summary>
		/// True while UpdateSelectionInLists writes indexes, so the SelectionChanged handlers
		/// ignore those writes instead of feeding them back into SelectedTime.
		/// </summary>
		private bool _updatingSelection;
		/// <summary>
		/// Set by OnApplyTemplate only when every template part was found; it gates all list
		/// access.
		/// </summary>
		internal bool _isLoaded = false;

		private void OnHoursListSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_updatingSelection)
			{
				return;
			}

			UpdateSelectedTime();
		}

		private void OnMinutesListSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_updatingSelection)
			{
				return;
			}

			UpdateSelectedTime();
		}

		private void OnDaysListSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_updatingSelection)
			{
				return;
			}

			UpdateSelectedTime();
		}

		/// <summary>
		/// The culture check runs first so a rebuilt list set receives the new selection.
		/// </summary>
		private void OnSelectedTimeChanged(TimeSpan oldValue)
		{
			UpdateCulture();
			UpdateSelectionInLists();
			RaisePropertyChanged("SelectedTime");
		}

		/// <summary>
		/// In 12-hour mode the hour index is Hours % 12 and the AM/PM index is 0 below noon. For
		/// example, 15:30 selects hour index 3, minute 30 and PM (index 1); in 24-hour mode the
		/// hour index is 15.
		/// </summary>
		private void UpdateSelectionInLists()
		{
			if (_isLoaded)
			{
				_updatingSelection = true;
				_elementHoursList.SelectedIndex = UsesTwentyFourHourClock ? SelectedTime.Hours : SelectedTime.Hours % 12;
				_elementMinutesList.SelectedIndex = SelectedTime.Minutes;
				if (!UsesTwentyFourHourClock)
				{
					_elementAMPMList.SelectedIndex = SelectedTime.Hours < 12 ? 0 : 1;
				}
				_updatingSelection = false;
			}
		}

		/// <summary>
		/// Acts only when every list in use has a selection. The hour is the hour index plus 12
		/// times the AM/PM index, and seconds are always zero: hour index 3, PM and minute 30 give
		/// 15:30:00. Setting SelectedTime then writes the same indexes back under the guard.
		/// </summary>
		private void UpdateSelectedTime()
		{
			if (_isLoaded && _elementHoursList.SelectedIndex >= 0 && _elementMinutesList.SelectedIndex >= 0)
			{
				if (UsesTwentyFourHourClock || _elementAMPMList.SelectedIndex >= 0)
				{
					SelectedTime = new TimeSpan(_elementHoursList.SelectedIndex + (UsesTwentyFourHourClock ? 0 : _elementAMPMList.SelectedIndex * 12), _elementMinutesList.SelectedIndex, 0);
				}
			}
		}

		private void UpdateHours()
		{
			if (_elementHoursList != null)
			{
				// A lone "h" or "H" would be read by ToString as a standard format specifier, so
				// the "%" prefix forces it to be treated as a custom one; "hh" and "HH" are left
				// as they are.
				var hourNumberFormat = HourFormatRegex.Match(Culture.DateTimeFormat.ShortTimePattern).Value;
				if (hourNumberFormat.Length == 1)
				{
					hourNumberFormat = "%" + hourNumberFormat;
				}
				// Item index equals hour value, 0–23 or 0–11, which the index math in
				// UpdateSelectionInLists and UpdateSelectedTime relies on.
				_elementHoursList.ItemsSource = Enumerable.Range(0, UsesTwentyFourHourClock ? 24 : 12)
				                                          .Select(i => new HourItem(i, hourNumberFormat));
			}
		}

		private void UpdateMinutes()
		{
			if (_elementMinutesList != null)
			{
				// Uppercasing lets "mm" match. "D2" pads to two digits (5 → "05"); otherwise "N0"
				// gives "5".
				var minuteNumberFormat = Culture.DateTimeFormat.ShortTimePattern.ToUpperInvariant().Contains("MM") ? "D2" : "N0";
				_elementMinutesList.ItemsSource = Enumerable.Range(0, 60)
				                                            .Select(i => new MinuteItem(i, minuteNumberFormat));
			}
		}

		private void UpdateAMPM()
		{
			if (_elementAMPMList != null)
			{
				// AM must stay at index 0 and PM at index 1, because the hour math multiplies the
				// AM/PM index by 12.
				_elementAMPMList.ItemsSource = new[]{
					new AMPMItem(Culture.DateTimeFormat.AMDesignator),
					new AMPMItem(Culture.DateTimeFormat.PMDesignator)
				};
			}
		}

		void ManageInput(ComboBox list)
		{
		}

		/// <summary>
		/// Gets or sets the selected time.
		/// </summary>
		public TimeSpan SelectedTime
		{
			get { return (TimeSpan)GetValue(SelectedTimeProperty); }
			set { SetValue(SelectedTimeProperty, value); }
		}

		/// <summary>
		/// Static callback for SelectedTime changes that forwards the old value to the instance
		/// method.
		/// </summary>
		private static void OnSelectedTimePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = d as C1TimeSelector;
			var oldValue = (TimeSpan)e.OldValue;

			control.OnSelectedTimeChanged(oldValue);
		}
		public Style ItemStyle
		{
			get { return (Style)GetValue(ItemStyleProperty); }
			set { SetValue(ItemStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ItemStyleProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemStyleProperty =
			DependencyProperty.Register("ItemStyle", typeof(Style), typeof(C1TimeSelector),
			(PropertyMetadata)null);


		/// <summary>
		/// Initializes a new instance of the <see cref="C1TimeSelector"/> class.
		/// </summary>
		public C1TimeSelector()
		{
			// DefaultStyleKey selects the default template for this type.
			this.DefaultStyleKey = typeof(C1TimeSelector);
			SetCustomDefaultValues();
		}

		/// <summary>
		/// Override to handle template changes.
		/// </summary>
		protected override void OnApplyTemplate()
		{
			// Any text left in errors after the three lookups marks the template unusable.
			// _isLoaded is then cleared; with no template the method returns quietly, and
			// otherwise, outside design mode, it throws with that text.
			var errors = string.Empty;
			base.OnApplyTemplate();
			_elementHoursList = GetTemplateChild<ComboBox>(HoursListElementName, true, ref errors);
			_elementMinutesList = GetTemplateChild<ComboBox>(MinutesListElementName, true, ref errors);
			_elementAMPMList = GetTemplateChild<ComboBox>(AMPMListElementName, true, ref errors);
			_isLoaded = true;
			if (!string.IsNullOrEmpty(errors))
			{
				_isLoaded = false;
				if (Template == null)
				{
					// MUST NOT throw the exception here in code, should be VS designer issue
					return;
				}
				// if its not design (e.g. runtime) then throw an exception!
				if (!PlatformIndependent.IsInDesignMode(this))
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Template cannot be applied to C1TimeSelector.\nDetails: {0}", errors));
				}
			}
			else
			{
				OnAfterApplyTemplate();
			}
		}

		/// <summary>
		/// Looks up the named part and passes it to the verifier with its expected type. It returns
		/// the part cast to T, or null when it is absent or of another type.
		/// </summary>
		private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
		{
			var childObject = GetTemplateChild(childName);
			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, childObject, required, ref errors);
			return childObject as T;
		}

		/// <summary>
		/// Same pattern for entries in the root element's Resources dictionary; the overload below
		/// fixes T to Storyboard.
		/// </summary>
		static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool @required, ref string errors) where T : class
		{
			var resource = root.Resources[resourceName];
			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
			return resource as T;
		}

		static Windows.UI.Xaml.Media.Animation.Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool @required, ref string errors)
		{
			return GetTemplateChildResource<Windows.UI.Xaml.Media.Animation.Storyboard>(root, resourceName, @required, ref errors);
		}

		/// <summary>
		/// Loaded handler that re-checks the culture so the lists follow a culture change.
		/// </summary>
		private void RootGrid_Loaded(object sender, RoutedEventArgs e)
		{
			UpdateCulture();
		}
	}

	/// <summary>
	/// HourItem.HourNumber formats midnight of today plus the hour, so with "%h" hour 0 shows as
	/// "12", and with "HH" hour 7 shows as "07".
	/// </summary>
	internal class HourItem
	{
		public HourItem(int hourNumber, string format)
		{
			Hour = hourNumber;
			HourNumber = DateTime.Today.AddHours(hourNumber).ToString(format);
		}

		public int Hour { get; private set; }
		public string HourNumber { get; private set; }
	}

	/// <summary>
	/// MinuteItem pairs the minute value with its text in the chosen numeric format.
	/// </summary>
	internal class MinuteItem
	{
		public MinuteItem(int minuteNumber, string format)
		{
			Minute = minuteNumber;
			MinuteNumber = minuteNumber.ToString(format);
		}

		public int Minute { get; private set; }
		public string MinuteNumber { get; private set; }
	}

	/// <summary>
	/// AMPMItem holds one culture designator string for the AM/PM list.
	/// </summary>
	internal class AMPMItem
	{
		public AMPMItem(string AMPM)
		{
			AMPMName = AMPM;
		}

		public string AMPMName { get; private set; }
	}
}
