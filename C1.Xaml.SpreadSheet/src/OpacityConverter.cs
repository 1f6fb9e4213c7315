using System;
using Windows.UI.Xaml.Data;

namespace C1.Xaml.SpreadSheet
{
	/// <summary>
	/// Represents a Converter class. Converts true values to double value 1  and false - 0
	/// </summary>
	public class OpacityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, string language)
		{
			// The value must be a boxed bool. The result is always a boxed double, 1.0 or 0.0.
			return (bool) value ? 1 : (double) 0;
		}

		public object ConvertBack(object value, Type targetType, object parameter, string language)
		{
			throw new NotImplementedException();
		}
	}

}
