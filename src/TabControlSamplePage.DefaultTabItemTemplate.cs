/*
 * Builds in code the visual tree for one tab item, whose look is driven entirely by bindings to
 * the item's HasIcon, IsSelected, Icon, IconSelected, HasText and Text properties. An outer grid
 * holds a vertically centred content grid of icon over label, with a selection indicator in a row
 * below it. Styles and converters are fetched by key through FindResource, so those resources must
 * exist before this runs.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class TabControlSamplePage : ContentPage
	{
		object LoadDefaultTabItemTemplate ()
		{
			// Row 0 takes all leftover height for the content, and the auto-sized row 1 holds only
			// the indicator, which keeps the indicator pinned at the bottom.
			var root = new Grid ();
			root.Padding = new Thickness (0);
			Grid.SetRow (root, 0);
			Grid.SetColumn (root, 0);
			root.ColumnSpacing = 0;
			root.RowSpacing = 0;
			root.Style = (Style)FindResource ("TabItemStyle");
			root.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1, GridUnitType.Star) });
			root.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1, GridUnitType.Auto) });
			
			// Layout design for icons and text
			var content = new Grid()
			{
				RowDefinitions =
					{
						new RowDefinition () { Height = new GridLength (1, GridUnitType.Auto) },
						new RowDefinition () { Height = new GridLength (1, GridUnitType.Auto) }
					},
						RowSpacing = 0,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow (content, 0);
			
			var iconGrid = new Grid ();
			iconGrid.SetBinding (VisualElement.IsVisibleProperty, new Binding ("HasIcon"));
			
			var defaultIcon = new Image ();
			Grid.SetRow (defaultIcon, 0);
			Grid.SetColumn (defaultIcon, 0);
			// Both images share one cell. The default icon binds to the inverted IsSelected and
			// the selected icon binds to IsSelected directly, so they swap as selection changes.
			defaultIcon.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsSelected", BindingMode.Default, (IValueConverter)FindResource ("InvertBoolConverter")));
			defaultIcon.Style = (Style)FindResource ("TabItemIconImageDefaultStateStyle");
			defaultIcon.SetBinding (Image.SourceProperty, new Binding ("Icon"));
			iconGrid.Children.Add (defaultIcon);

			var selectedIcon = new Image ();
			Grid.SetRow (selectedIcon, 0);
			Grid.SetColumn (selectedIcon, 0);
			selectedIcon.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsSelected"));
			selectedIcon.Style = (Style)FindResource ("TabItemIconImageActiveStateStyle");
			selectedIcon.SetBinding (Image.SourceProperty, new Binding ("IconSelected"));
			iconGrid.Children.Add (selectedIcon);

			content.Children.Add (iconGrid);
			
			// Label
			var label = new Label ();
			Grid.SetRow (label, 1);
			Grid.SetColumn (label, 0);
			label.SetBinding(VisualElement.IsVisibleProperty, new Binding ("HasText"));
			// Style is swapped wholesale from IsSelected through a converter rather than toggling
			// individual properties.
			label.SetBinding(VisualElement.StyleProperty, new Binding ("IsSelected", BindingMode.OneWay, (IValueConverter)FindResource ("TabItemTextStateStyleConverter")));
			label.SetBinding(Label.TextProperty, new Binding ("Text"));
			content.Children.Add (label);
			
			root.Children.Add (content);
			var indicator = new BoxView () { 
				VerticalOptions = LayoutOptions.End,
			};
			Grid.SetRow (indicator, 1);
			// The indicator is styled the same way from IsSelected, so selected and unselected
			// indicators differ only by resource style.
			indicator.SetBinding(VisualElement.StyleProperty, new Binding ("IsSelected", BindingMode.OneWay, (IValueConverter)FindResource ("TabItemIndicatorStateStyleConverter")));
			indicator.Margin = new Thickness (0);
			root.Children.Add (indicator);

			// Returned as object, not Grid, so callers can treat it as generic template content.
			return root;
		}
	}
}
