/*
 * Reads a value from an item along a property path. The static factory chooses a subclass by how
 * complex the path is, and ReadValue turns any failure while reading into null.
 */
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet
{
    internal abstract class ValueAccessorBase : DependencyObject
    {
        protected abstract object ReadValueImpl(object item);

        /// <summary>
        /// An empty path reads the whole item, a single name reads one property, a dotted chain
        /// reads each link in turn, and any other path goes through a binding.
        /// </summary>
        internal static ValueAccessorBase GetValueAccessor(string propertyName, MiscHelpers.BindingPathComplexity pathComplexity)
        {   
            //-- note: 'value' is to return as it was, no string conversion, trimming, etc is permitted
            switch (pathComplexity)
            {
                case MiscHelpers.BindingPathComplexity.Empty:
                    return new EntireValueAccessor();
                case MiscHelpers.BindingPathComplexity.SingleProperty:
                    return new PropertyDescriptorValueAccessor(propertyName);
                case MiscHelpers.BindingPathComplexity.PropertyChain:
                    return new PropertyChainValueAccessor(propertyName);
                default:
                    return new BindingValueAccessor(propertyName);
            }
        }

        public static ValueAccessorBase GetValueAccessor(string propertyName)
        {
            return GetValueAccessor(propertyName, MiscHelpers.GetBindingPathComplexity(propertyName));
        }

        /// <summary>
        /// Any exception from the subclass yields null, so a failed read looks the same as a null
        /// value to the callers that sort and group.
        /// </summary>
        public object ReadValue(object item)
        {
            try
            {
                return ReadValueImpl(item);
            }
            catch
            {
                return null;
            }
        }
    }
}
