/*
 * Gives each of the page's three tab controls its own tab item template once the page's layout is
 * loaded.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class TabControlSamplePage : ContentPage
	{
		public TabControlSamplePage()
		{
			// Must run first, because it creates the named tab controls that the lines below
			// assign to.
			InitializeComponent();
			defaultTabs.TabItemTemplate = new DataTemplate(LoadDefaultTabItemTemplate);
			grialTabs.TabItemTemplate = CreateGrialTabItemTemplate();
			iosTabs.TabItemTemplate = new DataTemplate(LoadIosTabItemTemplate);
		}
	}
}
