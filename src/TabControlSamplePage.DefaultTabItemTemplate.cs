using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
    public partial class TabControlSamplePage : ContentPage
    {
    }


	public partial class TabControlSamplePage : global::Xamarin.Forms.ContentPage
	{
		/// <summary>
		/// Looks up the page's own resources first, then the application's, so a page key overrides
		/// an app key of the same name. Returns null when neither has the key, and the casts at the
		/// call sites then pass that null on.
		/// </summary>
		object FindTemplateResource (string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue (key, out value))
				return value;
			if (global::Xamarin.Forms.Application.Current != null
				&& global::Xamarin.Forms.Application.Current.Resources != null
				&& global::Xamarin.Forms.Application.Current.Resources.TryGetValue (key, out value))
				return value;
			return null;
		}

		/// <summary>
		/// Builds a new tree on every call, so each tab item gets its own views bound to its own
		/// BindingContext.
		/// </summary>
		object LoadDataTemplate ()
		{
			var _td_rootTemplate_1 = new global::Xamarin.Forms.Grid ();
			_td_rootTemplate_1.Padding = (global::Xamarin.Forms.Thickness)new global::Xamarin.Forms.ThicknessTypeConverter().ConvertFromInvariantString("0");
			global::Xamarin.Forms.Grid.SetRow (_td_rootTemplate_1, 0);
			global::Xamarin.Forms.Grid.SetColumn (_td_rootTemplate_1, 0);
			_td_rootTemplate_1.ColumnSpacing = 0;
			_td_rootTemplate_1.RowSpacing = 0;
			_td_rootTemplate_1.Style = (global::Xamarin.Forms.Style)FindTemplateResource ("TabItemStyle");
			// The star row fills whatever height is left above the auto row, which takes only the
			// indicator's own height.
			_td_rootTemplate_1.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1, GridUnitType.Star) });
			_td_rootTemplate_1.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1, GridUnitType.Auto) });
			
			// Layout design for icons and text
			var _td_Grid_1 = new global::Xamarin.Forms.Grid()
			{
				RowDefinitions =
					{
						new global::Xamarin.Forms.RowDefinition () { Height = new global::Xamarin.Forms.GridLength (1, global::Xamarin.Forms.GridUnitType.Auto) },
						new global::Xamarin.Forms.RowDefinition () { Height = new global::Xamarin.Forms.GridLength (1, global::Xamarin.Forms.GridUnitType.Auto) }
					},
						RowSpacing = 0,
				VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center
			};
			global::Xamarin.Forms.Grid.SetRow (_td_Grid_1, 0);
			
			var _td_Grid_2 = new global::Xamarin.Forms.Grid ();
			// Hiding the icon grid when HasIcon is false lets its auto row shrink, so a text-only
			// item has no gap.
			_td_Grid_2.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("HasIcon"));
			
			var _td_Image_3 = new global::Xamarin.Forms.Image ();
			global::Xamarin.Forms.Grid.SetRow (_td_Image_3, 0);
			global::Xamarin.Forms.Grid.SetColumn (_td_Image_3, 0);
			// Both images share cell (0,0) and bind visibility to IsSelected, this one through
			// InvertBoolConverter, so exactly one icon shows at a time and selection swaps Icon
			// for IconSelected.
			_td_Image_3.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSelected", global::Xamarin.Forms.BindingMode.Default, (global::Xamarin.Forms.IValueConverter)FindTemplateResource ("InvertBoolConverter")));
			_td_Image_3.Style = (global::Xamarin.Forms.Style)FindTemplateResource ("TabItemIconImageDefaultStateStyle");
			_td_Image_3.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding ("Icon"));
			_td_Grid_2.Children.Add (_td_Image_3);

			var _td_Image_4 = new global::Xamarin.Forms.Image ();
			global::Xamarin.Forms.Grid.SetRow (_td_Image_4, 0);
			global::Xamarin.Forms.Grid.SetColumn (_td_Image_4, 0);
			_td_Image_4.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSelected"));
			_td_Image_4.Style = (global::Xamarin.Forms.Style)FindTemplateResource ("TabItemIconImageActiveStateStyle");
			_td_Image_4.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding ("IconSelected"));
			_td_Grid_2.Children.Add (_td_Image_4);

			_td_Grid_1.Children.Add (_td_Grid_2);
			
			// Label
			var _td_Label_7 = new global::Xamarin.Forms.Label ();
			global::Xamarin.Forms.Grid.SetRow (_td_Label_7, 1);
			global::Xamarin.Forms.Grid.SetColumn (_td_Label_7, 0);
			_td_Label_7.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("HasText"));
			// The whole Style is swapped by the converter when IsSelected changes. OneWay because
			// the view never writes back.
			_td_Label_7.SetBinding(global::Xamarin.Forms.VisualElement.StyleProperty, new global::Xamarin.Forms.Binding ("IsSelected", global::Xamarin.Forms.BindingMode.OneWay, (global::Xamarin.Forms.IValueConverter)FindTemplateResource ("TabItemTextStateStyleConverter")));
			_td_Label_7.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("Text"));
			_td_Grid_1.Children.Add (_td_Label_7);
			
			_td_rootTemplate_1.Children.Add (_td_Grid_1);
			var _td_BoxView_8 = new global::Xamarin.Forms.BoxView () { 
				VerticalOptions = global::Xamarin.Forms.LayoutOptions.End,
			};
			global::Xamarin.Forms.Grid.SetRow (_td_BoxView_8, 1);
			// The indicator's look comes only from this converter, so a null converter leaves the
			// bar with no style for its state.
			_td_BoxView_8.SetBinding(global::Xamarin.Forms.VisualElement.StyleProperty, new global::Xamarin.Forms.Binding ("IsSelected", global::Xamarin.Forms.BindingMode.OneWay, (global::Xamarin.Forms.IValueConverter)FindTemplateResource ("TabItemIndicatorStateStyleConverter")));
			_td_BoxView_8.Margin = (global::Xamarin.Forms.Thickness)new global::Xamarin.Forms.ThicknessTypeConverter().ConvertFromInvariantString("0");
			_td_rootTemplate_1.Children.Add (_td_BoxView_8);

			return _td_rootTemplate_1;
		}
	}


	public partial class TabControlSamplePage : global::Xamarin.Forms.ContentPage
	{
	}
}
