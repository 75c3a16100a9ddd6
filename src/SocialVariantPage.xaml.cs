/*
 * Builds the page from its XAML and binds it to a new SocialViewModel.
 */
using Xamarin.Forms;

using UXDivers.Artina.Shared;

namespace qrcode
{
	public partial class SocialVariantPage : ContentPage
	{
		public SocialVariantPage ()
		{
			InitializeComponent ();

			BindingContext = new SocialViewModel ();
		}
	}
}
