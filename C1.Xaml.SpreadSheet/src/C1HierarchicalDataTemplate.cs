/*
 * A DataTemplate that also carries an ItemsSource binding and an ItemTemplate for nested items.
 * Its setters only store the value and raise no change notification.
 */
using System.ComponentModel;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet 
{
	public class C1HierarchicalDataTemplate : DataTemplate 
	{
		/// <summary>
		/// Hidden from editor code completion.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public DataTemplate Template { get; set; }

		private Binding _itemsSource;
		public Binding ItemsSource 
		{
			get { return _itemsSource; }
			set 
			{
				if (_itemsSource != value) 
				{
					_itemsSource = value;
				}
			}
		}

		private DataTemplate _itemTemplate;
		public DataTemplate ItemTemplate 
		{
			get { return _itemTemplate; }
			set 
			{
				if (_itemTemplate != value) 
				{
					_itemTemplate = value;
				}
			}
		}
	}
}
