/*
 * Loads the article markup, then binds it to the view model.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class ArticleViewPage : ContentPage
	{
		public ArticleViewPage(ArticleViewModel viewModel)
		{
			InitializeComponent();
			BindingContext = viewModel;
		}
	}
}
