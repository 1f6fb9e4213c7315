using System;
using System.Globalization;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Input;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents an <see cref="ContentControl"/> with a header.
    /// </summary>
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Disabled")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "MouseOver")]
    [TemplatePart(Name = HeaderPresenterElementName, Type = typeof(ContentPresenter))]
    public class C1HeaderedContentControl : ContentControl
    {
        #region Overrides

        /// <summary>
        /// Sets default values for overriden properties.
        /// </summary>
        private void SetCustomDefaultValues()
        {
            // The header control is not meant to take keyboard focus itself; focus goes to its
            // content.
            IsTabStop = false;
            IsEnabled = true;
        }    

        #endregion

        #region Template parts

        /// <summary>
        /// Must match the x:Name of the ContentPresenter in the control template, or the header is
        /// never shown.
        /// </summary>
        internal const string HeaderPresenterElementName = "HeaderPresenter";
        /// <summary>
        /// Null until a template with the header part is applied; every use checks for null first.
        /// </summary>
        internal ContentPresenter _elementHeaderPresenter;
        #endregion

        #region Visual states

        /// <summary>
        /// Moves the control to the visual state that matches its current state.
        /// </summary>
        /// <param name="useTransitions">Whether to use transitions when changing the state.</param>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            // Each check stands alone rather than forming an if/else chain, so when enabled the
            // control first goes to MouseOver and then, unless hovered or forced, on to Normal.
            // The last call decides the state that stays.
            if (!IsEnabled)
            {
                VisualStateHelper.GoToState(this, "Disabled", useTransitions);
            }
            if (IsEnabled)
            {
                VisualStateHelper.GoToState(this, "MouseOver", useTransitions);
            }
            // ForceMouseOver keeps the hover look even when the pointer is not over the control,
            // so either flag alone blocks the return to Normal.
            if (IsEnabled && !IsMouseOver && !ForceMouseOver)
            {
                VisualStateHelper.GoToState(this, "Normal", useTransitions);
            }
        }

        #endregion

        #region Dependency properties

        /// <summary>
        /// Identifies the <see cref="Header"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(C1HeaderedContentControl), new PropertyMetadata(null, OnHeaderPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="HeaderTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(C1HeaderedContentControl), null);

        /// <summary>
        /// Identifies the <see cref="HeaderFontFamily"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontFamilyProperty = DependencyProperty.Register("HeaderFontFamily", typeof(FontFamily), typeof(C1HeaderedContentControl), new PropertyMetadata(new FontFamily("Portable User Interface")));

        /// <summary>
        /// Identifies the <see cref="HeaderFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontSizeProperty = DependencyProperty.Register("HeaderFontSize", typeof(double), typeof(C1HeaderedContentControl), new PropertyMetadata(11d));

        /// <summary>
        /// Identifies the <see cref="HeaderFontStretch"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontStretchProperty = DependencyProperty.Register("HeaderFontStretch", typeof(FontStretch), typeof(C1HeaderedContentControl), null);

        /// <summary>
        /// Identifies the <see cref="HeaderFontStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontStyleProperty = DependencyProperty.Register("HeaderFontStyle", typeof(FontStyle), typeof(C1HeaderedContentControl), null);

        /// <summary>
        /// Identifies the <see cref="HeaderFontWeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontWeightProperty = DependencyProperty.Register("HeaderFontWeight", typeof(FontWeight), typeof(C1HeaderedContentControl), null);

        /// <summary>
        /// Identifies the <see cref="HeaderPadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderPaddingProperty = DependencyProperty.Register("HeaderPadding", typeof(Thickness), typeof(C1HeaderedContentControl), null);

        /// <summary>
        /// Identifies the <see cref="HorizontalHeaderAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty = DependencyProperty.Register("HorizontalHeaderAlignment", typeof(HorizontalAlignment), typeof(C1HeaderedContentControl), new PropertyMetadata(HorizontalAlignment.Stretch));

        /// <summary>
        /// Identifies the <see cref="VerticalHeaderAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalHeaderAlignmentProperty = DependencyProperty.Register("VerticalHeaderAlignment", typeof(VerticalAlignment), typeof(C1HeaderedContentControl), new PropertyMetadata(VerticalAlignment.Stretch));

        /// <summary>
        /// Identifies the <see cref="HeaderBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(C1HeaderedContentControl), null);

        /// <summary>
        /// Identifies the <see cref="HeaderForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty = DependencyProperty.Register("HeaderForeground", typeof(Brush), typeof(C1HeaderedContentControl), null);

        /// <summary>
        /// Identifies the <see cref="IsMouseOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverProperty = DependencyProperty.Register("IsMouseOver", typeof(bool), typeof(C1HeaderedContentControl), new PropertyMetadata(false, OnIsMouseOverPropertyChanged));

        /// <summary>
        /// Internal so that owning controls can hold the hover look without touching the public
        /// IsMouseOver value.
        /// </summary>
        internal static readonly DependencyProperty ForceMouseOverProperty = DependencyProperty.Register("ForceMouseOver", typeof(bool), typeof(C1HeaderedContentControl), new PropertyMetadata(false, OnForceMouseOverPropertyChanged));

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the header of the ContentControl.
        /// </summary>
        /// <value>
        /// The header of the ContentControl.
        /// </value>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// The cast assumes the property is only ever set on this type, as its registration
        /// ensures.
        /// </summary>
        private static void OnHeaderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var @this = d as C1HeaderedContentControl;
            var oldValue = e.OldValue;
            // The header is pushed into the presenter by hand, so a new Header value shows at once
            // without a template binding.
            @this.OnHeaderChanged(oldValue);
        }

        /// <summary>
        /// Gets or sets the template that is 
        /// used to display the header content of the <see cref="C1HeaderedContentControl"/>.
        /// </summary>
        /// <value>
        /// The template that is used to display the header content 
        /// of the <see cref="C1HeaderedContentControl"/>.
        /// </value>
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the requested font family
        /// for the header.
        /// </summary>
        /// <value>
        /// The requested font family for the header.
        /// </value>
        public FontFamily HeaderFontFamily
        {
            get { return (FontFamily)GetValue(HeaderFontFamilyProperty); }
            set { SetValue(HeaderFontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the requested font size for the 
        /// header.
        /// </summary>
        /// <value>
        /// The requested font size for the header. The default font size is 11.
        /// </value>
        public double HeaderFontSize
        {
            get { return (double)GetValue(HeaderFontSizeProperty); }
            set { SetValue(HeaderFontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the requested font stretching
        /// for the header.
        /// </summary>
        /// <value>
        /// The requested font stretching for the header.
        /// </value>
        public FontStretch HeaderFontStretch
        {
            get { return (FontStretch)GetValue(HeaderFontStretchProperty); }
            set { SetValue(HeaderFontStretchProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the requested font style
        /// for the header.
        /// </summary>
        /// <value>
        /// The requested font style for the header.
        /// </value>
        public FontStyle HeaderFontStyle
        {
            get { return (FontStyle)GetValue(HeaderFontStyleProperty); }
            set { SetValue(HeaderFontStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the font weight for the
        /// header.
        /// </summary>
        /// <value>
        /// The font weight for the header.
        /// </value>
        public FontWeight HeaderFontWeight
        {
            get { return (FontWeight)GetValue(HeaderFontWeightProperty); }
            set { SetValue(HeaderFontWeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the header's padding.
        /// </summary>
        /// <value>
        /// The header's padding.
        /// </value>
        public Thickness HeaderPadding
        {
            get { return (Thickness)GetValue(HeaderPaddingProperty); }
            set { SetValue(HeaderPaddingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the header.
        /// </summary>
        /// <value>
        /// The horizontal alignment of the header.
        /// </value>
        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty); }
            set { SetValue(HorizontalHeaderAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the header.
        /// </summary>
        /// <value>
        /// The vertical alignment of the header.
        /// </value>
        public VerticalAlignment VerticalHeaderAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalHeaderAlignmentProperty); }
            set { SetValue(VerticalHeaderAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush that describes the background of the header.
        /// </summary>
        /// <value>
        /// A brush that describes the background of the header.
        /// </value>
        public Brush HeaderBackground
        {
            get { return (Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush that describes the foreground color
        /// of the header.
        /// </summary>
        /// <value>
        /// A brush that describes the foreground color of the header.
        /// </value>
        public Brush HeaderForeground
        {
            get { return (Brush)GetValue(HeaderForegroundProperty); }
            set { SetValue(HeaderForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the mouse cursor is over the C1HeaderedContentControl.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the mouse cursor is over the C1HeaderedContentControl; otherwise, <c>false</c>.
        /// </value>
        public bool IsMouseOver
        {
            get { return (bool)GetValue(IsMouseOverProperty); }
            internal set { SetValue(IsMouseOverProperty, value); }
        }

        /// <summary>
        /// Occurs when the <see cref="IsMouseOver"/> property has changed.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<bool>> IsMouseOverChanged;
        /// <summary>
        /// The IsMouseOverChanged event is raised only while this flag is true, so updating
        /// IsMouseOver alone does not notify subscribers.
        /// </summary>
        bool _throwIsMouseOverChanged;

        static void OnIsMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1HeaderedContentControl cHeaderedContentControl = d as C1HeaderedContentControl;
            // Both conditions are needed: a subscriber must exist, and raising must be enabled.
            if (cHeaderedContentControl.IsMouseOverChanged != null && cHeaderedContentControl._throwIsMouseOverChanged)
            {
                cHeaderedContentControl.IsMouseOverChanged(cHeaderedContentControl, new PropertyChangedEventArgs<bool>() { OldValue = (bool)e.OldValue, NewValue = (bool)e.NewValue });
            }
            // The visual state is refreshed on every change, whether or not the event was raised,
            // with transitions because the change comes from user interaction.
            cHeaderedContentControl.ChangeVisualStateCommon(true);
        }

        internal bool ForceMouseOver
        {
            get { return (bool)GetValue(ForceMouseOverProperty); }
            set { SetValue(ForceMouseOverProperty, value); }
        }

        static void OnForceMouseOverPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1HeaderedContentControl cHeaderedContentControl = d as C1HeaderedContentControl;
            // A change to the forced flag re-evaluates the state the same way a real hover change
            // does.
            cHeaderedContentControl.ChangeVisualStateCommon(true);
        }
        #endregion
        #region Overriden Public Methods
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code 
        /// or internal processes (such as a rebuilding layout pass) call 
        /// <see cref="M:Windows.UI.Xaml.Controls.Control.ApplyTemplate"/>. In simplest terms, this means 
        /// the method is called just before a UI element displays in an application. 
        /// For more information, see Remarks.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            // This runs before the base call and before the part is looked up again, so the old
            // presenter lets go of the header. Otherwise the same object could stay attached to
            // two presenters when the template is replaced.
            OnBeforeApplyTemplate();

            // Lookups add their messages to this string. An empty result means every part was
            // found as expected.
            string errorMessage = string.Empty;
            base.OnApplyTemplate();

            // The part is not required, so a missing presenter only adds a message here and does
            // not throw inside the lookup.
            _elementHeaderPresenter = GetTemplateChild<ContentPresenter>(HeaderPresenterElementName, false, ref errorMessage);
            if (_elementHeaderPresenter != null)
            {
                // The part is filled even when errors were collected, so a partly valid template
                // still shows the header.
                InitializeHeaderPresenterPart();
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                // A control with no template at all has no parts to find, so missing parts are not
                // treated as an error.
                if (this.Template == null)
                {
                    // If a Template isn't set at all then don't fail
                    return;
                }

                // In a designer, a broken template is tolerated so the design surface keeps
                // working. At run time it raises an error.
                if (!PlatformIndependent.IsInDesignMode(this))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                        "Template cannot be applied to C1HeaderedContentControl.\nDetails: {0}",
                        errorMessage));
                }
            }
            else
            {
                // The first state is set without transitions so the control does not animate into
                // its look on first display.
                ChangeVisualStateCommon(false);
            }
        }
        #endregion

        #region Private methods

        private void OnHeaderChanged(object oldValue)
        {
            // Header may be set before a template is applied. In that case
            // InitializeHeaderPresenterPart copies it later.
            if (_elementHeaderPresenter != null)
            {
                _elementHeaderPresenter.Content = Header;
            }
        }

        private void InitializeHeaderPresenterPart()
        {
            _elementHeaderPresenter.Content = Header;
        }

        void OnBeforeApplyTemplate()
        {
            if (_elementHeaderPresenter != null)
            {
                // Clearing the content detaches the header object from the outgoing template's
                // presenter.
                _elementHeaderPresenter.Content = null;
            }
        }

        /// <summary>
        /// Helper routine, takes in an errors list and appends a particular element's existence or 
        /// nonexistence to that list, and throws an exception if required.
        /// <typeparam name="T">Expected type.</typeparam>
        /// <param name="childName">Name of the element.</param>
        /// <param name="required">Should throw an exception if the template part was not found.</param>
        /// <param name="errors">Error list.</param>
        /// </summary>
        private T GetTemplateChild<T>(string childName, bool required, ref string errors) where T : class
        {
            // The base lookup returns null when no element has this name. VerifyTemplateChild
            // records that, or a wrong type, in errors.
            DependencyObject elementAsDO = GetTemplateChild(childName);
            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "template part", childName, elementAsDO, required, ref errors);
            // A found element of the wrong type also yields null here, so callers only need to
            // check for null.
            return elementAsDO as T;
        }

        /// <summary>
        /// Helper routine, takes in an errors list and appends a particular element's existence or 
        /// nonexistence to that list, and throws an exception if required.
        /// <typeparam name="T">Expected type.</typeparam>
        /// <param name="root">Root element.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <param name="required">Should throw an exception if the template part was not found.</param>
        /// <param name="errors">Error list.</param>
        /// </summary>
        private static T GetTemplateChildResource<T>(FrameworkElement root, string resourceName, bool required, ref string errors) where T : class
        {
            // Reads only this element's own resource dictionary; returns null when the key is
            // absent.
            object resource = root.Resources[resourceName];

            ApplyTemplateHelper.VerifyTemplateChild(typeof(T), "resource", resourceName, resource, required, ref errors);
            return resource as T;
        }

        private static Storyboard GetTemplateChildResource(FrameworkElement root, string resourceName, bool required, ref string errors)
        {
            return GetTemplateChildResource<Storyboard>(root, resourceName, required, ref errors);
        }

        /// <summary>
        /// Transitions are off here, so the state switch on pointer entry is immediate.
        /// </summary>
        void OnPointerEntered(object param0, Windows.UI.Xaml.RoutedEventArgs param1)
        {
            ChangeVisualStateCommon(false);
        }

        /// <summary>
        /// Matches the property-changed callback shape, so any property that affects the visual
        /// state can route through one handler.
        /// </summary>
        void OnPropertyRelatedToVisualStatesChanged(object s, DependencyPropertyChangedEventArgs a)
        {
            ChangeVisualStateCommon(true);
        }
        #endregion
    }
}
