/*
 * Provides a templated control whose items live in a C1ItemCollection and are shown by a
 * C1VirtualizingPanel loaded from the ItemsPanel template into the first ScrollViewer of the
 * control's template. Setting ItemsSource hands the source to the item collection, and each change
 * of that collection goes to the panel, which is remeasured, and then to the OnItemsChanged hook.
 * The generator calls the internal wrappers, which route to virtual overrides that decide whether
 * an item is its own container and that create, fill and clear ContentControl containers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Items is the content property, so elements written inside the control in XAML become items.
    /// </summary>
    [ContentProperty(Name = "Items")]
    public abstract class C1ItemsControl : Control
    {
        #region fields
        C1VirtualizingPanel _panel;
        /// <summary>
        /// Created with the field so the constructor can subscribe to its change event.
        /// </summary>
        C1ItemCollection _items = new C1ItemCollection();
        C1ItemContainerGenerator _generator;
        #endregion

        #region ctor
        public C1ItemsControl()
        {
            // Derived controls use the C1ItemsControl default style unless they set their own key.
            this.DefaultStyleKey = typeof(C1ItemsControl);
            SetCustomDefaultValues();
        }
        #endregion

        #region dependency properties
        public static readonly DependencyProperty ItemStyleProperty = DependencyProperty.Register("ItemStyle",
             typeof(Style), typeof(C1ItemsControl), null);

        public Style ItemStyle
        {
            get { return (Style)GetValue(ItemStyleProperty); }
            set { SetValue(ItemStyleProperty, value); }
        }

        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate",
            typeof(DataTemplate), typeof(C1ItemsControl), null);

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public static readonly DependencyProperty ItemTemplateSelectorProperty = DependencyProperty.Register("ItemTemplateSelector",
            typeof(C1DataTemplateSelector), typeof(C1ItemsControl), null);

        public C1DataTemplateSelector ItemTemplateSelector
        {
            get { return (C1DataTemplateSelector)GetValue(ItemTemplateSelectorProperty); }
            set { SetValue(ItemTemplateSelectorProperty, value); }
        }

        public static readonly DependencyProperty ItemsPanelProperty = DependencyProperty.Register("ItemsPanel",
            typeof(DataTemplate), typeof(C1ItemsControl), null);

        public DataTemplate ItemsPanel
        {
            get { return (DataTemplate)GetValue(ItemsPanelProperty); }
            set { SetValue(ItemsPanelProperty, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable),
        typeof(C1ItemsControl), new PropertyMetadata(null, OnItemsSourcePropertyChanged));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Routes the static property callback to the instance whose ItemsSource changed.
        /// </summary>
        private static void OnItemsSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as C1ItemsControl;
            var oldValue = (IEnumerable)e.OldValue;
            control.OnItemsSourceChanged(oldValue);
        }

        public static readonly DependencyProperty ItemContainerTransitionsProperty = DependencyProperty.Register("ItemContainerTransitions",
            typeof(TransitionCollection), typeof(C1ItemsControl), null);

        public TransitionCollection ItemContainerTransitions
        {
            get { return (TransitionCollection)GetValue(ItemContainerTransitionsProperty); }
            set { SetValue(ItemContainerTransitionsProperty, value); }
        }

        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyProperty.Register("DisplayMemberPath",
            typeof(string), typeof(C1ItemsControl), null);

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }
        #endregion

        #region onApplyTemplate

        /// <summary>
        /// Subscribed once at construction, so collection changes made before a template is applied
        /// still reach the OnItemsChanged hook.
        /// </summary>
        void SetCustomDefaultValues()
        {
            _items.CollectionChanged += OnItemsChanged;
        }

        /// <summary>
        /// A panel is created only when ItemsPanel is set, and each template application loads a
        /// new panel instance that replaces the content of the first ScrollViewer found among the
        /// control's children.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (this.ItemsPanel != null)
            {
                _panel = this.ItemsPanel.LoadContent() as C1VirtualizingPanel;
                var sv = this.GetAllChildren<ScrollViewer>().FirstOrDefault();
                sv.Content = _panel;
            }
        }
        #endregion

        #region items handle
        public C1ItemCollection Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Created on first access and then kept, so every caller shares one generator and its
        /// container cache.
        /// </summary>
        public C1ItemContainerGenerator ItemContainerGenerator
        {
            get
            {
                if (_generator == null)
                {
                    _generator = new C1ItemContainerGenerator(this);
                }
                return _generator;
            }
        }

        void OnItemsSourceChanged(IEnumerable oldValue)
        {
            _items.ItemsSource = this.ItemsSource;
        }
        /// <summary>
        /// The panel is notified before the hook so its slots are up to date when derived classes
        /// react; before a template is applied only the hook runs.
        /// </summary>
        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_panel != null)
            {
                _panel.NotifyItemsChanged(e);
                _panel.InvalidateMeasure();
            }
            OnItemsChanged(e);
        }

        protected virtual void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
        }

        internal bool IsItemItsOwnContainer(object item)
        {
            return IsItemItsOwnContainerOverride(item);
        }

        internal DependencyObject GetContainerForItem()
        {
            return GetContainerForItemOverride();
        }

        internal void PrepareContainerForItem(DependencyObject element, object item)
        {
            PrepareContainerForItemOverride(element, item);
        }

        internal void ClearContainerForItem(DependencyObject element, object item)
        {
            ClearContainerForItemOverride(element, item);
        }

        /// <summary>
        /// By default a ContentControl item is placed directly instead of being wrapped in a new
        /// container.
        /// </summary>
        protected virtual bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ContentControl;
        }

        /// <summary>
        /// The style is bound rather than copied, so changing ItemStyle later restyles existing
        /// containers.
        /// </summary>
        protected virtual DependencyObject GetContainerForItemOverride()
        {
            var container = new ContentControl();
            container.SetBinding(FrameworkElement.StyleProperty, new Binding().From<C1ItemsControl>(this, x => x.ItemStyle));
            return container;
        }

        /// <summary>
        /// Nothing is done when the container is the item itself. The selector's template is used
        /// first, falling back to ItemTemplate when there is no selector or it returns null;
        /// Foreground is bound to this control's value on the container and also on the item when
        /// it is a Control.
        /// </summary>
        protected virtual void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            if (element != item)
            {
                var container = element as ContentControl;
                var selector = this.ItemTemplateSelector;
                var template = selector != null ? selector.SelectTemplate(item, element) :  null;
                template = template == null ? this.ItemTemplate : template;
                container.ContentTemplate = template;
                container.Content = item;
                container.SetBinding<C1ItemsControl>(Control.ForegroundProperty, this, x => x.Foreground);
                if (item is Control)
                {
                    (item as Control).SetBinding<C1ItemsControl>(Control.ForegroundProperty, this, x => x.Foreground);
                }
            }
        }
        /// <summary>
        /// Only the template and content are reset; the Foreground binding set during preparation
        /// stays on the container.
        /// </summary>
        protected virtual void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            if (element != item)
            {
                var container = element as ContentControl;
                container.ContentTemplate = null;
                container.Content = null;
            }
        }

        /// <summary>
        /// Returns the first C1ItemsControl among the panel's parents, or null when there is none.
        /// </summary>
        public static C1ItemsControl GetItemsOwner(Panel panel)
        {
            return panel.GetParents(true).FirstOrDefault(fe => fe is C1ItemsControl) as C1ItemsControl;
        }

        /// <summary>
        /// Null until OnApplyTemplate has loaded a panel from ItemsPanel.
        /// </summary>
        protected C1VirtualizingPanel GetItemsHost()
        {
            return _panel;
        }
        #endregion items
    }
}
