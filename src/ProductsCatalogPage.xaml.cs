/*
 * Shows the sample product list and, when a row is selected, pushes a detail page bound to that
 * product.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
	public partial class ProductsCatalogPage : ContentPage
	{
		public ProductsCatalogPage()
		{
			InitializeComponent();
			BindingContext = SampleData.Products;
		}

		public async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var product = ((ListView)sender).SelectedItem;

			// Each selection builds a new page from GetPage.
			var page = GetPage();
			page.BindingContext = product;

			await Navigation.PushAsync(page);
		}

		public static Page GetPage()
		{
			return new ProductItemViewPage();
		}
	}
}
