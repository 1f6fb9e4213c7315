/*
 * Lays out the visible children in a grid of equal cells, filling each row left to right and
 * starting the first row at FirstColumn. Rows, Columns and FirstColumn are dependency properties:
 * their setters reject negative values, and their change callbacks invalidate measure.
 * MeasureOverride calls UpdateRowsColums to fill _rows and _columns, and ArrangeOverride then
 * reads those fields, so arrange relies on a measure pass having run first. A count of zero is
 * derived from the number of visible children, and any leftover pixels are spread one at a time
 * over the columns and rows.
 */
using System;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
namespace C1.Xaml.SpreadSheet
{
	/// <summary>
	/// Represents a UniformGrid that uniform each row height
	/// </summary>
	public class C1UniformGrid : Panel
	{
		#region invalid argument validation

		private const string InvalidArgumentMessage = "'{0}' is not a valid value for property '{1}'.";

		/// <summary>
		/// Zero passes validation; for Rows and Columns it means the count is derived during
		/// measure.
		/// </summary>
		private void SetRowsValue(int newValue)
		{
			if (newValue < 0)
			{
				Throw(newValue, "Rows");
			}
			SetValue(RowsProperty, newValue);
		}

		private void SetColumnsValue(int newValue)
		{
			if (newValue < 0)
			{
				Throw(newValue, "Columns");
			}
			SetValue(ColumnsProperty, newValue);
		}

		private void SetFirstColumnValue(int newValue)
		{
			if (newValue < 0)
			{
				Throw(newValue, "FirstColumn");
			}
			SetValue(FirstColumnProperty, newValue);
		}

		/// <summary>
		/// For example, Throw(-1, "Rows") produces "'-1' is not a valid value for property
		/// 'Rows'.".
		/// </summary>
		private static void Throw(int value, string propName)
		{
			throw new System.ArgumentException(string.Format(InvalidArgumentMessage, value.ToString(), propName));
		}
		#endregion

		// constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="C1UniformGrid"/> class.
		/// </summary>
		public C1UniformGrid()
		{
			SetCustomDefaultValues();
		}
	
		/// <summary>
		/// Identifies the Columns dependency property.
		/// </summary>
		public static readonly DependencyProperty ColumnsProperty =
			DependencyProperty.Register("Columns",
										typeof(int),
										typeof(C1UniformGrid),
										new PropertyMetadata((int)0,
															new PropertyChangedCallback(OnColumnsPropertyChanged)));

		private void SetCustomDefaultValues()
		{
		}
		/// <summary>
		/// _columns and _rows hold the effective counts computed in UpdateRowsColums; these can
		/// differ from the Columns and Rows property values.
		/// </summary>
		int _columns;

		protected override Size MeasureOverride(Size constraint)
		{
			UpdateRowsColums();
			// Each child gets one cell's share, e.g. a width of 300 over 4 columns gives 75. An
			// infinite constraint stays infinite, and the rounding check below skips it.
			double width = constraint.Width / _columns;
			double height = constraint.Height / _rows;

			if (UseLayoutRounding)
			{
				// Truncates to whole pixels, e.g. 100 / 3 = 33.33 becomes 33.
				if (!double.IsInfinity(width) && !double.IsNaN(width))
				{
					width = (int)width;
				}

				if (!double.IsInfinity(height) && !double.IsNaN(height))
				{
					height = (int)height;
				}
			}

			var childConstraint = new Size(width, height);
			double maxChildDesiredWidth = 0.0;
			double maxChildDesiredHeight = 0.0;

			var children = Children;
			var count = children.Count;
			for (int i = 0; i < count; i++)
			{
				UIElement child = children[i];

				// Collapsed children take no cell, which matches the visible count used in
				// UpdateRowsColums and the skip in ArrangeOverride.
				if (child.Visibility == Visibility.Collapsed)
				{
					continue;
				}

				child.Measure(childConstraint);

				maxChildDesiredWidth = Math.Max(maxChildDesiredWidth, child.DesiredSize.Width);
				maxChildDesiredHeight = Math.Max(maxChildDesiredHeight, child.DesiredSize.Height);
			}

			// The desired size is the largest child times the cell count, e.g. a widest child of
			// 40 with 3 columns gives 120.
			return new Size((int)(maxChildDesiredWidth * _columns), (int)(maxChildDesiredHeight * _rows));
		}

