/*
 * Steps through each walkthrough variant's three steps with Phone's text commands, and checks the
 * step animation directly on the live page through Phone.Invoke.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TextPlatform;
using Xamarin.Forms;
using Xunit;

namespace qrcode.Tests
{
	public class WalkthroughTests
	{
		[Theory]
		[InlineData(0, "WalkthroughPage")]
		[InlineData(1, "WalkthroughFlatPage")]
		[InlineData(2, "WalkthroughGradientPage")]
		[InlineData(3, "WalkthroughVariantPage")]
		public void TheButtonWalksThroughTheStepsAndCloses(int row, string page)
		{
			Phone.Start();
			// Opens the cards list and then its third category, Walkthroughs; row then picks the
			// variant.
			Phone.Run("open CardsListPage", "item 2");

			var first = Phone.Run("item " + row);
			// The step page has an empty title, hence the two spaces after "==".
			Assert.StartsWith($"==  ({page})\nstep 1/3\n", first);
			Assert.Contains("\nWelcome\nTo a new world of posibilities, \n welcome to Grial UI Kit.\n(Next)\n", first);
			Assert.Contains("step 2/3\n", Phone.Run("tap Next"));
			Assert.Contains("\nLearn\n", Phone.Run("tap Next"));
			// "show" only re-renders, confirming that the second Next reached step 3 of 3.
			Assert.Contains("step 3/3\n", Phone.Run("show"));
			Assert.StartsWith("== Walkthroughs (SamplesListFromCategoryPage)", Phone.Run("tap Finish!"));
		}

		[Fact]
		public void SkipClosesTheWalkthrough()
		{
			Phone.Start();
			// Row 0 of Walkthroughs is WalkthroughPage.
			Phone.Run("open CardsListPage", "item 2", "item 0");

			Assert.StartsWith("== Walkthroughs (SamplesListFromCategoryPage)", Phone.Run("tap Skip"));
		}

		[Fact]
		public async Task AnimateInBringsTheStepIn()
		{
			Phone.Start();
			Phone.Run("open WalkthroughPage");
			var step = Phone.Invoke(() => (WalkthroughStepPage)((CarouselPage)Application.Current.MainPage.Navigation.NavigationStack.Last()).CurrentPage);
			// Second child of the step's root grid, the element whose opacity and offset the
			// assertions track.
			var body = Phone.Invoke(() => ((Grid)step.Content).Children[1]);

			var animation = Phone.Invoke(() => step.AnimateIn());
			// Opacity is already 0 when AnimateIn returns, before the animation completes.
			Assert.Equal(0, Phone.Invoke(() => body.Opacity));

			// WaitAsync throws TimeoutException if the animation runs past five seconds.
			await animation.WaitAsync(TimeSpan.FromSeconds(5));
			Assert.Equal(1, Phone.Invoke(() => body.Opacity));
			Assert.Equal(0, Phone.Invoke(() => body.TranslationY));
		}
	}
}
