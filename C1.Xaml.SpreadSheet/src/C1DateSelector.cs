/*
 * Edits a date through three combo boxes for year, month and day inside a templated control.
 * OnApplyTemplate finds the three parts. OnAfterApplyTemplate then fills their item sources,
 * places them in grid columns in the order of the culture's short date pattern, reapplies the
 * stored edit format and selects the current date. A selection change in a list updates _year or
 * _month, rebuilds the day list and writes SelectedDate back from the three selected indexes. A
 * SelectedDate change flows back into the lists with _updatingSelection set, so the selection
 * handlers ignore those programmatic changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents a date time control that displays separate spinners for
    /// year, month and day components.
    /// </summary>
    [TemplatePart(Name = YearsListElementName, Type = typeof(ComboBox))]
    [TemplatePart(Name = MonthsListElementName, Type = typeof(ComboBox))]
    [TemplatePart(Name = DaysListElementName, Type = typeof(ComboBox))]
    [StyleTypedProperty(Property = "ItemStyle", StyleTargetType = typeof(ComboBoxItem))]
    public partial class C1DateSelector : Control
    {
        #region fields

        /// <summary>
        /// These names must match the element names in the control template. OnApplyTemplate looks
        /// each one up, and outside design mode it throws if any part is missing.
        /// </summary>
        internal const string YearsListElementName = "YearsList";
        internal const string MonthsListElementName = "MonthsList";
        internal const string DaysListElementName = "DaysList";

        /// <summary>
        /// Represents the element YearsList within the control template.
        /// </summary>
        internal ComboBox _elementYearsList;

        /// <summary>
        /// Represents the element MonthsList within the control template.
        /// </summary>
        internal ComboBox _elementMonthsList;

        /// <summary>
        /// Represents the element DaysList within the control template.
        /// </summary>
        internal ComboBox _elementDaysList;

        /// <summary>
        /// _daysSource stays bound as the day list's ItemsSource, and UpdateDays grows or trims it
        /// in place. _monthSource holds the twelve MonthItem objects created by UpdateMonths.
        /// </summary>
        private ObservableCollection<DayItem> _daysSource = new ObservableCollection<DayItem>();
        private ObservableCollection<MonthItem> _monthSource = new ObservableCollection<MonthItem>();
        /// <summary>
        /// Records the culture last rendered. UpdateCulture compares against it, and
        /// UpdateMonthNames sets it.
        /// </summary>
        private CultureInfo _lastCulture;

        /// <summary>
        /// _year and _month give the month the day list is built for. UpdateDays passes them to
        /// DateTime.DaysInMonth, so they must stay in range (year 1 to 9999, month 1 to 12). The
        /// start values give January of year 1, which has 31 days.
        /// </summary>
        private int _month = 1;
        private int _year = 1;
        /// <summary>
        /// Layout band set by OnSizeChanged: 0 is wide, 1 is medium, 2 is narrow. Band 0 shows full
        /// day names, and band 2 abbreviates month names unless the edit format contains "MMMM".
        /// </summary>
        private int _format;
        /// <summary>
        /// Edit format stored by UpdateEditMode and reapplied after each template setup. The
        /// default "d" leaves all three lists visible.
        /// </summary>
        private string _dateFormat = "d";
        /// <summary>
        /// True while code assigns SelectedIndex, so the three selection handlers return early
        /// instead of writing SelectedDate back.
        /// </summary>
        private bool _updatingSelection;

        /// <summary>
        /// Set only when all three template parts were found. UpdateSelectionInLists and
        /// UpdateSelectedDate dereference the lists without null checks and rely on this flag.
        /// </summary>
        internal bool _isLoaded;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the SelectedDate property. This dependency property 
        /// indicates the selected date of the C1DateSelector.
        /// </summary>
        public DateTime SelectedDate
        {
            get { return (DateTime)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        /// <summary>
        /// Static dependency-property callback. It forwards the old value to the instance handler.
        /// </summary>
        private static void OnSelectedDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as C1DateSelector;
            var oldValue = (DateTime)e.OldValue;
            c.OnSelectedDateChanged(oldValue);
        }

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Occurs when a property value is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        internal void UpdateCulture()
        {
            // Rebuilds only when the template is loaded, the control is visible, and the culture
            // differs from the last one rendered. Because CultureInfo.Equals(null) is false, the
            // first call after loading always rebuilds.
            if (_isLoaded && false == Culture.Equals(_lastCulture) && Visibility == Visibility.Visible)
            {
                _lastCulture = Culture;
                // Rerunning template setup reorders the columns for the new date pattern and
                // regenerates the month and day items with the new digit formats.
                OnAfterApplyTemplate();
                UpdateMonthNames();
                UpdateDays();
            }
        }

        /// <summary>
        /// Hides the lists that the format does not use. "Y" or "y" hides the days, and "M" or "m"
        /// hides the years. A custom format longer than one character hides each list whose letter
        /// it lacks, checked case-sensitively as "d", "y" and "M". For example, "MMMM yyyy" hides
        /// the days and keeps months and years. Other one-character formats such as "d" show all
        /// three lists.
        /// </summary>
        internal void UpdateEditMode(string dateFormat)
        {
            _dateFormat = dateFormat;

            if (null != _elementDaysList)
            {
                if ("Y" == dateFormat || "y" == dateFormat || (1 < dateFormat.Length && !dateFormat.Contains("d")))
                {
                    _elementDaysList.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _elementDaysList.Visibility = Visibility.Visible;
                }
            }

            if (null != _elementYearsList)
            {
                if ("M" == dateFormat || "m" == dateFormat || (1 < dateFormat.Length && !dateFormat.Contains("y")))
                {
                    _elementYearsList.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _elementYearsList.Visibility = Visibility.Visible;
                }
            }

            if (null != _elementMonthsList)
            {
                if (1 < dateFormat.Length && !dateFormat.Contains("M"))
                {
                    _elementMonthsList.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _elementMonthsList.Visibility = Visibility.Visible;
                }
            }
        }

        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1DateSelector"/> class.
        /// </summary>
        public C1DateSelector()
        {
            // Makes the framework apply the default style and template registered for this type.
            DefaultStyleKey = typeof(C1DateSelector);

            // We should do this only if the control wasn't initialized from XAML.
// ReSharper disable DoNotCallOverridableMethodsInConstructor
            this.SetCustomDefaultValues();
// ReSharper restore DoNotCallOverridableMethodsInConstructor
        }
        #endregion

        #region overrides
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes
        /// (such as rebuilding layout) call <see cref="System.Windows.Controls.Control.ApplyTemplate"/>.
        /// In simplest terms, 
        /// this means the method is called just before a UI element displays in an application.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            // Each GetTemplateChild call passes this string to
            // ApplyTemplateHelper.VerifyTemplateChild. OnAfterApplyTemplate runs only if it is
            // still empty afterwards.
            string errors = string.Empty;
            base.OnApplyTemplate();
            _elementYearsList = GetTemplateChild<ComboBox>(YearsListElementName, true, ref errors);
            _elementMonthsList = GetTemplateChild<ComboBox>(MonthsListElementName, true, ref errors);
            _elementDaysList = GetTemplateChild<ComboBox>(DaysListElementName, true, ref errors);
            _isLoaded = true;
            if (string.IsNullOrEmpty(errors))
            {
                OnAfterApplyTemplate();
            }
            else
            {
                _isLoaded = false; // OnApplyTemplate can be called again!
                if (null == Template) return; // don't throw an exception during design mode.

                // Outside design mode, a template with bad or missing parts throws, and the
                // collected details go into the message.
                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                        "Template cannot be applied to C1DateSelector.\nDetails: {0}", errors));
                }
            }
        }
        #endregion overrides

        #region template helpers

        /// <summary>
        /// Looks up a named template part and lets VerifyTemplateChild record any problem. The "as"
        /// cast returns null when the element is missing or of another type.
        /// </summary>
        private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
        {
            var child = base.GetTemplateChild(childName);
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, child, required, ref errors);
            return child as T;
        }

        /// <summary>
        /// Does the same lookup as GetTemplateChild, but in the Resources dictionary of the given
        /// root element instead of in the template's named parts.
        /// </summary>
        private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
        {
            var child = root.Resources[resourceName];
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, child, required, ref errors);
            return child as T;
        }

        /// <summary>
        /// Shorthand for looking up a Storyboard resource.
        /// </summary>
        private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
        {
            return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
        }

        #endregion

        #region private

        /// <summary>
        /// Order matters here. The lists must have their items before the column layout, the
        /// visibility and the selection are applied.
        /// </summary>
        private void OnAfterApplyTemplate()
        {
            if (null != _elementYearsList)
            {
                InitializeYearsListPart();
            }

            if (null != _elementMonthsList)
            {
                InitializeMonthsListPart();
            }

            if (null != _elementDaysList)
            {
                InitializeDaysListPart();
            }

            // The year list's parent is taken as the Grid that hosts all three lists. If it is not
            // a Grid, column widths are left alone, but Grid.SetColumn is still applied.
            var panel = VisualTreeHelper.GetParent(_elementYearsList) as Grid;
            var index = 0;
            // Upper-casing lets "yyyy", "MM" and "dd" match 'Y', 'M' and 'D'. For example, en-US
            // "M/d/yyyy" becomes "M/D/YYYY", which puts months in column 0, days in column 1 and
            // years in column 2.
            var pattern = Culture.DateTimeFormat.ShortDatePattern.ToUpperInvariant();
            foreach (var selector in GetSelectorsOrderedByCulturePattern(pattern, new[] { 'Y', 'M', 'D' }, new FrameworkElement[] { _elementYearsList, _elementMonthsList, _elementDaysList }))
            {
                // Only existing columns get widths. The year column and collapsed lists size to
                // content, and the other lists share the remaining space as star columns.
                if (null != panel && null != panel.ColumnDefinitions && panel.ColumnDefinitions.Count > index)
                {
                    var columnDefinition = panel.ColumnDefinitions[index];
                    if (selector == _elementYearsList || selector.Visibility == Visibility.Collapsed)
                    {
                        columnDefinition.Width = new GridLength(1.0, GridUnitType.Auto);
                    }
                    else
                    {
                        columnDefinition.Width = new GridLength(1.0, GridUnitType.Star);
                    }
                }

                // Column indexes follow the pattern order. A list whose letter is absent from the
                // pattern gets no column assigned here.
                Grid.SetColumn(selector, index++);
            }

            // Reapplies the stored edit format to the template's parts.
            UpdateEditMode(_dateFormat);

            // Runs last, so the selected indexes refer to items that already exist.
            UpdateSelectionInLists();
        }

        /// <summary>
        /// Read on every access through C1TimeSelector.GetCulture, so a culture change shows up the
        /// next time UpdateCulture runs.
        /// </summary>
        private CultureInfo Culture
        {
            get { return C1TimeSelector.GetCulture(this); }
        }

        private void InitializeDaysListPart()
        {
            ManageInput(_elementDaysList);
            _elementDaysList.ItemsSource = _daysSource;
            _elementDaysList.SelectionChanged += OnDaysListSelectionChanged;
            UpdateDays();
        }

        private void InitializeMonthsListPart()
        {
            ManageInput(_elementMonthsList);

            _elementMonthsList.ItemsSource = _monthSource;

            // The months are filled before the SelectionChanged handler is attached, so filling
            // the list does not write a date.
            UpdateMonths();
            _elementMonthsList.SelectionChanged += OnMonthsListSelectionChanged;
        }

        private void InitializeYearsListPart()
        {
            ManageInput(_elementYearsList);
            // The year items are assigned before subscribing, for the same reason.
            UpdateYears();
            _elementYearsList.SelectionChanged += OnYearsListSelectionChanged;
        }

        /// <summary>
        /// A year change can alter February's length, so the days are rebuilt before the date is
        /// written.
        /// </summary>
        private void OnYearsListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_updatingSelection)
            {
                return;
            }

            if (null != _elementYearsList.SelectedItem)
            {
                // The items come from UpdateYears, so each one is a YearItem.
                _year = ((YearItem)_elementYearsList.SelectedItem).YearNumber;
            }

            UpdateDays();
            UpdateSelectedDate();
        }

        private void OnMonthsListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_updatingSelection)
            {
                return;
            }

            if (null != _elementMonthsList.SelectedItem)
            {
                _month = ((MonthItem) _elementMonthsList.SelectedItem).Month;
            }

            // UpdateDays clamps the day selection before the date is built. For example, day 31
            // followed by a switch to February 2023 selects day 28 instead of producing an invalid
            // date.
            UpdateDays();
            UpdateSelectedDate();
        }

        private void OnDaysListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_updatingSelection)
            {
                return;
            }

            UpdateSelectedDate();
        }

        /// <summary>
        /// The year index is relative to FirstYear, so both the list and the selection must be
        /// regenerated.
        /// </summary>
        private void OnFirstYearChanged(int oldValue)
        {
            UpdateYears();
            UpdateSelectionInLists();
        }

        private void OnLastYearChanged(int oldValue)
        {
            UpdateYears();
            UpdateSelectionInLists();
        }

        /// <summary>
        /// _year and _month are updated first so that UpdateDays builds the day list for the new
        /// month.
        /// </summary>
        private void OnSelectedDateChanged(DateTime oldValue)
        {
            _year = SelectedDate.Year;
            _month = SelectedDate.Month;
            UpdateCulture();
            UpdateDays();
            UpdateSelectionInLists();

            RaisePropertyChanged("SelectedDate");
        }

        private void UpdateSelectionInLists()
        {
            if (_isLoaded)
            {
                _updatingSelection = true;
                // The year is clamped into the FirstYear to LastYear range and then offset. For
                // example, with 1900 to 2100, the year 2150 gives index 200, which is 2100. Month
                // and day indexes are the value minus one because both lists start at 1.
                _elementYearsList.SelectedIndex = Math.Max(FirstYear, Math.Min(LastYear, SelectedDate.Year)) - FirstYear;
                _elementMonthsList.SelectedIndex = SelectedDate.Month - 1;
                _elementDaysList.SelectedIndex = SelectedDate.Day - 1;
                _updatingSelection = false;
            }
        }

        private void UpdateSelectedDate()
        {
            if (_isLoaded && -1 < _elementYearsList.SelectedIndex
                && -1 < _elementMonthsList.SelectedIndex && -1 < _elementDaysList.SelectedIndex)
            {
                // Converts the indexes back into a date. For example, FirstYear 1900 with year
                // index 124, month index 1 and day index 28 gives 29 February 2024. The assignment
                // re-enters OnSelectedDateChanged only when the value actually changes.
                SelectedDate = new DateTime(_elementYearsList.SelectedIndex + FirstYear, _elementMonthsList.SelectedIndex + 1, _elementDaysList.SelectedIndex + 1);
            }
        }

        /// <summary>
        /// Pairs each pattern character with its selector and keys the pair by the character's
        /// first position in the pattern. It drops characters that are not found and selectors that
        /// are null, and returns the rest in pattern order. For example, "DD.MM.YYYY" yields days,
        /// then months, then years.
        /// </summary>
        private static IEnumerable<FrameworkElement> GetSelectorsOrderedByCulturePattern(string pattern, char[] patternCharacters, FrameworkElement[] selectors)
        {
            if (null == pattern)
            {
                throw new ArgumentNullException("pattern");
            }

            if (null == patternCharacters)
            {
                throw new ArgumentNullException("patternCharacters");
            }

            if (null == selectors)
            {
                throw new ArgumentNullException("selectors");
            }

            if (patternCharacters.Length != selectors.Length)
            {
                throw new ArgumentException("Arrays must contain the same number of elements.");
            }

            var items = new List<KeyValuePair<int, FrameworkElement>>(patternCharacters.Length);
            for (var index = 0; index < patternCharacters.Length; index++)
            {
                items.Add(new KeyValuePair<int, FrameworkElement>(pattern.IndexOf(patternCharacters[index]), selectors[index]));
            }

            return items.Where(p => -1 != p.Key).OrderBy(p => p.Key).Select(p => p.Value).Where(s => null != s);
        }

        private void UpdateYears()
        {
            if (null != _elementYearsList)
            {
                // Creates one YearItem per year from FirstYear to LastYear inclusive, which is
                // 4000 items with the defaults 1 and 4000. Enumerable.Range throws when LastYear
                // is below FirstYear minus one.
                _elementYearsList.ItemsSource = (from i in Enumerable.Range(FirstYear, LastYear - FirstYear + 1) select new YearItem(i));
            }
        }

        private void UpdateMonths()
        {
            // If the pattern contains "MM", month numbers use two digits ("D2" gives "03");
            // otherwise they use "N0", which gives "3".
            var format = Culture.DateTimeFormat.ShortDatePattern.ToUpperInvariant().Contains("MM") ? "D2" : "N0";
            _monthSource.Clear();
            for (var index = 1; index < 13; index++)
            {
                _monthSource.Add(new MonthItem(index, format));
            }
            UpdateMonthNames();
        }

        private void UpdateMonthNames()
        {
            if (null != _elementMonthsList)
            {
                // Also records the culture as _lastCulture, which marks it as rendered for
                // UpdateCulture.
                var culture = _lastCulture = Culture;
                foreach (MonthItem item in _elementMonthsList.Items)
                {
                    // Month names are abbreviated only in the narrow band and only when the edit
                    // format does not ask for full names with "MMMM".
                    item.UpdateMonthName(culture, 2 == _format && !_dateFormat.Contains("MMMM"));
                }
            }
        }

        private void UpdateDays()
        {
            // If the pattern contains "DD", day numbers use two digits ("05"); otherwise "N0"
            // gives "5".
            var format = Culture.DateTimeFormat.ShortDatePattern.ToUpperInvariant().Contains("DD") ? "D2" : "N0";
            var monthDaysNumber = DateTime.DaysInMonth(_year, _month);
            // Growing appends the missing day numbers after the existing items. For example, going
            // from 28 to 31 adds days 29, 30 and 31.
            if (_daysSource.Count < monthDaysNumber)
            {
                for (var index = _daysSource.Count; index < monthDaysNumber; index++)
                {
                    _daysSource.Add(new DayItem(index + 1, format));
                }
            }
            else if (monthDaysNumber < _daysSource.Count)
            {
                if (null != _elementDaysList)
                {
                    // Clamped before items are removed so the selection stays within the new
                    // count; day 31 moving to April becomes index 29, day 30. This change is
                    // guarded by _updatingSelection, so it does not reach OnDaysListSelectionChanged.
                    var wasUpdatingSelection = _updatingSelection;
                    _updatingSelection = true;
                    _elementDaysList.SelectedIndex = Math.Min(_elementDaysList.SelectedIndex, monthDaysNumber - 1);
                    _updatingSelection = wasUpdatingSelection;
                }
                // Trims from the end until the count matches. For example, going from 31 to 30
                // removes only the item for day 31.
                for (var index = _daysSource.Count; monthDaysNumber < index; index--)
                {
                    _daysSource.RemoveAt(index - 1);
                }
            }

            // Weekday names depend on the year and month, so they are refreshed on every call,
            // even when the count is unchanged.
            foreach (var day in _daysSource)
            {
                try
                {
                    var date = new DateTime(_year, _month, day.Day);
                    // Full weekday names are used in the wide band or when the format contains
                    // "dddd". Otherwise the abbreviated name is used.
                    day.DayName = 0 == _format || _dateFormat.Contains("dddd") ? Culture.DateTimeFormat.GetDayName(date.DayOfWeek) : Culture.DateTimeFormat.GetAbbreviatedDayName(date.DayOfWeek);
                }
                catch
                {
                    // If building the date fails, the weekday name is left empty instead of
                    // propagating the exception.
                    day.DayName = "";
                }
            }
        }

        private void ManageInput(ComboBox list)
        {
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Catches a culture change that happened while the control was not loaded.
            UpdateCulture();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A width of zero or less is ignored. Below 300 gives band 2, from 300 up to 350 gives
            // band 1, and anything else gives band 0. For example, 320 selects band 1. Names are
            // rebuilt only when the band changes.
            var width = e.NewSize.Width;
            if (width > 0.0)
            {
                var oldFormat = _format;
                if (width < 300.0)
                {
                    _format = 2;
                }
                else if (width < 350.0)
                {
                    _format = 1;
                }
                else
                {
                    _format = 0;
                }

                if (_format != oldFormat)
                {
                    UpdateMonthNames();
                    UpdateDays();
                }
            }
        }
        #endregion private

        #region dependency properties
        /// <summary>
        /// Identifies the <see cref="SelectedDate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty =
            DependencyProperty.Register("SelectedDate", typeof(DateTime), typeof(C1DateSelector), new PropertyMetadata(DateTime.Today, OnSelectedDatePropertyChanged));

        /// <summary>
        /// Gets or sets the ItemStyle property. This dependency property 
        /// indicates the style which is applied for all inner items.
        /// </summary>
        public Style ItemStyle
        {
            get { return (Style)GetValue(ItemStyleProperty); }
            set { SetValue(ItemStyleProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ItemStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemStyleProperty =
            DependencyProperty.Register("ItemStyle", typeof(Style), typeof(C1DateSelector), null);

        /// <summary>
        /// Gets or sets the FirstYear property. This dependency property 
        /// indicates the first year in the YearsList.
        /// </summary>
        public int FirstYear
        {
            // The year list starts here, and the year indexes in UpdateSelectionInLists and
            // UpdateSelectedDate are offset by it.
            get { return (int)GetValue(FirstYearProperty); }
            set { SetValue(FirstYearProperty, value); }
        }

        /// <summary>
        /// Static callback that forwards the change to OnFirstYearChanged.
        /// </summary>
        private static void OnFirstYearPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as C1DateSelector;
            var oldValue = (int)e.OldValue;
            c.OnFirstYearChanged(oldValue);
        }


        /// <summary>
        /// Identifies the <see cref="FirstYear"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstYearProperty =
            DependencyProperty.Register("FirstYear", typeof(int), typeof(C1DateSelector), new PropertyMetadata(1, OnFirstYearPropertyChanged));

        /// <summary>
        /// Gets or sets the LastYear property. This dependency property 
        /// indicates the last year in the YearsList.
        /// </summary>
        public int LastYear
        {
            get { return (int)GetValue(LastYearProperty); }
            set { SetValue(LastYearProperty, value); }
        }

        /// <summary>
        /// Static callback that forwards the change to OnLastYearChanged.
        /// </summary>
        private static void OnLastYearPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as C1DateSelector;
            var oldValue = (int)e.OldValue;
            c.OnLastYearChanged(oldValue);
        }


        /// <summary>
        /// Identifies the <see cref="LastYear"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LastYearProperty =
            DependencyProperty.Register("LastYear", typeof(int), typeof(C1DateSelector), new PropertyMetadata(4000, OnLastYearPropertyChanged));
        #endregion
    }
}
