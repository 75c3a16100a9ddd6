/*
 * Loads the page's XAML at runtime and applies its markup to this instance.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
namespace qrcode
{
	
	public partial class TabControlSamplePage : global::Xamarin.Forms.ContentPage
	{
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(TabControlSamplePage));
		}
	}
}
