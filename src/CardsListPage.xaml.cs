/*
 * Backs a page whose list, bound to a SamplesViewModel holding this page's Navigation, pushes a
 * SamplesListFromCategoryPage for whichever SampleCategory is tapped.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardsListPage : ContentPage
	{
		public CardsListPage()
		{
			InitializeComponent();
			BindingContext = new SamplesViewModel(Navigation);
		}

		async void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Reads the list's SelectedItem, which must be a SampleCategory or the cast throws.
			var item = (SampleCategory)((ListView)sender).SelectedItem;

			await Navigation.PushAsync(GetPage(item));
		}

		public static Page GetPage(SampleCategory sampleCategory)
		{
			return new SamplesListFromCategoryPage(sampleCategory);
		}
	}
}