		protected override Size ArrangeOverride(Size arrangeSize)
		{
			int rowHeight = (int)(arrangeSize.Height / _rows);
			int columnWidth = (int)(arrangeSize.Width / _columns);

			// List that describes top and left gridlines positions 
			var columnSizes = new System.Collections.Generic.List<IntTuple>();
			int current = 0;
			// columnOffset is each column's share of the pixels lost to truncation. With a width
			// of 101 and 3 columns: columnWidth is 33 and the offset is 0.667. The counter then
			// goes 0.667, giving 33; then 1.333, giving 34 and dropping back to 0.333; then 1.0,
			// giving 33.
			double columnOffset = (arrangeSize.Width - (_columns * columnWidth)) / ((double)_columns);
			double offsetCounter = 0;
			for (int i = 0; i < _columns; i++)
			{
				offsetCounter = offsetCounter + columnOffset;
				IntTuple col = new IntTuple();
				col.First = current;
				if (offsetCounter > 1)
				{
					col.Second = columnWidth + 1;
					offsetCounter -= 1;
				}
				else
				{
					col.Second = columnWidth;
				}
				columnSizes.Add(col);
				// The next column starts where this one ended, so the cells tile without gaps.
				current += col.Second;
			}

			var rowSizes = new System.Collections.Generic.List<IntTuple>();
			double rowOffset = (arrangeSize.Height - (_rows * rowHeight)) / ((double)_rows);
			offsetCounter = 0;
			current = 0;
			for (int i = 0; i < _rows; i++)
			{
				offsetCounter = offsetCounter + rowOffset;
				IntTuple row = new IntTuple();
				row.First = current;
				if (offsetCounter > 1)
				{
					row.Second = rowHeight + 1;
					offsetCounter -= 1;
				}
				else
				{
					row.Second = rowHeight;
				}
				rowSizes.Add(row);
				current += row.Second;
			}

			// FirstColumn falls back to 0 when it exceeds the Columns property or reaches the
			// effective column count.
			var firstColumn = FirstColumn > Columns ? 0 : FirstColumn;
			if (firstColumn >= _columns)
			{
				firstColumn = 0;
			}

			var rowIndex = 0;
			foreach (UIElement child in Children)
			{
				if (child.Visibility == Visibility.Collapsed)
				{
					continue;
				}
				// Children fill cells left to right and wrap to the next row after the last
				// column, so only the first row is offset by firstColumn.
				IntTuple column = columnSizes[firstColumn], row = rowSizes[rowIndex];
				child.Arrange(new Rect(column.First, row.First, column.Second, row.Second));
				firstColumn++;
				if (firstColumn == _columns)
				{
					rowIndex++;
					firstColumn = 0;
				}
			}
			return arrangeSize;
		}
	
		/// <summary>
		/// First is the start offset of a column or row in pixels, and Second is its size.
		/// </summary>
		internal struct IntTuple
		{
			public int First { get; set; }
			public int Second { get; set; }
		}

		/// <summary>
		/// Gets or sets the Columns.
		/// </summary>
		public int Columns
		{
			get { return (int)GetValue(ColumnsProperty); }
			set { SetColumnsValue(value); }
		}
		private int _rows;

		/// <summary>
		/// Measure is invalidated only on a real change, which reruns UpdateRowsColums.
		/// </summary>
		private static void OnColumnsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var uniformPanel = d as C1UniformGrid;
			var oldValue = (int)e.OldValue;
			var newValue = (int)e.NewValue;

