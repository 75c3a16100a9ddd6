/*
 * Shows walkthrough steps as a swipeable carousel; the view model's next action advances a page or
 * closes this modal after the last, and each page change plays its entry animation.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace qrcode
{
	public partial class WalkthroughPage : CarouselPage
	{
		public WalkthroughPage()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			BindingContext = new WalkthroughViewModel(Close, GoToStep);
		}
		async Task GoToStep()
		{
			var index = Children.IndexOf(CurrentPage);
			// With three steps, index 2 is the last, so the call closes instead.
			if (index < Children.Count - 1)
			{
				SelectedItem = Children[index + 1];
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

		protected override async void OnCurrentPageChanged()
		{
			base.OnCurrentPageChanged();
			// Every child must be a WalkthroughStepItemTemplate, or this cast throws.
			await ((WalkthroughStepItemTemplate)CurrentPage).AnimateIn();
		}
	}
}
