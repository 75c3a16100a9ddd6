/*
 * The product page is built entirely from markup; the constructor only loads it.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class ProductItemViewPage : ContentPage
	{
		public ProductItemViewPage()
		{
			InitializeComponent();
		}
	}
}
