/*
 * Shows a list of sample categories whose view model gets this page's navigation, and opens the
 * tapped category's samples page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CategoriesListWithIconsPage : ContentPage
	{
		public CategoriesListWithIconsPage()
		{
			InitializeComponent();
			// The page's Navigation is passed in so the view model can push pages itself.
			BindingContext = new SamplesViewModel(Navigation);
		}

		async void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Reads the list's selected item rather than the event's item, cast to SampleCategory.
			var tappedItem = (SampleCategory)((ListView)sender).SelectedItem;
			await SamplesListFromCategoryPage.NavigateToCategory(tappedItem, Navigation);
		}
	}
}
