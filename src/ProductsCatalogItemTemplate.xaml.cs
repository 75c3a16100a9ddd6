/*
 * Loads a product catalog cell from markup; no behaviour beyond that.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class ProductsCatalogItemTemplate : ContentView
	{
		public ProductsCatalogItemTemplate()
		{
			InitializeComponent();
		}
	}
}
