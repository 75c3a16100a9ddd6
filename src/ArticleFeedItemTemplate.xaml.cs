/*
 * Loads the markup for one article feed item; nothing more.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class ArticleFeedItemTemplate : ContentView
	{
		public ArticleFeedItemTemplate()
		{
			InitializeComponent();
		}
	}
}
