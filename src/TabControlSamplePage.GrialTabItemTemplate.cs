/*
 * Builds in code the view shown for each tab item: a root absolute layout whose style follows the
 * item's IsSelected, holding a centered horizontal row of an icon grid and a label. The icon grid
 * stacks two images in one cell, one bound to Icon and one to IconSelected, and IsSelected picks
 * which one is visible. Converters and styles are looked up by key, first in the page's resources
 * and then in the application's. CreateGrialTabItemTemplate wraps the view factory in a
 * DataTemplate, so each tab item gets its own new view tree.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TabControlSamplePage : ContentPage
	{
		private DataTemplate CreateGrialTabItemTemplate()
		{
			return new DataTemplate(CreateGrialTabItemView);
		}

		private object CreateGrialTabItemView()
		{
			// The indicator is the root that gets returned, and its style is set by a converter
			// whenever IsSelected changes.
			var indicator = new AbsoluteLayout();
			var content = new StackLayout();
			var iconGrid = new Grid();
			var defaultIcon = new Image();
			var selectedIcon = new Image();
			var label = new Label();

			indicator.SetBinding(
				VisualElement.StyleProperty,
				new Binding("IsSelected", BindingMode.OneWay, (IValueConverter)FindResource("GrialTabItemIndicatorStateStyleConverter")));

			AbsoluteLayout.SetLayoutFlags(content, AbsoluteLayoutFlags.SizeProportional);
			// Proportional bounds of (0, 0, 1, 1) make the row fill the indicator's whole width
			// and height.
			AbsoluteLayout.SetLayoutBounds(content, new Rectangle(0d, 0d, 1d, 1d));
			content.Padding = new Thickness(0d);
			content.Spacing = 10d;
			content.Orientation = StackOrientation.Horizontal;
			content.HorizontalOptions = LayoutOptions.Center;

			iconGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasIcon"));
			iconGrid.VerticalOptions = LayoutOptions.Center;

			// Both images share row 0 and column 0 and overlap. The default image binds IsSelected
			// through the invert converter, while the selected image binds it directly, so the two
			// are meant to show in turn.
			Grid.SetRow(defaultIcon, 0);
			Grid.SetColumn(defaultIcon, 0);
			defaultIcon.SetBinding(
				VisualElement.IsVisibleProperty,
				new Binding("IsSelected", converter: (IValueConverter)FindResource("GrialInvertBoolConverter")));
			defaultIcon.Style = (Style)FindResource("GrialTabItemIconImageDefaultStateStyle");
			defaultIcon.SetBinding(Image.SourceProperty, new Binding("Icon"));
			iconGrid.Children.Add(defaultIcon);

			Grid.SetRow(selectedIcon, 0);
			Grid.SetColumn(selectedIcon, 0);
			selectedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected"));
			selectedIcon.Style = (Style)FindResource("GrialTabItemIconImageActiveStateStyle");
			selectedIcon.SetBinding(Image.SourceProperty, new Binding("IconSelected"));
			iconGrid.Children.Add(selectedIcon);

			content.Children.Add(iconGrid);

			label.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasText"));
			label.SetBinding(
				VisualElement.StyleProperty,
				new Binding("IsSelected", BindingMode.OneWay, (IValueConverter)FindResource("GrialTabItemTextStateStyleConverter")));
			label.SetBinding(Label.TextProperty, new Binding("Text"));
			content.Children.Add(label);

			indicator.Children.Add(content);
			return indicator;
		}

		/// <summary>
		/// Page resources win over application resources when both have the key. A missing key
		/// returns null, and the casts above then pass a null converter or style on.
		/// </summary>
		private object FindResource(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue(key, out value))
			{
				return value;
			}
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}
			return null;
		}
	}
}
