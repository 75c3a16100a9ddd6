/*
 * Code-behind for a Xamarin.Forms tabbed page whose layout InitializeComponent loads from XAML.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class TabsPage : TabbedPage
	{
		public TabsPage()
		{
			InitializeComponent();
		}
	}
}
