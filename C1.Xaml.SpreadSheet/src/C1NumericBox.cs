namespace C1.Xaml.SpreadSheet {
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Text;
	using System.Text.RegularExpressions;

	using Windows.System;
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Controls.Primitives;
	using Windows.UI.Xaml.Media;
	using Windows.UI.Xaml.Input;
	using Windows.UI.Xaml.Media.Animation;

	/// <summary>
	/// Represents a Metro control which can be used to input a value.
	/// </summary>
	[TemplateVisualStateAttribute(Name = "InvalidUnfocused", GroupName = "ValidationStatesStates")]
	[TemplateVisualStateAttribute(Name = "Unfocused", GroupName = "FocusStates")]
	[TemplateVisualStateAttribute(Name = "InvalidFocused", GroupName = "ValidationStatesStates")]
	[TemplatePartAttribute(Name = DecreaseElementName, Type = typeof(RepeatButton))]
	[TemplateVisualStateAttribute(Name = "Focused", GroupName = "FocusStates")]
	[TemplatePartAttribute(Name = TextElementName, Type = typeof(C1TextBoxBase))]
	[TemplateVisualStateAttribute(Name = "Valid", GroupName = "ValidationStatesStates")]
	[TemplatePartAttribute(Name = IncreaseElementName, Type = typeof(RepeatButton))]
	[TemplateVisualStateAttribute(Name = "ShowButtons", GroupName = "ButtonsVisibilityStates")]
	[TemplateVisualStateAttribute(Name = "HideButtons", GroupName = "ButtonsVisibilityStates")]
	[TemplateVisualStateAttribute(Name = "MouseOver", GroupName = "CommonStates")]
	[TemplateVisualStateAttribute(Name = "Disabled", GroupName = "CommonStates")]
	[TemplateVisualStateAttribute(Name = "Normal", GroupName = "CommonStates")]
	public partial class C1NumericBox : Windows.UI.Xaml.Controls.Control
	{
		/// <summary>
		/// Provides a format expression helper
		/// </summary>
		private static readonly Regex ExpFormatRegex = new Regex("^(e|E)(\\+|\\-)?0+");

		#region "Visual States Functionality"

		/// <summary>
		/// Name of the <see cref="ButtonsVisibilityStates"/> visual state group.
		/// </summary>
		private const string ButtonsVisibilityStates = "ButtonsVisibilityStates";

		/// <summary>
		/// HideButtons visual state name.
		/// </summary>
		private const string VisualStateHideButtons = "HideButtons";

		/// <summary>
		/// ShowButtons visual state name.
		/// </summary>
		private const string VisualStateShowButtons = "ShowButtons";

		/// <summary>
		/// Name of the <see cref="CommonStates"/> visual state group.
		/// </summary>
		private const string CommonStates = "CommonStates";

		/// <summary>
		/// Normal visual state name.
		/// </summary>
		private const string VisualStateNormal = "Normal";

		/// <summary>
		/// MouseOver visual state name.
		/// </summary>
		private const string VisualStateMouseOver = "MouseOver";

		/// <summary>
		/// Disabled visual state name.
		/// </summary>
		private const string VisualStateDisabled = "Disabled";

		/// <summary>
		/// Name of the <see cref="FocusStates"/> visual state group.
		/// </summary>
		private const string FocusStates = "FocusStates";

		/// <summary>
		/// Focused visual state name.
		/// </summary>
		private const string VisualStateFocused = "Focused";

		/// <summary>
		/// Unfocused visual state name.
		/// </summary>
		private const string VisualStateUnfocused = "Unfocused";

		/// <summary>
		/// ChangeVisualState Visibility.
		/// </summary>
		/// <param name="useTransitions"><c>true</c> to use transitions when updating the visual state.</param>
		protected void ChangeVisualStateButtonsVisibility(bool useTransitions) {
			if (!ShowButtons) {
				VisualStateHelper.GoToState(this, VisualStateHideButtons, useTransitions);
			}

			if (ShowButtons) {
				VisualStateHelper.GoToState(this, VisualStateShowButtons, useTransitions);
			}
		}

		/// <summary>
		/// ChangeVisualState Common.
		/// </summary>
		/// <param name="useTransitions">useTransitions.</param>
		protected void ChangeVisualStateCommon(bool useTransitions) {
			if (!base.IsEnabled) {
				VisualStateHelper.GoToState(this, VisualStateDisabled, useTransitions);
			}
			if (base.IsEnabled) {
				VisualStateHelper.GoToState(this, VisualStateMouseOver, useTransitions);
			}

			// The states run in sequence so that the last one wins: MouseOver is kept only while
			// hovered or forced, and Normal replaces it otherwise.
			if (base.IsEnabled && !IsMouseOver && !ForceMouseOver) {
				VisualStateHelper.GoToState(this, VisualStateNormal, useTransitions);
			}
		}

		/// <summary>
		/// ChangeVisualState Focus.
		/// </summary>
		/// <param name="useTransitions">useTransitions.</param>
		protected void ChangeVisualStateFocus(bool useTransitions) {
			if (!IsFocused) {
				VisualStateHelper.GoToState(this, VisualStateUnfocused, useTransitions);
			}

			if (IsFocused) {
				VisualStateHelper.GoToState(this, VisualStateFocused, useTransitions);
			}
		}

		#endregion

		#region "Template Parts Functionality"

		/// <summary>
		/// Get a reference to a named template part and verifies its type.
		/// </summary>
		/// <typeparam name="T">Expected type for the part.</typeparam>
		/// <param name="childName">Name of the required child.</param>
		/// <param name="required">true if an exception should be thrown when the part is missing; false to ignore missing parts.</param>
		/// <param name="errors">Invalid resources errors.</param>
		/// <returns>Reference to the object, if found; otherwise, null.</returns>
		private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class {
			var templatePart = GetTemplateChild(childName);
			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, templatePart, required, ref errors);
			return templatePart as T;
		}

		/// <summary>
		/// Get a reference to a named resource and verifies its type.
		/// </summary>
		/// <typeparam name="T">Expected type for the resource.</typeparam>
		/// <param name="root">Root element to look for the resource on.</param>
		/// <param name="resourceName">Name of the required resource.</param>
		/// <param name="required">true if an exception should be thrown when the part is missing; false to ignore missing parts.</param>
		/// <param name="errors">Invalid resources errors.</param>
		/// <returns>Reference to the object, if found; otherwise, null.</returns>
		private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class {
			var resource = root.Resources[resourceName];
			ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
			return resource as T;
		}

		/// <summary>
		/// Get a reference to a named Storyboard resource and verifies its type.
		/// </summary>
		/// <param name="root">Root element to look for the resource on.</param>
		/// <param name="resourceName">Name of the required resource.</param>
		/// <param name="required">true if an exception should be thrown when the part is missing; false to ignore missing parts.</param>
		/// <param name="errors">Invalid resources errors.</param>
		/// <returns>Reference to the object, if found; otherwise, null.</returns>
		private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors) {
			return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
		}
		#endregion

		/// <summary>
		/// Name of the <see cref="TextElement"/> dependency property.
		/// </summary>
		internal const string TextElementName = "Text";

		/// <summary>
		/// Name of the <see cref="IncreaseElement"/> dependency property.
		/// </summary>
		internal const string IncreaseElementName = "Increase";
 		
		/// <summary>
		/// Name of the <see cref="DecreaseElement"/> dependency property.
		/// </summary>
		internal const string DecreaseElementName = "Decrease";
		
		string _numberGroupSeparator;
		string _numberDecimalSeparator;
		string _percentSymbol;
		string _perMilleSymbol;
		string _currencySymbol;
		string _format;
		int _decimals;

		double _valueScale;
		int _textUpdateCounter;
		bool _isHex;

		// Text
		IList<string> _lastCorrectSymbols;
		bool _retainDecimalSeparator;
		VirtualKey _lastInputKey;

		/// <summary>
		/// Occurs when the <see cref="Value"/> property is changed.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<double>> ValueChanged;

		/// <summary>
		/// Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnValueChanged(PropertyChangedEventArgs<double> e) {
			if (ValueChanged != null) {
				ValueChanged(this, e);
			}
		}

		bool _textTranslationNoMatterFocus;

		/// <summary>
		/// Element Text.
		/// </summary>
		internal C1TextBoxBase _elementText;
		
		/// <summary>
		/// Element Increase.
		/// </summary>
		internal RepeatButton _elementIncrease;
		
		/// <summary>
		/// Element Decrease.
		/// </summary>
		internal RepeatButton _elementDecrease;

		bool _throwIsMouseOverChanged;

		/// <summary>
		/// Implements the custom default values for some control properties.
		/// </summary>
		void SetCustomDefaultValues() {
			// Numeric boxes should not be tab stops
			IsTabStop = false;
			UpdateFormat(Format);
			OnCultureChanged(Culture);
		}

		void InitializeDecreasePart() {
			_elementDecrease.Click += ElementDecrease_Click;
		}

		void InitializeIncreasePart() {
			_elementIncrease.Click += ElementIncrease_Click;
		}

		void OnIntervalChanged(int oldValue) {
		}

		void OnFormatChanged(string oldValue) {
			// An invalid format is reverted before throwing, so _format stays in step with Format.
			// UpdateFormat currently always returns true.
			if (!UpdateFormat(Format)) {
				string str = Format;
				Format = oldValue;

				throw new ArgumentException(string.Format("Invalid format {0}", str));
			}
		}

		bool AllowOutOfRangeValues { get; set; }

		/// <summary>
		/// Default used for NaN when null is not allowed: 0 if the range contains it, otherwise the
		/// bound nearer to zero. For example, range [5,10] gives 5 and range [-10,-5] gives -5.
		/// </summary>
		double DefaultValue {
			get {
				if (Minimum <= 0) {
					if (Maximum >= 0) {
						return 0;
					}

					return Maximum;
				}

				return Minimum;
			}
		}

		internal void SetValue(double value, bool checkRange) {
			// When the assignment is coerced back to the current value, no property change fires,
			// so OnValueChanged is called directly. That still refreshes the text, so rejected
			// input is replaced by the displayed value.
			if (checkRange && !IsInRange(value)) {
				var oldValue = Value;
				Value = value;
				if (Value == oldValue) {
					OnValueChanged(oldValue);
				}
			} else {
				// An in-range value, or a call with checkRange false, is stored with the coercion
				// in OnValueChanged turned off.
				AllowOutOfRangeValues = true;
				Value = value;
				AllowOutOfRangeValues = false;
			}
		}

		void OnValueChanged(double oldValue) {
			var value = Value;

			// AllowOutOfRangeValues is set only by SetValue(value, false) and lets a caller store
			// a value that skips NaN defaulting and clamping.
			if (!AllowOutOfRangeValues) {
				if (double.IsNaN(value)) {
					if (!AllowNull) {
						value = DefaultValue;
					}
				} else if (RangeValidationMode == RangeValidationMode.OnLostFocus) {
					if (!IsInRange(value)) {
						if (IsInRange(oldValue)) {
							value = oldValue;
						} else if (value < Minimum) {
							value = Minimum;
						} else {
							value = Maximum;
						}
					}
				} else {
					if (value < Minimum) {
						value = Minimum;
					}
					if (value > Maximum) {
						value = Maximum;
					}
				}
			}

			// Two NaN values never compare equal, so the NaN==NaN case is excluded before the
			// inequality test. Without this, a NaN Value would re-set itself in an endless loop.
			// When coercion changes the value, it is written back and this handler runs again
			// through the property callback, so text update and event raising happen only once, on
			// the settled value.
			if (!double.IsNaN(value) || !double.IsNaN(Value)) {
				if (value != Value) {
					SetValue(ValueProperty, value);
					return;
				}
			}

			UpdateTextFromValue();

			OnValueChanged(new PropertyChangedEventArgs<double> {
				OldValue = oldValue, 
				NewValue = Value});
		}

		void OnMaximumChanged(double oldValue) {
			// Maximum is never allowed below Minimum; it is pulled up and the nested change runs
			// the range check.
			if (Maximum < Minimum) {
				Maximum = Minimum;
				return;
			}

			if (RangeValidationMode != RangeValidationMode.OnLostFocus && !IsInRange(Value)) {
				Value = Maximum;
			}
		}

		void OnMinimumChanged(double oldValue) {
			// Mirrors OnMaximumChanged: Minimum is never allowed above Maximum.
			if (Minimum > Maximum) {
				Minimum = Maximum;
				return;
			}

			if (RangeValidationMode != RangeValidationMode.OnLostFocus && !IsInRange(Value)) {
				Value = Minimum;
			}
		}

		bool IsInRange(double value) {
			// Precedence is (AllowNull && NaN) || (within range). A NaN value without AllowNull
			// fails both comparisons and is out of range.
			return AllowNull && double.IsNaN(value) || value >= Minimum && value <= Maximum;
		}

