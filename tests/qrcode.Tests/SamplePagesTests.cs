/*
 * Drives the sample browser through Phone's text commands and checks the screen text that each
 * command returns. Each test calls Phone.Start first and then issues commands in order. "open"
 * names a page, "item N" taps row N of the current list and "tap" presses a labelled control, so
 * each assertion depends on where the previous command left the app. Lists render as "#N" rows and
 * pages as "== Title (PageType)" headers, while Modals reads the modal stack directly to tell
 * modal navigation from pushed navigation.
 */
using TextPlatform;
using Xamarin.Forms;
using Xunit;

namespace qrcode.Tests
{
	public class SamplePagesTests
	{
		/// <summary>
		/// Counts pages on the modal stack of the current main page; 0 means no page is open
		/// modally.
		/// </summary>
		static int Modals() => Phone.Invoke(() => Application.Current.MainPage.Navigation.ModalStack.Count);

		[Fact]
		public void CardsListOpensACategoryAndItsSample()
		{
			Phone.Start();

			var list = Phone.Run("open CardsListPage");
			// In each row pattern "." matches the single icon character, followed by an escaped
			// space and a literal pipe.
			Assert.Matches(@"#0 .\ \| Articles\n#1 .\ \| Navigation\n", list);
			Assert.Matches(@"#6 .\ \| Theme\n", list);
			// The first "item 0" opens the Articles category, and the second, run afterwards,
			// opens that category's first sample.
			Assert.Contains("== Articles (SamplesListFromCategoryPage)\n#0 Articles Classic View\n#1 Articles Feed\n", Phone.Run("item 0"));
			Assert.Contains("== Articles Classic View (ArticlesClassicViewPage)", Phone.Run("item 0"));
		}

		[Fact]
		public void CategoriesListFlatOpensACategoryAndItsSample()
		{
			Phone.Start();

			Assert.Matches(@"#1 .\ \| Navigation \| >\n", Phone.Run("open CategoriesListFlatPage"));
			Assert.Contains("#3 Tabs\n", Phone.Run("item 1"));
			Assert.Contains("== Tabbed Page (TabsPage)", Phone.Run("item 3"));
			// Tabs is pushed onto the navigation stack, not shown modally.
			Assert.Equal(0, Modals());
		}

		[Fact]
		public void CategoriesWithIconsOpenASelfClosingSampleModally()
		{
			Phone.Start();

			Assert.Matches(@"#2 .\ \| Walkthroughs \| 4 \| >\n", Phone.Run("open CategoriesListWithIconsPage"));
			Assert.Contains("== Logins (SamplesListFromCategoryPage)\n#0 Simple Sign Up\n", Phone.Run("item 5"));
			Assert.Contains("== Simple Sign Up (SimpleSignUpPage)", Phone.Run("item 0"));
			// Unlike Tabs, Simple Sign Up is shown modally, and its X control closes it and
			// returns to the Logins list.
			Assert.Equal(1, Modals());
			Assert.StartsWith("== Logins (SamplesListFromCategoryPage)", Phone.Run("tap X"));
			Assert.Equal(0, Modals());
		}

		[Theory]
		[InlineData("ArticlesFeedPage", "item 1", "Rain expected all week")]
		[InlineData("ArticlesClassicViewPage", "item 2", "Local team wins the final")]
		public void ArticleListsOpenTheTappedPost(string page, string item, string title)
		{
			Phone.Start();

			Assert.Contains("#0 image: article_image_0.jpg | ", Phone.Run("open " + page));
			var article = Phone.Run(item);
			Assert.Contains("(ArticleViewPage)\n", article);
			Assert.Contains("\n" + title + "\n", article);
		}

		[Fact]
		public void FrontPageHeaderShowsTheMainNews()
		{
			Phone.Start();

			var header = Phone.Run("open FrontPageHeaderItemTemplate PostsViewModel");

			Assert.Contains("image: article_image_0.jpg\nCity council opens new park\nThe new park", header);
			Assert.Contains("2 hours ago", header);
		}

		[Fact]
		public void ProductsCatalogOpensTheSelectedProduct()
		{
			Phone.Start();

			Assert.Contains("#1 image: product_item_1.jpg | Running shoes | Light shoes for daily runs. | $ 89.50", Phone.Run("open ProductsCatalogPage"));
			Assert.Contains("== Leather bag (ProductItemViewPage)\nimage: product_item_0.jpg\nLeather bag\n$ 129.90\n", Phone.Run("item 0"));
		}

		[Fact]
		public void RecentChatListShowsTheChats()
		{
			Phone.Start();

			Assert.Contains("#0 image: friend_thumbnail_0.jpg | Sam Avery | See you tomorrow! | 10:32\n", Phone.Run("open RecentChatListPage"));
		}
	}
}
