/*
 * Binds the page to a new PostsViewModel and, when a list row is tapped, pushes an article page
 * built from the tapped Post.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ArticlesFeedPage : ContentPage
	{
		public ArticlesFeedPage()
		{
			InitializeComponent();
			BindingContext = new PostsViewModel();
		}
		async void OnItemTapped(object sender, EventArgs e)
		{
			// The sender must be a ListView whose selected item is a Post, or the cast throws.
			Post selectedPost = (Post)((ListView)sender).SelectedItem;

			var page = new ArticleViewPage(new ArticleViewModel(selectedPost));
			await Navigation.PushAsync(page);
		}
	}
}
