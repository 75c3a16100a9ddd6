/*
 * Builds the view for one iOS-style tab item in code: a three-row grid with a 1-unit divider line,
 * two icons sharing row 1, and a caption. All bindings use relative paths, so the grid reads its
 * values from whatever binding context it is given. Styles and converters come from
 * FindStaticResource, which throws if any key is missing.
 */
using System;
using Xamarin.Forms;

namespace qrcode
{
	public partial class TabControlSamplePage : ContentPage
	{
		internal object LoadIosTabItemTemplate()
		{
			var grid = new Grid
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				ColumnSpacing = 0,
				RowSpacing = 0,
				Style = (Style)FindStaticResource("iOSTabItemStyle"),
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(1) },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = new GridLength(17) }
				}
			};
			// Row and column 0 set on the grid itself only take effect once a parent Grid hosts
			// it.
			Grid.SetRow(grid, 0);
			Grid.SetColumn(grid, 0);

			var divider = new BoxView
			{
				HeightRequest = 1,
				BackgroundColor = new Color(0.6980392336845398, 0.6980392336845398, 0.6980392336845398, 1),
				Margin = new Thickness(0)
			};
			Grid.SetRow(divider, 0);
			grid.Children.Add(divider);

			var defaultIcon = new Image
			{
				Margin = new Thickness(0, 7, 0, 0),
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetRow(defaultIcon, 1);
			Grid.SetColumn(defaultIcon, 0);
			// Same IsSelected path as the selected icon's binding but passed through a converter,
			// so the two icons in row 1 can differ in visibility.
			defaultIcon.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("IsSelected", converter: (IValueConverter)FindStaticResource("iOSInvertBoolConverter")));
			defaultIcon.Style = (Style)FindStaticResource("iOSTabItemIconImageDefaultStateStyle");
			defaultIcon.SetBinding(Image.SourceProperty, new Binding("Icon"));
			grid.Children.Add(defaultIcon);

			var selectedIcon = new Image
			{
				Margin = new Thickness(0, 7, 0, 0),
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetRow(selectedIcon, 1);
			Grid.SetColumn(selectedIcon, 0);
			selectedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected"));
			selectedIcon.Style = (Style)FindStaticResource("iOSTabItemIconImageActiveStateStyle");
			selectedIcon.SetBinding(Image.SourceProperty, new Binding("IconSelected"));
			grid.Children.Add(selectedIcon);

			var caption = new Label
			{
				VerticalOptions = LayoutOptions.End,
				Margin = new Thickness(0, 0, 0, 3)
			};
			Grid.SetRow(caption, 2);
			Grid.SetColumn(caption, 0);
			caption.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasText"));
			// Style is bound rather than set, so the converter picks the caption style from
			// IsSelected and it follows selection changes.
			caption.SetBinding(VisualElement.StyleProperty,
				new Binding("IsSelected", BindingMode.OneWay, (IValueConverter)FindStaticResource("iOSTabItemTextStateStyleConverter")));
			caption.SetBinding(Label.TextProperty, new Binding("Text"));
			grid.Children.Add(caption);

			return grid;
		}

		private object FindStaticResource(string key)
		{
			object value;
			// Page resources are searched before application resources, so a page key hides an
			// application key of the same name.
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new InvalidOperationException(string.Format("StaticResource not found for key {0}", key));
		}
	}
}
