/*
 * A sort key made of property name and direction, plus an observable collection of such keys that
 * raises change notifications.
 */
using System.Collections.ObjectModel;

namespace C1.Xaml.SpreadSheet
{
    public class SortDescription
    {
        /// <summary>
        /// Neither argument is checked, and both stay settable afterwards.
        /// </summary>
        public SortDescription(string propertyName, ListSortDirection direction)
        {
            this.PropertyName = propertyName;
            this.Direction = direction;
        }

        public string PropertyName { get; set; }

        public ListSortDirection Direction { get; set; }
    }

    public class SortDescriptionCollection : ObservableCollection<SortDescription>
    {
        public SortDescriptionCollection()
            : base()
        {
        }
    }
}
