/*
 * Starts the app on the login page inside a NavigationPage.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class App : Application
	{
		public App()
		{
			InitializeComponent();
			MainPage = new NavigationPage(new login());
		}
	}
}
