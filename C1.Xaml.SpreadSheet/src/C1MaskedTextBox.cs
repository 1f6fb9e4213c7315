using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Windows.UI.Xaml;
using Windows.Foundation;
#if WINDOWS_PHONE
using C1.Xaml.Phone.Internal.CoreInput;
#endif

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents a control that accepts and displays formatted data input in a text box.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public class C1MaskedTextBox : C1TextBoxBase
    {
        #region Flags

        private enum Flags
        {
            /// <summary>
            /// Value property changes are ignored.
            /// </summary>
            IgnoreValueChange = 1 << 1,
            /// <summary>
            /// Text property changes are ignored.
            /// </summary>
            IgnoreTextChange = 1 << 0,
            /// <summary>
            /// PromptChar property changes are ignored.
            /// </summary>
            IgnorePromptChange = 1 << 5,
            LASTCOMMON = IgnoreValueChange,
            /// <summary>
            /// Indicates if control is loaded.
            /// </summary>
            IsLoaded = 1 << 2
        }

        #endregion

        #region Fields

        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
            typeof(string), typeof(C1MaskedTextBox), new PropertyMetadata(null, OnValuePropertyChanged));

        /// <summary>
        /// Identifies the Mask dependency property.
        /// </summary>
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask",
            typeof(string), typeof(C1MaskedTextBox), new PropertyMetadata(null, OnMaskPropertyChanged));

        /// <summary>
        /// Identifies the PromptChar dependency property.
        /// </summary>
        public static readonly DependencyProperty PromptCharProperty = DependencyProperty.Register("PromptChar",
            typeof(Char), typeof(C1MaskedTextBox), new PropertyMetadata(default(Char), OnPromptCharPropertyChanged));

        /// <summary>
        /// Identifies the TextMaskFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty TextMaskFormatProperty = DependencyProperty.Register("TextMaskFormat",
            typeof(MaskFormat), typeof(C1MaskedTextBox), new PropertyMetadata(MaskFormat.IncludePrompt, OnTextMaskFormatPropertyChanged));

        /// <summary>
        /// Identifies the ReplaceMode dependency property.
        /// </summary>
        public static readonly DependencyProperty ReplaceModeProperty = DependencyProperty.Register("ReplaceMode",
            typeof(bool), typeof(C1MaskedTextBox), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the Culture dependency property.
        /// </summary>
        public static readonly DependencyProperty CultureProperty = DependencyProperty.Register("Culture",
            typeof(CultureInfo), typeof(C1MaskedTextBox), new PropertyMetadata(CultureInfo.CurrentCulture, OnCulturePropertyChanged));

        private readonly TokenizedMask _tokenizedMask = new TokenizedMask();
        private IList<String> _prevTextSymbols = new List<String>();
        private Int32 _lastCorrectCursorPosition;
        private String _lastLoadedMask = String.Empty;
        private Flags _flags;

        #endregion

        #region Fields/Events

        /// <summary>
        /// Occurs when the text has changed and the new value passes validation.
        /// </summary>
        public event MaskedTextChangedEventHandler MaskedTextChanged;

        #endregion

        #region  Ctor

        public C1MaskedTextBox()
        {
            DefaultStyleKey = typeof (C1TextBoxBase);
            SetCustomDefaultValues();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the text in the editing control is valid.
        /// </summary>
        public Boolean IsValid
        {
            get { return _tokenizedMask.GetIsValid(); }
        }

        /// <summary>
        /// Gets or sets the text within the control that represents a value.
        /// </summary>
        public String Value
        {
            get { return (String)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1MaskedTextBox;
            var oldValue = (String) e.OldValue;
            control.OnValueChanged(oldValue);
        }

        /// <summary>
        /// Gets or sets the mask to apply to the value.
        /// </summary>
        public String Mask
        {
            get { return (String)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }
        private static void OnMaskPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1MaskedTextBox;
            var oldValue = (String)e.OldValue;
            control.OnMaskChanged(oldValue);
        }

        /// <summary>
        /// Gets or sets the character used to represent the absence of user input.
        /// </summary>
        public Char PromptChar
        {
            get { return (Char)GetValue(PromptCharProperty); }
            set { SetValue(PromptCharProperty, value); }
        }
        private static void OnPromptCharPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1MaskedTextBox;
            var oldValue = (Char)e.OldValue;
            control.OnPromptCharChanged(oldValue);
        }

        /// <summary>
        /// Determines whether literals and prompt characters are incorporated in the data supplied through the Value property.
        /// </summary>
        public MaskFormat TextMaskFormat
        {
            get { return (MaskFormat)GetValue(TextMaskFormatProperty); }
            set { SetValue(TextMaskFormatProperty, value); }
        }
        private static void OnTextMaskFormatPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1MaskedTextBox control = d as C1MaskedTextBox;
            var oldValue = (MaskFormat)e.OldValue;
            control.OnTextMaskFormatChanged(oldValue);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is in insert mode or replace mode.
        /// </summary>
        public Boolean ReplaceMode
        {
            get { return (Boolean)GetValue(ReplaceModeProperty); }
            set { SetValue(ReplaceModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="CultureInfo"/> that determines the localized symbols and separators that will be recognized when parsing and formatting masked strings.
        /// </summary>
        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty); }
            set { SetValue(CultureProperty, value); }
        }
        private static void OnCulturePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1MaskedTextBox;
            var oldValue = (CultureInfo)e.OldValue;
            control.OnCultureChanged(oldValue);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the value of editing control.
        /// </summary>
        public void UpdateValue()
        {
            if (GetFlag(Flags.IsLoaded)) return;
            SetFlag(Flags.IsLoaded, true);
            try
            {
                UpdateAfterdDeferment();
            }
            finally
            {
                SetFlag(Flags.IsLoaded, false);
            }
        }

        #endregion

        #region Overrides

        private void OnCultureChanged(CultureInfo oldValue)
        {
            if (Culture == null)
            {
                Culture = oldValue;
                return;
            }
            if (!ReferenceEquals(_tokenizedMask.Culture, Culture))
            {
                _tokenizedMask.Culture = Culture;
                UpdateText(0, true);
            }
        }

        private void OnMaskChanged(String old)
        {

            if (!GetFlag(Flags.IsLoaded)) return;
            Boolean wasEmpty = _tokenizedMask.IsEmpty;
            var oldText = CompositeTextUtils.ConvertSymbolListToString(_tokenizedMask.GetTextSymbols(MaskFormat.IncludePrompt, true)).TrimEnd(' ');
            _tokenizedMask.UpdateMask(CompositeTextUtils.ConvertToSymbolList(Mask), true);
            UpdatePromptFromMask();
            if (!wasEmpty && _tokenizedMask.IsEmpty)
            {
                Text = oldText;
                return;
            }
            else if (wasEmpty && !_tokenizedMask.IsEmpty)
            {
                Int32 dummy;
                _tokenizedMask.ProcessTextChange(0, null, CompositeTextUtils.ConvertToSymbolList(Text), 0, false, out dummy);
            }
            UpdateText(0, true);
        }

        private void OnPromptCharChanged(Char old)
        {
            if (GetFlag(Flags.IgnorePromptChange)) return;
            _tokenizedMask.PromptPresenter = PromptChar.ToString();
            UpdateText(0, true);
        }

        private void OnTextMaskFormatChanged(MaskFormat old)
        {
            UpdateValueProperty();
        }

        private void OnValueChanged(String old)
        {
            if (GetFlag(Flags.IgnoreValueChange)) return;
            Text = Value ?? string.Empty;
        }

        internal override void OnWatermarkChanged(Object oldValue)
        {
            base.OnWatermarkChanged(oldValue);
            UpdateIsWatermarked();
        }

        /// <summary>
        /// Indicates whether the watermark is visible or not.
        /// </summary>
        public override Boolean IsWatermarked
        {
            get
            {
                Boolean hasText = _tokenizedMask.IsEmpty
                    ? String.IsNullOrEmpty(Text)
                    : _tokenizedMask.GetTextSymbols(MaskFormat.ExcludePromptAndLiterals).Count == 0;
                Boolean show = hasText && Watermark != null && Watermark.ToString().Length > 0;
                if (IsReadOnly) return show;
                return IsFocused ? false : show;
            }
        }


        internal override void OnTextTranslation()
        {
            base.OnTextTranslation();
    
            if (GetFlag(Flags.IgnoreTextChange))
                return;

            ProcessTextChangeAndUpdate();
        }

        /// <summary>
        /// Raises the <see cref="MaskedTextChanged"/> event.
        /// </summary>
        protected virtual void OnMaskedTextChanged(MaskedTextChangedEventArgs e)
        {
            if (MaskedTextChanged != null)
                MaskedTextChanged(this, e);
        }

        #endregion

        #region Private

        private TextProcessingInfo ProcessTextChange()
        {
            var replaceMode = ReplaceMode;
            if (_tokenizedMask.IsEmpty)
            {
                return new TextProcessingInfo(Text, SelectionStart, true);
            }
            IList<String> newSymbols = CompositeTextUtils.ConvertToSymbolList(Text);
            TextChangeInfo change = CompositeTextUtils.GetTextChange(_prevTextSymbols, newSymbols, SelectionStart);
            var oldCharacters = new List<String>();
            var newCharacters = new List<String>();
            Int32 oldCharactersCount = 0;
            Int32 common = Math.Min(change.AddedLength, change.RemovedLength);
            for (Int32 i = change.Offset; i < change.Offset + common; i++)
            {
                oldCharacters.Add(newSymbols[i]);
            }
            if (change.AddedLength > change.RemovedLength)
            {
                var startPosition = change.Offset + common;
                Int32 length = change.AddedLength - change.RemovedLength;
                for (Int32 i = startPosition; i < startPosition + length; i++)
                {
                    newCharacters.Add(newSymbols[i]);
                }
            }
            else
            {
                oldCharactersCount = change.RemovedLength - change.AddedLength;
            }
            var originalCursorPosition = SelectionStart;
            Int32 cursorPosition;
            Boolean success = _tokenizedMask.ProcessTextChange(change.Offset, oldCharacters, newCharacters, oldCharactersCount, replaceMode, out cursorPosition);
            return new TextProcessingInfo(CompositeTextUtils.ConvertSymbolListToString(_tokenizedMask.GetTextSymbols()), cursorPosition, success);
        }

        private void ProcessTextChangeAndUpdate()
        {
            var processingInfo = ProcessTextChange();
            UpdateText(processingInfo.CursorPosition, processingInfo.IsSuccess);
        }

        private void UpdateText(Int32 cursorPosition, bool success)
        {
            MaskedTextChangedEventArgs ea = null;
            var oldText = CompositeTextUtils.ConvertSymbolListToString(_prevTextSymbols);
            if (_tokenizedMask.IsEmpty)
            {
                _prevTextSymbols = CompositeTextUtils.ConvertToSymbolList(Text);
                if (oldText != Text)
                {
                    ea = new MaskedTextChangedEventArgs(Text, oldText);
                }
                UpdateValueProperty();
            }
            else
            {
                var selectionStart =SelectionStart;
                SetFlag(Flags.IgnoreTextChange, true);
                try
                {
                    IList<String> symbols = _tokenizedMask.GetTextSymbols();
                    String str = CompositeTextUtils.ConvertSymbolListToString(symbols);
                    if (Text != str)
                    {
                        Text = str;
                        if (!success)
                        {
                            SelectionStart = _lastCorrectCursorPosition;
                        }
                        else
                        {
                            if (selectionStart != 0 && cursorPosition >= 0)
                            {
                                SelectionStart = cursorPosition;

                            }
                            _lastCorrectCursorPosition = SelectionStart;
                        }
                    }
                    _prevTextSymbols = symbols;
                    if (oldText != str)
                    {
                        ea = new MaskedTextChangedEventArgs(str, oldText);
                    }
                    UpdateValueProperty();
                }
                finally
                {
                    SetFlag(Flags.IgnoreTextChange, false);
                }
            }
            if (ea != null) OnMaskedTextChanged(ea);
        }

        private void UpdateValueProperty()
        {
            SetFlag(Flags.IgnoreValueChange, true);
            try
            {
                String newValue = _tokenizedMask.IsEmpty
                    ? Text
                    : CompositeTextUtils.ConvertSymbolListToString(_tokenizedMask.GetTextSymbols(TextMaskFormat));
                if (Value != newValue)
                {
                    Value = newValue;
                }
            }
            finally
            {
                SetFlag(Flags.IgnoreValueChange, false);
            }
        }

        private void UpdatePromptFromMask()
        {
            if (_tokenizedMask.PromptPresenter[0] == PromptChar)
                return;

            SetFlag(Flags.IgnorePromptChange, true);
            try
            {
                PromptChar = _tokenizedMask.PromptPresenter[0];
            }
            finally
            {
                SetFlag(Flags.IgnorePromptChange, false);
            }
        }

        private void C1MaskedTextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            _lastCorrectCursorPosition = SelectionStart;
        }

        private void C1MaskedTextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            SetFlag(Flags.IsLoaded, false);
            _lastLoadedMask = Mask;
        }

        private void C1MaskedTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            SetFlag(Flags.IsLoaded, true);
            UpdateAfterdDeferment();
        }

        private void UpdateAfterdDeferment()
        {
            Boolean update = CompositeTextUtils.ConvertSymbolListToString(_prevTextSymbols) != Text;
            if (_lastLoadedMask != Mask || update)
            {
                _tokenizedMask.UpdateMask(CompositeTextUtils.ConvertToSymbolList(Mask), false);
                UpdatePromptFromMask();
                update = !_tokenizedMask.IsEmpty;
            }
            if (update)
            {
                Int32 dummy;
                _tokenizedMask.ProcessTextChange(0, null, CompositeTextUtils.ConvertToSymbolList(Text), 0, false, out dummy);
                UpdateText(0, true);
            }
            _lastLoadedMask = Mask;
        }

        private Boolean GetFlag(Flags flag)
        {
            return (this._flags & flag) == flag;
        }

        private void SetFlag(Flags flag, Boolean on)
        {
            if (on)
                this._flags |= flag;
            else
                this._flags &= ~flag;
        }

        #endregion

        #region TextProcessingInfo

        private class TextProcessingInfo
        {
            #region Ctor

            public TextProcessingInfo(String text, Int32 cursorPosition, Boolean isSuccess)
            {
                Text = text;
                CursorPosition = cursorPosition;
                IsSuccess = isSuccess;
            }

            #endregion

            #region Properties

            public String Text { get; private set; }
            public Int32 CursorPosition { get; private set; }
            public Boolean IsSuccess { get; private set; }

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// Provides data for the <see cref="C1MaskedTextBox.MaskedTextChanged"/> event.
    /// </summary>
    public class MaskedTextChangedEventArgs: EventArgs
    {
        readonly String _oldText;
        readonly String _newText;

        public MaskedTextChangedEventArgs(String newText, String oldText)
        {
            _newText = newText;
            _oldText = oldText;
        }

        /// <summary>
        /// Gets the previous text value.
        /// </summary>
        public String OldText
        {
            get { return _oldText; }
        }

        /// <summary>
        /// Gets the new value of the text.
        /// </summary>
        public String NewText
        {
            get { return _newText; }
        }
    }
}
