using Xamarin.Forms.Xaml;
using Xamarin.Forms;
namespace qrcode
{
	[global::Xamarin.Forms.Xaml.XamlFilePath("Views/Theme/TabControlSamplePage.xaml")]
	
	public partial class TabControlSamplePage : global::Xamarin.Forms.ContentPage
	{
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(TabControlSamplePage));
		}
	}
}
