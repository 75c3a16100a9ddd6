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
			var newIndex = 0;
			// On the last step, the button closes the modal instead of advancing.
			if (index < Children.Count - 1)
			{
				newIndex = index + 1;
				SelectedItem = Children[newIndex];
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
