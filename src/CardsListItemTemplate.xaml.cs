/*
 * Loads the markup-defined card row; adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class CardsListItemTemplate : ContentView
	{
		public CardsListItemTemplate()
		{
			InitializeComponent();
		}
	}
}
