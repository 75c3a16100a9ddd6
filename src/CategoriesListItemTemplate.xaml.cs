/*
 * Loads the markup for a category row; nothing else happens here.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class CategoriesListItemTemplate : ContentView
	{
		public CategoriesListItemTemplate()
		{
			InitializeComponent();
		}
	}
}
