/*
 * List page bound to a PostsViewModel; tapping an item pushes an article page for the selected
 * post.
 */
using System;

using Xamarin.Forms;

namespace qrcode
{
	public partial class ArticlesClassicViewPage : ContentPage
	{
		public ArticlesClassicViewPage ()
		{
			InitializeComponent ();
			BindingContext = new PostsViewModel ();
		}

		async void OnItemTapped(object sender, EventArgs e)
		{
			// The cast throws unless the sender is a ListView whose selected item is a Post.
			var article = new ArticleViewPage(new ArticleViewModel((Post)((ListView)sender).SelectedItem));
			await Navigation.PushAsync(article);
		}
	}
}
