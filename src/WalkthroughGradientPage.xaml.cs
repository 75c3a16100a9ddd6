/*
 * Runs a swipeable walkthrough with no navigation bar, handing its view model two callbacks: one
 * moves to the next carousel child, or closes the modal on the last; the other closes directly.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WalkthroughGradientPage : CarouselPage
	{
		public WalkthroughGradientPage()
		{
			InitializeComponent();

			// Removes the NavigationBar
			NavigationPage.SetHasNavigationBar(this, false);

			// Create our ViewModel
			BindingContext = new WalkthroughViewModel(Close, GoToStep);
		}

		async Task GoToStep()
		{
			var currentPageNumber = Children.IndexOf(CurrentPage);
			// With three children, indices 0 and 1 advance, while index 2 closes instead.
			if (currentPageNumber < Children.Count - 1)
			{
				SelectedItem = Children[currentPageNumber + 1];
			}
			else
			{
				await Close();
			}
		}

		async Task Close()
		{
			await Navigation.PopModalAsync();
		}

		/// <summary>
		/// The cast assumes every child is a WalkthroughGradientItemTemplate.
		/// </summary>
		protected override async void OnCurrentPageChanged()
		{
			base.OnCurrentPageChanged();

			// Show animation when SelectedPage changes
			await ((WalkthroughGradientItemTemplate)CurrentPage).AnimateIn();
		}
	}
}
