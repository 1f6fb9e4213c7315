using System;
using System.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Groups items by the value of one property, optionally passed through a converter. Group
    /// names are matched with the configured string comparison, which is ordinal by default.
    /// </summary>
    public class PropertyGroupDescription : GroupDescription
    {
        private IValueConverter _converter;
        private string _propertyName;
        private StringComparison _stringComparison = StringComparison.Ordinal;

        private ValueAccessorBase _valueAccessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Windows.Data.PropertyGroupDescription" /> class.
        /// </summary>
        public PropertyGroupDescription()
            : this(null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Windows.Data.PropertyGroupDescription" /> class, using the specified property name.
        /// </summary>
        /// <param name="propertyName">The name of the property to use when grouping.</param>
        public PropertyGroupDescription(string propertyName)
            : this(propertyName, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Windows.Data.PropertyGroupDescription" /> class, using the specified property name and converter.
        /// </summary>
        /// <param name="propertyName">The name of the property to use when grouping.</param>
        /// <param name="converter">An object handling some value conversions during grouping.</param>
        public PropertyGroupDescription(string propertyName, IValueConverter converter)
            : this(propertyName, converter, StringComparison.Ordinal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Windows.Data.PropertyGroupDescription" /> class, using the specified property name, converter, and string comparison.
        /// </summary>
        /// <param name="propertyName">The name of the property to use when grouping.</param>
        /// <param name="converter">An object handling some value conversions during grouping.</param>
        /// <param name="stringComparison">Determines how strings match when comparing group names.</param>
        public PropertyGroupDescription(string propertyName, IValueConverter converter, StringComparison stringComparison)
        {
            this._converter = converter;
            this._stringComparison = stringComparison;
            // The field is set directly, so building an instance raises no change notification.
            this.UpdatePropertyName(propertyName);
        }
        /// <summary>
        /// Converts the given item to its associated group name.
        /// </summary>
        /// <returns>
        /// The associated group name.
        /// </returns>
        /// <param name="item">The item to convert to a group name.</param>
        /// <param name="level">The level of the group for which the name is to be calculated.</param>
        /// <param name="culture">The culture to use when converting the name.</param>
        public override object GroupNameFromItem(object item, int level, System.Globalization.CultureInfo culture)
        {
            if (item == null)
            {
                // A null item belongs to the null group, and its property is not read.
                return null;
            }
            object propertyValue = this._valueAccessor.ReadValue(item);
            // The converter is skipped for null values, so null never reaches it.
            if (this.Converter != null && propertyValue != null)
            {
                // WinRT converters take a language string, so the culture is passed by name and
                // the level goes in as the parameter. culture must not be null on this path.
                propertyValue = this.Converter.Convert(propertyValue, typeof(object), level, culture.Name);
            }
            return propertyValue;
        }
        /// <summary>
        /// Determines whether the specified name and the name of a group match.
        /// </summary>
        /// <returns>
        /// true if the item should belong to the group; otherwise, false.
        /// </returns>
        /// <param name="groupName">The name of a group.</param><param name="itemName">The name to evaluate for matching the group name.</param>
        public override bool NamesMatch(object groupName, object itemName)
        {
            // String comparison rules apply only when both names are strings. Anything else,
            // including a string against a non-string, falls back to object.Equals, and two nulls
            // match.
            string str = groupName as string;
            string str2 = itemName as string;
            if (str != null && str2 != null)
            {
                return string.Equals(str, str2, this.StringComparison);
            }
            return object.Equals(groupName, itemName);
        }
        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        private void UpdatePropertyName(string propertyName)
        {
            this._propertyName = propertyName;
            this._valueAccessor = ValueAccessorBase.GetValueAccessor(propertyName);
        }

        /// <summary>
        /// Gets or sets an object handling some value conversions during grouping.
        /// </summary>
        /// <returns>
        /// The object handling some value conversions.
        /// </returns>
        public IValueConverter Converter
        {
            get
            {
                return this._converter;
            }
            set
            {
                // Notifies even when the same converter is assigned again.
                this._converter = value;
                this.OnPropertyChanged("Converter");
            }
        }
        /// <summary>
        /// Gets or sets the name of the property to use when grouping.
        /// </summary>
        /// <returns>
        /// The name of the property to use when grouping.
        /// </returns>
        public string PropertyName
        {
            get
            {
                return this._propertyName;
            }
            set
            {
                // The accessor is rebuilt before the notification, so listeners already see the
                // new one.
                this.UpdatePropertyName(value);
                this.OnPropertyChanged("PropertyName");
            }
        }
        /// <summary>
        /// Gets or sets the comparison rules to use when matching strings against groups.
        /// </summary>
        /// <returns>
        /// The comparison rules to use when matching strings against groups.
        /// </returns>
        public StringComparison StringComparison
        {
            get
            {
                return this._stringComparison;
            }
            set
            {
                // Takes effect on the next NamesMatch call. The setter only stores the value and
                // notifies.
                this._stringComparison = value;
                this.OnPropertyChanged("StringComparison");
            }
        }
    }
}