#region "Culture Functionality"

		/// <summary>
		/// Identifies the <see cref="Culture"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CultureProperty =
			DependencyProperty.Register(
				"Culture",
				typeof(CultureInfo),
				typeof(C1NumericBox),
				new PropertyMetadata(CultureInfo.CurrentCulture, OnCulturePropertyChanged));

		/// <summary>
		/// Gets or sets the culture used to display values.
		/// </summary>
		public CultureInfo Culture {
			get { return (CultureInfo)GetValue(CultureProperty); }
			set { SetValue(CultureProperty, value); }
		}

		/// <summary>
		/// CulturePropertyChanged handler.
		/// </summary>
		/// <param name="d">d.</param>
		/// <param name="e">e.</param>
		static void OnCulturePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			var oldValue = (CultureInfo)e.OldValue;
			source.OnCultureChanged(oldValue);
		}

		void OnCultureChanged(CultureInfo oldValue) {
			// A null Culture is refused by restoring the old one. Separators and symbols are
			// cached because parsing and caret code index them per keystroke.
			if (Culture == null) {
				Culture = oldValue;
				return;
			}

			var numberFormat = Culture.NumberFormat;
			_numberGroupSeparator = numberFormat.NumberGroupSeparator;
			_numberDecimalSeparator = numberFormat.NumberDecimalSeparator;
			_percentSymbol = numberFormat.PercentSymbol;
			_perMilleSymbol = numberFormat.PerMilleSymbol;
			_currencySymbol = numberFormat.CurrencySymbol;

			// The edit format embeds the culture's percent and per-mille symbols and digit counts,
			// so it is rebuilt when the culture changes.
			if (Format != null) {
				UpdateFormat(Format);
			}
		}
