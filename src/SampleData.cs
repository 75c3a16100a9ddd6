/*
 * Fixed in-memory sample content for the demo pages: news posts, products, chat messages, friends,
 * gallery image names and the menu of sample categories. Each list is built once, when the class
 * is first used, and every read returns that same List instance, so any change to a list is seen
 * by every later reader. Categories are built through two small factories: Category turns a hex
 * string into a Color and copies its samples into a new list, and Sample records which page type
 * to create and whether it opens modally.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace qrcode
{
	public static class SampleData
	{
		/// <summary>
		/// PostsViewModel.MainNews reads element 0, so this list must not be empty, and its first
		/// post is the one shown as the main news.
		/// </summary>
		public static List<Post> Posts { get; } = new List<Post>
		{
			new Post { Title = "City council opens new park", Section = "Local", When = "2 hours ago", BackgroundImage = "article_image_0.jpg",
				Body = "The new park in the north district opens this weekend with gardens, a lake and a playground." },
			new Post { Title = "Rain expected all week", Section = "Weather", When = "5 hours ago", BackgroundImage = "article_image_1.jpg",
				Body = "Forecasters expect steady rain until Friday; drivers are asked to take care on the roads." },
			new Post { Title = "Local team wins the final", Section = "Sports", When = "Yesterday", BackgroundImage = "article_image_2.jpg",
				Body = "A late goal gave the home side the title in front of a full stadium." },
		};

		public static List<Product> Products { get; } = new List<Product>
		{
			new Product { Name = "Leather bag", Description = "Hand-stitched bag with two pockets.", Price = 129.90, Image = "product_item_0.jpg" },
			new Product { Name = "Running shoes", Description = "Light shoes for daily runs.", Price = 89.50, Image = "product_item_1.jpg" },
			new Product { Name = "Wrist watch", Description = "Steel watch, water resistant.", Price = 199.00, Image = "product_item_2.jpg" },
		};

		public static List<ChatMessage> RecentChatMessagesList { get; } = new List<ChatMessage>
		{
			new ChatMessage { From = "Sam Avery", Avatar = "friend_thumbnail_0.jpg", Message = "See you tomorrow!", When = "10:32" },
			new ChatMessage { From = "Lee Morgan", Avatar = "friend_thumbnail_1.jpg", Message = "Did you get the files?", When = "09:15" },
			new ChatMessage { From = "Pat Quinn", Avatar = "friend_thumbnail_2.jpg", Message = "Thanks a lot.", When = "Yesterday" },
		};

		public static List<Friend> Friends { get; } = new List<Friend>
		{
			new Friend { Name = "Sam Avery", Avatar = "friend_thumbnail_0.jpg", Status = "Online" },
			new Friend { Name = "Lee Morgan", Avatar = "friend_thumbnail_1.jpg", Status = "Away" },
			new Friend { Name = "Pat Quinn", Avatar = "friend_thumbnail_2.jpg", Status = "Offline" },
		};

		/// <summary>
		/// Nine image names, numbered 0 to 8, in display order.
		/// </summary>
		public static List<SocialImage> SocialImages { get; } = new List<SocialImage>
		{
			new SocialImage { ImageName = "social_album_0.jpg" }, new SocialImage { ImageName = "social_album_1.jpg" },
			new SocialImage { ImageName = "social_album_2.jpg" }, new SocialImage { ImageName = "social_album_3.jpg" },
			new SocialImage { ImageName = "social_album_4.jpg" }, new SocialImage { ImageName = "social_album_5.jpg" },
			new SocialImage { ImageName = "social_album_6.jpg" }, new SocialImage { ImageName = "social_album_7.jpg" },
			new SocialImage { ImageName = "social_album_8.jpg" },
		};

		/// <summary>
		/// Each category pairs a menu icon glyph and a hex color with its sample pages. Five
		/// samples pass true and open modally: the four walkthroughs and Simple Sign Up.
		/// </summary>
		public static List<SampleCategory> Categories { get; } = new List<SampleCategory>
		{
			Category("Articles", "\ue53b", "#E51E61",
				Sample<ArticlesClassicViewPage>("Articles Classic View"), Sample<ArticlesFeedPage>("Articles Feed")),
			Category("Navigation", "\ue5d2", "#7C4ECD",
				Sample<CardsListPage>("Cards List"), Sample<CategoriesListFlatPage>("Categories List Flat"),
				Sample<CategoriesListWithIconsPage>("Categories List With Icons"), Sample<TabsPage>("Tabs")),
			Category("Walkthroughs", "\ue8f9", "#5F7DD4",
				Sample<WalkthroughPage>("Walkthrough", true), Sample<WalkthroughFlatPage>("Walkthrough Flat", true),
				Sample<WalkthroughGradientPage>("Walkthrough Gradient", true), Sample<WalkthroughVariantPage>("Walkthrough Variant", true)),
			Category("Ecommerce", "\ue8cc", "#22C064",
				Sample<ProductsCatalogPage>("Products Catalog"), Sample<ProductOrder>("Product Order")),
			Category("Social", "\ue7ef", "#FFA000",
				Sample<SocialVariantPage>("Social Variant"), Sample<RecentChatListPage>("Recent Chat List")),
			Category("Logins", "\ue897", "#488CFB",
				Sample<SimpleSignUpPage>("Simple Sign Up", true)),
			Category("Theme", "\ue3b7", "#283A4C",
				Sample<CommonViewsPage>("Common Views"), Sample<CustomRenderersPage>("Custom Renderers"),
				Sample<ResponsiveHelpersPage>("Responsive Helpers"), Sample<TabControlSamplePage>("Tab Control"),
				Sample<GenericAboutPage>("Generic About")),
		};

		/// <summary>
		/// params accepts any number of samples, and the array is copied into a fresh List.
		/// Color.FromHex parses #RRGGBB; for example, #E51E61 gives red 229, green 30 and blue 97.
		/// </summary>
		static SampleCategory Category(string name, string icon, string color, params Sample[] samples)
		{
			return new SampleCategory { Name = name, Icon = icon, BackgroundColor = Color.FromHex(color), SamplesList = new List<Sample>(samples) };
		}

		/// <summary>
		/// The where TPage : Page constraint makes listing a type that is not a page a compile
		/// error. PageType stores the type, not an instance, and isModal is false unless passed.
		/// </summary>
		static Sample Sample<TPage>(string name, bool isModal = false) where TPage : Page
		{
			return new Sample { Name = name, PageType = typeof(TPage), IsModal = isModal };
		}
	}
}
