/*
 * Lays out children in a single row or column, pairing each child by index with a LineDefinition
 * whose GridLength sets its share. Measure and arrange both build the same ordered pair list. Each
 * pass first gives non-star children their desired length, then splits what is left along the line
 * among star slots in proportion to their star values. Changing Orientation, Reverse or the
 * definition collection invalidates measure, so both passes run again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace C1.Xaml.SpreadSheet 
{
	public class C1LinePanel : Panel 
	{
		public Orientation Orientation
		{
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
		public static readonly DependencyProperty OrientationProperty =
			DependencyProperty.Register("Orientation", typeof(Orientation), typeof(C1LinePanel), new PropertyMetadata(Orientation.Horizontal, OnAnyPropertyChanged));

		public bool Reverse
		{
			get { return (bool)GetValue(ReverseProperty); }
			set { SetValue(ReverseProperty, value); }
		}
		public static readonly DependencyProperty ReverseProperty =
			DependencyProperty.Register("Reverse", typeof(bool), typeof(C1LinePanel), new PropertyMetadata(false, OnAnyPropertyChanged));

		/// <summary>
		/// Adding, removing or replacing items re-measures the panel, but setting Length on an
		/// existing definition raises no notification.
		/// </summary>
		ObservableCollection<LineDefinition> _lineDefinitions = new ObservableCollection<LineDefinition>();

		public C1LinePanel()
		{
			_lineDefinitions.CollectionChanged += (s, e) =>
			{
				InvalidateMeasure();
			};
		}

		public Collection<LineDefinition> LineDefinitions
		{
			get { return _lineDefinitions; }
		}

		/// <summary>
		/// Shared change callback for both dependency properties registered on this panel.
		/// </summary>
		static void OnAnyPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			((C1LinePanel)sender).InvalidateMeasure();
		}

		static class Trace
		{
			public static void Assert(bool b)
			{
				if (b == false)
				{
					
				}
			}
		}

		/// <summary>
		/// One slot in layout order. Child is null when there are fewer children than definitions.
		/// </summary>
		struct ChildLength
		{
			public UIElement Child;
			public GridLength Length;
		}

		/// <summary>
		/// Builds one pair per definition, matching Children[i] to definition i. Children past the
		/// definition count get no pair, so this panel neither measures nor arranges them.
		/// </summary>
		List<ChildLength> Pairs()
		{
			Trace.Assert(Children.Count <= _lineDefinitions.Count);
			Trace.Assert(!_lineDefinitions.Any(x => x.Length.IsAbsolute)); 

			var pairs = new List<ChildLength>();
			int n = Children.Count;
			for (int i = 0; i < _lineDefinitions.Count; i++)
			{
				pairs.Add(new ChildLength() 
				{  
					Child = i < n ? Children[i] : null,
					Length = _lineDefinitions[i].Length
				});
			}
			// Reversing after pairing keeps each child with its own definition and only flips the
			// order of the slots.
			if (Reverse)
				pairs.Reverse();

			return pairs;
		}

		protected override Size MeasureOverride(Size availableSize)
		{
			List<ChildLength> pairs = Pairs();

			// measure non star elements only, no cording across	
			double cacheAcrossMax = 0; 
			double resv = 0;

			foreach (var p in pairs)
			{
				var element = p.Child;
				if (element != null)
				{
					var mode = p.Length;
					if (mode.IsStar == false)
					{
						if (this.Orientation == Orientation.Vertical)
						{
							// The along-axis size is left unbounded so a non-star child reports
							// its natural length. The across size passes straight through.
							element.Measure(new Size(availableSize.Width, double.PositiveInfinity));
							resv += element.DesiredSize.Height;
							cacheAcrossMax = Math.Max(cacheAcrossMax, element.DesiredSize.Width);

						}
						else
						{
							element.Measure(new Size(double.PositiveInfinity, availableSize.Height));
							resv += element.DesiredSize.Width;
							cacheAcrossMax = Math.Max(cacheAcrossMax, element.DesiredSize.Height);
						}
					}
				}
			}

			// measure star elements
			double sum = 0;
			foreach (var p in pairs)
			{
              	if (p.Length.IsStar)
				    sum += p.Length.Value;
            }

			// Example, horizontal: width 300, one auto child 100 wide, stars 1* and 2*. Avail is
			// 200, so the slots get 66.67 and 133.33. The clamp keeps avail from going negative
			// when non-star children overflow.
			var avail = Math.Max(0, (this.Orientation == Orientation.Vertical ? availableSize.Height : availableSize.Width) - resv);
			double sum2 = 0;
			foreach (var p in pairs)
			{
				var element = p.Child;
				var mode = p.Length;
				double length = 0;
				if (mode.IsStar)
				{
					// star width proportional to asterisk value over total of asterisk values
					length = (avail * mode.Value) / sum;
					if (element != null) // with cording across
					{
						if (this.Orientation == Orientation.Vertical)
						{
							element.Measure(new Size(availableSize.Width, length));
							// Only the size the star child wants is summed, so the reported length
							// can be smaller than the space handed to stars.
							sum2 += element.DesiredSize.Height;
							cacheAcrossMax = Math.Max(cacheAcrossMax, element.DesiredSize.Width);
						}
						else
						{
							element.Measure(new Size(length, availableSize.Height));
							sum2 += element.DesiredSize.Width;
							cacheAcrossMax = Math.Max(cacheAcrossMax, element.DesiredSize.Height);
						}
					}
				}
			}

			if (this.Orientation == Orientation.Vertical)
				return new Size(cacheAcrossMax, Math.Min(availableSize.Height, resv + sum2));
			else
				return new Size(Math.Min(availableSize.Width, resv + sum2), cacheAcrossMax);
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			// Reuses DesiredSize from the last measure instead of measuring again, and recomputes
			// avail from finalSize, which can differ from the measure constraint.
			List<ChildLength> pairs = Pairs();

			// measure non star elements only
			double resv = 0;
			foreach (var p in pairs)
			{
				var element = p.Child;
				if (element != null)
				{
					var mode = p.Length;
					if (mode.IsStar == false)
					{
						if (this.Orientation == Orientation.Vertical)
						{
							resv += element.DesiredSize.Height;
						}
						else
						{
							resv += element.DesiredSize.Width;
						}
					}
				}
			}

			// measure star elements
			double sum = 0;
			foreach (var p in pairs)
			{
				if (p.Length.IsStar)
					sum += p.Length.Value;
			}

			var avail = Math.Max(0, (this.Orientation == Orientation.Vertical ? finalSize.Height : finalSize.Width) - resv);
			double arranged = 0;
			foreach (var p in pairs)
			{
				var element = p.Child;
				var mode = p.Length;
				double length = 0;
				if (mode.IsStar)
				{
					length = (avail * mode.Value) / sum;
				}
				else if (element != null)
				{
					if (this.Orientation == Orientation.Vertical)
					{
						var ss = element.DesiredSize;
						// A non-star child gets its desired length, cut down to whatever remains
						// of the final size.
						length = Math.Min(ss.Height, finalSize.Height - arranged);
					}
					else
					{
						length = Math.Min(element.DesiredSize.Width, finalSize.Width - arranged);
					}
				}

				if (element != null)
				{
					if (this.Orientation == Orientation.Vertical)
						element.Arrange(new Rect(0, arranged, finalSize.Width, length));
					else
						element.Arrange(new Rect(arranged, 0, length, finalSize.Height));

					arranged += length;
				}
			}

			return finalSize;
		}
	}

	public class LineDefinition
	{
		public GridLength Length { get; set; }
	}
}