#endregion "Culture Functionality"

		/// <summary>
		/// Called after ApplyTemplate.
		/// </summary>
		void OnAfterApplyTemplate() {
			HandleIsReadOnlyProperty();
		}

		string GetTextValue() {
			return _elementText.Text; 
		}

		/// <summary>
		/// Tries to parse and update value after a keyboard input.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>action is taken or not.</returns>
		bool ProcessInputKey(VirtualKey key) {
			switch (key) {
				case (VirtualKey.Up):
				case (VirtualKey.Down):
				case (VirtualKey.PageUp):
				case (VirtualKey.PageDown):
					break;
				default:
					return false;
			}

			if (!HandleUpDownKeys) {
				return false;
			}

			// A zero Increment still marks the key as handled, so arrow keys do nothing rather
			// than moving the caret.
			if (Increment == 0) {
				return true;
			}

			var change = 0d;

			// Ignore left and right keys
			switch (key) {
				case (VirtualKey.Up):
					change = Increment;
					break;
				case (VirtualKey.PageUp):
					change = Increment * 10;
					break;
				case (VirtualKey.Down):
					change = -Increment;
					break;
				case (VirtualKey.PageDown):
					change = -Increment * 10;
					break;
			}

			if (change != 0) {
				// The step is given in display units and divided by the scale. With a percent
				// format (scale 100), Increment 1 changes Value by 0.01, which shows as 1%.
				change /= _valueScale;
				if (double.IsNaN(Value)) {
					SetValue(DefaultValue, true);
				} else {
					SetValue(Value + change, true);
				}
				SelectDefaultText();
			}

			return true;
		}

		int GetCursorPositionWithoutSymbols(string text, int position) {
			var cursorPosition = 0;

			for (int i = 0; i < position; i++) {
				// Counts only characters that survive formatting (digits, minus sign, decimal
				// separator), so a caret can be mapped across text that gains or loses group
				// separators or symbols.
				if (Char.IsDigit(text[i]) || text[i] == '-' || text[i] == _numberDecimalSeparator[0]) {
					cursorPosition++;
				}
			}

			return cursorPosition;
		}

		int GetDecimalSeparatorPosition(out bool afterDecimalSeparator) {
			var oldText = _elementText.Text;
			afterDecimalSeparator = oldText.IndexOf(_numberDecimalSeparator) + 1 == SelectionStart;
			return GetCursorPositionWithoutSymbols(oldText, oldText.IndexOf(_numberDecimalSeparator));
		}

		void SetCursorPosition(int position, bool beforeThousandSeparator) {
			var index = 0;
			var text = _elementText.Text;
			if (!string.IsNullOrEmpty(text)) {
				// A trailing percent symbol is ignored so that a caret past the last digit lands
				// before the symbol.
				text = text.TrimEnd(_percentSymbol[0]);
			}
			_elementText.SelectionLength = 0;

			for (int i = 0; i < text.Length; i++) {
				if (Char.IsDigit(text[i]) || text[i] == '-' || text[i] == _numberDecimalSeparator[0]) {
					index++;
					if (index > position) {
						_elementText.SelectionStart = i;
						return;
					}
				}
				// Lets the caret sit just before a group separator rather than after it when the
				// digit count already matches.
				if (index == position && beforeThousandSeparator) {
					if (text[i] == _numberGroupSeparator[0]) {
						_elementText.SelectionStart = i;
						return;
					}
				}
			}

			_elementText.SelectionStart = text.Length;
		}

		void UpdateTextFromValue() {
			// The counter suppresses ElementText_TextTranslation while the text is being set
			// programmatically. It is released asynchronously by ResumeTextUpdate, so text-changed
			// events raised by this assignment are still seen as suspended.
			++_textUpdateCounter;
			try {
				if (_elementText != null) {
					bool hasFocus = PlatformIndependent.C1GetLogicalFocusedElement(this) == _elementText && !IsReadOnly;

					bool editMode = _retainDecimalSeparator && hasFocus;
					// While focused, the internal edit format is used; unfocused, the user's
					// Format. Hex formats the value truncated to int.
					var format = hasFocus ? _format : Format;

					string strValue;
					if (double.IsNaN(Value)) {
						strValue = "";
					} else {
						strValue = _isHex || Regex.IsMatch(format, "^[Dd]\\d*$") ? ((int)Value).ToString(format, Culture.NumberFormat) : Value.ToString(format, Culture.NumberFormat);
					}

					if (hasFocus) {
						// Outside edit mode a leading "0" before the separator is removed while
						// focused. For example, "0.5" shows as ".5".
						if (!editMode && strValue.Length > 1 && Char.IsDigit(strValue[0]) && Char.GetNumericValue(strValue[0]) == 0 && strValue[1] == _numberDecimalSeparator[0]) {
							strValue = strValue.Substring(1);
						}

						// In edit mode, a separator the user just typed is kept even when
						// formatting would drop it. For example, typing "12." with an empty format
						// keeps "12.".
						if (editMode) {
							if (_elementText.Text.Contains(_numberDecimalSeparator) || _elementText.Text.Contains(".")) {
								if (!strValue.Contains(_numberDecimalSeparator)) {
									strValue += _numberDecimalSeparator;
								}
							}
						}

						// _lastCorrectSymbols is the baseline that later edits are compared
						// against and that invalid input is restored to.
						_lastCorrectSymbols = CompositeTextUtils.ConvertToSymbolList(strValue);
					}
					_elementText.Text = strValue;
					UpdateSelection();
				}
			} finally {
				ResumeTextUpdate();
			}
		}

		void UpdateText(string newText) {
			if (_elementText == null) {
				return;
			}

			++_textUpdateCounter;
			try {
				_elementText.Text = newText;
				_lastCorrectSymbols = CompositeTextUtils.ConvertToSymbolList(newText);
			} finally {
				ResumeTextUpdate();
			}
		}

		bool UpdateFormat(string format) {
			_format = "0";
			_isHex = false;
			var percents = 0;
			var promilles = 0;
			var thousandsSeparators = 0;

			// An empty Format puts the control in free-text edit mode, and
			// ElementText_TextTranslation branches on it through formatEmpty.
			if (format.Length == 0) {
				_decimals = -1;
				_format = string.Empty;
			} else if (Regex.IsMatch(format, @"^(F|N|C|P|D|E|G|R|X)\d?$", RegexOptions.IgnoreCase)) {
				var fmtChar = Char.ToUpper(format[0]);
				switch (fmtChar) {
					case ('C'):
						_decimals = Culture.NumberFormat.CurrencyDecimalDigits;
						break;
					case ('P'):
						_decimals = Culture.NumberFormat.PercentDecimalDigits;
						percents = 1;
						break;
					case ('E'):
						_decimals = 6;
						break;
					case ('G'):
					case ('R'):
						_decimals = -1;
						// For G and R the edit format is empty, which gives free-form typing with
						// no fixed decimals (_decimals -1 turns off CutDecimals).
						format = string.Empty;
						break;
					default: // N, F, D, X
						_decimals = Culture.NumberFormat.NumberDecimalDigits;
						break;
				}

				if (format.Length > 1) {
					if (Char.IsDigit(format[1])) {
						try {
							_decimals = int.Parse(format.Substring(1));
						} catch {
							// NOP
						}
					}
				}
				if (fmtChar == 'E') {
					// Rewrites "E" or "En" into a custom exponent pattern. For example, "E3"
					// becomes "#.000E0" and "E0" becomes "0E0", so the edit text keeps the
					// requested number of mantissa decimals.
					format = (_decimals > 0 ? "#." + new string('0', _decimals) : "0") + format[0] + "0";
				}

				_isHex = fmtChar == 'X';
				_format = format;
			} else {
				_decimals = 0;

				var useThousandsSeparator = false;
				string exp = null;

				var quoteChar = false;
				var inExp = false;
				var afterDecimalPoint = false;
				var digitSeen = false;

				var divisor = 0;

				// Hand-parses a custom .NET format string into a normalized edit format. Only the
				// first section before ';' is read, a character after '\\' is skipped, and an
				// exponent run such as "E+00" is consumed at once through charCount.
				for (int pos = 0, charCount; pos < format.Length; pos += charCount) {
					charCount = 1;
					if (quoteChar) {
						quoteChar = false;
						continue;
					}

					var c = format[pos];

					if (c == ';') {
						break;
					}

					switch (c) {
						case ('#'):
						case ('0'):
							if (inExp) {
								continue;
							}
							if (afterDecimalPoint) {
								_decimals++;
							} else if (digitSeen) {
								if (divisor > 0) {
									useThousandsSeparator = true;
									divisor = 0;
								}
							} else {
								digitSeen = true;
							}
							break;
						case ('.'):
							if (afterDecimalPoint || inExp) {
								continue;
							}
							// Only commas that directly precede the decimal point count as
							// divisors. For example, "0,," followed by "." sets
							// thousandsSeparators to 2.
							thousandsSeparators = divisor;
							afterDecimalPoint = true;
							break;
						case (','):
							divisor++;
							break;
						case ('%'):
							percents++;
							break;
						case ('‰'):
							promilles++;
							break;
						case ('E'):
						case ('e'):
							if (!inExp) {
								var exponentMatch = ExpFormatRegex.Match(format.Substring(pos));
								if (exponentMatch.Success) {
									if (!afterDecimalPoint) {
										thousandsSeparators = divisor;
									}
									exp = exponentMatch.Value;
									charCount = exp.Length;
									inExp = true;
								}
							}
							break;
						case ('\\'):
							quoteChar = true;
							break;
					}
				}

				if (!afterDecimalPoint && !inExp) {
					thousandsSeparators = divisor;
				}

				var fraq = _decimals == 0;
				// Grouping is dropped when an exponent is present, because the edit format would
				// otherwise mix group separators with scientific notation.
				useThousandsSeparator = useThousandsSeparator && exp == null;

				// The result looks like "#,0.00", "0" or "#.000E+0", followed by the culture's
				// percent or per-mille symbols so that the scale is applied again when formatting.
				var valueFormat = new StringBuilder(fraq && !useThousandsSeparator ? "0" : "#");
				if (useThousandsSeparator) {
					valueFormat.Append(fraq ? ",0" : ",#");
				}
				if (thousandsSeparators > 0) {
					valueFormat.Append(',', thousandsSeparators);
				}
				if (!fraq) {
					valueFormat.Append('.');
					valueFormat.Append('0', _decimals);
				}
				if (exp != null) {
					valueFormat.Append(exp);
				}
				if (percents > 0) {
					valueFormat.Insert(valueFormat.Length, _percentSymbol, percents);
				}
				if (promilles > 0) {
					valueFormat.Insert(valueFormat.Length, _perMilleSymbol, promilles);
				}
				_format = valueFormat.ToString();
			}

			// Scale turns a displayed number into the stored value: each percent sign multiplies
			// the display by 100 (10^2), each per-mille sign by 1000 (10^3), and each thousands
			// divisor (a comma just before the decimal point or exponent) divides it by 1000. For
			// example, "0.0%" gives scale 2 and _valueScale 100, so typing "12.5" stores 0.125;
			// "#,##0," gives scale -3 and _valueScale 0.001, so typing "12" stores 12000.
			var scale = (int)(percents * 2 + (promilles - thousandsSeparators) * 3);
			_valueScale = scale == 0 ? 1d : Math.Pow(10, scale);
			UpdateTextFromValue();
			return true;
		}

		internal void SelectDefaultText() {
			SelectionStart = 0;
			SelectionLength = _elementText.Text.Length;
			UpdateSelection();
		}

		/// <summary>Selects the text data.</summary>
		/// <param name="start">The start.</param>
		/// <param name="length">The length.</param>
		public void Select(int start, int length) {
			SelectionStart = start;
			SelectionLength = length;
			UpdateSelection();
		}

		void UpdateSelection() {
			if (_elementText != null) {
				if (_elementText.SelectionStart != SelectionStart || _elementText.SelectionLength != SelectionLength) {
					_elementText.Select(SelectionStart, SelectionLength);
				}
			}
		}

