/*
 * Holds the size, start point and end point of an arc as a bindable object. Each property setter
 * stores the value and then raises PropertyChanged with that property's name, so bound views
 * refresh.
 */
using System.ComponentModel;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace C1.Xaml.SpreadSheet
{
	public class ArcSegmentDef : INotifyPropertyChanged
	{
		private Size _size;
		public  Size Size
		{ 
			get { return _size; }
			// The event fires on every assignment, even when the new value equals the old one.
			set { 
				_size = value; 
				OnPropertyChanged("Size"); 
			} 
		}
		
		private Point _startPoint;
		public Point StartPoint
		{ 
			get { return _startPoint; }
			set { 
				_startPoint = value; 
				OnPropertyChanged("StartPoint"); 
			} 
		}
		
		private Point _endPoint;
		public Point EndPoint
		{ 
			get { return _endPoint; }
			set { 
				_endPoint = value; 
				OnPropertyChanged("EndPoint"); 
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propName));
			}
		}
	}
}
