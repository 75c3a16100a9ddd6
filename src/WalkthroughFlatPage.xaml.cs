/*
 * Runs a swipeable walkthrough with no navigation bar; its view model gets callbacks to advance a
 * step or to close the modal.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using System;

namespace qrcode
{
	public partial class WalkthroughFlatPage : CarouselPage
	{
		public WalkthroughFlatPage()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			BindingContext = new WalkthroughViewModel(Close, GoToStep);
		}

		async Task GoToStep()
		{
			var idx = Children.IndexOf(CurrentPage);
			// On the last step, advancing closes instead.
			if (idx < Children.Count - 1)
			{
				SelectedItem = this.Children [idx + 1];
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
			// Each shown step runs its own entry animation, so children must be
			// WalkthroughFlatStepItemTemplate.
			await ((WalkthroughFlatStepItemTemplate)CurrentPage).AnimateIn();
		}
	}
}