#region "IsMouseOver Functionality"

		void C1NumericBox_PointerEntered(object sender, PointerRoutedEventArgs e) {
			IsMouseOver = true;
		}

		void C1NumericBox_PointerExited(object sender, PointerRoutedEventArgs e) {
			IsMouseOver = false;
		}

		/// <summary>
		/// Identifies the <see cref="IsMouseOver"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMouseOverProperty =
			DependencyProperty.Register("IsMouseOver", typeof(bool), typeof(C1NumericBox), new PropertyMetadata(false, OnIsMouseOverPropertyChanged));

		/// <summary>
		/// Gets a value that tells whether the mouse is currently hovered over the control.
		/// </summary>
		public bool IsMouseOver {
			get { return (bool)GetValue(IsMouseOverProperty); }
			internal set { SetValue(IsMouseOverProperty, value); }
		}

		/// <summary>
		/// Occurs when IsMouseOver property changes.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<bool>> IsMouseOverChanged;

		static void OnIsMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			// The event is raised only when _throwIsMouseOverChanged is set; the visual state
			// updates in every case.
			if (source.IsMouseOverChanged != null && source._throwIsMouseOverChanged) {
				source.IsMouseOverChanged(source, new PropertyChangedEventArgs<bool> {
					OldValue = (bool)e.OldValue,
					NewValue = (bool)e.NewValue
				});
			}
			source.ChangeVisualStateCommon(true);
		}
#endregion "IsMouseOver Functionality"

#region "ForceMouseOver Functionality"

		/// <summary>
		/// Identifies the <see cref="ForceMouseOver"/> dependency property.
		/// </summary>
		internal static readonly DependencyProperty ForceMouseOverProperty =
			DependencyProperty.Register("ForceMouseOver", typeof(bool), typeof(C1NumericBox), new PropertyMetadata(false, OnForceMouseOverPropertyChanged));

		/// <summary>
		/// Gets whether C1NumericBox.MouseOver visual states should be forced.
		/// </summary>
		internal bool ForceMouseOver {
			get { return (bool)GetValue(ForceMouseOverProperty); }
			set { SetValue(ForceMouseOverProperty, value); }
		}

		static void OnForceMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			source.ChangeVisualStateCommon(true);
		}

#endregion "ForceMouseOver Functionality"

#region "IsFocused Functionality"

		void C1NumericBox_GotFocus(object sender, RoutedEventArgs e) {
			IsFocused = true;
		}

		void C1NumericBox_LostFocus(object sender, RoutedEventArgs e) {
			IsFocused = false;
		}

		/// <summary>
		/// Identifies the <see cref="IsFocused"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsFocusedProperty =
			DependencyProperty.Register("IsFocused", typeof(bool), typeof(C1NumericBox), new PropertyMetadata(false, OnIsFocusedPropertyChanged));

		/// <summary>
		/// Gets a value that tells whether the control currently has focus.
		/// </summary>
		public bool IsFocused {
			get { return (bool)GetValue(IsFocusedProperty); }
			internal set { SetValue(IsFocusedProperty, value); }
		}

		static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			source.ChangeVisualStateFocus(true);
		}

