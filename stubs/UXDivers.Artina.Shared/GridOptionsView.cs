// Stand-in for the UXDivers.Artina.Shared GridOptionsView: one view from the template per item, laid out row by row.
using System.Collections;
using Xamarin.Forms;

namespace UXDivers.Artina.Shared
{
	public class GridOptionsView : Grid
	{
		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(GridOptionsView), null, propertyChanged: Refresh);

		public static readonly BindableProperty ItemTemplateProperty =
			BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(GridOptionsView), null, propertyChanged: Refresh);

		public static readonly BindableProperty ColumnCountProperty =
			BindableProperty.Create(nameof(ColumnCount), typeof(int), typeof(GridOptionsView), 1, propertyChanged: Refresh);

		public static readonly BindableProperty RowCountProperty =
			BindableProperty.Create(nameof(RowCount), typeof(int), typeof(GridOptionsView), 1, propertyChanged: Refresh);

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		public DataTemplate ItemTemplate
		{
			get { return (DataTemplate)GetValue(ItemTemplateProperty); }
			set { SetValue(ItemTemplateProperty, value); }
		}

		public int ColumnCount
		{
			get { return (int)GetValue(ColumnCountProperty); }
			set { SetValue(ColumnCountProperty, value); }
		}

		public int RowCount
		{
			get { return (int)GetValue(RowCountProperty); }
			set { SetValue(RowCountProperty, value); }
		}

		static void Refresh(BindableObject bindable, object oldValue, object newValue)
		{
			var grid = (GridOptionsView)bindable;
			grid.Children.Clear();
			grid.RowDefinitions.Clear();
			grid.ColumnDefinitions.Clear();
			for (var c = 0; c < grid.ColumnCount; c++)
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			for (var r = 0; r < grid.RowCount; r++)
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			if (grid.ItemsSource == null || grid.ItemTemplate == null)
				return;
			var index = 0;
			foreach (var item in grid.ItemsSource)
			{
				var view = (View)grid.ItemTemplate.CreateContent();
				view.BindingContext = item;
				grid.Children.Add(view, index % grid.ColumnCount, index / grid.ColumnCount);
				index++;
			}
		}
	}
}
