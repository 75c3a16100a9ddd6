/*
 * Loads the markup layout of an article row; adds no behaviour.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class ArticleClassicViewItemTemplate : ContentView
	{
		public ArticleClassicViewItemTemplate()
		{
			InitializeComponent();
		}
	}
}