			if (newValue != oldValue)
			{
				uniformPanel.InvalidateMeasure();
			}
		}

		/// <summary>
		/// Identifies the Rows dependency property.
		/// </summary>
		public static readonly DependencyProperty RowsProperty =
				DependencyProperty.Register("Rows",
														typeof(int),
														typeof(C1UniformGrid),
														new PropertyMetadata((int)0, new PropertyChangedCallback(OnRowsPropertyChanged)));

		/// <summary>
		/// Gets or sets the Rows.
		/// </summary>
		public int Rows
		{
			get { return (int)GetValue(RowsProperty); }
			set { SetRowsValue(value); }
		}

		private static void OnRowsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var uniformPanel = d as C1UniformGrid;

			var oldValue = (int)e.OldValue;
			var newValue = (int)e.NewValue;

			if (newValue != oldValue)
			{
				uniformPanel.InvalidateMeasure();
			}
		}

		/// <summary>
		/// Identifies the FirstColumn dependency property.
		/// </summary>
		public static readonly DependencyProperty FirstColumnProperty =
			DependencyProperty.Register("FirstColumn",
													typeof(int),
													typeof(C1UniformGrid),
													new PropertyMetadata((int)0,
														new PropertyChangedCallback(OnFirstColumnPropertyChanged)));

		/// <summary>
		/// Gets or sets the FirstColumn.
		/// </summary>
		public int FirstColumn
		{
			get { var value = (int)GetValue(FirstColumnProperty);
				return value;
				}
			set { SetFirstColumnValue(value); }
		}

		private static void OnFirstColumnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var uniformPanel = d as C1UniformGrid;

			var oldValue = (int)e.OldValue;
			var newValue = (int)e.NewValue;
			if (newValue != oldValue)
			{
				uniformPanel.InvalidateMeasure();
			}
		}

		private void UpdateRowsColums()
		{

			_columns = Columns;
			_rows = Rows;
			var firstColumn = FirstColumn;
			if (firstColumn >= _columns)
			{
				firstColumn = 0;
			}

			var children = Children;
			var uiCount = children.Count;

			var count = 0;
			for (int i = 0; i < uiCount; i++)
			{
				if (children[i].Visibility != Visibility.Collapsed)
				{
					count++;
				}
			}

			if (_rows > 0 && _columns > 0)
			{
				// The check uses uiCount, which includes collapsed children. With Rows 2, Columns
				// 3, FirstColumn 1 and 6 children, 6 - 1 = 5 < 6, so Rows is discarded and
				// recomputed below.
				if (_rows * _columns - firstColumn < uiCount)
				{
					_rows = 0;
				}
			}

			if (_rows <= 0 || _columns <= 0)
			{
				if (count == 0)
				{
					// An empty panel is treated as holding one child, which gives at least a 1x1
					// grid and keeps the divisions by _rows and _columns away from zero.
					count = 1;
				}

				if (_rows <= 0)
				{
					if (_columns > 0)
					{
						// This is a ceiling division that counts the skipped leading cells, e.g. 7
						// children, firstColumn 1 and 3 columns give (7 + 1 + 2) / 3 = 3 rows.
						_rows = (count + firstColumn + (_columns - 1)) / _columns;
					}
					else
					{
						// With neither count set, the grid is square: 10 children give sqrt 3, and
						// since 9 < 10 the grid becomes 4x4.
						_rows = (int)Math.Sqrt(count);
						if ((_rows * _rows) < count)
						{
							_rows++;
						}
						_columns = _rows;
					}
				}
				else if (_columns <= 0)
				{
					// This computes the ceiling of count / rows, e.g. 7 children over 2 rows give
					// 4 columns; firstColumn is not added here.
					_columns = (count + (_rows - 1)) / _rows;
				}
			}
			return;
		}
	}
}
