/*
 * DataTemplateSelector that also carries an overridable, settable ResourceDictionary.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace C1.Xaml.SpreadSheet 
{
	public class C1DataTemplateSelector : DataTemplateSelector 
	{
		public virtual ResourceDictionary Resources { get; set; }
	}
}
