/*
 * Xamarin.Forms view whose content is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class FrontPageHeaderItemTemplate : ContentView
	{
		public FrontPageHeaderItemTemplate ()
		{
			// Builds the layout declared in XAML; named elements are null before this call.
			InitializeComponent ();
		        
		}
	}
}