#endregion "IsFocused Functionality"

		void ElementText_KeyDown(object sender, KeyRoutedEventArgs e) {
			// In read-only mode every key is swallowed, including up/down steps.
			if (IsReadOnly) {
				e.Handled = true;
				return;
			}

			_lastInputKey = e.Key;
			e.Handled = ProcessInputKey(e.Key);
		}

		void ElementText_TextTranslation(object sender, EventArgs e) {
			var lastKey = _lastInputKey;
			_lastInputKey = VirtualKey.None;
			if (IsTextUpdateSuspended) {
				return;
			}

			if (!_textTranslationNoMatterFocus) {
				if (PlatformIndependent.C1GetLogicalFocusedElement(this) != _elementText) {
					return;
				}
			}

			double value;
			string text = _elementText.Text;

			//check to see of - 0 or - 0.0 or -0,0
			if (Regex.IsMatch(text, "^-0*(\\.|\\" + _numberDecimalSeparator + ")?0*$")) {
				_lastCorrectSymbols = CompositeTextUtils.ConvertToSymbolList(text);
				return;
			}

			string oldText = CompositeTextUtils.ConvertSymbolListToString(_lastCorrectSymbols);
			bool formatEmpty = _format == "";
			var symbolList = CompositeTextUtils.ConvertToSymbolList(text);
			var tc = CompositeTextUtils.GetTextChange(_lastCorrectSymbols, symbolList, _elementText.SelectionStart);

			_retainDecimalSeparator = formatEmpty;
			var validate = RangeValidationMode != RangeValidationMode.OnLostFocus;
			try {
				string[] translations = null;

				// Deleting the fixed decimal separator in a format that requires it is undone, and
				// the caret is placed at the separator (Back) or after it (Decimal key).
				if (!formatEmpty && tc.AddedLength == 0 && tc.RemovedLength == 1 && _lastCorrectSymbols[tc.Offset] == _numberDecimalSeparator) {
					if (lastKey == VirtualKey.Decimal || lastKey == VirtualKey.Back) {
						UpdateTextFromValue();
						Select(Text.IndexOf(_numberDecimalSeparator) + (lastKey == VirtualKey.Back ? 0 : 1), 0);
						return;
					}
				}

				// Typing the separator as the whole text resets the value to 0 and puts the caret
				// after the separator, or before an exponent, or at the end.
				if (IsDecimalSeparatorTyped(text, lastKey)) {
					if (Value == 0) {
						UpdateTextFromValue();
					} else {
						SetValue(0, validate);
					}
					int selectIdx = _elementText.Text.IndexOf(_numberDecimalSeparator);
					if (selectIdx >= 0) {
						selectIdx++;
					} else {
						selectIdx = _elementText.Text.IndexOfAny(new char[] { 'E', 'e' });
						if (selectIdx < 0) {
							selectIdx = _elementText.Text.Length;
						}
					}
					Select(selectIdx, 0);
					return;
				}

				if (1 == tc.AddedLength) {
					var ch = symbolList[tc.Offset];
					if (IsDecimalSeparatorTyped(ch, lastKey)) {
						translations = new string[] { _numberDecimalSeparator };
					} else if (!_isHex) {
						// A single typed 'e' (or the E key) in a fixed format is rejected by
						// reformatting; the caret goes after an existing separator or exponent
						// when one is present.
						if (ch.ToLower() == "e" || lastKey == VirtualKey.E) {
							translations = new string[] { "E", "e" };
						}
					}
					if (translations != null) {
						// With an empty format, a '.' typed where the culture uses another
						// separator is replaced, as long as no separator exists yet.
						if (formatEmpty && translations[0] == _numberDecimalSeparator && !_lastCorrectSymbols.Contains(translations[0]) && ch == ".") {
							text = text.Replace(".", _numberDecimalSeparator);
						}

						UpdateTextFromValue();
						foreach (var t in translations) {
							int idx = _lastCorrectSymbols.IndexOf(t);
							if (idx >= 0) {
								Select(idx + 1, 0);
								break;
							}
						}
						if (formatEmpty) {
							if (text == _numberDecimalSeparator) {
								text = oldText + _numberDecimalSeparator;
							}
						} else {
							return;
						}
					}
				}

				// With an empty format, text containing an exponent is never parsed, so it falls
				// through to the restore path.
				if (!formatEmpty || (text.IndexOfAny(new char[] { 'e', 'E' }) < 0)) {
					if (TryParseValue(text, out value)) {
						if (double.IsNaN(value) && !AllowNull) {
							value = DefaultValue;
						}

						if (value != Value) {
							var oldCaret = _elementText.SelectionStart;
							SetValue(value, validate);
							// In immediate mode an out-of-range value has already been handled by
							// SetValue, so the caret is left alone.
							if (validate && !IsInRange(value)) {
								return;
							}

							int correctPos;
							if (formatEmpty && translations != null && translations[0] == _numberDecimalSeparator) {
								correctPos = _elementText.Text.IndexOf(_numberDecimalSeparator) + 1;
							} else {
								// Maps the caret from the typed text to the reformatted text by
								// counting significant digits.
								correctPos = GetTranslatedCursorPosition(text, _elementText.Text, oldCaret);
							}

							Select(correctPos, 0);

							return;
						} else {
							// value is the same so re-format text only
							if (formatEmpty) {
								UpdateText(NormalizeEmptyFormatText(text));
								return;
							}
							var sel = _elementText.SelectionStart;
							UpdateTextFromValue();
							Select(sel, 0);
							return;
						}
					}
				}

				// Restore the last correct text
				if (formatEmpty) {
					UpdateText(oldText);
					UpdateSelection();
				} else {
					UpdateTextFromValue();
				}
			} finally {
				// Always cleared so that edit-mode separator retention applies only within this
				// one translation.
				_retainDecimalSeparator = false;
			}
		}
		
		internal void ElementIncrease_Click(object sender, RoutedEventArgs e) {
			if (double.IsNaN(Value)) {
				SetValue(DefaultValue, true);
			} else {
				// Same scaling as the keys: Increment is in display units.
				SetValue(Value + (Increment / _valueScale), true);
			}
			SelectDefaultText();
		}

		internal void ElementDecrease_Click(object sender, RoutedEventArgs e) {
			if (double.IsNaN(Value)) {
				SetValue(DefaultValue, true);
			} else {
				SetValue(Value - (Increment / _valueScale), true);
			}
			SelectDefaultText();
		}

		void ElementText_SelectionChanged(object sender, RoutedEventArgs e) {
			SelectionStart = _elementText.SelectionStart;
			SelectionLength = _elementText.SelectionLength;
		}

		void ElementText_GotFocus(object sender, RoutedEventArgs e) {
			UpdateTextFromValue();
			// OnDefaultSelection selects everything only when no selection is already recorded.
			if (SelectOnFocus == SelectOnFocusCondition.Always || 
				(SelectOnFocus == SelectOnFocusCondition.OnDefaultSelection && SelectionStart == 0 && SelectionLength == 0)) {
					SelectDefaultText();
			}
		}

		void ElementText_LostFocus(object sender, RoutedEventArgs e) {
			// Forces a final parse even though focus has already left the text element.
			_textTranslationNoMatterFocus = true;
			try {
				ElementText_TextTranslation(_elementText, EventArgs.Empty);
			} finally {
				_textTranslationNoMatterFocus = false;
			}

			// Process possible out of range value
			SetValue(Value, true);

			// Reflect any changes done to Culture
			UpdateTextFromValue();
		}

		void OnIsReadOnlyChanged(bool oldValue) {
			HandleIsReadOnlyProperty();
		}

		void HandleIsReadOnlyProperty() {
			if (_elementDecrease != null) {
				_elementDecrease.IsEnabled = !IsReadOnly;
			}

			if (_elementIncrease != null) {
				_elementIncrease.IsEnabled = !IsReadOnly;
			}

			if (_elementText != null) {
				_elementText.IsReadOnly = IsReadOnly;
			}
		}

		void SuspendTextUpdate() {
			_textUpdateCounter++;
		}

		void ResumeTextUpdate() {
			PlatformIndependent.C1BeginInvoke(this, ResumeTextUpdateImpl);
		}

		/// <summary>
		/// The counter is decremented on the dispatcher. When it reaches zero, any text that
		/// changed while suspended and differs from the last accepted text is reprocessed, so edits
		/// are not lost.
		/// </summary>
		void ResumeTextUpdateImpl() {
			if (_textUpdateCounter > 0) {
				_textUpdateCounter--;
			}

			if (_textUpdateCounter == 0) {
				if (_elementText != null) {
					if (CompositeTextUtils.ConvertSymbolListToString(_lastCorrectSymbols) != _elementText.Text) {
						ElementText_TextTranslation(_elementText, EventArgs.Empty);
					}
				}
			}
		}

		bool IsTextUpdateSuspended {
			get { return _textUpdateCounter > 0; }
		}

		bool TryParseValue(String value, out double result) {
			result = 0;

			value = PrepareForParsing(value);
			bool parsed;
			// Empty text parses as NaN (null). OnValueChanged later replaces it with DefaultValue
			// unless AllowNull is set.
			if (string.IsNullOrEmpty(value)) {
				parsed = true;
				result = double.NaN;
			} else if (_isHex) {
				int intResult;
				parsed = int.TryParse(value, NumberStyles.AllowHexSpecifier | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, Culture.NumberFormat, out intResult);
				if (parsed) {
					result = intResult;
				}
			} else if (value == _numberDecimalSeparator) {
				parsed = true;
				result = 0;
			} else {
				parsed = double.TryParse(
					value,
					NumberStyles.Any,
					Culture.NumberFormat, out result);

				if (parsed) {
					// The parsed value is replaced by one truncated to _decimals fraction digits.
					// For example, with 2 decimals, "1.239" becomes 1.23, not 1.24.
					var cut = CutDecimals(value);
					if (value == "") {
						result = 0;
					} else {
						double cutValue;
						if (double.TryParse(cut, NumberStyles.Any, Culture.NumberFormat, out cutValue)) {
							result = cutValue;
						}
					}
				}
			}

			if (parsed) {
				// Converts display units to the stored value. For example, "50" with a percent
				// format becomes 0.5.
				result = result / _valueScale;
			}

			return parsed;
		}

		string PrepareForParsing(string value) {
			if (string.IsNullOrEmpty(value)) {
				return value;
			}
			// Display-only symbols and group separators are removed, and '.' is accepted as the
			// decimal separator in any culture.
			value = value
				.Replace(_percentSymbol, "")
				.Replace(_perMilleSymbol, "")
				.Replace(_currencySymbol, "")
				.Replace(_numberGroupSeparator, "")
				.Replace(".", _numberDecimalSeparator);
			value = ConvertToInvariantNumber(value);
			// Turns "-.5" into "-0.5" before parsing.
			if (value.StartsWith("-" + _numberDecimalSeparator)) {
				value = value.Insert(1, "0");
			}
			return value;
		}
		
		string CutDecimals(string value) {
			if (string.IsNullOrEmpty(value) || _decimals < 0) {
				return value;
			}
			value = value.Trim();
			var idx = value.IndexOf(_numberDecimalSeparator);
			if (idx < 0) {
				return value;
			}
			var sb = new StringBuilder(value.Length);
			sb.Append(value.Substring(0, idx));
			var digitsMax = _decimals;
			var digitCount = 0;
			for (idx += _numberDecimalSeparator.Length; idx < value.Length; idx++) {
				var ch = value[idx];
				if (char.IsDigit(ch)) {
					digitCount++;
					if (digitCount <= digitsMax) {
						if (digitCount == 1) {
							sb.Append(_numberDecimalSeparator);
						}
						sb.Append(ch);
					}
					continue;
				}
				sb.Append(value.Substring(idx));
				break;
			}
			return sb.ToString();
		}

		string ConvertToInvariantNumber(string str) {
			if (string.IsNullOrEmpty(str)) {
				return str;
			}
			var result = new StringBuilder(str.Length);
			foreach (char ch in str) {
				// Non-ASCII decimal digits are mapped to '0'–'9' by their numeric value so that
				// parsing sees ASCII digits.
				result.Append(Char.IsDigit(ch) && (ch > '9') ? (char)('0' + Char.GetNumericValue(ch)) : ch);
			}
			return result.ToString();
		}

		/// <summary>
		/// Verify if the second string continues in the position idx of the first string as in substr
		/// </summary>
		/// <param name="substr">The substr.</param>
		/// <param name="str">The string.</param>
		/// <param name="idx">The character position idx in str.</param>
		/// <returns>True if substr is a substring ot str in position idx</returns>
		static bool SubstrEqual(string substr, string str, int idx) {
			return string.Compare(substr, 0, str, idx, substr != null ? substr.Length : 0) == 0;
		}

		/// <summary>
		/// Calculates the position in the translatedText at which the cursor should be positioned
		/// based upon the position in the originalText.
		/// Handles figuring out where the cursor should be when doing things like typing pasting text that requires pre-processing.
		/// </summary>
		/// <param name="originalText">The original text.</param>
		/// <param name="translatedText">The translated text.</param>
		/// <param name="originalPosition">The original position.</param>
		/// <returns>The new text position.</returns>
		int GetTranslatedCursorPosition(string originalText, string translatedText, int originalPosition) {
			if (string.IsNullOrEmpty(originalText) ||
				string.IsNullOrEmpty(translatedText) || originalPosition == 0) {
				return originalPosition;
			}
			var translatedPosition = originalPosition;

			//  Don't touch the caret postion during switching from 'non-exponential' to 'exponential' notation and back
			// it is left where user puts it (beginning or end).
			var translatedIndexExp = translatedText.ToUpper().IndexOf("E");
			// When only one of the two texts is in exponent form, the digit mapping is
			// meaningless, so the caret is returned unchanged.
			if ((originalText.ToUpper().IndexOf("E") >= 0 != translatedIndexExp >= 0)) {
				return originalPosition;
			}

			originalText = originalText.Trim();
			translatedText = translatedText.Trim();

			var textEnded = originalPosition == originalText.Length;

			// The original text is cut just past the caret, so the character under the caret
			// decides whether the caret moves after it.
			var origCount = Math.Min(originalPosition + 1, originalText.Length);
			originalText = originalText.Substring(0, origCount);
			char charAtCursor = originalText[origCount - 1];

			//processing normal(not exponent) parts of string
			var originalIndexExp = originalText.ToUpper().IndexOf("E");

			//NON_EXPONENT_PART
			if (originalIndexExp < 0) {
				if (IsSign(charAtCursor)) {
					return IsSign(translatedText[0]) ? 1 : 0;
				}
				int origCountTrimmed, origIdx;
				CalculateDigits(originalText, true, -1, out origCountTrimmed, out origIdx);
				if (origCountTrimmed > 0) {
					// There are significant digits in the text
					int transCountTrimmed;
					// Use origCountTrimmed to shrink computing volume
					CalculateDigits(translatedText, true, origCountTrimmed, out transCountTrimmed, out origIdx);
					if (origIdx >= 0) {
						translatedPosition = origIdx;
						// The caret moves after the matched digit at end of text, after a
						// non-digit, or when the reformatted text has fewer significant digits.
						if (textEnded || !char.IsDigit(charAtCursor) || transCountTrimmed < origCountTrimmed) {
							translatedPosition++;
						}
					}
				}
			}
			return translatedPosition;
		}

		// IsSign
		// Return True if char is Sing char
		// else - False
		static bool IsSign(char ch) { 
			return ch == '+' || ch == '-'; 
		}

		/// <summary>
		/// Skip leading zeros.
		/// </summary>
		/// <param name="str">The string.</param>
		/// <returns>Position of first safe digit.</returns>
		int SkipLeadingZeros(string str) {
			if (string.IsNullOrEmpty(str)) {
				return 0;
			}

			for (var i = 0; i < str.Length; i++) {
				if (SubstrEqual(_numberDecimalSeparator, str, i) || SubstrEqual(".", str, i)) {
					return i;
				}
				var ch = str[i];
				// Stops at the decimal separator too, so "0.05" keeps its integer zero position.
				if (char.IsDigit(ch) && Char.GetNumericValue(ch) != 0) {
					return i;
				}
			}
			return str.Length;
		}

		/// <summary>
		/// Calculates number of digits in string with index of first one.
		/// </summary>
		/// <param name="str">String with digits.</param>
		/// <param name="skipLeadingZeros">False - calclates all digits.
		/// True - calculates digits starting from first significant one.</param>
		/// <param name="stopAtDigitCount">Provide this value in case only of when you know count of all digits before.
		/// This will allow reduce volume of cycle.</param>
		/// <param name="digitCount">Number of digits.</param>
		/// <param name="digitIdx">First digit index.</param>
		void CalculateDigits(string str, bool skipLeadingZeros, int stopAtDigitCount, out int digitCount, out int digitIdx) {
			digitCount = 0;
			digitIdx = -1;
			if (string.IsNullOrEmpty(str)) {
				return;
			}
			var startIdx = 0;
			if (skipLeadingZeros) {
				startIdx = SkipLeadingZeros(str);
			}
			for (var i = startIdx; i < str.Length; i++) {
				if (char.IsDigit(str[i])) {
					digitCount++;
					digitIdx = i;
					// skip digits if filled to end
					if (stopAtDigitCount > 0 && digitCount == stopAtDigitCount) {
						return;
					}
				}
			}
		}
		/// <summary>
		/// Normalize structure of string for empty format control.
		/// There can be only one leading zero and not more that one digit separator.
		/// All other typed symbos are cut from string.
		/// Sign or empty string supported as is.
		/// </summary>
		/// <param name="strVal">Typed string for empty format control.</param>
		/// <returns>Normalized string.</returns>
		string NormalizeEmptyFormatText(string strVal) {
			if (string.IsNullOrEmpty(strVal)) {
				return strVal;
			}
			//cut off leading and trailing spaces
			strVal = strVal.Trim();
			var sb = new StringBuilder(strVal.Length);
			var zeroAdded = false;
			var ok = true;
			// Keeps at most one leading zero and a leading '-'. The first non-zero digit or a
			// separator copies the rest of the text unchanged. For example, "000.5" becomes "0.5".
			for (var i = 0; i < strVal.Length && ok != false; i++) {
				var ch = strVal[i];
				if (0 == i && ch == '-') {
					ok = true;
					sb.Append(ch);
				} else if (char.IsDigit(ch)) {
					ok = Char.GetNumericValue(ch) == 0;
					if (ok && !zeroAdded) {
						sb.Append(ch);
						zeroAdded = true;
					}
				} else {
					//allow only single separator
					ok = ch != _numberDecimalSeparator[0];
				}
				if (!ok) {
					sb.Append(strVal.Substring(i));
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Checks that given symbol and last keyboard key is decimal separatpr
		/// </summary>
		bool IsDecimalSeparatorTyped(string symbol, VirtualKey lastKey) {
			// The numpad Decimal key produces '.', which counts as the separator whatever the
			// culture.
			return (lastKey == VirtualKey.Decimal && symbol == ".") || symbol == _numberDecimalSeparator;
		}

		/// <summary>
		/// Identifies the <see cref="Format"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FormatProperty =
			DependencyProperty.Register("Format", typeof(string), typeof(C1NumericBox), new PropertyMetadata("F0", OnFormatPropertyChanged));

		/// <summary>
		/// Gets or sets the format used to display the value.
		/// </summary>
		public string Format {
			get { return (string)GetValue(FormatProperty); }
			set { SetValue(FormatProperty, value); }
		}

		static void OnFormatPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			var oldValue = (string)e.OldValue;
			source.OnFormatChanged(oldValue);
		}

		/// <summary>
		/// Identifies the <see cref="Maximum"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MaximumProperty =
			DependencyProperty.Register("Maximum", typeof(double), typeof(C1NumericBox), new PropertyMetadata(double.PositiveInfinity, OnMaximumPropertyChanged));

		/// <summary>
		/// Gets or sets the maximum allowed value.
		/// </summary>
		public double Maximum {
			get { return (double)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		static void OnMaximumPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			var oldValue = (double)e.OldValue;
			source.OnMaximumChanged(oldValue);
		}

		/// <summary>
		/// Identifies the <see cref="Minimum"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MinimumProperty =
			DependencyProperty.Register("Minimum", typeof(double), typeof(C1NumericBox), new PropertyMetadata(double.NegativeInfinity, OnMinimumPropertyChanged));

		/// <summary>
		/// Gets or sets the minimum allowed value.
		/// </summary>
		public double Minimum {
			get { return (double)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		static void OnMinimumPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			var oldValue = (double)e.OldValue;
			source.OnMinimumChanged(oldValue);
		}

		/// <summary>
		/// Identifies the <see cref="Increment"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IncrementProperty =
			DependencyProperty.Register("Increment", typeof(double), typeof(C1NumericBox), new PropertyMetadata(1d));

		/// <summary>
		/// Gets or sets the amount added to or subtracted from <see cref="Value"/> by the buttons and keys.
		/// </summary>
		public double Increment {
			get { return (double)GetValue(IncrementProperty); }
			set { SetValue(IncrementProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Value"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(double), typeof(C1NumericBox), new PropertyMetadata(0d, OnValuePropertyChanged));

		/// <summary>
		/// Gets or sets the current value.
		/// </summary>
		public double Value {
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			var oldValue = (double)e.OldValue;
			source.OnValueChanged(oldValue);
		}

		/// <summary>
		/// Identifies the <see cref="ShowButtons"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowButtonsProperty =
			DependencyProperty.Register("ShowButtons", typeof(bool), typeof(C1NumericBox), new PropertyMetadata(true, OnShowButtonsPropertyChanged));

		/// <summary>
		/// Gets or sets a value indicating whether the buttons should be show. true if the buttons should be show; otherwise, false.
		/// </summary>
		public bool ShowButtons {
			get { return (bool)GetValue(ShowButtonsProperty); }
			set { SetValue(ShowButtonsProperty, value); }
		}

		static void OnShowButtonsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			source.ChangeVisualStateButtonsVisibility(true);
		}

		/// <summary>
		/// Identifies the <see cref="IsReadOnly"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty =
		DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(C1NumericBox), new PropertyMetadata(false, OnIsReadOnlyPropertyChanged));

		/// <summary>
		/// Gets or sets whether control's value is read-only.
		/// </summary>
		public bool IsReadOnly {
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		static void OnIsReadOnlyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			var oldValue = (bool)e.OldValue;
			source.OnIsReadOnlyChanged(oldValue);
		}

		/// <summary>
		/// Identifies the <see cref="TextAlignment"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TextAlignmentProperty =
			DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(C1NumericBox), new PropertyMetadata(TextAlignment.Right));

		/// <summary>
		/// Gets the alignment.
		/// </summary>
		public TextAlignment TextAlignment {
			get { return (TextAlignment)GetValue(TextAlignmentProperty); }
			set { SetValue(TextAlignmentProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Text"/> dependency property.
		/// </summary>
		internal static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets the text.
		/// </summary>
		internal string Text {
			get {
				return GetTextValue(); 
			}
			set { SetValue(TextProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="SelectionStart"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectionStartProperty =
			DependencyProperty.Register("SelectionStart", typeof(int), typeof(C1NumericBox), new PropertyMetadata(0));

		/// <summary>
		/// Gets the selection start.
		/// </summary>
		public int SelectionStart {
			get { return (int)GetValue(SelectionStartProperty); }
			set { SetValue(SelectionStartProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="SelectionLength"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectionLengthProperty =
			DependencyProperty.Register("SelectionLength", typeof(int), typeof(C1NumericBox), new PropertyMetadata(0));

		/// <summary>
		/// Gets the selection length.
		/// </summary>
		public int SelectionLength {
			get { return (int)GetValue(SelectionLengthProperty); }
			set { SetValue(SelectionLengthProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="AllowNull"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AllowNullProperty =
			DependencyProperty.Register("AllowNull", typeof(bool), typeof(C1NumericBox), new PropertyMetadata(false));

		/// <summary>
		/// Gets or sets a value indicating whether the
		/// <see cref="Value"/> property can be null.
		/// </summary>
		/// <value>
		/// A <see cref="bool"/> determining whether
		/// the property can be assigned with a null value.
		/// </value>
		public bool AllowNull {
			get { return (bool)GetValue(AllowNullProperty); }
			set { SetValue(AllowNullProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Delay"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DelayProperty =
			DependencyProperty.Register("Delay", typeof(int), typeof(C1NumericBox), new PropertyMetadata(300));

		/// <summary>
		/// Gets or sets the amount of time, in milliseconds, to wait before to repeating begins when the
		/// increase or decrease button is pressed.
		/// </summary>
		public int Delay {
			get { return (int)GetValue(DelayProperty); }
			set { SetValue(DelayProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Interval"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IntervalProperty =
			DependencyProperty.Register("Interval", typeof(int), typeof(C1NumericBox), new PropertyMetadata(50, OnIntervalPropertyChanged));

		/// <summary>
		/// Gets or sets a time, in milliseconds, between repetitions when the
		/// increase or decrease button is pressed and held.
		/// </summary>
		public int Interval {
			get { return (int)GetValue(IntervalProperty); }
			set { SetValue(IntervalProperty, value); }
		}

		static void OnIntervalPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var source = d as C1NumericBox;
			var oldValue = (int)e.OldValue;
			source.OnIntervalChanged(oldValue);
		}

		/// <summary>
		/// Identifies the <see cref="Watermark"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty WatermarkProperty =
			DependencyProperty.Register("Watermark", typeof(object), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the object that is shown if Text is empty.
		/// </summary>
		public object Watermark {
			get { return GetValue(WatermarkProperty); }
			set { SetValue(WatermarkProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="HandleUpDownKeys"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HandleUpDownKeysProperty =
			DependencyProperty.Register("HandleUpDownKeys", typeof(bool), typeof(C1NumericBox), new PropertyMetadata(true));

		/// <summary>
		/// Gets or sets whether to decrease/increase <see cref="Value"/> using Up/Down, PageUp/PageDown keys.
		/// </summary>
		/// <value>
		/// A <see cref="bool"/> determining whether
		/// the control should respond the Up/Down, PageUp/PageDown keys.
		/// </value>
		/// <seealso cref="Increment"/>.
		public bool HandleUpDownKeys {
			get { return (bool)GetValue(HandleUpDownKeysProperty); }
			set { SetValue(HandleUpDownKeysProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="RangeValidationModeProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RangeValidationModeProperty =
			DependencyProperty.Register("RangeValidationMode", typeof(RangeValidationMode), typeof(C1NumericBox), new PropertyMetadata(RangeValidationMode.OnLostFocus));

		/// <summary>
		/// Gets or sets a value indicating when the <see cref="Value"/> should be validated.
		/// The default value is <c>RangeValidationMode.OnLostFocus</c>, in which case the full validation
		/// only occurs when the control loses focus.
		/// If the <see cref="RangeValidationMode"/> value is changed to <c>RangeValidationMode.Immediate</c>,
		/// each intermediate text the user types is checked against the <see cref="Minimum"/>, 
		/// <see cref="Maximum"/> and <see cref="Increment"/>.values.
		/// </summary>
		public RangeValidationMode RangeValidationMode {
			get { return (RangeValidationMode)GetValue(RangeValidationModeProperty); }
			set { SetValue(RangeValidationModeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="CornerRadius"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CornerRadiusProperty =
			DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets the degree to which the corners of an Element are rounded.
		/// </summary>
		/// <value>The corner radius.</value>
		public CornerRadius CornerRadius {
			get { return (CornerRadius)GetValue(CornerRadiusProperty); }
			set { SetValue(CornerRadiusProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="SelectOnFocusProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectOnFocusProperty =
			DependencyProperty.Register("SelectOnFocus", typeof(SelectOnFocusCondition), typeof(C1NumericBox), new PropertyMetadata(SelectOnFocusCondition.OnDefaultSelection));

		/// <summary>
		/// Gets or sets whether the text should be selected when the control
		/// receives focus.
		/// </summary>
		/// <remarks>The default value is <see cref="SelectOnFocusCondition.OnDefaultSelection"/></remarks>
		public SelectOnFocusCondition SelectOnFocus {
			get { return (SelectOnFocusCondition)GetValue(SelectOnFocusProperty); }
			set { SetValue(SelectOnFocusProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="FocusCuesVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FocusCuesVisibilityProperty =
			DependencyProperty.Register("FocusCuesVisibility", typeof(Visibility), typeof(C1NumericBox), new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets visibility of the focus visuals.
		/// </summary>
		public Visibility FocusCuesVisibility {
			get { return (Visibility)GetValue(FocusCuesVisibilityProperty); }
			set { SetValue(FocusCuesVisibilityProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="DisabledCuesVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DisabledCuesVisibilityProperty =
			DependencyProperty.Register("DisabledCuesVisibility", typeof(Visibility), typeof(C1NumericBox), new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets whether to show disabled visuals.
		/// </summary>
		public Visibility DisabledCuesVisibility {
			get { return (Visibility)GetValue(DisabledCuesVisibilityProperty); }
			set { SetValue(DisabledCuesVisibilityProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ValidationDecoratorStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ValidationDecoratorStyleProperty =
			DependencyProperty.Register("ValidationDecoratorStyle", typeof(Style), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the validation decorator style.
		/// </summary>
		public Style ValidationDecoratorStyle {
			get { return (Style)GetValue(ValidationDecoratorStyleProperty); }
			set { SetValue(ValidationDecoratorStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MouseOverBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MouseOverBrushProperty =
			DependencyProperty.Register("MouseOverBrush", typeof(Brush), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the mouseover brush.
		/// </summary>
		public Brush MouseOverBrush {
			get { return (Brush)GetValue(MouseOverBrushProperty); }
			set { SetValue(MouseOverBrushProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="SelectionBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectionBackgroundProperty =
			DependencyProperty.Register("SelectionBackground", typeof(Brush), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the selection background.
		/// </summary>
		public Brush SelectionBackground {
			get { return (Brush)GetValue(SelectionBackgroundProperty); }
			set { SetValue(SelectionBackgroundProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="SelectionForeground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectionForegroundProperty =
			DependencyProperty.Register("SelectionForeground", typeof(Brush), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the selection foreground.
		/// </summary>
		public Brush SelectionForeground {
			get { return (Brush)GetValue(SelectionForegroundProperty); }
			set { SetValue(SelectionForegroundProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="CaretBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CaretBrushProperty =
			DependencyProperty.Register("CaretBrush", typeof(Brush), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the caret brush.
		/// </summary>
		public Brush CaretBrush {
			get { return (Brush)GetValue(CaretBrushProperty); }
			set { SetValue(CaretBrushProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="PressedBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PressedBrushProperty =
			DependencyProperty.Register("PressedBrush", typeof(Brush), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the pressed brush.
		/// </summary>
		public Brush PressedBrush {
			get { return (Brush)GetValue(PressedBrushProperty); }
			set { SetValue(PressedBrushProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="FocusBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FocusBrushProperty =
			DependencyProperty.Register("FocusBrush", typeof(Brush), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the focus brush.
		/// </summary>
		public Brush FocusBrush {
			get { return (Brush)GetValue(FocusBrushProperty); }
			set { SetValue(FocusBrushProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ButtonBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ButtonBackgroundProperty =
			DependencyProperty.Register("ButtonBackground", typeof(Brush), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the button background.
		/// </summary>
		public Brush ButtonBackground {
			get { return (Brush)GetValue(ButtonBackgroundProperty); }
			set { SetValue(ButtonBackgroundProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ButtonForeground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ButtonForegroundProperty =
			DependencyProperty.Register("ButtonForeground", typeof(Brush), typeof(C1NumericBox), null);

		/// <summary>
		/// Gets or sets the button foreground.
		/// </summary>
		public Brush ButtonForeground {
			get { return (Brush)GetValue(ButtonForegroundProperty); }
			set { SetValue(ButtonForegroundProperty, value); }
		}

		void C1Control_LostFocus(object sender, RoutedEventArgs e) {
			IsFocused = false;
		}

		void C1Control_GotFocus(object sender, RoutedEventArgs e) {
			IsFocused = true;
		}

		/// <summary>
		/// Retrieves XAML visual resources that are defined in the styles and assigns them to properties.
		/// This method is called every time that an
		/// application calls the ApplyTemplate method of the control.
		/// </summary>
		protected override void OnApplyTemplate() {
			var errors = string.Empty;
			base.OnApplyTemplate();
			_elementText = GetTemplateChild<C1TextBoxBase>(C1NumericBox.TextElementName, true, ref errors);
			if (_elementText != null) {
				InitializeTextPart();
			}
			_elementIncrease = GetTemplateChild<RepeatButton>(C1NumericBox.IncreaseElementName, false, ref errors);
			if (_elementIncrease != null) {
				InitializeIncreasePart();
			}
			_elementDecrease = GetTemplateChild<RepeatButton>(C1NumericBox.DecreaseElementName, false, ref errors);
			if (_elementDecrease != null) {
				InitializeDecreasePart();
			}
			// Template errors are ignored when there is no template or in design mode; otherwise
			// they throw after every part has been checked, so the message lists all of them.
			if (!string.IsNullOrEmpty(errors)) {
				if (Template == null) {
					return;
				}
				if (PlatformIndependent.IsInDesignMode(this)) {
					return;
				}
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Template cannot be applied to C1NumericBox.\nDetails: {0}", errors));
			}

			ChangeVisualStateButtonsVisibility(false);
			ChangeVisualStateCommon(false);
			ChangeVisualStateFocus(false);

			OnAfterApplyTemplate();
		}

		void C1NumericBox_Loaded(object sender, RoutedEventArgs e) {
			ChangeVisualStateButtonsVisibility(false);
			ChangeVisualStateCommon(false);
			ChangeVisualStateFocus(false);
		}

		void C1NumericBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
			ChangeVisualStateCommon(true);
		}
	}
}
