/*
 * Code-behind for a reusable Xamarin.Forms content view whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
  [XamlCompilation (XamlCompilationOptions.Compile)]
  public partial class CategoriesListWithIconsItemTemplate : ContentView
  {
  	public CategoriesListWithIconsItemTemplate ()
  	{
  		// Builds the XAML layout; named elements stay null until this runs.
  		InitializeComponent ();
  	}
  }
}
