/*
 * Shows a list of sample categories bound to a view model, and pushes that category's sample list
 * when an item is tapped.
 */
using System;
using Xamarin.Forms;

namespace qrcode
{
	public partial class CategoriesListFlatPage : ContentPage
	{
		public CategoriesListFlatPage ()
		{
			InitializeComponent ();
			BindingContext = new SamplesViewModel(Navigation);
		}

		async void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			// The tapped row's SelectedItem must be a SampleCategory, or the cast throws.
			var category = (SampleCategory)((ListView)sender).SelectedItem;
            	
			await Navigation.PushAsync(GetPage(category));
		}


		public static Page GetPage(SampleCategory sampleCategory)
		{
			return new SamplesListFromCategoryPage(sampleCategory);
		}	
	}
}
