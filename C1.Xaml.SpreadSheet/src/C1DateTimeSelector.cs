using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media.Animation;

#if XAML_PLATFORM_METRO
using EditingEventArgs = Windows.UI.Xaml.Input.KeyRoutedEventArgs;
using KeyboardEventArgs = Windows.UI.Xaml.Input.KeyRoutedEventArgs;
using DragEventArgs = Windows.UI.Xaml.RoutedEventArgs;
using ResizingEventArgs = Windows.UI.Xaml.RoutedEventArgs;
using ClipboardCopyMode = System.Object;
using Windows.UI;
#endif
#if SILVERLIGHT
using System.Windows.Media.Animation;
using EditingEventArgs = System.Windows.Input.KeyEventArgs;
using KeyboardEventArgs = System.Windows.Input.KeyEventArgs;
using ClipboardCopyMode = System.Object;
#endif
#if XAML_PLATFORM_METRO || SILVERLIGHT
using System.Globalization;
#endif
#if WPF
using System.Windows.Media.Animation;
#endif

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Defines a control that combines date and time selectors with spin buttons 
    /// to allow the user to select a date and time.
    /// </summary>
    [TemplatePart(Name = C1.Xaml.SpreadSheet.C1DateTimeSelector.DateEditorElementName, Type = typeof(C1DateSelector))]
    [TemplatePart(Name = C1.Xaml.SpreadSheet.C1DateTimeSelector.TimeEditorElementName, Type = typeof(C1TimeSelector))]
    public partial class C1DateTimeSelector : Control, INotifyPropertyChanged
    {

        #region const

        internal const string DateEditorElementName = "DateEditor";
        internal const string TimeEditorElementName = "TimeEditor";

        #endregion
        #region fields

        private CultureInfo _lastCulture;
        private bool _updatingControls;

        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1DateTimeSelector"/> class.
        /// </summary>
        public C1DateTimeSelector()
        {
            DefaultStyleKey = typeof(C1.Xaml.SpreadSheet.C1DateTimeSelector);
            SetCustomDefaultValues();
        }
        #endregion

        #region object model
        /// <summary>
        /// <para>Gets or sets the date currently selected as <b>Nullable{DateTime}</b>.</para>
        /// </summary>
        public DateTime? SelectedDate
        {
            get
            {
                return (DateTime?)GetValue(SelectedDateProperty);
            }
            set
            {
                SetValue(SelectedDateProperty, value);
            }
        }

        public static readonly DependencyProperty SelectedDateProperty =
            DependencyProperty.Register("SelectedDate", typeof(DateTime?), typeof(C1DateTimeSelector),
            new PropertyMetadata(null, OnSelectedDatePropertyChanged));

        private static void OnSelectedDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1DateTimeSelector;
            var oldValue = (DateTime?)e.OldValue;
            control.OnSelectedDateChanged(oldValue);
        }

        private void OnSelectedDateChanged(DateTime? oldValue)
        {
            UpdateCulture();
            var selectedDate = SelectedDate;
            if (!selectedDate.HasValue && !AllowNull)
            {
                selectedDate = DateTime.Today;
            }
            else
            {
                if (selectedDate < MinDate)
                {
                    selectedDate = MinDate;
                }

                if (selectedDate > MaxDate)
                {
                    selectedDate = MaxDate;
                }
            }

            if (selectedDate != null && selectedDate != SelectedDate)
            {
                SetValue(SelectedDateProperty, selectedDate);
                return;
            }
            else if (oldValue != SelectedDate)
                OnSelectedDateChanged(new NullablePropertyChangedEventArgs<DateTime>
                {
                    OldValue = oldValue,
                    NewValue = SelectedDate
                });

            UpdateControls();
        }

        /// <summary>
        /// <para>Gets or sets the minimum value for the <see cref="C1DateTimeSelector"/> as <b>DateTime</b>.</para>
        /// </summary>
        public DateTime MinDate
        {
            get
            {
                return (DateTime)GetValue(MinDateProperty);
            }
            set
            {
                SetValue(MinDateProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="MinDate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinDateProperty =
            DependencyProperty.Register("MinDate", typeof(DateTime), typeof(C1DateTimeSelector),
            new PropertyMetadata(new DateTime(1900, 1, 1), OnMinDatePropertyChanged));

        private static void OnMinDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1DateTimeSelector;
            var oldValue = (DateTime)e.OldValue;
            control.OnMinDateChanged(oldValue);
        }

        private void OnMinDateChanged(DateTime oldValue)
        {
            if (MinDate > MaxDate)
                MaxDate = MinDate;
            if (_elementDateEditor != null)
            {
                _elementDateEditor.FirstYear = MinDate.Year;
            }

            OnSelectedDateChanged(SelectedDate);
        }

        /// <summary>
        /// <para>Gets or sets the maximum value for the <see cref="C1DateTimeSelector"/> as <b>DateTime</b>.</para>
        /// </summary>
        public DateTime MaxDate
        {
            get
            {
                return (DateTime)GetValue(MaxDateProperty);
            }
            set
            {
                SetValue(MaxDateProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="MaxDate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxDateProperty =
            DependencyProperty.Register("MaxDate", typeof(DateTime), typeof(C1DateTimeSelector),
            new PropertyMetadata(new DateTime(2200, 1, 1), OnMaxDatePropertyChanged));

        private static void OnMaxDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1DateTimeSelector;
            var oldValue = (DateTime)e.OldValue;
            control.OnMaxDateChanged(oldValue);
        }

        private void OnMaxDateChanged(DateTime oldValue)
        {
            if (MinDate > MaxDate)
                MaxDate = MinDate;
            if (_elementDateEditor != null)
            {
                _elementDateEditor.LastYear = MaxDate.Year;
            }

            OnSelectedDateChanged(SelectedDate);
        }

        private void OnAfterApplyTemplate()
        {
            OnMaxDateChanged(MaxDate);
            OnMinDateChanged(MinDate);
            UpdateEditMode();
        }

        private void InitializeDateEditorPart()
        {
            _elementDateEditor.PropertyChanged += (sender, args) =>
            {
                UpdateSelectedDate();
            };
        }

        private void InitializeTimeEditorPart()
        {
            _elementTimeEditor.PropertyChanged += (sender, args) =>
            {
                UpdateSelectedDate();
            };
        }

        private void UpdateSelectedDate()
        {
            if (!_updatingControls)
            {
                var selectedDate = _elementDateEditor == null ? DateTime.Today : _elementDateEditor.SelectedDate;
                if (_elementTimeEditor != null)
                    selectedDate = selectedDate.Add(_elementTimeEditor.SelectedTime);

                if (!SelectedDate.HasValue || selectedDate != SelectedDate.Value)
                {
                    SelectedDate = selectedDate;
                }
            }
        }

        private void UpdateControls()
        {
            if (!_updatingControls && SelectedDate.HasValue)
            {
                _updatingControls = true;
                if (_elementDateEditor != null)
                    _elementDateEditor.SelectedDate = SelectedDate.Value.Date;
                if (_elementTimeEditor != null)
                    _elementTimeEditor.SelectedTime = SelectedDate.Value.TimeOfDay;
                _updatingControls = false;
            }
        }

        public void UpdateCulture()
        {
            if (!_isLoaded)
                return;
            var newCulture = Culture;
            if (newCulture.Equals(_lastCulture))
                return;
            if (Visibility == Visibility.Visible)
            {
                _lastCulture = newCulture;
                OnSelectedDateChanged(SelectedDate);
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Nullable events

        public event EventHandler<NullablePropertyChangedEventArgs<DateTime>> SelectedDateChanged;

        protected virtual void OnSelectedDateChanged(NullablePropertyChangedEventArgs<DateTime> e)
        {
            if (SelectedDateChanged != null)
            {
                SelectedDateChanged(this, e);
            }
        }

        #endregion

        private void OnEditModeChanged(C1DateTimePickerEditMode oldValue)
        {
            UpdateEditMode();
        }

        private void OnAllowNullChanged(bool oldValue)
        {
            // SelectedDate needs to change
            if (!AllowNull && SelectedDate == null)
                OnSelectedDateChanged((DateTime?)null);
        }

        private void OnDateFormatChanged(string oldValue)
        {
            if (_elementDateEditor != null)
            {
                _elementDateEditor.UpdateEditMode(DateFormat);
            }
        }
        #endregion

        #region implementation

        private CultureInfo Culture
        {
            get
            {
                return C1.Xaml.SpreadSheet.C1TimeSelector.GetCulture(this);
            }
        }



        private void UpdateEditMode()
        {
            if (_elementDateEditor != null)
            {
                _elementDateEditor.UpdateEditMode(DateFormat);
            }

            if (_elementDateEditor != null)
            {
                _elementDateEditor.Visibility = EditMode == C1DateTimePickerEditMode.Time ? Visibility.Collapsed : Visibility.Visible;
            }

            if (_elementTimeEditor != null)
            {
                _elementTimeEditor.Visibility = EditMode == C1DateTimePickerEditMode.Date ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        #endregion

        #region object model


        /// <summary>
        /// <para>Gets or sets a <b>Boolean</b> value value that determines whether the value can be null or not.</para>
        /// </summary>
        public bool AllowNull
        {
            get
            {
                return (bool)GetValue(AllowNullProperty);
            }
            set
            {
                SetValue(AllowNullProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="AllowNull"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowNullProperty =
            DependencyProperty.Register("AllowNull", typeof(bool), typeof(C1DateTimeSelector),
            new PropertyMetadata(false, OnAllowNullPropertyChanged));

        private static void OnAllowNullPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1DateTimeSelector;
            var oldValue = (bool)e.OldValue;
            control.OnAllowNullChanged(oldValue);
        }

        /// <summary>
        /// Gets or sets the string value that determines date format.
        /// </summary>
        public string DateFormat
        {
            get
            {
                return (string)GetValue(DateFormatProperty);
            }
            set
            {
                SetValue(DateFormatProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="DateFormat"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DateFormatProperty =
            DependencyProperty.Register("DateFormat", typeof(string), typeof(C1DateTimeSelector),
            new PropertyMetadata("d", OnDateFormatPropertyChanged));

        private static void OnDateFormatPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1DateTimeSelector;
            var oldValue = (string)e.OldValue;
            control.OnDateFormatChanged(oldValue);
        }

        /// <summary>
        /// <para>Gets or sets the value that determines which elements should be visible for editing.</para>
        /// </summary>
        public C1DateTimePickerEditMode EditMode
        {
            get
            {
                return (C1DateTimePickerEditMode)GetValue(EditModeProperty);
            }
            set
            {
                SetValue(EditModeProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="EditMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditModeProperty =
            DependencyProperty.Register("EditMode", typeof(C1DateTimePickerEditMode), typeof(C1DateTimeSelector),
            new PropertyMetadata(C1DateTimePickerEditMode.DateTime, OnEditModePropertyChanged));

        private static void OnEditModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1DateTimeSelector;
            var oldValue = (C1DateTimePickerEditMode)e.OldValue;
            control.OnEditModeChanged(oldValue);
        }
        #endregion

        #region properties
        internal bool _isLoaded;

        internal C1DateSelector _elementDateEditor;

        internal C1TimeSelector _elementTimeEditor;

        #endregion

        private bool _editingDate = true;

        #region privates

        protected override void OnApplyTemplate()
        {
            string errors = string.Empty;
            base.OnApplyTemplate();
            _isLoaded = true;

            _elementDateEditor = this.GetTemplateChild<C1DateSelector>(DateEditorElementName, true, ref errors);
            if (_elementDateEditor != null)
            {
                InitializeDateEditorPart();
            }

            _elementTimeEditor = this.GetTemplateChild<C1TimeSelector>(TimeEditorElementName, true, ref errors);
            if (_elementTimeEditor != null)
            {
                InitializeTimeEditorPart();
            }

            // Check if there were any errors during the template parts acquision.
            if (!string.IsNullOrEmpty(errors))
            {
                _isLoaded = false;

                // Do not throw an error if this is a design time instance.
                if (Template == null)
                {
                    return;
                }
                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Template cannot be applied to C1DateTimeSelector.\nDetails: {0}", errors));
                }
            }
            else
            {
                OnAfterApplyTemplate();
            }
        }

        #region delegate methods

        private void UpdateCultureHandler(object sender, RoutedEventArgs e)
        {
            UpdateCulture();

        }
        private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
        {
            DependencyObject child = GetTemplateChild(childName);
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, child, required, ref errors);
            return child as T;
        }

        private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
        {
            object res = root.Resources[resourceName];
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, res, required, ref errors);
            return res as T;
        }

        private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
        {
            return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
        }
        #endregion

        #endregion
    }

    #region extra classes

    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public T NewValue { get; set; }
        public T OldValue { get; set; }
    }

    public class NullablePropertyChangedEventArgs<T> : PropertyChangedEventArgs<T?> where T : struct
    {

    }

    #endregion

}
