/*
 * Opens theme pages through Phone's text commands and checks both their rendered text and, through
 * Phone.Invoke, the live Xamarin.Forms element tree. Walk yields every element by logical
 * children, and Shown casts the top page of the navigation stack so tests can search its views for
 * grid positions or selected tabs. The orientation test changes the shared device orientation and
 * restores it in a finally block.
 */
using System.Linq;
using TextPlatform;
using UXDivers.Artina.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace qrcode.Tests
{
	public class ThemePagesTests
	{
		/// <summary>
		/// Throws InvalidCastException if the top page is not a T.
		/// </summary>
		static T Shown<T>() where T : Page => Phone.Invoke(() => (T)Application.Current.MainPage.Navigation.NavigationStack.Last());

		[Theory]
		[InlineData("CommonViewsPage", "\nGrial UIKit\n", "\n7+\n", "\nUXDivers\nGrial UIKit\n", "\nGrial Rounded Label Sample")]
		[InlineData("CustomRenderersPage", "(Primary Action)\n(Secondary Action)\n(Save)\n(Delete)\n", "image: user_profile_0.jpg\n", "[E-mail: ]\n", " Oops! This is just a friendly warning ")]
		[InlineData("GenericAboutPage", "image: uxdivers_logo_about.png\n", "VS Studio Partner\n", "image: products_logos.png\n", "Credits\n")]
		[InlineData("ProductOrder", "[Name: ]\n[Last Name: ]\n[Card Number: ]\n", "[Country: ]\n", "[: ]\n", "(Buy)\n")]
		[InlineData("SimpleSignUpPage", "X\n", "Welcome to Grial\n", "[Password: ]\n", "(Sign Up)\n(Login)\n")]
		[InlineData("TabsPage", "tabs: [Light] Dark Enterprise\n", "image: light_theme_thumbnail.png\n", "Tabbed Page", "(TabsPage)")]
		[InlineData("ResponsiveHelpersPage", "OnOrientationDouble: ", "OnOrientationLayoutOptions: ", "OnIdiom: this is a phone\n", "Responsive Helpers")]
		public void ThemePageShowsItsViews(string page, string a, string b, string c, string d)
		{
			Phone.Start();

			var screen = Phone.Run("open " + page);

			// Any "error:" text in the rendering fails the page before the expected fragments are
			// checked.
			Assert.DoesNotContain("error:", screen);
			foreach (var expected in new[] { a, b, c, d })
				Assert.Contains(expected, screen);
		}

		[Fact]
		public void SocialVariantLaysOutNinePhotosInThreeColumnsAndListsTheFriends()
		{
			Phone.Start();

			var screen = Phone.Run("open SocialVariantPage");

			Assert.Contains("Jordan Example\n", screen);
			// The nine album images must follow the PHOTOS header in order, one per line.
			Assert.Contains(" PHOTOS\n" + string.Concat(Enumerable.Range(0, 9).Select(i => $"image: social_album_{i}.jpg\n")), screen);
			Assert.Contains("#2 image: friend_thumbnail_2.jpg | Pat Quinn | Offline\n", screen);
			// Single requires exactly one GridOptionsView in the page, whose children give (row,
			// column) pairs in child order.
			var cells = Phone.Invoke(() => Walk(Shown<SocialVariantPage>()).OfType<GridOptionsView>().Single().Children
				.Select(v => (Grid.GetRow(v), Grid.GetColumn(v))).ToList());
			// Row-major with three columns: child 4 is (1, 1) and child 7 is (2, 1).
			Assert.Equal(Enumerable.Range(0, 9).Select(i => (i / 3, i % 3)), cells);
		}

		[Fact]
		public void OnOrientationDoubleFollowsTheOrientationAndKeepsTheDefaultWhenUnset()
		{
			Phone.Start();
			// Reads the WidthRequest of the only Button in the main page's tree; -1 is the
			// Xamarin.Forms value when no width was requested.
			double Width() => Phone.Invoke(() => Walk(Application.Current.MainPage).OfType<Xamarin.Forms.Button>().Single().WidthRequest);

			Assert.Equal(-1, Width());
			Phone.Invoke(() => Device.Info.CurrentOrientation = DeviceOrientation.Landscape);
			try
			{
				// Starting again after the switch builds the button while the orientation is
				// landscape.
				Phone.Start();
				Assert.Equal(200, Width());
			}
			finally
			{
				// Device.Info is shared, so portrait is restored even when the assertion fails.
				Phone.Invoke(() => Device.Info.CurrentOrientation = DeviceOrientation.Portrait);
			}
		}

		[Fact]
		public void TabControlsDrawThreeStripsAndSelectTheTappedTab()
		{
			Phone.Start();

			var screen = Phone.Run("open TabControlSamplePage");
			Assert.Contains("image: tab_icon_selected.png\nHome\nimage: tab_icon.png\nPhotos\n", screen);
			Assert.Contains("Home content\n", screen);
			Assert.Contains("Day content\n", screen);
			Assert.Contains("Music content\n", screen);

			// Tapping Week changes only the strip that holds it: Day content goes, while Home
			// content in another strip stays.
			var tapped = Phone.Run("tap Week");
			Assert.Contains("image: tab_icon.png\nDay\nimage: tab_icon_selected.png\nWeek\n", tapped);
			Assert.Contains("Week content\n", tapped);
			Assert.DoesNotContain("Day content", tapped);
			Assert.Contains("Home content\n", tapped);
			// Each TabControl's selected text in tree order, one entry per strip.
			var strips = Phone.Invoke(() => Walk(Shown<TabControlSamplePage>()).OfType<TabControl>().Select(t => t.SelectedItem.Text).ToList());
			Assert.Equal(new[] { "Home", "Week", "Music" }, strips);
		}

		/// <summary>
		/// Pre-order depth-first walk that yields the element and then each logical child's
		/// subtree, copying the child list with ToList before descending.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Element> Walk(Element e)
		{
			yield return e;
			foreach (var child in ((IElementController)e).LogicalChildren.ToList())
				foreach (var d in Walk(child))
					yield return d;
		}
	}
}
